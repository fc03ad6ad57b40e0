/*
 * Gathers login, permission, store, till, price-table, payment and NCM tax data for
 * synchronisation, returning each set either as an XML fragment of row elements or as a DataTable.
 * XML fragments are built from the configuration JSON that Util.LerJsonConfiguracao returns, or
 * from fixed rows. Most DataTables come from FoxPro tables read over OLE DB through StringConexao,
 * and the rest are built in code. The static properties are process-wide settings shared by every
 * instance, so CaminhoServidor, Empresa and VersaoProsuper must be set before any query method
 * runs. DataTable methods signal failure with the inherited RetNumero set to 1 and a message in
 * RetTexto, then return null, while the XML methods return an empty string on any exception.
 */
using CalreDor.Code;
using Newtonsoft.Json;
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {

        /// <summary>
        /// Static settings are shared by every clDatabase instance and every thread, so changing
        /// one affects all later queries and connection strings.
        /// </summary>
        public static int? StatusServicoSync { get; set; }
        public static int? StatusTerminalSync { get; set; }
        public static string CaminhoServidor { get; set; }
        public static string Cnpj { get; set; }
        public static int Empresa { get; set; }
        public static int CRT { get; set; }
        public static string Fantasia { get; set; }
        public static string UrlSync { get; set; }
        public static string UrlTerminal { get; set; }
        public static bool SyncService { get; set; }
        public static bool SyncPedido { get; set; }
        public static bool AppPedidos { get; set; }
        public static bool xLog { get; set; }
        public static int VersaoSync { get; set; }
        public static int VersaoProsuper { get; set; }
        public static int IdCliente { get; set; }
        public static int Posto { get; set; }
        /// <summary>
        /// Read-only and always 0; there is no setter, so callers cannot change it.
        /// </summary>
        public static int TratarPedidos { get { return 0; } }
        public static int PuxarPedido { get; set; }
        public static int Integracao { get; set; }
        public static int ImportacaoVendaAutomatica { get; set; }
        public static int ImportacaoVendaMinutos { get; set; }
        public static bool ConsultaSaldoCliente { get; set; }
        public static bool ImportacaoInfPosto { get; set; }
        public static XElement Credenciais { get; set; }
        public static string SerialCertificado { get; private set; }
        public static bool ConverteElectra { get; set; }

        /// <summary>
        /// First character of the server path, used as a drive letter; for example "F:\Dados" gives
        /// "F".
        /// </summary>
        public static string LetraRaiz
        {
            get
            {
                try
                {
                    // Substring throws when CaminhoServidor is null or empty, which routes to the
                    // fallback below.
                    return CaminhoServidor.Substring(0, 1);
                }
                catch
                {
                    // Falls back to the first character of Funcoes.CurrentDirectory; if that also
                    // throws, the exception reaches the caller because this catch has no guard.
                    return Funcoes.CurrentDirectory.Substring(0, 1);
                }
            }
        }

        /// <summary>
        /// Visual FoxPro OLE DB connection string, rebuilt on every read so a new CaminhoServidor
        /// applies to the next connection; Exclusive=NO opens the tables shared.
        /// </summary>
        public static string StringConexao
        {
            get
            {
                return $"Provider=VFPOLEDB.1;Data Source={CaminhoServidor};Exclusive=NO;Collating Sequence=machine;";
            }
        }

        #region Métodos...

        /// <summary>
        /// Turns the TbCadastroLogins rows of the configuration JSON into a tbCadastroLogins XML
        /// fragment with one self-closing row element per entry.
        /// </summary>
        public string tbCadastroLogin()
        {
            try
            {
                StringBuilder xConvert = new StringBuilder();
                xConvert.AppendLine("<tbCadastroLogins>");
                // A missing Cadastros, TbCadastroLogins or Row section raises a
                // NullReferenceException here, which the catch turns into an empty string.
                foreach (var item in Util.LerJsonConfiguracao().Cadastros.TbCadastroLogins.Row)
                {
                    xConvert.AppendLine($"<row cad_idLogin=\"{item.CadIdLogin}\" cad_idCadastro=\"{item.CadIdCadastro}\" cad_login=\"{item.CadLogin}\" cad_senha=\"{item.CadSenha}\" cad_lembrete=\"{item.CadLembrete}\" />");
                }
                xConvert.AppendLine("</tbCadastroLogins>");
                return xConvert.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds one login row for each distinct representative code in REPRESEN, placing that
        /// code in the login id, cadastro id and login columns, with constant text for the
        /// remaining two.
        /// </summary>
        public DataTable tbCadastroLoginApp()
        {
            // Cleared first so a failure left by an earlier call on this instance is not reported
            // again after a success.
            base.RetNumero = 0;
            try
            {
                ConexaoOle xOle = new ConexaoOle { StringConexao = StringConexao };
                xOle.AbreConexaoOledb();
                // A connection failure sets the error state and returns null without writing to
                // the day log, unlike the query failure below.
                if (xOle.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = $"Não abriu conexão com o servidor - Cadastro Login";
                    return null;
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT");
                // ALLTRIM runs before the numeric cast so a padded code such as "  12" becomes 12.
                xSql.AppendLine("CAST(ALLTRIM(RECODIGO) AS NUMERIC) AS cad_idLogin, ");
                xSql.AppendLine("CAST(ALLTRIM(RECODIGO) AS NUMERIC) AS cad_idCadastro, ");
                xSql.AppendLine("CAST(ALLTRIM(RECODIGO) AS NUMERIC) AS cad_login, ");
                xSql.AppendLine("'@@repre' AS cad_senha, ");
                xSql.AppendLine("'REPRESENTANTE' AS cad_lembrete ");
                xSql.AppendLine("FROM REPRESEN ");
                xSql.AppendLine("ORDER BY cad_idCadastro ASC");

                // OleDataTable returns null on failure and leaves the reason in xOle.RetTexto,
                // which is copied and logged.
                var xRow = xOle.OleDataTable(xSql.ToString());
                if (xRow == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = xOle.RetTexto;
                    Zenlenex_Framework.Util.Log.SalvarLogDia("Erro", $"tbCadastroLoginApp: {base.RetTexto}");
                    return null;
                }
                // The column indexer also finds a column whose name differs only in case, so these
                // assignments set each name to exactly the casing shown.
                xRow.Columns["cad_idLogin"].ColumnName = "cad_idLogin";
                xRow.Columns["cad_idCadastro"].ColumnName = "cad_idCadastro";
                xRow.Columns["cad_login"].ColumnName = "cad_login";
                xRow.Columns["cad_senha"].ColumnName = "cad_senha";
                xRow.Columns["cad_lembrete"].ColumnName = "cad_lembrete";

                // FoxPro character fields come back padded with spaces, so trailing blanks are
                // trimmed in every string column. A DBNull value stays null.
                var xColumns = xRow.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                foreach (DataRow xDr in xRow.Rows)
                {
                    foreach (var xColumn in xColumns)
                    {
                        xDr.SetField(xColumn, xDr.Field<string>(xColumn)?.TrimEnd());
                    }
                }
                return xRow;
            }
            catch (Exception ex)
            {
                // Exceptions here are reported through RetTexto only and not written to the log.
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Cadastro Login App: {ex.Message}";
                return null;
            }
        }

        /// <summary>
        /// Same pattern as tbCadastroLogin for TbCadastroLoginPermissoes, with permission id, login
        /// id, option code and value attributes.
        /// </summary>
        public string tbCadastroLoginPermissoes()
        {
            try
            {
                var xDados = Util.LerJsonConfiguracao();
                StringBuilder xConvert = new StringBuilder();
                xConvert.AppendLine("<tbCadastroLoginPermissoes>");
                foreach (var item in xDados.Cadastros.TbCadastroLoginPermissoes.Row)
                {
                    xConvert.AppendLine($"<row cad_idPermissao=\"{item.CadIdPermissao}\" cad_idLogin=\"{item.CadIdLogin}\" cad_codOpcao=\"{item.CadCodOpcao}\" cad_vPermissao=\"{item.CadVPermissao}\" />");
                }
                xConvert.AppendLine("</tbCadastroLoginPermissoes>");
                return xConvert.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Expands every representative code from REPRESEN into the same fixed list of 36
        /// permission rows (option code and value), so two representatives give 72 rows.
        /// </summary>
        public DataTable tbCadastroLoginPermissoesApp()
        {
            base.RetNumero = 0;
            try
            {
                ConexaoOle xOle = new ConexaoOle { StringConexao = StringConexao };
                xOle.AbreConexaoOledb();
                if (xOle.RetNumero == 1)
                {
                    // Thrown rather than returned so the catch below sets RetNumero, builds the
                    // message and logs it in one place.
                    throw new Exception("Não abriu conexão com o servidor - Cadastro Login");
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINC");
                xSql.AppendLine("CAST(ALLTRIM(RECODIGO) AS NUMERIC) AS CODIGO ");
                xSql.AppendLine("FROM REPRESEN ");
                xSql.AppendLine("ORDER BY CODIGO ASC");

                var xDados = xOle.OleDataTable(xSql.ToString());
                if (xDados == null)
                {
                    // Query failure also goes through the catch, carrying the OLE DB error text as
                    // the exception message.
                    throw new Exception(xOle.RetTexto);
                }

                DataTable xRow = new DataTable();
                xRow.TableName = "row";

                DataColumn column;

                // Create new DataColumn, set DataType, ColumnName and add to DataTable.
                column = new DataColumn();
                // All four columns are strings, so the integers passed to Rows.Add below are
                // converted to their text form when stored.
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "cad_idPermissao";
                xRow.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "cad_idLogin";
                xRow.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "cad_codOpcao";
                xRow.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "cad_vPermissao";
                xRow.Columns.Add(column);

                foreach (DataRow dr in xDados.Rows)
                {
                    // The counter restarts at 1 for every representative, so cad_idPermissao runs
                    // 1 to 36 within each login.
                    int xCont = 1;

                    // Rows.Add takes values in column order: permission id, login code, option
                    // code, permission value.
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 30, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 1001, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 1004, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 1006, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 1103, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 1205, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 4001, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 4005, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 4006, 0);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 5201, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 5301, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 5302, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 100601, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 100602, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 300001, 4);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 300004, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530101, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530102, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530103, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530104, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530105, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530106, 100);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530107, 100);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530108, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530109, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530110, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530111, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530112, 15000);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530201, 0);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530202, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530203, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 530204, 100);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 540113, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 540114, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 540115, 1);
                    xRow.Rows.Add(xCont++, dr["CODIGO"], 540205, 1);
                }
                return xRow;
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Login Permissões App : {ex.Message}";
                Zenlenex_Framework.Util.Log.SalvarLogDia("Erro", $"{base.RetTexto}");
                return null;
            }
        }

        /// <summary>
        /// Returns the EMPRESA row whose numeric code equals xIdEmpresa, joined to DTB_2008 for
        /// municipality data. The result is null with RetNumero 0 when no company matches, and null
        /// with RetNumero 1 on error.
        /// </summary>
        public DataTable tbLojaDados(int xIdEmpresa)
        {
            base.RetNumero = 0;
            clDatabase xAux = new clDatabase();
            // Runs on a separate instance before the try block, so an exception from it reaches
            // the caller instead of being logged here.
            xAux.Registro_VerificaXml();
            try
            {
                ConexaoOle xOle = new ConexaoOle { StringConexao = StringConexao };
                xOle.AbreConexaoOledb();
                if (xOle.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Loja Dados");
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT ");
                // LTRIM drops the left padding of the numeric code field so the id reads as plain
                // digits.
                xSql.AppendLine("LTRIM(E.EMCODIGO) AS loj_idLoja, ");
                xSql.AppendLine("RTRIM(E.EMCGC) AS loj_doc, ");
                xSql.AppendLine("RTRIM(E.EMINSEST) AS loj_ie, ");
                xSql.AppendLine("RTRIM(E.EMNOME) AS loj_fant, ");
                xSql.AppendLine("RTRIM(E.EMNOME) AS loj_xNome, ");
                xSql.AppendLine("RTRIM(STRTRAN(E.EMCEP, '-', '')) AS loj_cep, ");
                xSql.AppendLine("RTRIM(E.EMENDERECO) AS loj_xLgr,");
                xSql.AppendLine("ALLTRIM(E.EMNUMERO) AS loj_nro, ");
                xSql.AppendLine("\"\" AS loj_xcpl, ");
                xSql.AppendLine("RTRIM(E.EMBAIRRO) AS loj_xBairro, ");
                // The municipality code is the state code followed by the city code, both trimmed.
                xSql.AppendLine("RTRIM((TRIM(D.UF) + TRIM(D.MUNICIPIO))) AS loj_cMun, ");
                xSql.AppendLine("RTRIM(D.NOME_MUN) AS loj_xMun, ");
                xSql.AppendLine("TRIM(D.SIGLA_UF) AS loj_uf, ");
                xSql.AppendLine("RTRIM(E.EMTELEFONE) AS loj_fone, ");
                // The email column is read only when VersaoProsuper is above 2; otherwise an empty
                // literal keeps the same column set in the result.
                if (VersaoProsuper > 2)
                {
                    xSql.AppendLine("ALLTRIM(E.EMEMAIL) AS loj_email, ");
                }
                else
                {
                    xSql.AppendLine("\"\" AS loj_email, ");
                }
                xSql.AppendLine("TRIM(E.EMCRT) AS loj_crt ");
                // The LEFT JOIN keeps the company row when state and city have no DTB_2008 match.
                // The municipality columns then come back null and stay null through the trim
                // below.
                xSql.AppendLine("FROM EMPRESA AS E LEFT JOIN DTB_2008 AS D ");
                xSql.AppendLine("ON E.EMESTADO = D.SIGLA_UF AND E.EMCIDADE = D.NOME_MUN");
                // Casting the code to NUMERIC makes padded values such as "  1" or "001" match
                // xIdEmpresa 1.
                xSql.AppendLine("WHERE CAST(E.EMCODIGO AS NUMERIC) = " + xIdEmpresa.ToString());

                var xRow = xOle.OleDataTable(xSql.ToString());
                if (xRow == null)
                {
                    throw new Exception(xOle.RetTexto);
                }
                else if (xRow.Rows.Count == 0)
                {
                    // No matching company returns null while RetNumero stays 0, so callers tell
                    // "not found" from "failed" by RetNumero.
                    return null;
                }
                // The provider returns the aliases in lower case, so the lookups use lower case
                // and the assignments restore the output names, several of them with the x005F_
                // form.
                xRow.Columns["loj_idloja"].ColumnName = "loj_idLoja";
                xRow.Columns["loj_xcpl"].ColumnName = "loj_x005F_xCpl";
                xRow.Columns["loj_xnome"].ColumnName = "loj_x005F_xNome";
                xRow.Columns["loj_xlgr"].ColumnName = "loj_x005F_xLgr";
                xRow.Columns["loj_xbairro"].ColumnName = "loj_x005F_xBairro";
                xRow.Columns["loj_cmun"].ColumnName = "loj_cMun";
                xRow.Columns["loj_xmun"].ColumnName = "loj_x005F_xMun";

                // Trailing blanks are removed from every string column, as in tbCadastroLoginApp.
                var xColumns = xRow.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                foreach (DataRow xDr in xRow.Rows)
                {
                    foreach (var xColumn in xColumns)
                    {
                        xDr.SetField(xColumn, xDr.Field<string>(xColumn)?.TrimEnd());
                    }
                }
                return xRow;
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Loja Dados : {ex.Message}";
                Zenlenex_Framework.Util.Log.SalvarLogDia("Erro", $"{base.RetTexto}");
                return null;
            }

        }

        /// <summary>
        /// Reads the trimmed EMCERTIF value of the given company; a connection failure, no matching
        /// row or any exception gives an empty string.
        /// </summary>
        private string LocalizaLojaCertificado(int xIdEmpresa)
        {
            try
            {
                var xOle = new ConexaoOle { StringConexao = StringConexao };
                xOle.AbreConexaoOledb();
                if (xOle.RetNumero == 1)
                    throw new Exception("Falha ao abrir conexão - LojaCertificado");

                var xSql = $"SELECT ALLTRIM(EMCERTIF) AS EMCERTIF FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = {xIdEmpresa}";
                var xRow = xOle.OleDataTable(xSql);

                if (xRow == null || xRow.Rows.Count == 0)
                    return string.Empty;

                // A DBNull value turns into an empty string through ToString, and the ?? covers a
                // null reference.
                return xRow.Rows[0]["EMCERTIF"]?.ToString() ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the tbLojaConfigs XML from the configuration JSON. Rows with a blank value are
        /// dropped, three configuration groups are excluded, and two codes are given values decided
        /// here.
        /// </summary>
        public string tbLojaConfigs(bool xAutoAtendimento, int xIdEmpresa)
        {
            try
            {
                var xDados = Util.LerJsonConfiguracao();
                var serialCert = LocalizaLojaCertificado(xIdEmpresa);
                // Logged on every call, even when no certificate was found and the serial is
                // empty.
                Log.SalvarLogDia("EmpresaCertificado", $"Empresa: ({xIdEmpresa}) | Série do Certificado: {serialCert}");
                StringBuilder xConvert = new StringBuilder();
                xConvert.AppendLine("<tbLojaConfigs>");
                // A null LojVConfig makes Trim throw, and the catch then discards the whole
                // fragment and returns an empty string.
                foreach (var item in xDados.Cadastros.TbLojaConfigs.Row.Where(x => !string.IsNullOrEmpty(x.LojVConfig.Trim())))
                {
                    if (item.LojX005FXGrupoConfig == "90-Servidor de Auto Postos"
                        || item.LojX005FXGrupoConfig == "20-Configurações SAT"
                        || item.LojX005FXGrupoConfig == "41-Servidor de Terminal de Vendas") continue;

                    var valor = item.LojVConfig;

                    // Code 120 always takes the certificate value read from EMPRESA, replacing the
                    // JSON value, even when that lookup returned empty.
                    if (item.LojCod == 120) valor = serialCert;
                    // Code 924 becomes "-1" only in self-service mode; otherwise it keeps the JSON
                    // value.
                    if (item.LojCod == 924 && xAutoAtendimento) valor = "-1";

                    // Text fields go through SecurityElement.Escape so quotes, ampersands and
                    // angle brackets in them do not break the attribute syntax; numeric fields are
                    // written as they are.
                    xConvert.AppendLine($"<row loj_idConfig=\"{item.LojIdConfig}\" loj_cod=\"{item.LojCod}\" loj_descConfig=\"{System.Security.SecurityElement.Escape(item.LojDescConfig)}\" loj_vConfig=\"{System.Security.SecurityElement.Escape(valor)}\" loj_x005F_xGrupoConfig=\"{System.Security.SecurityElement.Escape(item.LojX005FXGrupoConfig)}\" loj_x005F_xWidth=\"{item.LojX005FXWidth}\" loj_x005F_xVmin=\"{item.LojX005FXVmin}\" loj_x005F_xVmax=\"{item.LojX005FXVmax}\" loj_x005F_xAcresc=\"{item.LojX005FXAcresc}\" loj_x005F_xTpControle=\"{item.LojX005FXTpControle}\" loj_x005F_xTpTxtZenlenex=\"{item.LojX005FXTpTxtZenlenex}\" loj_x005F_xItemDropZenlenex=\"{item.LojX005FXItemDropZenlenex}\" loj_x005F_xOrdem=\"{item.LojX005FXOrdem}\" />");
                }
                xConvert.AppendLine("</tbLojaConfigs>");
                return xConvert.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fixed two-row fragment for till 1, with code 36 set to 4 and code 37 set to 0.
        /// </summary>
        public string tbCaixaConfigs()
        {
            try
            {
                StringBuilder xConvert = new StringBuilder();
                xConvert.AppendLine("<tbCaixaConfigs>");
                xConvert.AppendLine($"<row cai_idCaixa=\"1\" cai_cod=\"36\" cai_vConfig=\"4\" />");
                xConvert.AppendLine($"<row cai_idCaixa=\"1\" cai_cod=\"37\" cai_vConfig=\"0\" />");
                xConvert.AppendLine("</tbCaixaConfigs>");
                return xConvert.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Single-row table holding the default price table with id "1".
        /// </summary>
        public DataTable tbProdutoTabPrecos()
        {
            base.RetNumero = 0;
            try
            {
                DataTable xRow = new DataTable();
                xRow.TableName = "row";

                DataColumn column;

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "pro_idTabPreco";
                xRow.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "pro_descTabPreco";
                xRow.Columns.Add(column);

                var drow = xRow.NewRow();
                drow["pro_idTabPreco"] = "1";
                drow["pro_descTabPreco"] = "Tabela Padrão";
                xRow.Rows.Add(drow);
                return xRow;
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Produto NCM : {ex.Message}";
                return null;
            }
        }

        /// <summary>
        /// Single-row table holding the default payment with id "1".
        /// </summary>
        public DataTable tbProdutoPagamentos()
        {
            base.RetNumero = 0;
            try
            {
                DataTable xRow = new DataTable();
                xRow.TableName = "row";

                DataColumn column;

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "pro_idPagamento";
                xRow.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "pro_descPagamento";
                xRow.Columns.Add(column);

                var drow = xRow.NewRow();
                drow["pro_idPagamento"] = "1";
                drow["pro_descPagamento"] = "Padrão";
                xRow.Rows.Add(drow);
                return xRow;
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Produto NCM : {ex.Message}";
                return null;
            }
        }

        /// <summary>
        /// Lists the NCM codes used by the company's stock table, with CEST, description and
        /// national and import tax rates from TABELTI. It returns every code when xTpSync is 0 or
        /// less, and only products changed after xDataUpdate when xTpSync is above 0.
        /// </summary>
        public DataTable tbProdutoNCMsProsuperV3(int xTpSync, string xDataUpdate)
        {
            base.RetNumero = 0;
            try
            {
                ConexaoOle xOle = new ConexaoOle { StringConexao = StringConexao };
                xOle.AbreConexaoOledb();
                if (xOle.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = $"Não abriu conexão com o servidor - Produto NCM";
                    return null;
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                // Dots are stripped from the NCM, so "2203.00.00" gives code "22030000" and
                // numeric id 22030000.
                xSql.AppendLine("CAST(STRTRAN(PROD.TQNCM, \".\", \"\") AS NUMERIC) AS pro_idncm, ");
                xSql.AppendLine("STRTRAN(PROD.TQNCM, \".\", \"\") AS pro_codigo, ");
                xSql.AppendLine("ALLTRIM(PROD.TQCEST) AS pro_cest, ");
                // Missing TABELTI matches from the LEFT JOIN give an empty description and rates
                // of 0 instead of null.
                xSql.AppendLine($"IIF(ISNULL(NCM.LTI_DESCRI), \"\", ALLTRIM(STRTRAN(NCM.LTI_DESCRI, \"-\", \"\"))) AS pro_descNcm, ");
                // Rates are cast to NUMERIC(9,3), keeping three decimal places.
                xSql.AppendLine($"IIF(ISNULL(CAST(NCM.LTI_ALN AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALN AS NUMERIC(9,3))) AS pro_pTribNac, ");
                xSql.AppendLine($"IIF(ISNULL(CAST(NCM.LTI_ALI AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALI AS NUMERIC(9,3))) AS pro_pTribImp ");
                // Company 99 reads ESTOQUE; any other company reads a per-company table whose
                // number is padded to three digits, so Empresa 5 reads ESTOQ005.
                if (Empresa == 99)
                {
                    xSql.AppendLine("FROM ESTOQUE AS PROD ");
                }
                else
                {
                    xSql.AppendLine("FROM ESTOQ" + Empresa.ToString("000") + $" AS PROD ");
                }
                xSql.AppendLine("LEFT JOIN TABELTI AS NCM ");
                // The join compares both sides as numbers, so differences in dots or padding
                // between the two NCM fields do not prevent a match.
                xSql.AppendLine("ON CAST(STRTRAN(PROD.TQNCM, \".\", \"\") AS NUMERIC) = CAST(ALLTRIM(NCM.LTI_NCM) AS NUMERIC) ");

                if (xTpSync > 0)
                {
                    // Date and time of the last change are joined into one string and parsed with
                    // CTOT. Double quotes are removed from xDataUpdate so it cannot end the
                    // literal early; a null xDataUpdate gives CTOT("").
                    xSql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{xDataUpdate?.Replace("\"", "")}\") ");
                }

                var xRow = xOle.OleDataTable(xSql.ToString());
                if (xRow == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = xOle.RetTexto;
                    return null;
                }

                // DISTINCT keeps one row per distinct combination of all columns, so one NCM with
                // two CEST values still gives two rows; the table then goes through
                // Registro_RemoveRowsDuplicadasLinq keyed on pro_codigo, and an empty table skips
                // that call.
                if (xRow.Rows.Count > 0)
                {
                    xRow = Registro_RemoveRowsDuplicadasLinq(xRow, "pro_codigo");
                }

                // The aliases come back in lower case, and these assignments restore the
                // camel-case output names before the table is returned.
                xRow.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                xRow.Columns["pro_ptribnac"].ColumnName = "pro_pTribNac";

                xRow.Columns["pro_descncm"].ColumnName = "pro_descNcm";
                xRow.Columns["pro_pTribNac"].ColumnName = "pro_pTribNac";
                xRow.Columns["pro_ptribimp"].ColumnName = "pro_pTribImp";

                return xRow;
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = $"Erro ao retornar Produto NCM : {ex.Message}";
                return null;
            }
        }

        #endregion

    }
}
