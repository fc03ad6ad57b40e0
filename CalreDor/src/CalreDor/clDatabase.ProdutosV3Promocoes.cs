/*
 * Reads product, tax, barcode, price and promotion data from DBF stock tables through an OLE DB
 * connection and returns each set as a DataTable with fixed column names. Every method follows the
 * same steps: reset RetNumero to 0, open a new ConexaoOle with StringConexao, build a SELECT, run
 * it, remove rows repeating the key column, then rename columns to their final casing. The stock
 * table is ESTOQUE when the company number is 99 and ESTOQ plus the number padded to three digits
 * otherwise. On any failure a method sets RetNumero to 1, puts the reason in RetTexto and returns
 * null, so callers check RetNumero after each call.
 */
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Text;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        #region [ Produto Impostos ]
        /// <summary>
        /// Returns one tax row per stock item, keyed by TQID, so pro_idImposto matches the
        /// pro_idImposto that tbProdutoDadosGartetiaV3 writes for the same product. When xTpSync is
        /// above 0, only items whose change date and time are later than xDataUpdate are returned;
        /// otherwise the whole table is read.
        /// </summary>
        public DataTable tbProdutoImpostosGartetiaV3(int xTpSync, string xDataUpdate)
        {
            // RetNumero is reset first so that a value left over from an earlier failed call does
            // not look like a failure of this one.
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF 
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                // A failed open is reported through xConexao.RetNumero rather than an exception,
                // so the result has to be checked right after the call.
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Impostos";
                    return null;
                }


                // Select principal
                StringBuilder xsql = new StringBuilder();
                // DISTINCT only drops rows that are identical in every column. Rows that share an
                // id but differ elsewhere are handled later by the key-based duplicate removal.
                xsql.AppendLine("SELECT DISTINCT ");
                xsql.AppendLine("PROD.TQID AS PRO_IDIMPOSTO, ");
                xsql.AppendLine("PROD.TQCFOP AS PRO_CFOP, ");

                // The ICMS CST source depends on CRT. When CRT is 1, the code comes from TQCSOSN
                // cast to a number. Otherwise it takes two characters of TQTRIBUT starting at the
                // second position, and "20" is sent as "00". For example, "020" gives "00" and
                // "060" gives "60".
                if (CRT == 1)
                    xsql.AppendLine("CAST(PROD.TQCSOSN AS NUMERIC) AS PRO_ICMS_CST, ");
                else
                    xsql.AppendLine("IIF(SUBSTR(PROD.TQTRIBUT, 2, 2) = \"20\", \"00\", SUBSTR(PROD.TQTRIBUT, 2, 2)) AS PRO_ICMS_CST, ");
                    
                // These literal columns give every row the same fixed value, so the table keeps
                // the full column set even where the stock table has no matching field.
                xsql.AppendLine("3 AS PRO_ICMS_MODBC, ");
                xsql.AppendLine("4 AS PRO_ICMS_MODBCST, ");
                xsql.AppendLine("0 AS PRO_ICMS_PREDBC, ");
                xsql.AppendLine("PROD.TQALIICM AS PRO_ICMS_PICMS, ");
                xsql.AppendLine("0 AS pro_icms_pMvaVunidSt, ");
                xsql.AppendLine("0 AS pro_icms_pRedBcSt, ");
                xsql.AppendLine("PROD.TQALIICM AS PRO_ICMS_PICMSST, ");
                xsql.AppendLine("9 AS PRO_ICMS_MOTDESICMS, ");
                xsql.AppendLine("0 AS PRO_ICMS_PBCOP, ");
                // The credit percentage comes from the EMPRESA row whose trimmed EMCODIGO and
                // EMCRT are both "1", and it falls back to 0 when the subquery yields null. Every
                // item therefore gets the same value.
                xsql.AppendLine("IIF(ISNULL((SELECT EMINDISN FROM EMPRESA WHERE ALLTRIM(EMCODIGO) = \"1\" AND ALLTRIM(EMCRT) = \"1\")), 0, (SELECT EMINDISN FROM EMPRESA WHERE ALLTRIM(EMCODIGO) = \"1\" AND ALLTRIM(EMCRT) = \"1\")) AS PRO_ICMS_PCREDSN, ");
                xsql.AppendLine("PROD.TQCSTPIS AS PRO_PIS_CST,  ");
                xsql.AppendLine("PROD.TQPIS AS PRO_PIS_PERCVUNIDPIS, ");
                xsql.AppendLine("PROD.TQCSTCOF AS PRO_COFINS_CST, ");
                xsql.AppendLine("PROD.TQCOFINS AS pro_cofins_percVunidCofins, ");
                xsql.AppendLine("PROD.TQIPI AS PRO_IPI_CST, ");
                xsql.AppendLine("PROD.TQALIIPI AS PRO_IPI_PERC,  ");
                xsql.AppendLine("PROD.TQALIICM AS PRO_ECF_ALIQ, ");
                xsql.AppendLine("999 AS PRO_IPI_ENQ, ");
                xsql.AppendLine("0 AS PRO_ICMS_PREDSN,  ");
                xsql.AppendLine("\"\" AS PRO_ICMS_UFST ");

                // For example, Empresa 5 reads ESTOQ005, while 99 reads the shared ESTOQUE table.
                if (Empresa == 99)
                    xsql.AppendLine("FROM ESTOQUE AS PROD ");
                else
                    xsql.AppendLine($"FROM ESTOQ{Empresa:000} AS PROD ");


                // The filter joins TQDATALT, turned into text, with a space and TQHORALT, and
                // compares the resulting datetime with xDataUpdate. xDataUpdate must therefore be
                // text that CTOT can turn into a datetime. Double quotes are stripped from it so
                // it cannot end the string literal early.
                if (xTpSync > 0)                    
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");
   


                // A null result means the query failed, and the connection's own message is passed
                // on in RetTexto without a prefix.
                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    RetNumero = 1;
                    RetTexto = xConexao.RetTexto;
                    return null;
                }


                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idimposto");


                // DataColumnCollection looks up names without regard to case when there is no
                // exact match. These lines therefore set the final casing whatever casing the
                // provider returned, and the lowercase key used just above still finds the column.
                // If a name is not found the indexer returns null, and the resulting exception
                // ends in the catch with a null result.
                d.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                d.Columns["pro_cfop"].ColumnName = "pro_Cfop";
                d.Columns["pro_icms_modbc"].ColumnName = "pro_icms_modBc";
                d.Columns["pro_icms_modbcst"].ColumnName = "pro_icms_modBcSt";
                d.Columns["pro_icms_motdesicms"].ColumnName = "pro_icms_motDesIcms";
                d.Columns["pro_icms_predbc"].ColumnName = "pro_icms_pRedBC";
                d.Columns["pro_icms_picms"].ColumnName = "pro_icms_pIcms";
                d.Columns["pro_icms_pmvavunidst"].ColumnName = "pro_icms_pMvaVunidSt";
                d.Columns["pro_icms_predbcst"].ColumnName = "pro_icms_pRedBcSt";
                d.Columns["pro_icms_picmsst"].ColumnName = "pro_icms_pIcmsSt";
                d.Columns["pro_icms_pbcop"].ColumnName = "pro_icms_pBcOp";
                d.Columns["pro_icms_pcredsn"].ColumnName = "pro_icms_pCredSn";
                d.Columns["pro_pis_percvunidpis"].ColumnName = "pro_pis_percVunidPis";
                // Looking up a name and renaming it to the same text still fixes the casing when
                // the provider returned the column in a different case.
                d.Columns["pro_cofins_percVunidCofins"].ColumnName = "pro_cofins_percVunidCofins";
                d.Columns["pro_icms_ufSt"].ColumnName = "pro_icms_ufSt";
                d.Columns["pro_icms_pRedSn"].ColumnName = "pro_icms_pRedSn";




                return d;
            }
            catch (Exception ex)
            {
                // Unlike the promotion methods, the product methods do not write the error to the
                // daily log; the message only goes to RetTexto.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Impostos : " + ex.Message;
                return null;
            }
        }
        #endregion

        #region [ Promocao Dados ]
        /// <summary>
        /// Returns one header row per promotion linked to at least one stock item of company
        /// xEmpresaId. Unlike the product methods, this one uses the parameter instead of the
        /// Empresa property. The inner join repeats a promotion once for each linked item, which is
        /// why duplicates are later removed by pro_idPromocao.
        /// </summary>
        public DataTable tbPromocaoDados(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                // Throwing here, instead of returning, sends the connection failure through the
                // catch. The final text becomes "Erro ao retornar Promocao Dados: Não abriu
                // conexão com o servidor - Promocao Dados" and is written to the log.
                if (xConexao.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Promocao Dados"); }



                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT ");
                // PSID is cast to text so the column can later hold the longer identifier string
                // built in the loop below.
                xsql.AppendLine("CAST(PRO.PSID AS VARCHAR(36)) AS pro_idPromocao,");
                xsql.AppendLine("PRO.PSNOME AS pro_descPromocao, ");
                xsql.AppendLine("PRO.PSDATINI AS pro_dInicio, ");
                xsql.AppendLine("PRO.PSDATFIM AS pro_dFinal, ");
                xsql.AppendLine("PRO.PSHORINI AS pro_hInicio, ");
                xsql.AppendLine("PRO.PSHORFIM AS pro_hFinal, ");
                xsql.AppendLine("PRO.PSQUANTI AS pro_vMinimo, ");
                // Status is inverted: PSSTATUS 'S' gives 0 and any other value gives 1.
                xsql.AppendLine("IIF(PRO.PSSTATUS = 'S', 0, 1) AS pro_indStatus ");


                // The join ties a promotion to each stock item whose TQIDPROM equals PSID.
                // Promotions with no linked items in this company's table are not returned.
                if (xEmpresaId == 99)
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine("INNER JOIN ESTOQUE AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }
                else
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine($"INNER JOIN ESTOQ{xEmpresaId:000} AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }

                // The change-date filter applies to the stock item, not the promotion. A promotion
                // is returned when any of its linked items changed after xDataUpdate.
                if (xTpSync > 0)
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");


                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    throw new Exception(xConexao.RetTexto);
                }
                foreach (DataRow dr in d.Rows)
                {
                    // Builds an identifier of GUID shape from the numeric id. For example, PSID 42
                    // becomes "00000000-0000-0000-0000-000000000042". PadLeft never shortens, so
                    // an id longer than 12 characters makes a longer last group.
                    dr["pro_idPromocao"] = "00000000-0000-0000-0000-" + Converte.CString(dr["pro_idPromocao"]).Trim().PadLeft(12, '0');

                    // Turns a time into four digits by removing colons and keeping the first four
                    // characters, so "08:30" becomes "0830". Text shorter than four characters
                    // after removing colons, such as "8:30" or an empty value, makes Substring
                    // throw, and the field is then set to "0".
                    try { dr["pro_hInicio"] = Converte.CString(dr["pro_hInicio"]).Trim().Replace(":", "").Substring(0, 4); }
                    catch { dr["pro_hInicio"] = "0"; }

                    try { dr["pro_hFinal"] = Converte.CString(dr["pro_hFinal"]).Trim().Replace(":", "").Substring(0, 4); }
                    catch { dr["pro_hFinal"] = "0"; }

                }

                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idPromocao");


                // These renames only match the aliases already given in the SELECT; their effect
                // is to fix the casing the provider returned.
                d.Columns["pro_idPromocao"].ColumnName = "pro_idPromocao";
                d.Columns["pro_descPromocao"].ColumnName = "pro_descPromocao";
                d.Columns["pro_dInicio"].ColumnName = "pro_dInicio";
                d.Columns["pro_dFinal"].ColumnName = "pro_dFinal";
                d.Columns["pro_hInicio"].ColumnName = "pro_hInicio";
                d.Columns["pro_hFinal"].ColumnName = "pro_hFinal";
                d.Columns["pro_vMinimo"].ColumnName = "pro_vMinimo";
                d.Columns["pro_indStatus"].ColumnName = "pro_indStatus";


                return d;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Promocao Dados: " + ex.Message;
                // The promotion methods also write the error text to the daily log under "Erro",
                // so a failure is recorded even if the caller ignores RetNumero.
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        #endregion

        #region [ Promocao Regras ]
        /// <summary>
        /// Returns one rule per promotion. The rule id and the promotion id are both built from
        /// PSID, so each promotion has exactly one rule with the same identifier string. Quantity
        /// and value come from the linked stock item.
        /// </summary>
        public DataTable tbPromocaoRegras(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Promocao Regras"); }



                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT ");
                // The same PSID feeds two columns. pro_idPromocaoRegra is what tbPromocaoItens
                // writes into its own pro_idPromocaoRegra column, which is how items point back to
                // a rule.
                xsql.AppendLine("CAST(PRO.PSID AS VARCHAR(36)) AS pro_idPromocaoRegra,");
                xsql.AppendLine("CAST(PRO.PSID AS VARCHAR(36)) AS pro_idPromocao,");
                // Type is 0 when the item's promotional quantity is 0 and 2 for any other
                // quantity.
                xsql.AppendLine("IIF(PROD.TQQTDPRO = 0, 0, 2) AS pro_tpPromocao, ");
                xsql.AppendLine("PROD.TQQTDPRO AS pro_qPromocao, ");
                xsql.AppendLine("PROD.TQVALPRO AS pro_vPromocao ");


                if (xEmpresaId == 99)
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine("INNER JOIN ESTOQUE AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }
                else
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine($"INNER JOIN ESTOQ{xEmpresaId:000} AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }

                if (xTpSync > 0)
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");


                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    throw new Exception(xConexao.RetTexto);
                }
                foreach (DataRow dr in d.Rows)
                {
                    // Both ids go through the same padding as in tbPromocaoDados, so equal PSIDs
                    // give equal strings across the three promotion tables.
                    dr["pro_idPromocaoRegra"] = "00000000-0000-0000-0000-" + Converte.CString(dr["pro_idPromocaoRegra"]).Trim().PadLeft(12, '0');
                    dr["pro_idPromocao"] = "00000000-0000-0000-0000-" + Converte.CString(dr["pro_idPromocao"]).Trim().PadLeft(12, '0');
                }

                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idPromocaoRegra");


                // When one PSID has several linked items with different quantities or values,
                // duplicate removal by rule id keeps only one of them, so pro_qPromocao and
                // pro_vPromocao come from a single item.
                d.Columns["pro_idPromocaoRegra"].ColumnName = "pro_idPromocaoRegra";
                d.Columns["pro_idPromocao"].ColumnName = "pro_idPromocao";
                d.Columns["pro_tpPromocao"].ColumnName = "pro_tpPromocao";
                d.Columns["pro_qPromocao"].ColumnName = "pro_qPromocao";
                d.Columns["pro_vPromocao"].ColumnName = "pro_vPromocao";


                return d;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Promocao Regras: " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        #endregion

        #region [ Promocao Itens ]
        /// <summary>
        /// Returns one row per stock item linked to a promotion, tying the item to its rule. The
        /// item id is the padded TQID, the rule id is the padded PSID, and the product id is the
        /// raw TQID.
        /// </summary>
        public DataTable tbPromocaoItens(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1) { throw new Exception("Não abriu conexão com o servidor - Promocao Itens"); }



                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT ");
                // For example, TQID 17 gives pro_idPromocaoItem
                // "00000000-0000-0000-0000-000000000017", while pro_idProduto stays 17. That plain
                // number matches the pro_idProduto sent by tbProdutoDadosGartetiaV3.
                xsql.AppendLine("CAST(PROD.TQID AS VARCHAR(36)) AS pro_idPromocaoItem,");
                xsql.AppendLine("CAST(PRO.PSID AS VARCHAR(36)) AS pro_idPromocaoRegra,");
                xsql.AppendLine("PROD.TQID AS pro_idProduto ");


                if (xEmpresaId == 99)
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine("INNER JOIN ESTOQUE AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }
                else
                {
                    xsql.AppendLine("FROM PSPROMOC AS PRO ");
                    xsql.AppendLine($"INNER JOIN ESTOQ{xEmpresaId:000} AS PROD ");
                    xsql.AppendLine("ON PRO.PSID = PROD.TQIDPROM ");
                }

                if (xTpSync > 0)
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");


                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    throw new Exception(xConexao.RetTexto);
                }
                foreach (DataRow dr in d.Rows)
                {
                    // Only the item and rule ids are padded; pro_idProduto is left unchanged so it
                    // can still be matched against the product tables.
                    dr["pro_idPromocaoItem"] = "00000000-0000-0000-0000-" + Converte.CString(dr["pro_idPromocaoItem"]).Trim().PadLeft(12, '0');
                    dr["pro_idPromocaoRegra"] = "00000000-0000-0000-0000-" + Converte.CString(dr["pro_idPromocaoRegra"]).Trim().PadLeft(12, '0');
                }


                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idPromocaoItem");




                // The renames keep the casing of the SELECT aliases whatever casing the provider
                // returned.
                d.Columns["pro_idPromocaoItem"].ColumnName = "pro_idPromocaoItem";
                d.Columns["pro_idPromocaoRegra"].ColumnName = "pro_idPromocaoRegra";
                d.Columns["pro_idProduto"].ColumnName = "pro_idProduto";


                return d;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Promocao Itens: " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }
        #endregion












        #region [ Produto Dados v3 ]
        /// <summary>
        /// Returns the main product record for each stock item of the Empresa table. TQID is used
        /// both as the product id and as the tax id, which links each product to the row
        /// tbProdutoImpostosGartetiaV3 builds from the same TQID.
        /// </summary>
        public DataTable tbProdutoDadosGartetiaV3(int xTpSync, string xDataUpdate)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF 
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Dados";
                    return null;
                }


                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT ");
                xsql.AppendLine("PROD.TQID AS PRO_IDPRODUTO, ");
                // Because the tax id is the product's own TQID, every product points to its own
                // tax row and never to a shared one.
                xsql.AppendLine("PROD.TQID AS PRO_IDIMPOSTO,  ");
                xsql.AppendLine("1 AS pro_idPagamento, ");
                // Dots are removed from the NCM before the numeric cast. For example, "8471.30.12"
                // becomes 84713012.
                xsql.AppendLine("CAST(STRTRAN(PROD.TQNCM, \".\", \"\") AS NUMERIC) AS pro_idncm, ");
                xsql.AppendLine("0 AS pro_origem, ");
                // Description and grade are trimmed and joined with one space. When the grade is
                // empty this leaves a trailing space, which the TrimEnd loop below removes.
                xsql.AppendLine("(ALLTRIM(PROD.TQDESCRI) + \" \" + ALLTRIM(PROD.TQGRADE)) AS PRO_DESCPRODUTO, ");
                // Empty or blank group and subgroup fields are replaced by the fixed texts "SEM
                // CATEGORIA" and "SEM SUB CATEGORIA".
                xsql.AppendLine("IIF(LEN(ALLTRIM(PROD.TQGRUPO)) > 0, ALLTRIM(PROD.TQGRUPO), \"SEM CATEGORIA\") AS PRO_DESCCATEGORIA, ");
                xsql.AppendLine("IIF(LEN(ALLTRIM(PROD.TQSGRUPO)) > 0, ALLTRIM(PROD.TQSGRUPO), \"SEM SUB CATEGORIA\") AS PRO_DESCSUBCATEGORIA,  ");
                xsql.AppendLine("\"SEM MARCA\" AS pro_descMarca, ");
                xsql.AppendLine("\"\" AS pro_descLocal, ");
                // TQLOCAL is returned untrimmed when it has text; the trailing spaces are removed
                // later by the TrimEnd loop.
                xsql.AppendLine("IIF(LEN(ALLTRIM(PROD.TQLOCAL)) > 0, PROD.TQLOCAL, \"\") AS PRO_URLIMPRESSORA, ");
                xsql.AppendLine("0 AS pro_vMinimo, ");
                xsql.AppendLine("PROD.TQPRECUS AS PRO_VCOMPRA, ");
                xsql.AppendLine("ALLTRIM(PROD.TQEMBSAI) AS  PRO_DESCMEDIDA,");
                // Maps the numeric TQIPV to a scale type: 0 gives 0, 1 gives 3, 2 gives 1, and any
                // other value gives 0.
                xsql.AppendLine("IIF(CAST(PROD.TQIPV AS NUMERIC) = 0, 0, IIF(CAST(PROD.TQIPV AS NUMERIC) = 1, 3, IIF(CAST(PROD.TQIPV AS NUMERIC) = 2, 1, 0))) AS PRO_TPBALANCA, ");
                xsql.AppendLine("ALLTRIM(PROD.TQCODANP) AS PRO_CPRODANP, ");
                xsql.AppendLine("0 AS pro_pMixGN, ");
                // Only TQSTATUS 9 gives status 1; every other value gives 0.
                xsql.AppendLine("IIF(CAST(PROD.TQSTATUS AS NUMERIC) = 9, 1, 0) AS PRO_INDSTATUS ");


                // This method and the tax, barcode and price methods read the Empresa property,
                // while the promotion methods take the company as a parameter.
                if (Empresa == 99)
                    xsql.AppendLine("FROM ESTOQUE AS PROD ");
                else
                    xsql.AppendLine($"FROM ESTOQ{Empresa:000} AS PROD ");

                if (xTpSync > 0)                
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");



                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    RetNumero = 1;
                    RetTexto = xConexao.RetTexto;
                    return null;
                }


                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idproduto");



                // Names are looked up in lowercase and renamed to mixed case; a missing column
                // ends in the catch with a null result.
                d.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                d.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                d.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                d.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                d.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                d.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                d.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                d.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                d.Columns["pro_urlimpressora"].ColumnName = "pro_urlImpressora";
                d.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                d.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                d.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                d.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                d.Columns["pro_cprodanp"].ColumnName = "pro_cProdANP";
                d.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                d.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                d.Columns["pro_idncm"].ColumnName = "pro_idNcm";

                // Retira espaço em branco do final dos textos
                var xColunasTexto = d.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                // Row.Field<string> turns DBNull into null, and a null in a text column is kept
                // as null instead of being trimmed.
                foreach (DataRow row in d.Rows)
                    foreach (DataColumn col in xColunasTexto)
                        row.SetField<string>(col, row.Field<string>(col)?.TrimEnd());



                return d;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Dados : " + ex.Message;
                return null;
            }
        }
        #endregion

        #region [ Produto Codigos v3 ]
        /// <summary>
        /// Returns the barcodes of each stock item. Barcodes are linked by description and grade,
        /// not by id, so one ESCODBAR row matches every stock row that has the same TQDESCRI and
        /// TQGRADE.
        /// </summary>
        public DataTable tbProdutoCodigosGartetiaV3(int xTpSync, string xDataUpdate)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Codigos";
                    return null;
                }


                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT ");
                xsql.AppendLine("COD.CBID AS pro_idCodigo, ");
                // pro_idProduto is the stock TQID, so each barcode refers to the same product id
                // that tbProdutoDadosGartetiaV3 sends.
                xsql.AppendLine("PROD.TQID AS pro_idProduto, ");
                xsql.AppendLine("ALLTRIM(COD.CBCODBAR) AS pro_codProduto ");


                if (Empresa == 99)
                    xsql.AppendLine("FROM ESTOQUE AS PROD ");
                else
                    xsql.AppendLine($"FROM ESTOQ{Empresa:000} AS PROD ");

                // The join compares the raw fields without ALLTRIM, so descriptions that differ
                // only in padding or case do not match.
                xsql.AppendLine("INNER JOIN ESCODBAR AS COD");
                xsql.AppendLine("ON PROD.TQDESCRI = COD.CBDESCRI AND PROD.TQGRADE = COD.CBGRADE ");


                if (xTpSync > 0)
                    xsql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{TextoSeguroSql(xDataUpdate)}\") ");



                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    RetNumero = 1;
                    RetTexto = xConexao.RetTexto;
                    return null;
                }



                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idcodigo");


                d.Columns["pro_idcodigo"].ColumnName = "pro_idCodigo";
                d.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                d.Columns["pro_codproduto"].ColumnName = "pro_codProduto";


                // Retira espaço em branco do final dos textos
                var xColunasTexto = d.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                // Only columns typed as string are changed; numeric ids keep their values and
                // types.
                foreach (DataRow row in d.Rows)
                    foreach (DataColumn col in xColunasTexto)
                        row.SetField<string>(col, row.Field<string>(col)?.TrimEnd());


                return d;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Codigos : " + ex.Message;
                return null;
            }
        }
        #endregion

        #region [ Produto Preços v3 ]
        /// <summary>
        /// Returns one price per stock item in table 1, with the price id and product id both taken
        /// from TQID. No change-date filter is added, so every item in the table is returned on
        /// each call.
        /// </summary>
        public DataTable tbProdutoPrecosGartetiaV3(int xTpSync, string xDataUpdate)
        {
            RetNumero = 0;

            try
            {
                // Abre conexão com o DBF 
                ConexaoOle xConexao = new ConexaoOle();
                xConexao.StringConexao = StringConexao;
                xConexao.AbreConexaoOledb();
                if (xConexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Precos";
                    return null;
                }


                // Select principal
                StringBuilder xsql = new StringBuilder();
                xsql.AppendLine("SELECT DISTINCT ");
                xsql.AppendLine("PROD.TQID AS PRO_IDPRECO, ");
                xsql.AppendLine("1 AS pro_idTabPreco, ");
                xsql.AppendLine("PROD.TQID AS PRO_IDPRODUTO, ");
                // The offer price is used when it is above 0; otherwise the sale price is used.
                // For example, TQPREOFE 0 and TQPREVEN 10.5 give 10.5, while TQPREOFE 9 gives 9.
                xsql.AppendLine("IIF(PROD.TQPREOFE > 0, PROD.TQPREOFE, PROD.TQPREVEN) AS PRO_VPRECO");


                if (Empresa == 99)
                    xsql.AppendLine("FROM ESTOQUE AS PROD ");
                else
                    xsql.AppendLine($"FROM ESTOQ{Empresa:000} AS PROD ");

                // A null result means the query failed, and the connection's message is passed on
                // in RetTexto without a prefix.
                DataTable d = xConexao.OleDataTable(xsql.ToString());
                if (d == null)
                {
                    RetNumero = 1;
                    RetTexto = xConexao.RetTexto;
                    return null;
                }


                // Remove duplicidade
                if (d.Rows.Count > 0)
                    d = Registro_RemoveRowsDuplicadasLinq(d, "pro_idpreco");


                // The names are matched without regard to case and renamed so the output has the
                // same casing as the other product tables.
                d.Columns["pro_idpreco"].ColumnName = "pro_idPreco";
                d.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                d.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                d.Columns["pro_vpreco"].ColumnName = "pro_vPreco";


                return d;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Precos : " + ex.Message;
                return null;
            }
        }
        #endregion

        // Impede que aspas no texto encerrem a string literal do comando
        private static string TextoSeguroSql(string xTexto)
        {
            // A null input becomes an empty string, and every double quote is removed. For
            // example, ab"c becomes abc.
            return (xTexto ?? "").Replace("\"", "");
        }
    }
}
