using System;
using System.Data;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Access to the ERP's Visual FoxPro tables (OLE DB provider VFPOLEDB in StringConexao).
    /// The ADO.NET provider is named by the appSettings key "ProvedorConexaoOle" (default
    /// "System.Data.OleDb"). Every method reports through RetNumero (0 success, 1 failure) and
    /// RetTexto (the error message) instead of throwing. See AcessoDados for how connections
    /// are used.
    /// </summary>
    public class ConexaoOle : clPropriedades
    {
        #region Variáveis
        private readonly AcessoDados xAcesso = new AcessoDados("ProvedorConexaoOle", "System.Data.OleDb");
        #endregion

        #region AbreConexaoOledb
        /// <summary>
        /// Checks that the database in StringConexao can be opened: RetNumero 1 and the message
        /// in RetTexto when it cannot. The commands that follow open their own connection.
        /// </summary>
        public void AbreConexaoOledb()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                using (xAcesso.Abrir(StringConexao))
                {
                }
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        #endregion

        #region OleDataTable
        /// <summary>
        /// Runs the SQL and returns the rows it reads in a table named "Table" (empty for an
        /// UPDATE or INSERT). xParametros are the values of the "?" in the SQL, in order. On error
        /// returns null with RetNumero 1 and the message in RetTexto.
        /// </summary>
        public DataTable OleDataTable(string xSql, params object[] xParametros)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                return xAcesso.Consultar(StringConexao, xSql, xParametros);
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
                return null;
            }
        }
        #endregion

        #region ExecutaSqlOledb
        /// <summary>
        /// Runs a statement (INSERT, UPDATE, DELETE), xParametros the values of its "?" in order;
        /// on error RetNumero 1 and the message in RetTexto.
        /// </summary>
        public void ExecutaSqlOledb(string xSql, params object[] xParametros)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                xAcesso.Executar(StringConexao, xSql, xParametros);
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        #endregion

        #region FecharConexaoOledb
        /// <summary>
        /// Ends the use of the database. No connection stays open between commands, so there is
        /// nothing left to release; it never fails and leaves RetNumero and RetTexto as they are.
        /// </summary>
        public void FecharConexaoOledb()
        {
        }
        #endregion
    }
}
