using System;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Result of the last operation, shared by the classes that only report success or failure
    /// (003 ConfigServer, DBTerminal, DBCliente): RetNumero 0 is success, 1 is failure, and
    /// RetTexto carries the message.
    /// </summary>
    public class Propriedades
    {
        #region Propriedades
        /// <summary>0 = sucesso, 1 = erro (see <see cref="Erro"/>).</summary>
        public int RetNumero { get; set; }

        /// <summary>Mensagem da última operação.</summary>
        public string RetTexto { get; set; } = string.Empty;
        #endregion
    }
}
