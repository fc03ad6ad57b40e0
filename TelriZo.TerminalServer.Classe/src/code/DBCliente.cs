/*
 * Looks up users, clients, products, categories and subcategories in the client database
 * configured in Configuracoes.CfgTerminal.StringConexaoCliente. DBCliente's public methods pick a
 * backend on every call through UsaSqlServer and forward their arguments to the matching method of
 * the nested DBSQL or DBOledb class. Each backend method takes a SQL template from configuration
 * and fills its @ placeholders through SubstituiValores, after doubling single quotes with
 * EscapaSql. It then opens a connection, runs the text and returns the DataTable. Any failure
 * yields null, and the connection is closed in a finally block.
 */
using Zenlenex_Framework.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// The backend is decided again on each call, so a change to StringConexaoCliente affects the
    /// next lookup. Whatever the nested class returns, a table or null, passes back to the caller
    /// unchanged.
    /// </summary>
    public class DBCliente : Propriedades
    {
        #region Métodos


        #region Usuarios
        /// <summary>
        /// /Executa um select no banco do terminal para verificar o login do usuario
        /// </summary>
        /// <param name="xCodigo">Codigo do usuario</param>
        /// <param name="xUsuario">Nome do Usuario</param>
        /// <param name="xSenha">Senha do usuario</param>
        /// <param name="xNome">Nome completo do usuario</param>
        /// <returns>Retorna null caso não encontre</returns>
        public static DataTable Registro_RetornaUsuarios(int xCodigo = 0, string xUsuario = "", string xSenha = "", string xNome = "")
        {
            // The backend is chosen by substring: a connection string without a Provider keyword
            // that contains "LOCALDB" or "SQL" in any case goes to the SQL Server path, everything
            // else goes to OLE DB.
            if (UsaSqlServer())
            {
                return DBSQL.Registro_RetornaUsuarios(xCodigo, xUsuario, xSenha, xNome);
            }
            else
            {
                return DBOledb.Registro_RetornaUsuarios(xCodigo, xUsuario, xSenha, xNome);
            }
        }

        #endregion
        #region Cliente
        /// <summary>
        /// Executa um select no banco do terminal para verificar as informações do cliente
        /// </summary>
        /// <param name="xDoc">Codigo ou CPF do Cliente</param>
        /// <param name="xNome">Nome do cliente</param>
        /// <param name="xEndereco">Endereço do cliente</param>
        /// <param name="xTelefone">Telefone do cliente</param>
        /// <returns></returns>
        public static DataTable Registro_RetornaCliente(String xDoc = "", String xNome = "", String xEndereco = "", String xTelefone = "")
        {
            if (UsaSqlServer())
            {
                return DBSQL.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);
            }
            else
            {
                return DBOledb.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);
            }
        }
        #endregion

        #region Produtos
        public static DataTable Registro_RetornaProduto(String xCodigo = "", String xDescricao = "", String xCategoria = "", String xSubcategoria = "", int xIdTabPreco = 0)
        {
            if (UsaSqlServer())
            {
                return DBSQL.Registro_RetornaProduto(xCodigo, xDescricao, xCategoria, xSubcategoria, xIdTabPreco);
            }
            else
            {
                return DBOledb.Registro_RetornaProduto(xCodigo, xDescricao, xCategoria, xSubcategoria);
            }
        }
        #endregion

        #region Categoria
        /// <summary>
        /// Executa um select no banco do terminal para verificar a seção do produto
        /// </summary>
        /// <param name="xCategoria">Nome do Categoria</param>
        /// <returns></returns>
        public static DataTable Registro_RetornaCategoria(String xCategoria = "")
        {
            if (UsaSqlServer())
            {
                return DBSQL.Registro_RetornaCategoria(xCategoria);
            }
            else
            {
                return DBOledb.Registro_RetornaCategoria(xCategoria);
            }
        }
        #endregion

        #region Subcategoria
        /// <summary>
        /// Executa um select no banco do terminal para verificar a subcategoria ou grupo do produto
        /// </summary>
        /// <param name="xCategoria"></param>
        /// <param name="xSubcategoria"></param>
        /// <returns></returns>
        public static DataTable Registro_RetornaSubcategoria(String xCategoria = "", String xSubcategoria = "")
        {
            if (UsaSqlServer())
            {
                return DBSQL.Registro_RetornaSubcategoria(xCategoria, xSubcategoria);
            }
            else
            {
                return DBOledb.Registro_RetornaSubcategoria(xCategoria, xSubcategoria);
            }
        }
        #endregion

        #region Auxiliares
        /// <summary>
        /// Duplica as aspas simples para o valor poder ser inserido em um literal SQL
        /// </summary>
        private static string EscapaSql(string xValor)
        {
            // A value of O'Neil becomes O''Neil, so it stays a single literal inside '...'. Null
            // comes back as null, and SubstituiValores then writes it as empty text.
            return xValor == null ? null : xValor.Replace("'", "''");
        }

        /// <summary>
        /// Indica se a string de conexao do cliente deve usar o SQL Server
        /// </summary>
        private static bool UsaSqlServer()
        {
            // The setting is read on every call rather than cached, so each lookup sees the
            // current value.
            string _str = Configuracoes.CfgTerminal.StringConexaoCliente;
            try
            {
                // A Provider keyword marks an OLE DB string, so for example
                // "Provider=SQLOLEDB;Data Source=x" returns false even though its text contains
                // SQL. A string the builder cannot parse throws ArgumentException, which is
                // ignored so the substring test below still decides.
                if (new DbConnectionStringBuilder { ConnectionString = _str }.ContainsKey("Provider")) { return false; }
            }
            catch (ArgumentException) { }
            // For example, "Data Source=(localdb)\MSSQLLocalDB;Integrated Security=true" has no
            // Provider, and its upper-cased text contains LOCALDB, so the SQL Server path is used.
            return _str.ToUpper().Contains("LOCALDB") || _str.ToUpper().Contains("SQL");
        }

        /// <summary>
        /// Substitui os marcadores do SQL pelos valores em uma unica passagem
        /// </summary>
        private static string SubstituiValores(string xSql, IDictionary<string, string> xValores)
        {
            // Keys are regex-escaped and joined into one alternation, longest first, so that when
            // one key is a prefix of another, the longer one wins at a given position. For
            // example, with @cat and @catx, the text @catx is replaced as @catx and not as @cat
            // followed by x.
            string _padrao = String.Join("|", xValores.Keys.OrderByDescending(k => k.Length).Select(k => Regex.Escape(k)));
            // All markers are replaced in one pass, so a substituted value that itself contains a
            // marker such as @cat is not replaced again. Each match is exactly one of the keys,
            // and a null value is written as an empty string.
            return Regex.Replace(xSql, _padrao, m => xValores[m.Value] ?? String.Empty);
        }
        #endregion

        #endregion

        #region Classes

        #region DBOledb
        /// <summary>
        /// Runs the lookups through ConexaoOle. After opening and again after querying, the code
        /// reads RetNumero, and a value of 1 ends the method with null.
        /// </summary>
        public class DBOledb : clPropriedades
        {
            #region Métodos

            #region Usuarios
            public static DataTable Registro_RetornaUsuarios(int xCodigo = 0, string xUsuario = "", string xSenha = "", string xNome = "")
            {

                // Created outside the try so the finally block can close it. That block runs on
                // every exit from the try, including the early returns of null.
                ConexaoOle Ole = new ConexaoOle();

                try
                {
                    Ole.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Ole.AbreConexaoOledb();

                    // A RetNumero of 1 right after opening is treated as a failed connection, so
                    // the template is never filled or run.
                    if (Ole.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlUsuarios;

                    // User, password and name are upper-cased before escaping, so the template
                    // receives upper-case text. The code and the store id come from integers, so
                    // they are written without escaping. A null string argument throws on ToUpper
                    // and ends in the catch below, which returns null.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cod", xCodigo.ToString() },
                        { "@usuario", EscapaSql(xUsuario.ToUpper()) },
                        { "@senha", EscapaSql(xSenha.ToUpper()) },
                        { "@xnome", EscapaSql(xNome.ToUpper()) },
                        { "@loja", Configuracoes.CfgTerminal.CfgIdLoja.ToString() }
                    });


                    DataTable _dtTable = Ole.OleDataTable(_strSql);

                    // Checked again after the query, so a failed query returns null instead of
                    // whatever table came back.
                    if (Ole.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    // Every exception is turned into null, so callers see the same result as for
                    // the RetNumero failures above.
                    return null;
                }
                finally
                {
                    Ole.FecharConexaoOledb();
                }

            }
            #endregion

            #region Cliente
            public static DataTable Registro_RetornaCliente(String xDoc = "", String xNome = "", String xEndereco = "", String xTelefone = "")
            {

                ConexaoOle Ole = new ConexaoOle();
                // When all four filters are null or empty, the method returns null before any
                // connection is opened. Nothing needs closing then, since this return is outside
                // the try.
                if ((String.IsNullOrEmpty(xDoc) && String.IsNullOrEmpty(xNome) &&
                     String.IsNullOrEmpty(xEndereco) && String.IsNullOrEmpty(xTelefone)))
                { return null; }
                try
                {
                    Ole.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Ole.AbreConexaoOledb();

                    if (Ole.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlClientes;

                    // Unlike users and products, client filters are only escaped and not
                    // upper-cased, so their case reaches the SQL as typed.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@doc", EscapaSql(xDoc) },
                        { "@xnome", EscapaSql(xNome) },
                        { "@endereco", EscapaSql(xEndereco) },
                        { "@telefone", EscapaSql(xTelefone) }
                    });


                    DataTable _dtTable = Ole.OleDataTable(_strSql);

                    if (Ole.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Ole.FecharConexaoOledb();
                }

            }
            #endregion

            #region Produtos
            public static DataTable Registro_RetornaProduto(String xCodigo = "", String xDescricao = "", String xCategoria = "", String xSubcategoria = "")
            {

                ConexaoOle Ole = new ConexaoOle();
                try
                {
                    Ole.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Ole.AbreConexaoOledb();

                    if (Ole.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlProdutos;

                    // The product code is only escaped, while description, category and
                    // subcategory are also upper-cased.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cod", EscapaSql(xCodigo) },
                        { "@descricao", EscapaSql(xDescricao.ToUpper()) },
                        { "@cat", EscapaSql(xCategoria.ToUpper()) },
                        { "@subcat", EscapaSql(xSubcategoria.ToUpper()) }
                    });


                    DataTable _dtTable = Ole.OleDataTable(_strSql);

                    if (Ole.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Ole.FecharConexaoOledb();
                }

            }
            #endregion

            #region Categoria
            public static DataTable Registro_RetornaCategoria(String xCategoria = "")
            {

                ConexaoOle Ole = new ConexaoOle();
                try
                {
                    Ole.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Ole.AbreConexaoOledb();

                    if (Ole.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlCategoria;

                    // The category text is passed as given, without upper-casing.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cat", EscapaSql(xCategoria) }
                    });


                    DataTable _dtTable = Ole.OleDataTable(_strSql);

                    if (Ole.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Ole.FecharConexaoOledb();
                }

            }
            #endregion

            #region Subcategoria
            public static DataTable Registro_RetornaSubcategoria(String xCategoria = "", String xSubcategoria = "")
            {

                ConexaoOle Ole = new ConexaoOle();
                try
                {
                    Ole.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Ole.AbreConexaoOledb();

                    if (Ole.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlSubcategoria;

                    // The order of entries does not matter, because SubstituiValores sorts the
                    // keys by length before building the pattern.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@subcat", EscapaSql(xSubcategoria) },
                        { "@cat", EscapaSql(xCategoria) }
                    });


                    DataTable _dtTable = Ole.OleDataTable(_strSql);

                    if (Ole.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Ole.FecharConexaoOledb();
                }

            }
            #endregion

            #endregion
        }
        #endregion

        #region DBSQL
        /// <summary>
        /// Runs the same lookups as DBOledb, through Conexao with AbreConexao and MDataTable. It
        /// fills the same placeholders, so one template can serve either backend.
        /// </summary>
        public class DBSQL : clPropriedades
        {
            #region Métodos

            #region Usuarios
            public static DataTable Registro_RetornaUsuarios(int xCodigo = 0, string xUsuario = "", string xSenha = "", string xNome = "")
            {

                Conexao Indb = new Conexao();
                try
                {
                    Indb.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Indb.AbreConexao(0);

                    if (Indb.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlUsuarios;

                    // Same values as the OLE DB path: user, password and name are upper-cased and
                    // escaped, while the code and store id are written as plain numbers.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cod", xCodigo.ToString() },
                        { "@usuario", EscapaSql(xUsuario.ToUpper()) },
                        { "@senha", EscapaSql(xSenha.ToUpper()) },
                        { "@xnome", EscapaSql(xNome.ToUpper()) },
                        { "@loja", Configuracoes.CfgTerminal.CfgIdLoja.ToString() }
                    });


                    DataTable _dtTable = Indb.MDataTable(_strSql);

                    if (Indb.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Indb.FecharConexao();
                }

            }
            #endregion

            #region Cliente

            public static DataTable Registro_RetornaCliente(String xDoc = "", String xNome = "", String xEndereco = "", String xTelefone = "")
            {

                Conexao Indb = new Conexao();

                // The same empty-filter guard as the OLE DB path: with no filter at all, null is
                // returned and no connection is opened.
                if ((String.IsNullOrEmpty(xDoc) && String.IsNullOrEmpty(xNome) &&
                    String.IsNullOrEmpty(xEndereco) && String.IsNullOrEmpty(xTelefone)))
                { return null; }

                try
                {
                    Indb.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Indb.AbreConexao(0);

                    if (Indb.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlClientes;

                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@doc", EscapaSql(xDoc) },
                        { "@xnome", EscapaSql(xNome) },
                        { "@endereco", EscapaSql(xEndereco) },
                        { "@telefone", EscapaSql(xTelefone) }
                    });


                    DataTable _dtTable = Indb.MDataTable(_strSql);

                    if (Indb.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Indb.FecharConexao();
                }

            }
            #endregion

            #region Produtos
            public static DataTable Registro_RetornaProduto(string xCodigo = "", String xDescricao = "", 
                String xCategoria = "", String xSubcategoria = "", int xIdTabPreco = 0)
            {

                Conexao Indb = new Conexao();

                try
                {
                    Indb.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Indb.AbreConexao(0);

                    if (Indb.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlProdutos;

                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cod", EscapaSql(xCodigo) },
                        { "@descricao", EscapaSql(xDescricao.ToUpper()) },
                        { "@cat", EscapaSql(xCategoria.ToUpper()) },
                        { "@subcat", EscapaSql(xSubcategoria.ToUpper()) },
                        { "@idTabPreco", "NULLIF(" + xIdTabPreco.ToString() + ",0)" }
                    });


                    DataTable _dtTable = Indb.MDataTable(_strSql);

                    if (Indb.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Indb.FecharConexao();
                }

            }
            #endregion

            #region Categoria
            public static DataTable Registro_RetornaCategoria(String xCategoria = "")
            {

                Conexao Indb = new Conexao();

                try
                {
                    Indb.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Indb.AbreConexao(0);

                    if (Indb.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlCategoria;

                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@cat", EscapaSql(xCategoria) }
                    });


                    DataTable _dtTable = Indb.MDataTable(_strSql);

                    if (Indb.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Indb.FecharConexao();
                }

            }
            #endregion

            #region Subcategoria
            public static DataTable Registro_RetornaSubcategoria(String xCategoria = "", String xSubcategoria = "")
            {

                Conexao Indb = new Conexao();

                try
                {
                    Indb.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;

                    Indb.AbreConexao(0);

                    if (Indb.RetNumero == 1) { return null; }
                    string _strSql = Configuracoes.CfgTerminal.SqlSubcategoria;

                    // Subcategory and category are escaped but, unlike the product filters, not
                    // upper-cased.
                    _strSql = SubstituiValores(_strSql, new Dictionary<string, string>
                    {
                        { "@subcat", EscapaSql(xSubcategoria) },
                        { "@cat", EscapaSql(xCategoria) }
                    });


                    DataTable _dtTable = Indb.MDataTable(_strSql);

                    if (Indb.RetNumero == 1) { return null; }

                    return _dtTable;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    Indb.FecharConexao();
                }

            }
            #endregion
            #endregion
        }
        #endregion

        #endregion


    }
}
