using System;
using System.Data;
using System.Threading;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Access to SQL Server databases (StringConexao in SqlClient form). The ADO.NET provider is
    /// named by the appSettings key "ProvedorConexao" (default "System.Data.SqlClient"). Every
    /// method reports through RetNumero (0 success, 1 failure) and RetTexto (the error message)
    /// instead of throwing. See AcessoDados for how connections are used.
    /// </summary>
    public class Conexao : clPropriedades
    {
        #region Variáveis
        private readonly AcessoDados xAcesso = new AcessoDados("ProvedorConexao", "System.Data.SqlClient");
        #endregion

        #region AbreConexao
        /// <summary>
        /// Checks that the database in StringConexao can be opened, trying again xTentativas more
        /// times (one second apart) before giving up: 0, the value every caller passes or
        /// implies, means a single try. On failure RetNumero is 1 and RetTexto the message.
        /// </summary>
        public void AbreConexao(int xTentativas = 0)
        {
            int xRestantes = Math.Max(0, xTentativas);
            while (true)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (xAcesso.Abrir(StringConexao))
                    {
                    }
                    return;
                }
                catch (Exception ex)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = ex.Message;
                    if (xRestantes-- <= 0)
                    {
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }
        }
        #endregion

        #region MDataTable
        /// <summary>
        /// Runs the SQL and returns the rows it reads in a table named "Table". On error returns
        /// null with RetNumero 1 and the message in RetTexto.
        /// </summary>
        public DataTable MDataTable(string xSql)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                return xAcesso.Consultar(StringConexao, xSql);
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
                return null;
            }
        }
        #endregion

        #region FecharConexao
        /// <summary>
        /// Ends the use of the database. No connection stays open between commands, so there is
        /// nothing left to release; it never fails and leaves RetNumero and RetTexto as they are.
        /// </summary>
        public void FecharConexao()
        {
        }
        #endregion
    }
}
