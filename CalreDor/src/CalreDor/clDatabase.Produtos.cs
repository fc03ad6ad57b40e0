/*
 * Reads product data for a sync (NCM codes, descriptions, taxes, barcodes and prices) through OLE
 * DB and returns each set as a DataTable with fixed column names. Each public method follows the
 * same path: it resets RetNumero, opens a ConexaoOle with the shared StringConexao, and builds a
 * query in the FoxPro dialect (ALLTRIM, IIF, CTOT, STRTRAN). It then runs the query with
 * OleDataTable, passes the rows through Registro_RemoveRowsDuplicadasLinq, renames the columns and
 * returns the table. On failure a method returns null with RetNumero at 1 and the reason in
 * RetTexto, so callers must check these fields after every call before using the result. Five
 * methods share the xTpSync, xDataUpdate and xIdEmpresa arguments, which pick the store folder and
 * filter rows by the store's PROSAURU table.
 */
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        /// <summary>
        /// Returns one row per NCM used by the store's products, with the CEST, description and two
        /// tax percentages from TABELTI. xTpSync picks the filter: 1 keeps PROSAURU rows whose
        /// SRDATA plus SRHORA is later than xDataUpdate, and 2 adds the SRSTATUS 2 or 9 condition.
        /// Any other value adds no WHERE clause, so every joined row is read.
        /// </summary>
        public DataTable tbProdutoNCMs(int xTpSync, string xDataUpdate,int xIdEmpresa)
        {
            // Cleared first so the result of an earlier call on this shared object does not
            // linger; only the catch sets it back to 1.
            RetNumero = 0;
            // Null becomes empty, and double quotes are removed because the value is placed inside
            // a double-quoted CTOT literal, where a quote would end the literal early.
            xDataUpdate = (xDataUpdate ?? "").Replace("\"", "");
            try
            {
                // A new connection is built on every call from the StringConexao held by this
                // object.
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                // The connection reports failure through its own RetNumero rather than by
                // throwing; throwing here sends the failure to the shared catch, which logs it.
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto NCM"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                // An NCM whose trimmed length is not 8 gets id 1 and code 99999999. For example
                // "2202100" (7 chars) gives pro_idncm 1, while "22021000" gives id 22021000 and
                // code "22021000".
                xSql.AppendLine("CAST(IIF(LEN(ALLTRIM(P.NCM)) <> 8, \"1\", ALLTRIM(P.NCM)) AS NUMERIC) AS pro_idncm, ");
                xSql.AppendLine("IIF(LEN(ALLTRIM(P.NCM)) <> 8, \"99999999\", ALLTRIM(P.NCM)) AS pro_codigo, ");
                xSql.AppendLine("IIF(LEN(ALLTRIM(P.CEST)) = 0, \"\", ALLTRIM(P.CEST)) AS pro_cest, ");
                // Hyphens are stripped from the TABELTI description, and a product with no TABELTI
                // match (null from the LEFT JOIN) gets an empty string.
                xSql.AppendLine("IIF(ISNULL(NCM.LTI_DESCRI), \"\", ALLTRIM(STRTRAN(NCM.LTI_DESCRI, \"-\", \"\"))) AS pro_descNcm, ");
                // Both percentages are cast to NUMERIC(9,3) and fall back to 0 when the product's
                // NCM has no TABELTI row.
                xSql.AppendLine("IIF(ISNULL(CAST(NCM.LTI_ALN AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALN AS NUMERIC(9,3))) AS pro_pTribNac, ");
                xSql.AppendLine("IIF(ISNULL(CAST(NCM.LTI_ALI AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALI AS NUMERIC(9,3))) AS pro_pTribImp ");
                // The store number is zero-padded to three digits, so xIdEmpresa 5 reads
                // \LOJA0005\PROD005 and \LOJA0005\PROSAURU.
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROD" + xIdEmpresa.ToString("000") + " AS P ");
                xSql.AppendLine("INNER JOIN \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROSAURU AS SAU ");
                // Unlike the other queries, which compare trimmed strings, this join compares the
                // codes as numbers, so a product code "0078" matches the barcode "78".
                xSql.AppendLine("ON CAST(P.CODIGO AS NUMERIC) = CAST(SAU.SRCODBAR AS NUMERIC) ");
                xSql.AppendLine("LEFT JOIN TABELTI AS NCM ");
                // The LEFT JOIN keeps products whose NCM is absent from TABELTI; their description
                // and percentages come from the IIF defaults above.
                xSql.AppendLine("ON CAST(ALLTRIM(P.NCM) AS NUMERIC) = CAST(ALLTRIM(NCM.LTI_NCM) AS NUMERIC) ");
                if (xTpSync == 1)
                {
                    // The row timestamp is SRDATA as text joined to SRHORA by a space, and both
                    // sides go through CTOT, so xDataUpdate must be in a form CTOT can parse.
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\")");
                }
                else if (xTpSync == 2)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\") ");

                    // In mode 2 the status condition is applied on top of the date filter, so rows
                    // must pass both.
                    xSql.AppendLine("AND (SAU.SRSTATUS = 2 OR SAU.SRSTATUS = 9)");
                }

                // OleDataTable signals failure by returning null and leaving the reason in
                // bd.RetTexto.
                DataTable tabela = bd.OleDataTable(xSql.ToString());
                if (tabela == null)
                {
                    throw (new Exception(bd.RetTexto));
                }

                /*Removendo registros duplicados*/
                if (tabela.Rows.Count > 0)
                {
                    // Runs only when rows exist, and its result replaces the table. The key is
                    // pro_codigo, under which every malformed NCM shares the code 99999999.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_codigo");
                }

                // DataTable column lookup falls back to a case-insensitive match, so these renames
                // set the casing whatever case the provider returned. A column that is not found
                // yields null here, and the resulting exception ends in the catch below.
                tabela.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                tabela.Columns["pro_ptribnac"].ColumnName = "pro_pTribNac";
                tabela.Columns["pro_descncm"].ColumnName = "pro_descNcm";
                tabela.Columns["pro_pTribNac"].ColumnName = "pro_pTribNac";
                tabela.Columns["pro_ptribimp"].ColumnName = "pro_pTribImp";

                return tabela;
            }
            catch (Exception ex)
            {
                // Every failure ends here, whether from the connection, the query or the renaming:
                // RetNumero becomes 1, RetTexto gets a prefixed message, an entry is logged, and
                // the method returns null.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto NCM : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        /// <summary>
        /// Returns every NCM in the NCM2018 table with the same columns as tbProdutoNCMs, but with
        /// empty CEST and description and zero percentages, so both results can be handled alike.
        /// It takes no sync filter and reads no store folder.
        /// </summary>
        public DataTable tbProdutoNCMsNovos()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto NCM"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                // The NCM is trimmed and cast to a number with no length check, unlike the
                // 8-character rule in tbProdutoNCMs.
                xSql.AppendLine("CAST(ALLTRIM(NCM) AS NUMERIC) AS pro_idncm, ");
                xSql.AppendLine("ALLTRIM(NCM) AS pro_codigo, ");
                xSql.AppendLine("\"\" AS pro_cest, ");
                xSql.AppendLine("\"\" AS pro_descNcm, ");
                xSql.AppendLine("0 AS pro_pTribNac, ");
                xSql.AppendLine("0 AS pro_pTribImp ");
                xSql.AppendLine("FROM NCM2018 ");

                DataTable tabela = bd.OleDataTable(xSql.ToString());
                // A failed query is reported here directly, without a log entry, while connection
                // and rename failures go through the catch, which does log.
                if (tabela == null)
                {
                    RetNumero = 1;
                    RetTexto = bd.RetTexto;
                    return null;
                }

                // These are the same renames as in tbProdutoNCMs, so callers see identical column
                // names from both methods.
                tabela.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                tabela.Columns["pro_ptribnac"].ColumnName = "pro_pTribNac";
                tabela.Columns["pro_descncm"].ColumnName = "pro_descNcm";
                tabela.Columns["pro_pTribNac"].ColumnName = "pro_pTribNac";
                tabela.Columns["pro_ptribimp"].ColumnName = "pro_pTribImp";

                return tabela;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto NCM : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        /// <summary>
        /// Returns one row per PROSAURU entry with the product's description, category, unit, cost,
        /// balance type and status, joined to the store's PROD table by trimmed code. xTpSync
        /// filters rows as in tbProdutoNCMs.
        /// </summary>
        public DataTable tbProdutoDados(int xTpSync, string xDataUpdate, int xIdEmpresa)
        {
            RetNumero = 0;
            xDataUpdate = (xDataUpdate ?? "").Replace("\"", "");
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto Dados"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                // SRID serves as both product id and tax id, which matches the SRID key used for
                // the rows of tbProdutoImpostos.
                xSql.AppendLine("SAU.SRID AS PRO_IDPRODUTO, ");
                xSql.AppendLine("SAU.SRID AS PRO_IDIMPOSTO,  ");
                xSql.AppendLine("1 AS pro_idPagamento, ");
                // Besides any length other than 8, an NCM of "00000000" or blank also maps to 1
                // here.
                xSql.AppendLine("CAST(IIF(LEN(ALLTRIM(PRO.NCM)) <> 8 OR ALLTRIM(PRO.NCM) = \"00000000\" OR ALLTRIM(PRO.NCM) = \"\", \"1\", ALLTRIM(PRO.NCM)) AS NUMERIC) AS pro_idncm, ");
                xSql.AppendLine("0 AS pro_origem, ");

                // Dots in the description become spaces, so "REFRI.COLA 2L" becomes "REFRI COLA
                // 2L".
                xSql.AppendLine("STRTRAN(ALLTRIM(PRO.DESCR), \".\", \" \") AS PRO_DESCPRODUTO, ");
                // An empty SECAO or GRUPO falls back to a fixed placeholder text.
                xSql.AppendLine("IIF(LEN(ALLTRIM(PRO.SECAO)) > 0, PRO.SECAO, 'SEM CATEGORIA') AS PRO_DESCCATEGORIA, ");
                xSql.AppendLine("IIF(LEN(ALLTRIM(PRO.GRUPO)) > 0, PRO.GRUPO, 'SEM SUB CATEGORIA') AS PRO_DESCSUBCATEGORIA,  ");
                xSql.AppendLine("\"SEM MARCA\" AS pro_descMarca, ");
                xSql.AppendLine("\"\" AS pro_descLocal, ");
                xSql.AppendLine("0 AS pro_vMinimo, ");
                xSql.AppendLine("PRO.PRCOMPRA AS PRO_VCOMPRA, ");
                xSql.AppendLine("PRO.UN AS  PRO_DESCMEDIDA,");
                // PESADO = 1 gives balance type 3, and any other value gives 0.
                xSql.AppendLine("IIF(PRO.PESADO = 1, 3, 0) AS PRO_TPBALANCA, ");
                xSql.AppendLine("ALLTRIM(PRO.CODANP) AS PRO_CPRODANP, ");
                xSql.AppendLine("0 AS pro_pMixGN, ");
                // SRSTATUS 1 or 2 gives status 0, and every other status gives 1.
                xSql.AppendLine("IIF(SAU.SRSTATUS = 1 OR SAU.SRSTATUS = 2,  0, 1) AS PRO_INDSTATUS ");
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROD" + xIdEmpresa.ToString("000") + " AS PRO  ");
                xSql.AppendLine("INNER JOIN \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROSAURU AS SAU");
                // Codes are compared as trimmed strings, so leading zeros must match exactly,
                // unlike the numeric join in tbProdutoNCMs.
                xSql.AppendLine("ON ALLTRIM(PRO.CODIGO) = ALLTRIM(SAU.SRCODBAR) ");

                if (xTpSync == 1)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\")");
                }
                else if (xTpSync == 2)
                {
                    // The AND stays at the end of this line because the status condition follows
                    // in the next AppendLine.
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\") AND ");
                    xSql.AppendLine("(SAU.SRSTATUS = 2 OR SAU.SRSTATUS = 9)");
                }

                DataTable tabela = bd.OleDataTable(xSql.ToString());
                if (tabela == null)
                {
                    throw (new Exception(bd.RetTexto));
                }

                /*Removendo registros duplicados*/
                if (tabela.Rows.Count > 0)
                {
                    // Keyed on pro_idproduto, which holds SRID.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_idproduto");
                }
                tabela.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                tabela.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                tabela.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                tabela.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                tabela.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                tabela.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                tabela.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                tabela.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                tabela.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                tabela.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                tabela.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                tabela.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                tabela.Columns["pro_cprodanp"].ColumnName = "pro_cProdANP";
                tabela.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                tabela.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                tabela.Columns["pro_idncm"].ColumnName = "pro_idNcm";

                //Colunas como char
                var colunasStrings = tabela.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                //Removendo espaços brancos no final de cada valor
                foreach (DataRow row in tabela.Rows)
                {
                    // Only string columns are visited, and that list is built once before the
                    // loop. Fixed-width char fields come back padded, so each value is trimmed at
                    // the end.
                    foreach (var column in colunasStrings)
                    {
                        // Field<string> returns null for DBNull, the null-conditional keeps it
                        // null, and SetField stores null back as DBNull, so empty values stay
                        // empty.
                        row.SetField(column, row.Field<string>(column)?.TrimEnd());
                    }
                }

                return tabela;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Dados : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        /// <summary>
        /// Returns the tax settings for each PROSAURU entry, keyed by SRID. Several columns are
        /// fixed constants, and the source of the ICMS code column depends on CRT. xTpSync filters
        /// rows as in the other store queries.
        /// </summary>
        public DataTable tbProdutoImpostos(int xTpSync, string xDataUpdate,int xIdEmpresa)
        {
            RetNumero = 0;
            xDataUpdate = (xDataUpdate ?? "").Replace("\"", "");
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto Impostos"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                xSql.AppendLine("SAU.SRID AS PRO_IDIMPOSTO, ");
                xSql.AppendLine("PRO.CFOP AS PRO_CFOP, ");
                // When CRT is 3, the CST column is read and "20" is sent as "00"; any other CRT
                // reads CSOSN into the same alias.
                if (CRT == 3) //regime normal
                {
                    xSql.AppendLine("IIF(PRO.CST = \"20\", \"00\", PRO.CST) AS PRO_ICMS_CST, ");
                }
                else
                {
                    xSql.AppendLine("PRO.CSOSN AS PRO_ICMS_CST, ");
                }
                xSql.AppendLine("3 AS PRO_ICMS_MODBC, ");
                xSql.AppendLine("4 AS PRO_ICMS_MODBCST, ");
                xSql.AppendLine("0 AS PRO_ICMS_PREDBC, ");
                // PRO.TRIBUT feeds three outputs: the ICMS rate, the ICMS-ST rate and the ECF
                // rate.
                xSql.AppendLine("PRO.TRIBUT AS PRO_ICMS_PICMS, ");
                xSql.AppendLine("0 AS pro_icms_pMvaVunidSt, ");
                xSql.AppendLine("0 AS pro_icms_pRedBcSt, ");
                xSql.AppendLine("PRO.TRIBUT AS PRO_ICMS_PICMSST, ");
                xSql.AppendLine("9 AS PRO_ICMS_MOTDESICMS, ");
                xSql.AppendLine("0 AS PRO_ICMS_PBCOP, ");
                // The credit percentage comes from the EMPRESA row whose numeric EMCODIGO equals
                // xIdEmpresa and whose trimmed EMCRT is "1". The subquery appears twice so that
                // ISNULL can test it, and the result is 0 when no such row exists, for example for
                // a company whose EMCRT is "3".
                xSql.AppendLine("IIF(ISNULL((SELECT EMINDISN FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = " + xIdEmpresa +  " AND ALLTRIM(EMCRT) = \"1\")), 0, (SELECT EMINDISN FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = " + xIdEmpresa + " AND ALLTRIM(EMCRT) = \"1\")) AS PRO_ICMS_PCREDSN, ");
                xSql.AppendLine("PRO.CSTPIS AS PRO_PIS_CST,  ");
                xSql.AppendLine("PRO.ALQPIS AS PRO_PIS_PERCVUNIDPIS, ");
                xSql.AppendLine("PRO.CSTCOFINS AS PRO_COFINS_CST, ");
                xSql.AppendLine("PRO.ALQCOF AS pro_cofins_percVunidCofins, ");
                xSql.AppendLine("0 AS PRO_IPI_CST, ");
                xSql.AppendLine("0 AS PRO_IPI_PERC,  ");
                xSql.AppendLine("PRO.TRIBUT AS PRO_ECF_ALIQ, ");
                xSql.AppendLine("999 AS PRO_IPI_ENQ, ");
                xSql.AppendLine("0 AS PRO_ICMS_PREDSN,  ");
                xSql.AppendLine("\"\" AS PRO_ICMS_UFST ");
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROD" + xIdEmpresa.ToString("000") + " AS PRO ");
                xSql.AppendLine("INNER JOIN \\LOJA0"+ xIdEmpresa.ToString("000") + "\\PROSAURU AS SAU");
                xSql.AppendLine("ON ALLTRIM(PRO.CODIGO) = ALLTRIM(SAU.SRCODBAR) ");
                if (xTpSync == 1)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\")");
                }
                else if (xTpSync == 2)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\") ");
                    xSql.AppendLine("AND (SAU.SRSTATUS = 2 OR SAU.SRSTATUS = 9) ");
                }

                DataTable tabela = bd.OleDataTable(xSql.ToString());
                if (tabela == null)
                {
                    throw (new Exception(bd.RetTexto));
                }

                /*Removendo registros duplicados*/
                if (tabela.Rows.Count > 0)
                {
                    // Keyed on pro_idimposto, which holds SRID.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_idimposto");
                }

                // Only the columns listed here are renamed; the CST columns keep whatever casing
                // the provider returns.
                tabela.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                tabela.Columns["pro_cfop"].ColumnName = "pro_Cfop";
                tabela.Columns["pro_icms_modbc"].ColumnName = "pro_icms_modBc";
                tabela.Columns["pro_icms_modbcst"].ColumnName = "pro_icms_modBcSt";
                tabela.Columns["pro_icms_motdesicms"].ColumnName = "pro_icms_motDesIcms";
                tabela.Columns["pro_icms_predbc"].ColumnName = "pro_icms_pRedBC";
                tabela.Columns["pro_icms_picms"].ColumnName = "pro_icms_pIcms";
                tabela.Columns["pro_icms_pmvavunidst"].ColumnName = "pro_icms_pMvaVunidSt";
                tabela.Columns["pro_icms_predbcst"].ColumnName = "pro_icms_pRedBcSt";
                tabela.Columns["pro_icms_picmsst"].ColumnName = "pro_icms_pIcmsSt";
                tabela.Columns["pro_icms_pbcop"].ColumnName = "pro_icms_pBcOp";
                tabela.Columns["pro_icms_pcredsn"].ColumnName = "pro_icms_pCredSn";
                tabela.Columns["pro_pis_percvunidpis"].ColumnName = "pro_pis_percVunidPis";
                // Renaming a column to the spelling it was looked up by still applies this exact
                // casing when the provider returned the name in another case.
                tabela.Columns["pro_cofins_percVunidCofins"].ColumnName = "pro_cofins_percVunidCofins";
                tabela.Columns["pro_icms_ufSt"].ColumnName = "pro_icms_ufSt";
                tabela.Columns["pro_icms_pRedSn"].ColumnName = "pro_icms_pRedSn";

                return tabela;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Impostos : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        /// <summary>
        /// Returns barcode rows straight from the store's PROSAURU table with no join, with SRID
        /// cast to a number serving as both code id and product id.
        /// </summary>
        public DataTable tbProdutoCodigos(int xTpSync, string xDataUpdate,int xIdEmpresa)
        {
            RetNumero = 0;
            xDataUpdate = (xDataUpdate ?? "").Replace("\"", "");
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto Codigos"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                xSql.AppendLine("CAST(SRID AS NUMERIC) AS pro_idCodigo, ");
                xSql.AppendLine("CAST(SRID AS NUMERIC) AS pro_idProduto, ");
                xSql.AppendLine("ALLTRIM(SRCODBAR) AS pro_codProduto ");
                // The table has no alias here, so the WHERE clauses below use bare column names.
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROSAURU ");

                if (xTpSync == 1)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SRDATA) +\" \"+ SRHORA) > CTOT(\"" + xDataUpdate + "\")");
                }
                else if (xTpSync == 2)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SRDATA) +\" \"+ SRHORA) > CTOT(\"" + xDataUpdate + "\") AND ");
                    xSql.AppendLine("(SRSTATUS = 2 OR SRSTATUS = 9) ");
                }

                DataTable tabela = bd.OleDataTable(xSql.ToString());

                if (tabela == null)
                {
                    throw (new Exception(bd.RetTexto));
                }

                /*Removendo registros duplicados*/
                if(tabela.Rows.Count > 0)
                {
                    // Keyed on pro_idcodigo, which holds SRID.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_idcodigo");
                }

                tabela.Columns["pro_idcodigo"].ColumnName = "pro_idCodigo";
                tabela.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                tabela.Columns["pro_codproduto"].ColumnName = "pro_codProduto";

                //Colunas como char
                var colunasStrings = tabela.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                //Removendo espaços brancos no final de cada valor
                foreach (DataRow row in tabela.Rows)
                {
                    // The same trimming as in tbProdutoDados, so a padded barcode "789123   " is
                    // returned as "789123".
                    foreach (var column in colunasStrings)
                    {
                        row.SetField(column, row.Field<string>(column)?.TrimEnd());
                    }
                }

                return tabela;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Codigos : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        /// <summary>
        /// Returns one price per PROSAURU entry, with every row assigned to price table 1. xTpSync
        /// filters rows as in the other store queries.
        /// </summary>
        public DataTable tbProdutoPrecos(int xTpSync, string xDataUpdate,int xIdEmpresa)
        {
            RetNumero = 0;
            xDataUpdate = (xDataUpdate ?? "").Replace("\"", "");
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                if (bd.RetNumero == 1)
                {
                    throw (new Exception("Não abriu conexão com o servidor - Produto Precos"));
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                xSql.AppendLine("SAU.SRID AS PRO_IDPRECO, ");
                xSql.AppendLine("1 AS pro_idTabPreco, ");
                xSql.AppendLine("SAU.SRID AS PRO_IDPRODUTO, ");
                // PRECO2 is used when it is positive. With PRECO2 0 and PRECO 10.50 the price is
                // 10.50; with PRECO2 9.90 it is 9.90.
                xSql.AppendLine("IIF(P.PRECO2 > 0, P.PRECO2, P.PRECO) AS PRO_VPRECO");
                xSql.AppendLine("FROM \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROD" + xIdEmpresa.ToString("000") + " AS P ");
                xSql.AppendLine("INNER JOIN \\LOJA0" + xIdEmpresa.ToString("000") + "\\PROSAURU AS SAU ");
                xSql.AppendLine("ON ALLTRIM(P.CODIGO) = ALLTRIM(SAU.SRCODBAR) ");
                if (xTpSync == 1)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\")");
                }
                else if (xTpSync == 2)
                {
                    xSql.AppendLine("WHERE CTOT(TRANSFORM(SAU.SRDATA) +\" \"+ SAU.SRHORA) > CTOT(\"" + xDataUpdate + "\") AND ");
                    xSql.AppendLine("(SAU.SRSTATUS = 2 OR SAU.SRSTATUS = 9)");
                }

                DataTable tabela = bd.OleDataTable(xSql.ToString());
                if (tabela == null)
                {
                    throw (new Exception(bd.RetTexto));
                }
                /*Removendo registros duplicados*/
                if(tabela.Rows.Count > 0)
                {
                    // Keyed on pro_idpreco, which holds SRID.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_idpreco");
                }
                tabela.Columns["pro_idpreco"].ColumnName = "pro_idPreco";
                tabela.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                tabela.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                tabela.Columns["pro_vpreco"].ColumnName = "pro_vPreco";

                return tabela;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Precos : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
 
        /// <summary>
        /// Reads products from ESTOQUE joined to GRUPOS rather than from the store folders, with no
        /// sync filter. The result has the columns of tbProdutoDados except pro_cProdANP. Every row
        /// gets tax id 2, NCM id 1, balance type 0 and status 0.
        /// </summary>
        public DataTable tbProdutoDadosReciclo()
        {
            RetNumero = 0;
            try
            {
                ConexaoOle bd = new ConexaoOle();
                bd.StringConexao = StringConexao;
                bd.AbreConexaoOledb();
                // On a connection failure the method returns at once instead of throwing, so no
                // log entry is written.
                if (bd.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Dados";
                    return null;
                }
                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT DISTINCT ");
                xSql.AppendLine("ES.ES_ID AS PRO_IDPRODUTO, ");
                xSql.AppendLine("2 AS PRO_IDIMPOSTO,  ");
                xSql.AppendLine("1 AS pro_idPagamento, ");
                xSql.AppendLine("1 AS pro_idncm, ");
                xSql.AppendLine("0 AS pro_origem, ");
                xSql.AppendLine("ES.ES_DESCRI AS PRO_DESCPRODUTO, ");
                xSql.AppendLine("GR.GR_DESCRI AS PRO_DESCCATEGORIA, ");
                // A blank reference becomes a placeholder text.
                xSql.AppendLine("IIF(ALLTRIM(ES.ES_REFEREN) = \"\", \"SEM REFERENCIA\", ALLTRIM(ES.ES_REFEREN)) AS PRO_DESCSUBCATEGORIA,  ");
                xSql.AppendLine("\"SEM MARCA\" AS pro_descMarca, ");
                // The group description fills both the category and the local column.
                xSql.AppendLine("GR.GR_DESCRI AS pro_descLocal, ");
                xSql.AppendLine("0 AS pro_vMinimo, ");
                xSql.AppendLine("ES.ES_PREUCOM AS PRO_VCOMPRA, ");
                xSql.AppendLine("ES.ES_UNIVEN AS PRO_DESCMEDIDA,");
                xSql.AppendLine("0 AS PRO_TPBALANCA, ");
                xSql.AppendLine("0 AS pro_pMixGN, ");
                xSql.AppendLine("0 AS PRO_INDSTATUS ");
                xSql.AppendLine("FROM ESTOQUE AS ES ");
                xSql.AppendLine("INNER JOIN GRUPOS AS GR ");
                // Because this is an inner join, items whose ES_GRUPO has no GRUPOS row are left
                // out.
                xSql.AppendLine("ON ES_GRUPO = GR_GRUPO");
                DataTable tabela = bd.OleDataTable(xSql.ToString());
                if (tabela == null)
                {
                    RetNumero = 1;
                    RetTexto = bd.RetTexto;
                    return null;
                }
                /*Removendo registros duplicados*/
                if (tabela.Rows.Count > 0)
                {
                    // Keyed on pro_idproduto, which holds ES_ID.
                    tabela = Registro_RemoveRowsDuplicadasLinq(tabela, "pro_idproduto");
                }
                tabela.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                tabela.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                tabela.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                tabela.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                tabela.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                tabela.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                tabela.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                tabela.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                tabela.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                tabela.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                tabela.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                tabela.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                tabela.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                tabela.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                tabela.Columns["pro_idncm"].ColumnName = "pro_idNcm";

                //Colunas como string
                var colunasStrings = tabela.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                //Removendo espaços brancos no final de cada valor
                foreach (DataRow row in tabela.Rows)
                {
                    // Trims the trailing padding of every string column, as in tbProdutoDados.
                    foreach (var column in colunasStrings)
                    {
                        row.SetField(column, row.Field<string>(column)?.TrimEnd());
                    }
                }

                return tabela;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch does not write the error to the daily log;
                // only RetNumero and RetTexto carry it.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Dados : " + ex.Message;
                return null;
            }
        }
    }
}
