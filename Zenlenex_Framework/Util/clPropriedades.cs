using System;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Base class of almost every class of the program: the result of the last operation
    /// (RetNumero 0 success / 1 failure, RetTexto the message), the connection string the class
    /// works on, the master ids of the customer and store, and the password used to call the
    /// web services.
    /// </summary>
    public class clPropriedades : Propriedades
    {
        #region Constantes
        /// <summary>
        /// Fixed part of the web-service password. The same text frames the monthly password that
        /// 003 Terminal.LimparDadosBancoSync checks ("WS_SECRET_PLACEHOLDER" + month × year +
        /// "WS_SECRET_PLACEHOLDER"), so both sides build the password from this same text.
        /// </summary>
        private const string SegredoWS = "WS_SECRET_PLACEHOLDER";
        #endregion

        #region Propriedades
        /// <summary>String de conexão usada pela classe.</summary>
        public string StringConexao { get; set; } = string.Empty;

        /// <summary>Id do cliente (master) no cadastro do fabricante.</summary>
        public int Id_Master { get; set; }

        /// <summary>Id da loja (master) no cadastro do fabricante.</summary>
        public int Id_LojaMaster { get; set; }
        #endregion

        #region Métodos

        #region Registro_SenhaWS
        /// <summary>
        /// Password that a client sends with each web-service call and that the service can
        /// rebuild to check it. It follows the monthly password that 003
        /// Terminal.LimparDadosBancoSync compares with: the secret, then month × year, then the
        /// secret again, followed here by the digits of the domain (CNPJ), so each domain has its
        /// own password. With an empty domain it is exactly the LimparDadosBancoSync password.
        /// xMes chooses the month (1 to 12, of the current year); any other value, such as the -1
        /// that 003 clWebService passes, means the current month.
        /// </summary>
        public string Registro_SenhaWS(string xDominio, int xMes)
        {
            DateTime xHoje = DateTime.Now;
            int xMesSenha = (xMes >= 1 && xMes <= 12) ? xMes : xHoje.Month;

            return SegredoWS + (xMesSenha * xHoje.Year).ToString() + SegredoWS + Converte.CStringNumeros(xDominio);
        }
        #endregion

        #endregion
    }
}
