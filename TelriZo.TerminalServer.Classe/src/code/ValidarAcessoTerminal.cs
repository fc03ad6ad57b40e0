/*
 * A plain holder of IP address, port and access time for one terminal access, with properties that
 * read and write their fields unchanged.
 */
using System;

namespace TelriZo.TerminalServer.Classe.code
{
    class ValidarAcessoTerminal
    {
        private string xIp;
        private int xPorta;
        private DateTime xDateAcesso;

        public string Ip
        {
            get { return xIp; }
            set { xIp = value; }
        }

        public int Porta
        {
            get { return xPorta; }
            set { xPorta = value; }
        }

        public DateTime DateAcesso
        {
            get { return xDateAcesso; }
            set { xDateAcesso = value; }
        }

    }
}
