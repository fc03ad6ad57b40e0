using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// ADO.NET work shared by ConexaoOle and Conexao. The provider is taken by invariant name
    /// through DbProviderFactories, the name read from an appSettings key of the program's
    /// configuration (so a machine can name a stand-in provider), with the real provider as
    /// default.
    ///
    /// Each command runs on its own connection, opened and closed around it (the providers pool
    /// them); AbreConexaoOledb only checks that the database can be opened and FecharConexaoOledb
    /// has nothing to release, so a caller that opens without closing leaves no connection behind.
    /// </summary>
    internal sealed class AcessoDados
    {
        #region Variáveis
        private readonly string xChaveProvedor;
        private readonly string xProvedorPadrao;
        #endregion

        #region Construtor
        internal AcessoDados(string xChave, string xPadrao)
        {
            xChaveProvedor = xChave;
            xProvedorPadrao = xPadrao;
        }
        #endregion

        #region Métodos
        /// <summary>Invariant name of the provider: appSettings[key], or the default when absent or blank.</summary>
        internal string NomeProvedor()
        {
            string xNome = null;
            try
            {
                xNome = ConfigurationManager.AppSettings[xChaveProvedor];
            }
            catch (ConfigurationErrorsException)
            {
            }
            return string.IsNullOrWhiteSpace(xNome) ? xProvedorPadrao : xNome.Trim();
        }

        /// <summary>The provider's factory.</summary>
        internal DbProviderFactory Fabrica()
        {
            return DbProviderFactories.GetFactory(NomeProvedor());
        }

        /// <summary>A new open connection with the given connection string.</summary>
        internal DbConnection Abrir(string xStringConexao)
        {
            return Abrir(Fabrica(), xStringConexao);
        }

        private DbConnection Abrir(DbProviderFactory xFabrica, string xStringConexao)
        {
            DbConnection xConexao = xFabrica.CreateConnection();
            if (xConexao == null)
            {
                throw new InvalidOperationException("O provedor " + NomeProvedor() + " não cria conexões.");
            }
            try
            {
                xConexao.ConnectionString = xStringConexao ?? string.Empty;
                xConexao.Open();
                return xConexao;
            }
            catch
            {
                xConexao.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Runs the SQL and returns what it reads as a DataTable named "Table" (empty for a
        /// statement that reads nothing, such as an UPDATE). Uses the provider's data adapter, or the reader
        /// when the provider has no adapter.
        /// </summary>
        internal DataTable Consultar(string xStringConexao, string xSql, object[] xParametros = null)
        {
            DbProviderFactory xFabrica = Fabrica();
            using (DbConnection xConexao = Abrir(xFabrica, xStringConexao))
            using (DbCommand xComando = Comando(xConexao, xSql, xParametros))
            {
                // A DataTable needs a name to be serialized (the WCF services return these
                // tables as they come); "Table" is the name ADO.NET gives the first result.
                DataTable xTabela = new DataTable("Table");

                DbDataAdapter xAdaptador = xFabrica.CreateDataAdapter();
                if (xAdaptador != null)
                {
                    using (xAdaptador)
                    {
                        xAdaptador.SelectCommand = xComando;
                        xAdaptador.Fill(xTabela);
                    }
                }
                else
                {
                    using (DbDataReader xLeitor = xComando.ExecuteReader())
                    {
                        xTabela.Load(xLeitor);
                    }
                }
                return xTabela;
            }
        }

        /// <summary>Runs a statement that reads nothing and returns the number of rows it touched.</summary>
        internal int Executar(string xStringConexao, string xSql, object[] xParametros = null)
        {
            using (DbConnection xConexao = Abrir(xStringConexao))
            using (DbCommand xComando = Comando(xConexao, xSql, xParametros))
            {
                return xComando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A command with the SQL and its positional parameters, one per "?" in the SQL, in
        /// order (null goes as DBNull).
        /// </summary>
        private static DbCommand Comando(DbConnection xConexao, string xSql, object[] xParametros)
        {
            DbCommand xComando = xConexao.CreateCommand();
            xComando.CommandText = xSql;
            foreach (object xValor in xParametros ?? new object[0])
            {
                DbParameter xParametro = xComando.CreateParameter();
                xParametro.Value = xValor ?? DBNull.Value;
                xComando.Parameters.Add(xParametro);
            }
            return xComando;
        }
        #endregion
    }
}
