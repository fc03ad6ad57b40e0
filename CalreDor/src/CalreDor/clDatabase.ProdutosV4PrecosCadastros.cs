/*
 * Reads product prices, product taxes, kit compositions and customer records from a FoxPro-dialect
 * database over OleDb, and returns each set as a DataTable with fixed column casing. Each
 * database-backed method follows the same sequence. It resets RetNumero, opens a ConexaoOle with
 * the shared StringConexao, builds the SQL in a StringBuilder and runs it with OleDataTable. When
 * rows come back, it reduces them by a key column with Registro_RemoveRowsDuplicadasLinq, then
 * renames columns. The sync mode xTpSync and the timestamp xDataUpdate choose between a full load
 * and a load of rows changed after that moment, and xEmpresaId picks the stock table. Failures
 * return null with RetNumero set to 1 and the reason in RetTexto; tbCadastroPagamentos builds its
 * one row in memory instead of querying.
 */
using System;
using System.Text;
using Zenlenex_Framework.Util;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        /// <summary>
        /// Remove as aspas duplas de um valor usado como literal de texto no SQL.
        /// </summary>
        private static string TextoSeguroVfp(string valor)
        {
            // Only double quotes are removed, because callers place the value inside a
            // double-quoted literal passed to CTOT. A value such as ab"c becomes abc, and null
            // passes through as null.
            return valor == null ? null : valor.Replace("\"", "");
        }

        /// <summary>
        /// Produto Precos
        /// </summary>
        public DataTable tbProdutoPrecosProsuperV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            // Cleared first so the caller can read RetNumero afterwards: 0 after success, 1 once
            // the catch block below has run.
            RetNumero = 0;

            try
            {
                // A new connection is opened on every call from the shared StringConexao.
                // AbreConexaoOledb reports failure through conn.RetNumero equal to 1, and this
                // check turns that into an exception so the catch below sets the error state and
                // logs it.
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Precos");
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT ");
                sql.AppendLine("PROD.TQIDTB AS PRO_IDPRECO, ");
                // The first SELECT fixes the column names for the whole UNION. Every stock product
                // is placed in price table 1, the same id that tbCadastroPagamentos gives its only
                // payment row.
                sql.AppendLine("1 AS pro_idTabPreco, ");
                sql.AppendLine("PROD.TQID AS PRO_IDPRODUTO, ");
                // The offer price wins when positive: TQPREOFE 9.90 with TQPREVEN 12.50 gives
                // 9.90, while TQPREOFE 0 gives 12.50.
                sql.AppendLine("IIF(PROD.TQPREOFE > 0, PROD.TQPREOFE, PROD.TQPREVEN) AS PRO_VPRECO");
                // Company 99 reads the shared ESTOQUE table. Any other id reads a per-company
                // table whose number is zero-padded to at least three digits, so 5 gives ESTOQ005
                // and 1234 gives ESTOQ1234.
                if (xEmpresaId == 99)
                {
                    sql.AppendLine("FROM ESTOQUE AS PROD ");
                }
                else
                {
                    sql.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                }

                // Mode 0 loads every product with a positive id. Modes 1 and 2 build the same
                // filter, keeping rows whose TQDATALT date plus TQHORALT time is later than
                // xDataUpdate and whose TQCARGA is 'S'. Any other mode appends no WHERE clause.
                if (xTpSync == 0)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 ");
                }
                else if (xTpSync == 1)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }

                // UNION without ALL drops rows that are identical in all four columns across both
                // branches.
                sql.AppendLine("UNION ");

                // This branch adds per-client price entries. PCCLIENT becomes the price table id,
                // and the product id is looked up in ESTOQUE by code and grade. It is not filtered
                // by sync mode or by company.
                sql.AppendLine("SELECT ");
                sql.AppendLine("PCID, ");
                sql.AppendLine("CAST(PCCLIENT AS NUMERIC),");
                sql.AppendLine("(SELECT TQID FROM ESTOQUE WHERE TQCODIGO = PCCODIGO AND TQGRADE = PCGRADE), ");
                sql.AppendLine("PCVALOR ");
                sql.AppendLine("FROM TABPRECO ");

                // OleDataTable signals failure with null and leaves the reason in conn.RetTexto.
                // That reason is rethrown so the catch below adds the prefix and logs it.
                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    throw new Exception(conn.RetTexto);
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        // Reduction by the price id key is skipped for an empty result; the
                        // renames below still run on the empty table.
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "pro_idpreco");
                    }

                    // DataColumnCollection lookups fall back to a case-insensitive match. These
                    // lines therefore find the columns whatever casing the provider returned and
                    // set the exact names the table's consumer reads.
                    tbRetorno.Columns["pro_idpreco"].ColumnName = "pro_idPreco";
                    tbRetorno.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                    tbRetorno.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                    tbRetorno.Columns["pro_vpreco"].ColumnName = "pro_vPreco";

                    return tbRetorno;
                }
            }
            catch (Exception ex)
            {
                // A failure returns null rather than a partial table, so callers must test for
                // null or RetNumero equal to 1.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Precos : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);

                return null;
            }
        }

        /// <summary>
        /// Produto Impostos
        /// </summary>
        public DataTable tbProdutoImpostosProsuperV4(int xTpSync, string xDataUpdate, int xEmpresaId, int xEmpresaRegime)
        {
            // Same reset, connection check and error contract as tbProdutoPrecosProsuperV4.
            RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Impostos");
                }

                StringBuilder sql = new StringBuilder();
                // TQID serves as both the tax record id and the product key, so each product
                // yields its own tax row.
                sql.AppendLine("SELECT DISTINCT ");
                sql.AppendLine("PROD.TQID AS PRO_IDIMPOSTO, ");
                sql.AppendLine("'Imposto: ' + (ALLTRIM(TQDESCRI) + \" \" + ALLTRIM(TQGRADE)) AS PRO_DESCIMPOSTO, ");
                sql.AppendLine("PROD.TQCFOP AS PRO_CFOP, ");
                // Regime 1 takes the trimmed TQCSOSN as the ICMS code. Other regimes take
                // characters 2 and 3 of TQTRIBUT and map 20 to 00, so 020 gives 00 and 060 gives
                // 60.
                if (xEmpresaRegime == 1)
                {
                    sql.AppendLine("ALLTRIM(PROD.TQCSOSN) AS PRO_ICMS_CST, ");
                }
                else
                {
                    sql.AppendLine("IIF(SUBSTR(PROD.TQTRIBUT, 2, 2) = \"20\", \"00\", SUBSTR(PROD.TQTRIBUT, 2, 2)) AS PRO_ICMS_CST, ");
                }
                // These columns are constants, emitting 3, 4 and 0 on every row regardless of the
                // product.
                sql.AppendLine("3 AS PRO_ICMS_MODBC, ");
                sql.AppendLine("4 AS PRO_ICMS_MODBCST, ");
                sql.AppendLine("0 AS PRO_ICMS_PREDBC, ");
                // The rate follows the same test as the CST: when characters 2 and 3 of TQTRIBUT
                // are 20 it takes TQALIPDV, otherwise TQALIICM. PRO_ECF_ALIQ repeats the same
                // expression.
                sql.AppendLine("IIF(SUBSTR(PROD.TQTRIBUT, 2, 2) = \"20\", PROD.TQALIPDV, PROD.TQALIICM) AS PRO_ICMS_PICMS, ");
                sql.AppendLine("PROD.TQIVA AS pro_icms_pMvaVunidSt, ");
                sql.AppendLine("0 AS pro_icms_pRedBcSt, ");
                sql.AppendLine("PROD.TQALIICM AS PRO_ICMS_PICMSST, ");
                sql.AppendLine("9 AS PRO_ICMS_MOTDESICMS, ");
                sql.AppendLine("0 AS PRO_ICMS_PBCOP, ");
                // The EMPRESA subquery appears twice, once inside ISNULL and once for the value,
                // so both placeholders receive xEmpresaId. For company 5, both compare
                // CAST(EMCODIGO AS NUMERIC) = 5. When no row with that code has EMCRT equal to 1,
                // the column is 0.
                sql.AppendLine(String.Format("IIF(ISNULL((SELECT EMINDISN FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = {0} AND ALLTRIM(EMCRT) = \"1\")), 0, (SELECT EMINDISN FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = {1} AND ALLTRIM(EMCRT) = \"1\")) AS PRO_ICMS_PCREDSN, ", xEmpresaId, xEmpresaId));
                sql.AppendLine("PROD.TQCSTPIS AS PRO_PIS_CST,  ");
                sql.AppendLine("PROD.TQPIS AS PRO_PIS_PERCVUNIDPIS, ");
                sql.AppendLine("PROD.TQCSTCOF AS PRO_COFINS_CST, ");
                sql.AppendLine("PROD.TQCOFINS AS pro_cofins_percVunidCofins, ");
                sql.AppendLine("PROD.TQIPI AS PRO_IPI_CST, ");
                sql.AppendLine("PROD.TQALIIPI AS PRO_IPI_PERC, ");
                sql.AppendLine("IIF(SUBSTR(PROD.TQTRIBUT, 2, 2) = \"20\", PROD.TQALIPDV, PROD.TQALIICM) AS PRO_ECF_ALIQ, ");
                sql.AppendLine("999 AS PRO_IPI_ENQ, ");
                sql.AppendLine("0 AS PRO_ICMS_PREDSN,  ");
                sql.AppendLine("\"\" AS PRO_ICMS_UFST ");
                if (xEmpresaId == 99)
                {
                    sql.AppendLine("FROM ESTOQUE AS PROD ");
                }
                else
                {
                    sql.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                }

                // Same sync filter as the price query, on TQDATALT, TQHORALT and TQCARGA; modes
                // other than 0, 1 and 2 add no WHERE clause.
                if (xTpSync == 0)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 ");
                }
                else if (xTpSync == 1)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    sql.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }

                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    throw new Exception(conn.RetTexto);
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "pro_idimposto");
                    }

                    // Columns not renamed here, such as PRO_ICMS_CST and PRO_IPI_ENQ, keep
                    // whatever casing the provider returned. Lines that rename a column to its own
                    // name only settle the casing through the case-insensitive lookup.
                    tbRetorno.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                    tbRetorno.Columns["pro_descimposto"].ColumnName = "pro_descImposto";
                    tbRetorno.Columns["pro_cfop"].ColumnName = "pro_Cfop";
                    tbRetorno.Columns["pro_icms_modbc"].ColumnName = "pro_icms_modBc";
                    tbRetorno.Columns["pro_icms_modbcst"].ColumnName = "pro_icms_modBcSt";
                    tbRetorno.Columns["pro_icms_motdesicms"].ColumnName = "pro_icms_motDesIcms";
                    tbRetorno.Columns["pro_icms_predbc"].ColumnName = "pro_icms_pRedBC";
                    tbRetorno.Columns["pro_icms_picms"].ColumnName = "pro_icms_pIcms";
                    tbRetorno.Columns["pro_icms_pmvavunidst"].ColumnName = "pro_icms_pMvaVunidSt";
                    tbRetorno.Columns["pro_icms_predbcst"].ColumnName = "pro_icms_pRedBcSt";
                    tbRetorno.Columns["pro_icms_picmsst"].ColumnName = "pro_icms_pIcmsSt";
                    tbRetorno.Columns["pro_icms_pbcop"].ColumnName = "pro_icms_pBcOp";
                    tbRetorno.Columns["pro_icms_pcredsn"].ColumnName = "pro_icms_pCredSn";
                    tbRetorno.Columns["pro_pis_percvunidpis"].ColumnName = "pro_pis_percVunidPis";
                    tbRetorno.Columns["pro_cofins_percVunidCofins"].ColumnName = "pro_cofins_percVunidCofins";
                    tbRetorno.Columns["pro_icms_ufSt"].ColumnName = "pro_icms_ufSt";
                    tbRetorno.Columns["pro_icms_pRedSn"].ColumnName = "pro_icms_pRedSn";

                    return tbRetorno;
                }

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
        /// Produtos Kit
        /// </summary>
        public DataTable tbProdutosKitProsuperV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produtos Kit");
                }

                StringBuilder sql = new StringBuilder();
                // Each row pairs combo record MBID with the stock product whose TQCOMBO matches
                // the combo's MBCODIGO, carrying MBIDEST and MBQTD through. PRO_ADMOV is the
                // constant 6.
                sql.AppendLine("SELECT DISTINCT ");
                sql.AppendLine("COMBO.MBID AS PRO_IDKIT, ");
                sql.AppendLine("PROD.TQID AS PRO_IDPRODUTO, ");
                sql.AppendLine("COMBO.MBIDEST AS PRO_IDPRODUTOKIT, ");
                sql.AppendLine("COMBO.MBQTD AS PRO_QTD, ");
                sql.AppendLine("6 AS PRO_ADMOV ");
                sql.AppendLine("FROM ESTCOMBO AS COMBO ");
                // Both join keys are cast to NUMERIC, so the codes are compared as numbers rather
                // than as text. The product table is chosen by company id exactly as in the price
                // query.
                if (xEmpresaId == 99)
                {
                    sql.AppendLine("INNER JOIN ESTOQUE AS PROD ");
                    sql.AppendLine("ON CAST(COMBO.MBCODIGO AS NUMERIC) = CAST(PROD.TQCOMBO AS NUMERIC) ");
                }
                else
                {
                    sql.AppendLine("INNER JOIN ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                    sql.AppendLine("ON CAST(COMBO.MBCODIGO AS NUMERIC) = CAST(PROD.TQCOMBO AS NUMERIC) ");
                }
                // Mode 0 keeps products with TQCOMPDV = 'S'. Modes 1 and 2 also require the
                // combo's MBDATA date plus MBHORA time to be after xDataUpdate and TQCARGA = 'S',
                // so changes are tracked on the combo record rather than the product.
                if (xTpSync == 0)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' ");
                }
                else if (xTpSync == 1)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' AND CTOT(TRANSFORM(COMBO.MBDATA) +\" \"+ COMBO.MBHORA) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' AND CTOT(TRANSFORM(COMBO.MBDATA) +\" \"+ COMBO.MBHORA) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                // Active kits are those whose status text is not '1'. This condition is appended
                // after the sync branch and extends the WHERE clause it opened.
                sql.AppendLine("AND COMBO.MBSTATUS <> '1' ");

                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    throw new Exception(conn.RetTexto);
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        // The key name is passed in mixed case, and the renames below use the
                        // case-insensitive column lookup to reach the provider's names.
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "pro_idKit");
                    }

                    tbRetorno.Columns["pro_idKit"].ColumnName = "pro_idKit";
                    tbRetorno.Columns["pro_idProduto"].ColumnName = "pro_idProduto";
                    tbRetorno.Columns["pro_idProdutoKit"].ColumnName = "pro_idProdutoKit";
                    tbRetorno.Columns["pro_qtd"].ColumnName = "pro_qtd";
                    tbRetorno.Columns["pro_adMov"].ColumnName = "pro_adMov";

                    return tbRetorno;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produtos Kit : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);

                return null;
            }
        }

        /// <summary>
        /// Produtos Kit desativados
        /// </summary>
        public DataTable tbProdutosKitDesativadosProsuperV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            // Identical to tbProdutosKitProsuperV4 apart from the final status condition, so the
            // pair of methods splits kits into active and deactivated sets.
            RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produtos Kit");
                }
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT DISTINCT ");
                sql.AppendLine("COMBO.MBID AS PRO_IDKIT, ");
                sql.AppendLine("PROD.TQID AS PRO_IDPRODUTO, ");
                sql.AppendLine("COMBO.MBIDEST AS PRO_IDPRODUTOKIT, ");
                sql.AppendLine("COMBO.MBQTD AS PRO_QTD, ");
                sql.AppendLine("6 AS PRO_ADMOV ");
                sql.AppendLine("FROM ESTCOMBO AS COMBO ");
                if (xEmpresaId == 99)
                {
                    sql.AppendLine("INNER JOIN ESTOQUE AS PROD ");
                    sql.AppendLine("ON CAST(COMBO.MBCODIGO AS NUMERIC) = CAST(PROD.TQCOMBO AS NUMERIC) ");
                }
                else
                {
                    sql.AppendLine("INNER JOIN ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                    sql.AppendLine("ON CAST(COMBO.MBCODIGO AS NUMERIC) = CAST(PROD.TQCOMBO AS NUMERIC) ");
                }
                if (xTpSync == 0)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' ");
                }
                else if (xTpSync == 1)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' AND CTOT(TRANSFORM(COMBO.MBDATA) +\" \"+ COMBO.MBHORA) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    sql.AppendLine("WHERE PROD.TQCOMPDV = 'S' AND CTOT(TRANSFORM(COMBO.MBDATA) +\" \"+ COMBO.MBHORA) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                // Deactivated kits are those whose status converts to the number 1, whereas the
                // active query compares the status as text against '1'.
                sql.AppendLine("AND CAST(COMBO.MBSTATUS AS NUMERIC) = 1");

                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    throw new Exception(conn.RetTexto);
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "pro_idKit");
                    }

                    tbRetorno.Columns["pro_idKit"].ColumnName = "pro_idKit";
                    tbRetorno.Columns["pro_idProduto"].ColumnName = "pro_idProduto";
                    tbRetorno.Columns["pro_idProdutoKit"].ColumnName = "pro_idProdutoKit";
                    tbRetorno.Columns["pro_qtd"].ColumnName = "pro_qtd";
                    tbRetorno.Columns["pro_adMov"].ColumnName = "pro_adMov";

                    return tbRetorno;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produtos Kit : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);

                return null;
            }
        }

        /// <summary>
        /// Cadastro Pagamentos
        /// </summary>
        public DataTable tbCadastroPagamentos()
        {
            RetNumero = 0;

            try
            {
                // Builds a fixed one-row table without touching the database. A failure here only
                // sets RetNumero and RetTexto and writes nothing to the daily log.
                DataTable dtCadastroPagamento = new DataTable();
                // TableName "row" also becomes the element name for each row if the table is
                // written out with WriteXml.
                dtCadastroPagamento.TableName = "row";

                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "cad_idPagamento";
                dtCadastroPagamento.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "cad_idTabPreco";
                dtCadastroPagamento.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "cad_descPagamento";
                dtCadastroPagamento.Columns.Add(dc);

                DataRow dr = dtCadastroPagamento.NewRow();
                // Payment id 1 and price table id 1 match the constant 1 the queries emit as
                // pro_idTabPreco and, for Prosuper versions 1 and 3, as cad_idpagamento.
                dr["cad_idPagamento"] = "1";
                dr["cad_idTabPreco"] = "1";
                dr["cad_descPagamento"] = "Padrão";
                dtCadastroPagamento.Rows.Add(dr);

                return dtCadastroPagamento;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Pagamentos : " + ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Cadastro Dados
        /// </summary>
        public DataTable tbCadastroDados(int xTpSync, string xDataUpdate)
        {
            RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Cadastro Dados");
                }
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT DISTINCT ");
                // VersaoProsuper picks the customer id: version 3 uses the trimmed CLCODIGO as a
                // number, and every other version uses CLID. Customer id 1 gets type 10 and every
                // other customer type 30.
                if (VersaoProsuper == 1)
                {
                    sql.AppendLine("C.CLID AS cad_idCadastro, ");
                    sql.AppendLine("1 AS cad_idpagamento, ");
                    sql.AppendLine("IIF(C.CLID = 1, 10, 30) AS cad_tpCadastro, ");
                }
                else if (VersaoProsuper == 3)
                {
                    sql.AppendLine("CAST(ALLTRIM(C.CLCODIGO) AS NUMERIC) AS cad_idCadastro, ");
                    sql.AppendLine("1 AS cad_idpagamento, ");
                    sql.AppendLine("IIF(CAST(ALLTRIM(C.CLCODIGO) AS NUMERIC) = 1, 10, 30) AS cad_tpCadastro, ");
                                      
                }                
                else
                {
                    sql.AppendLine("C.CLID AS cad_idCadastro, ");
                    // A customer with any TABPRECO row for their code gets that code as payment
                    // id, matching the PCCLIENT price table id unioned in by
                    // tbProdutoPrecosProsuperV4. For example, code 0042 with rows gives 42, and
                    // without rows gives 1.
                    sql.AppendLine("IIF(ISNULL((SELECT MAX(PCCLIENT) FROM TABPRECO WHERE PCCLIENT = C.CLCODIGO)), 1, CAST(C.CLCODIGO AS NUMERIC)) AS cad_idpagamento, ");
                    sql.AppendLine("IIF(C.CLID = 1, 10, 30) AS cad_tpCadastro, ");
                }
                // CLCGC is used when it is not empty, otherwise CLCPF, and the result is cast to
                // VARCHAR(14).
                sql.AppendLine("CAST(IIF(C.CLCGC <> '', C.CLCGC, C.CLCPF) AS VARCHAR(14)) AS cad_doc, ");
                sql.AppendLine("C.CLIEDEST AS cad_indIEDest, ");
                // ISENTO becomes empty; other values lose their dots, so 123.456.789 gives
                // 123456789.
                sql.AppendLine("IIF(C.CLINSEST = \"ISENTO\", \"\", STRTRAN(C.CLINSEST, \".\", \"\")) AS cad_ie, ");
                // Single quotes and ampersands are removed before dots become spaces, so A.B. D'Ar
                // & Cia gives A B  DAr  Cia.
                sql.AppendLine("STRTRAN(STRTRAN(STRTRAN(RTRIM(C.CLNOME), \"'\", \"\"), \"&\", \"\"), \".\", \" \") AS cad_xNome,  ");
                // The dash is removed from the postal code, so 12345-678 gives 12345678. An empty
                // or blank number becomes SN on the next lines.
                sql.AppendLine("STRTRAN(C.CLCEP, '-', '') AS cad_cep, ");
                sql.AppendLine("STRTRAN(STRTRAN(C.CLENDERECO, \"'\", \"\"), '\"', \"\" ) AS cad_xLgr, ");
                sql.AppendLine("IIF(ALLTRIM(C.CLNUMERO) = '', 'SN', C.CLNUMERO) AS cad_nro, ");
                sql.AppendLine("STRTRAN(C.CLBAIRRO, \"'\", \"\") AS cad_xBairro, ");
                // The city code joins the trimmed UF and MUNICIPIO, so 12 and 34567 give 1234567.
                sql.AppendLine("(TRIM(D.UF) + TRIM(D.MUNICIPIO)) AS cad_cMun, ");
                sql.AppendLine("D.NOME_MUN AS cad_xMun, ");
                // Versions below 3 report every customer as status 0. From version 3 on, CLATIVO
                // 'N' gives 1 and anything else gives 0.
                if (VersaoProsuper < 3)
                {
                    sql.AppendLine("0 AS cad_indStatus, ");
                }
                else
                {
                    sql.AppendLine("IIF(C.CLATIVO = 'N', 1, 0) AS cad_indStatus, ");
                }
                sql.AppendLine("D.SIGLA_UF AS cad_uf ");
                // The LEFT JOIN keeps customers whose state and city name have no match in
                // DTB_2008. Their city fields come back null, which the trim loop below turns into
                // empty strings.
                sql.AppendLine("FROM CCCLIENT AS C LEFT JOIN DTB_2008 AS D ");
                sql.AppendLine("ON C.CLESTADO = D.SIGLA_UF AND C.CLCIDADE = D.NOME_MUN ");

                sql.AppendLine("WHERE C.CLID > 0 ");
                // Any non-zero sync mode adds the change filter on CLDATUP date plus CLDATHOR
                // time. Unlike the product queries, there is no TQCARGA flag here.
                if (xTpSync != 0)
                {
                    sql.AppendLine("AND CTOT(TRANSFORM(C.CLDATUP) +\" \"+ C.CLDATHOR) > CTOT(\"" + TextoSeguroVfp(xDataUpdate) + "\")");
                }

                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    throw new Exception(conn.RetTexto);
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "cad_idCadastro");
                    }

                    tbRetorno.Columns["cad_idcadastro"].ColumnName = "cad_idCadastro";
                    tbRetorno.Columns["cad_idpagamento"].ColumnName = "cad_idPagamento";
                    tbRetorno.Columns["cad_tpcadastro"].ColumnName = "cad_tpCadastro";
                    tbRetorno.Columns["cad_indiedest"].ColumnName = "cad_indIEDest";
                    // The x-prefixed fields are renamed with _x005F_, which XmlConvert.DecodeName
                    // reads as a single underscore, so decoding cad_x005F_xNome yields cad_xNome.
                    tbRetorno.Columns["cad_xnome"].ColumnName = "cad_x005F_xNome";
                    tbRetorno.Columns["cad_xlgr"].ColumnName = "cad_x005F_xLgr";
                    tbRetorno.Columns["cad_xbairro"].ColumnName = "cad_x005F_xBairro";
                    tbRetorno.Columns["cad_cmun"].ColumnName = "cad_cMun";
                    tbRetorno.Columns["cad_xmun"].ColumnName = "cad_x005F_xMun";
                    tbRetorno.Columns["cad_indstatus"].ColumnName = "cad_indStatus";


                    // The text columns are collected once, then each value is right-trimmed. A
                    // null value makes TrimEnd throw, and the catch stores String.Empty, so null
                    // text cells end up empty.
                    DataColumn[] stringColumns = tbRetorno.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                    foreach (DataRow row in tbRetorno.Rows)
                    {
                        foreach (DataColumn column in stringColumns)
                        {
                            try
                            {
                                row.SetField<String>(column, row.Field<String>(column).TrimEnd());  
                            }
                            catch 
                            {
                                row.SetField<String>(column, String.Empty);
                            }
                        }
                    }

                    return tbRetorno;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Dados : " + ex.Message;
                Log.SalvarLogDia("Erro", RetTexto);

                return null;
            }
        }

        /// <summary>
        /// Loads every customer from the CLIENTES table in one full load with no sync filter, using
        /// payment 1 and type 30 for all rows.
        /// </summary>
        public DataTable tbCadastroDadosElectra()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();
                if (conn.RetNumero == 1)
                {
                    // A connection failure is reported directly through RetNumero and RetTexto,
                    // with no exception and no log entry.
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Cadastro Dados";
                    return null;
                }
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT DISTINCT ");
                sql.AppendLine("CAST(ALLTRIM(C.CODIGO) AS NUMERIC) AS cad_idCadastro, ");
                sql.AppendLine("1 AS cad_idpagamento, ");
                sql.AppendLine("30 AS cad_tpCadastro, ");
                // The document comes only from CPF, and cad_indIEDest and cad_ie are empty strings
                // on every row.
                sql.AppendLine("CAST(C.CPF AS VARCHAR(14)) AS cad_doc, ");
                sql.AppendLine("\"\" AS cad_indIEDest, ");
                sql.AppendLine("\"\" AS cad_ie, ");
                sql.AppendLine("STRTRAN(STRTRAN(STRTRAN(RTRIM(C.NOME), \"'\", \"\"), \"&\", \"\"), \".\", \" \") AS cad_xNome,  ");
                // Both dots and the dash are removed from the postal code, so 12.345-678 gives
                // 12345678.
                sql.AppendLine("STRTRAN(STRTRAN(C.CEP, \".\", \"\"), \"-\", \"\") AS cad_cep, ");
                // cad_tel appears only in this query and keeps the casing the provider returns,
                // since it is not renamed below.
                sql.AppendLine("TEL AS cad_tel, ");
                sql.AppendLine("STRTRAN(STRTRAN(C.ENDERECO, \"'\", \"\"), '\"', \"\" ) AS cad_xLgr, ");
                sql.AppendLine("IIF(ALLTRIM(C.NUMERO) = '', 'SN', C.NUMERO) AS cad_nro, ");
                sql.AppendLine("STRTRAN(C.BAIRRO, \"'\", \"\") AS cad_xBairro, ");
                sql.AppendLine("(TRIM(D.UF) + TRIM(D.MUNICIPIO)) AS cad_cMun, ");
                sql.AppendLine("D.NOME_MUN AS cad_xMun, ");
                sql.AppendLine("0 AS cad_indStatus, ");
                sql.AppendLine("D.SIGLA_UF AS cad_uf ");
                sql.AppendLine("FROM CLIENTES AS C ");
                // The INNER JOIN drops customers whose UF and city name have no match in DTB_2008,
                // unlike the LEFT JOIN in tbCadastroDados.
                sql.AppendLine("INNER JOIN DTB_2008 AS D ");
                sql.AppendLine("ON C.UF = D.SIGLA_UF AND C.CIDADE = D.NOME_MUN ");
                
                DataTable tbRetorno = conn.OleDataTable(sql.ToString());

                if (tbRetorno == null)
                {
                    // A query failure also returns null directly, carrying the provider's message
                    // in RetTexto.
                    RetNumero = 1;
                    RetTexto = conn.RetTexto;
                    return null;
                }
                else
                {
                    if (tbRetorno.Rows.Count > 0)
                    {
                        tbRetorno = Registro_RemoveRowsDuplicadasLinq(tbRetorno, "cad_idCadastro");
                    }

                    tbRetorno.Columns["cad_idcadastro"].ColumnName = "cad_idCadastro";
                    tbRetorno.Columns["cad_idpagamento"].ColumnName = "cad_idPagamento";
                    tbRetorno.Columns["cad_tpcadastro"].ColumnName = "cad_tpCadastro";
                    tbRetorno.Columns["cad_indiedest"].ColumnName = "cad_indIEDest";
                    tbRetorno.Columns["cad_xnome"].ColumnName = "cad_x005F_xNome";
                    tbRetorno.Columns["cad_xlgr"].ColumnName = "cad_x005F_xLgr";
                    tbRetorno.Columns["cad_xbairro"].ColumnName = "cad_x005F_xBairro";
                    tbRetorno.Columns["cad_cmun"].ColumnName = "cad_cMun";
                    tbRetorno.Columns["cad_xmun"].ColumnName = "cad_x005F_xMun";
                    tbRetorno.Columns["cad_indstatus"].ColumnName = "cad_indStatus";

                    DataColumn[] stringColumns = tbRetorno.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();

                    foreach (DataRow row in tbRetorno.Rows)
                    {
                        foreach (DataColumn column in stringColumns)
                        {
                            // The null-conditional operator keeps null values null, whereas
                            // tbCadastroDados replaces them with empty strings.
                            row.SetField<String>(column, row.Field<String>(column)?.TrimEnd());
                        }
                    }

                    return tbRetorno;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other query methods, this catch does not write to the daily log.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Dados : " + ex.Message;

                return null;
            }
        }

    }
}
