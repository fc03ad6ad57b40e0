/*
 * Holds the terminal settings object shared statically across the program.
 */
using Zenlenex_Framework.Attributes;
using Zenlenex_Framework.Util;

namespace TelriZo.TerminalServer.Classe.code
{
    public class Configuracoes
    {
        public static ConfigServer CfgTerminal { get; set; }
    }
}
