/*
 * Builds product data tables for synchronization by composing SQL text and reading it through
 * ConexaoOle. Each public method opens its own connection and reads from ESTOQUE when the company
 * id is 99, or from ESTOQ plus a three-digit company number otherwise. It adds a filter chosen by
 * xTpSync; the incremental filters compare each row's change date and time with xDataUpdate, after
 * LimparAspasData has stripped quotes from it. Most results then go through
 * Registro_RemoveRowsDuplicadasLinq, get their columns renamed to camel case and have their
 * strings right-trimmed. The table-returning methods report failure by setting RetNumero to 1,
 * filling RetTexto, logging and returning null, while TemProdutoAlterado throws instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Zenlenex_Framework.Util;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        /// <summary>
        /// Pairs every row of xDataTable2 with every row of xDataTable1 and appends the pairs to
        /// xDataTable1, which is changed in place and returned. Two registered payments and three
        /// options add six rows, and if either table is empty nothing is added. Any exception, such
        /// as a missing source column, makes it return null.
        /// </summary>
        private DataTable tbPagOpcoesUnion(DataTable xDataTable1, DataTable xDataTable2)
        {
            try
            {
                // The pairs are collected in a separate table and merged only after both loops
                // end, so xDataTable1 is never modified while it is being enumerated.
                DataTable vTbPagOpcoes = tbPagOpcoesCriarDataTable();



                // The outer loop runs over the registered payments, so the added rows are grouped
                // by payment and keep the option order within each group.
                foreach (DataRow vCadPag in xDataTable2.Rows)
                {
                    foreach (DataRow vCadOpcoes in xDataTable1.Rows)
                    {

                        DataRow vRow = vTbPagOpcoes.NewRow();

                        // The option id joins the registered-payment id and the option id with
                        // "000" between them. For example, registered payment 5 and option 12 give
                        // "500012".
                        vRow["pag_idopcao"] = vCadPag["pag_idCadastroPag"]?.ToString() + "000" + vCadOpcoes["pag_idOpcao"]?.ToString();
                        vRow["pag_idpag"] = vCadOpcoes["pag_idPag"];
                        vRow["pag_idplano"] = vCadOpcoes["pag_idPlano"];
                        vRow["pag_idcadastropag"] = vCadPag["pag_idCadastroPag"];
                        vRow["pag_idprodutopag"] = vCadPag["pag_idProdutoPag"];

                        vTbPagOpcoes.Rows.Add(vRow);
                    }
                }

                // MissingSchemaAction.Ignore drops any column of the new rows that xDataTable1
                // lacks, instead of adding it to xDataTable1's schema.
                xDataTable1.Merge(vTbPagOpcoes, true, MissingSchemaAction.Ignore);

                return xDataTable1;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the empty five-column table that tbPagOpcoesUnion fills. Every column is typed
        /// as string, including the ids, so numeric source values are converted when rows are
        /// stored.
        /// </summary>
        private DataTable tbPagOpcoesCriarDataTable()
        {
            DataTable vTbPagOpcoes = new DataTable();

            DataColumn vColuna = new DataColumn();
            vColuna.DataType = System.Type.GetType("System.String");
            vColuna.ColumnName = "pag_idopcao";
            vTbPagOpcoes.Columns.Add(vColuna);

            vColuna = new DataColumn();
            vColuna.DataType = System.Type.GetType("System.String");
            vColuna.ColumnName = "pag_idpag";
            vTbPagOpcoes.Columns.Add(vColuna);

            vColuna = new DataColumn();
            vColuna.DataType = System.Type.GetType("System.String");
            vColuna.ColumnName = "pag_idplano";
            vTbPagOpcoes.Columns.Add(vColuna);

            vColuna = new DataColumn();
            vColuna.DataType = System.Type.GetType("System.String");
            vColuna.ColumnName = "pag_idcadastropag";
            vTbPagOpcoes.Columns.Add(vColuna);

            vColuna = new DataColumn();
            vColuna.DataType = System.Type.GetType("System.String");
            vColuna.ColumnName = "pag_idprodutopag";
            vTbPagOpcoes.Columns.Add(vColuna);

            return vTbPagOpcoes;
        }

        #region TBPRODUTODADOS - FUNÇÕES RESPONSAVEIS POR RETORNAR O DATATABLE DE PRODUTO DADOS

        /// <summary>
        /// Returns the full product row set for one company. xTpSync 0 is a full load, 1 and 2
        /// return only rows changed after xDataUpdate, and any other value adds no WHERE clause at
        /// all. On failure it returns null with RetNumero 1.
        /// </summary>
        public DataTable tbProdutoDadosGartetiaV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            // Cleared first so that a caller checking RetNumero after a successful call does not
            // see an error left by an earlier call.
            this.RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle
                {
                    StringConexao = StringConexao
                };
                conn.AbreConexaoOledb();

                // A RetNumero of 1 from ConexaoOle is treated as a failed open, and the resulting
                // throw is handled by the catch block below.
                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Dados");
                }

                StringBuilder vSpProdutoDados = new StringBuilder();
                vSpProdutoDados.AppendLine("SELECT "); 
                vSpProdutoDados.AppendLine("E.TQID AS PRO_IDPRODUTO, ");
                vSpProdutoDados.AppendLine("E.TQID AS PRO_IDIMPOSTO, ");
                vSpProdutoDados.AppendLine("1 AS pro_idPagamento, "); 
                // Dots are removed from the NCM, and any result that is not eight characters long
                // or is numerically zero becomes 1. For example, "2202.10.00" becomes 22021000,
                // while "1234" becomes 1.
                vSpProdutoDados.AppendLine("CAST(IIF(LEN(ALLTRIM(STRTRAN(E.TQNCM, '.', ''))) <> 8 OR CAST(STRTRAN(E.TQNCM, '.', '') AS NUMERIC) = 0, '1', ALLTRIM(STRTRAN(E.TQNCM, '.', ''))) AS NUMERIC) AS pro_idncm, ");
                // Only the first character of TQTRIBUT is taken.
                vSpProdutoDados.AppendLine("SUBSTR(E.TQTRIBUT, 1, 1) AS pro_origem, ");
                vSpProdutoDados.AppendLine("(ALLTRIM(E.TQDESCRI) + ' ' + ALLTRIM(E.TQGRADE)) AS PRO_DESCPRODUTO, ");
                // Blank group and subgroup values are replaced with fixed labels, so these two
                // columns are never empty.
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(E.TQGRUPO)) > 0, E.TQGRUPO, 'SEM CATEGORIA') AS PRO_DESCCATEGORIA, ");
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(E.TQSGRUPO)) > 0, E.TQSGRUPO, 'SEM SUB CATEGORIA') AS PRO_DESCSUBCATEGORIA, ");
                // The brand comes from the left-joined TBMARCA. A product with no brand code, or
                // whose brand has a blank description, gets the fixed label.
                vSpProdutoDados.AppendLine("IIF(EMPTY(E.TQMARCA) OR LEN(ALLTRIM(M.MADESCRI)) = 0, 'SEM MARCA', ALLTRIM(M.MADESCRI)) AS PRO_DESCMARCA, ");
                vSpProdutoDados.AppendLine("'' AS pro_descLocal, ");
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(E.TQLOCAL)) > 0, E.TQLOCAL, '') AS PRO_URLIMPRESSORA, ");
                vSpProdutoDados.AppendLine("0 AS pro_vMinimo, ");
                vSpProdutoDados.AppendLine("E.TQPRECUS AS PRO_VCOMPRA, ");
                vSpProdutoDados.AppendLine("E.TQEMBSAI AS PRO_DESCMEDIDA, "); 
                // TQIPV is remapped: 0 gives 0, 1 gives 3, 2 gives 1, and every other value gives
                // 0.
                vSpProdutoDados.AppendLine("IIF(CAST(E.TQIPV AS NUMERIC) = 0, 0, IIF(CAST(E.TQIPV AS NUMERIC) = 1, 3, IIF(CAST(E.TQIPV AS NUMERIC) = 2, 1, 0))) AS PRO_TPBALANCA, ");
                vSpProdutoDados.AppendLine("E.TQDESANP AS pro_descANP, ");
                vSpProdutoDados.AppendLine("ALLTRIM(E.TQCODANP) AS PRO_CPRODANP, ");
                vSpProdutoDados.AppendLine("0 AS pro_pMixGN, ");
                // The flag is inverted: a TQSTATUS of 1 gives 0, and any other value gives 1.
                vSpProdutoDados.AppendLine("IIF(CAST(E.TQSTATUS AS NUMERIC) = 1, 0, 1) AS PRO_INDSTATUS, "); 
                vSpProdutoDados.AppendLine("CAST(E.TQGLPDER AS NUMERIC(6,3)) AS pro_pGLP, "); 
                vSpProdutoDados.AppendLine("CAST(E.TQGASNAC AS NUMERIC(6,3)) AS pro_pGNn, ");
                vSpProdutoDados.AppendLine("E.TQCODIF AS pro_CODIF, ");
                vSpProdutoDados.AppendLine("CAST(E.TQMISBIO AS NUMERIC(6,3)) AS pro_combPBio, ");
                vSpProdutoDados.AppendLine("E.TQINDIMP AS pro_combIndImport, "); 
                // An empty origin state falls back to the literal '35'.
                vSpProdutoDados.AppendLine("IIF(EMPTY(E.TQUFORIG), '35', E.TQUFORIG) AS pro_combCUFOrig, ");
                vSpProdutoDados.AppendLine("CAST(E.TQPERORI AS NUMERIC(6,3)) AS pro_combPOrig, ");
                vSpProdutoDados.AppendLine("CAST(E.TQALIADR AS NUMERIC(6,3)) AS pro_combAdRem ");

                if (xEmpresaId == 99)
                {
                    vSpProdutoDados.AppendLine("FROM ESTOQUE E ");
                }
                else
                {
                    // The company id is padded to at least three digits. Company 7 reads ESTOQ007,
                    // and company 1234 reads ESTOQ1234.
                    vSpProdutoDados.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " E ");
                }

                vSpProdutoDados.AppendLine("LEFT JOIN TBMARCA M ON M.MACODIGO = E.TQMARCA ");

                if (xTpSync == 0)
                {
                    // The full load excludes rows whose TQIPV is '8'. The incremental branch below
                    // also applies this exclusion, and both require TQCARGA = 'S' only in the
                    // incremental case.
                    vSpProdutoDados.AppendLine("WHERE E.TQID > 0 AND E.TQIPV <> '8' ");
                }
                else if (xTpSync == 1 || xTpSync == 2)
                {
                    // The stored date and time are joined into one timestamp and compared with
                    // xDataUpdate. The date is embedded inside single quotes, which is why
                    // LimparAspasData strips quotes from it first.
                    vSpProdutoDados.AppendLine("WHERE E.TQID > 0 AND CTOT(TRANSFORM(E.TQDATALT) + ' ' + E.TQHORALT) > CTOT('" + LimparAspasData(xDataUpdate) + "') AND E.TQCARGA = 'S' AND E.TQIPV <> '8' ");
                }

                System.Data.DataTable dt = conn.OleDataTable(vSpProdutoDados.ToString());
                if(dt == null)
                {
                    // A null table means the query failed, and the connection's RetTexto carries
                    // the reason into the logged message.
                    throw new Exception("Falha ao carregar dados: " + conn.RetTexto);
                }

                // The helper runs only when rows exist, and its returned table replaces dt for
                // every step below.
                if(dt.Rows.Count > 0)
                    dt = Registro_RemoveRowsDuplicadasLinq(dt, "pro_idproduto");

                // Alterando o nome das colunas
                dt.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                // The DataColumnCollection indexer falls back to a case-insensitive match, so
                // these lookups find the columns whatever case the provider returns. If any column
                // is missing, the null it returns causes an exception, and the method returns
                // null.
                dt.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                dt.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                dt.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                dt.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                dt.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                dt.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                dt.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                dt.Columns["pro_urlimpressora"].ColumnName = "pro_urlImpressora";
                dt.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                dt.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                dt.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                dt.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                dt.Columns["pro_cprodanp"].ColumnName = "pro_cProdANP";
                dt.Columns["pro_descanp"].ColumnName = "pro_descANP";
                dt.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                dt.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                dt.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                dt.Columns["pro_pglp"].ColumnName = "pro_pGLP";
                dt.Columns["pro_pgnn"].ColumnName = "pro_pGNn";
                dt.Columns["pro_codif"].ColumnName = "pro_CODIF";
                dt.Columns["pro_combpbio"].ColumnName = "pro_combPBio";
                dt.Columns["pro_combindimport"].ColumnName = "pro_combIndImport";
                dt.Columns["pro_combcuforig"].ColumnName = "pro_combCUFOrig";
                dt.Columns["pro_combporig"].ColumnName = "pro_combPOrig";
                dt.Columns["pro_combadrem"].ColumnName = "pro_combAdRem";

                // Removendo espaços EM BRANCO à direita de campos do tipo string
                var stringColumns = dt.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof (string)).ToArray();
                // Only columns typed as string are touched. Null values, which Field<string>
                // returns for DBNull, are skipped and left as they are.
                foreach (DataRow row in dt.Rows)
                {
                    foreach (var item in stringColumns)
                    {
                        var field = row.Field<string>(item);
                        if (field != null)
                        {
                            row.SetField(item, field.TrimEnd());
                        }
                    }
                }


                return dt;
            }
            catch (Exception er)
            {
                // Any failure, including a bad column lookup, ends here. Callers must check for a
                // null return or RetNumero 1, because nothing is rethrown.
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Produto Dados : " + er.Message;
                Log.SalvarLogDia("Erro", this.RetTexto);
                return null;
            }
        }

        /// <summary>
        /// A paged variant of tbProdutoDadosGartetiaV4. It has no brand join and no TQIPV '8'
        /// exclusion, and it adds the fuel columns only when Posto is 1. After filtering, renaming
        /// and trimming, it slices the rows using xPagina and xRegistroPagina.
        /// </summary>
        public DataTable tbProdutoDadosGartetiaV5(int xTpSync, string xDataUpdate, int xEmpresaId, int xPagina, int xRegistroPagina)
        {
            this.RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();

                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Dados");
                }

                StringBuilder vSpProdutoDados = new StringBuilder();
                vSpProdutoDados.AppendLine("SELECT ");
                vSpProdutoDados.AppendLine("TQID AS PRO_IDPRODUTO, ");
                vSpProdutoDados.AppendLine("TQID AS PRO_IDIMPOSTO,  ");
                vSpProdutoDados.AppendLine("1 AS pro_idPagamento, ");
                vSpProdutoDados.AppendLine("CAST(IIF(LEN(ALLTRIM(STRTRAN(TQNCM, \".\", \"\"))) <> 8 OR CAST(STRTRAN(TQNCM, \".\", \"\") AS NUMERIC) = 0 , \"1\", ALLTRIM(STRTRAN(TQNCM, \".\", \"\"))) AS NUMERIC) AS pro_idncm, ");
                vSpProdutoDados.AppendLine("SUBSTR(TQTRIBUT, 1, 1) AS pro_origem, ");
                vSpProdutoDados.AppendLine("(ALLTRIM(TQDESCRI) + \" \" + ALLTRIM(TQGRADE)) AS PRO_DESCPRODUTO, ");
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(TQGRUPO)) > 0, TQGRUPO, 'SEM CATEGORIA') AS PRO_DESCCATEGORIA, ");
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(TQSGRUPO)) > 0, TQSGRUPO, 'SEM SUB CATEGORIA') AS PRO_DESCSUBCATEGORIA,  ");
                // With no TBMARCA join in this query, every row gets the same fixed brand label.
                vSpProdutoDados.AppendLine("\"SEM MARCA\" AS pro_descMarca, ");
                vSpProdutoDados.AppendLine("\"\" AS pro_descLocal, ");
                vSpProdutoDados.AppendLine("IIF(LEN(ALLTRIM(TQLOCAL)) > 0, TQLOCAL, \"\") AS PRO_URLIMPRESSORA, ");
                vSpProdutoDados.AppendLine("0 AS pro_vMinimo, ");
                vSpProdutoDados.AppendLine("TQPRECUS AS PRO_VCOMPRA, ");
                vSpProdutoDados.AppendLine("TQEMBSAI AS  PRO_DESCMEDIDA,");
                vSpProdutoDados.AppendLine("IIF(CAST(TQIPV AS NUMERIC) = 0, 0, IIF(CAST(TQIPV AS NUMERIC) = 1, 3, IIF(CAST(TQIPV AS NUMERIC) = 2, 1, 0))) AS PRO_TPBALANCA, ");
                vSpProdutoDados.AppendLine("TQDESANP AS pro_descANP,  ");
                vSpProdutoDados.AppendLine("ALLTRIM(TQCODANP) AS PRO_CPRODANP,  ");
                vSpProdutoDados.AppendLine("0 AS pro_pMixGN, ");
                // This line ends without a comma, so the optional block below must begin with one.
                // Otherwise the SELECT list would be malformed.
                vSpProdutoDados.AppendLine("IIF(CAST(TQSTATUS AS NUMERIC) = 1,  0, 1) AS PRO_INDSTATUS ");

                // When Posto is not 1, these columns are absent from the result, and the rename
                // block at the matching Posto check is skipped for the same reason. The origin
                // state is not defaulted here, unlike in the V4 query.
                if (Posto == 1)
                {
                    vSpProdutoDados.AppendLine(", CAST(TQGLPDER AS NUMERIC(6, 3)) AS PRO_PGLP, ");
                    vSpProdutoDados.AppendLine("CAST(TQGASNAC AS NUMERIC(6, 3)) AS PRO_PGNN, ");
                    vSpProdutoDados.AppendLine("TQCODIF AS PRO_CODIF, ");
                    vSpProdutoDados.AppendLine("CAST(TQMISBIO AS NUMERIC(6, 3)) AS PRO_COMBPBIO, ");
                    vSpProdutoDados.AppendLine("TQINDIMP AS PRO_COMBINDIMPORT, ");
                    vSpProdutoDados.AppendLine("TQUFORIG AS PRO_COMBCUFORIG, ");
                    vSpProdutoDados.AppendLine("CAST(TQPERORI AS NUMERIC(6, 3)) AS PRO_COMBPORIG, ");
                    vSpProdutoDados.AppendLine("CAST(TQALIADR AS NUMERIC(6, 3)) AS PRO_COMBADREM ");
                }

                if (xEmpresaId == 99)
                {
                    vSpProdutoDados.AppendLine("FROM ESTOQUE ");
                }
                else
                {
                    vSpProdutoDados.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " ");
                }

                // Sync types 1 and 2 build the same filter. Any other value leaves the query
                // without a WHERE clause, so even rows with TQID of 0 or less are returned.
                if (xTpSync == 0)
                {
                    vSpProdutoDados.AppendLine("WHERE TQID > 0 ");
                }
                else if (xTpSync == 1)
                {
                    vSpProdutoDados.AppendLine("WHERE TQID > 0 AND CTOT(TRANSFORM(TQDATALT) +\" \"+ TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    vSpProdutoDados.AppendLine("WHERE TQID > 0 AND CTOT(TRANSFORM(TQDATALT) +\" \"+ TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND TQCARGA = 'S' ");
                }

                System.Data.DataTable dt = conn.OleDataTable(vSpProdutoDados.ToString());
                if (dt == null)
                {
                    // Only the connection's error text is thrown here, and the catch block adds
                    // the common prefix.
                    throw new Exception(conn.RetTexto);
                }

                if (dt.Rows.Count > 0)
                    dt = Registro_RemoveRowsDuplicadasLinq(dt, "pro_idproduto");

                // Alterando o nome das colunas
                dt.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                dt.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                dt.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                dt.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                dt.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                dt.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                dt.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                dt.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                dt.Columns["pro_urlimpressora"].ColumnName = "pro_urlImpressora";
                dt.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                dt.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                dt.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                dt.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                dt.Columns["pro_cprodanp"].ColumnName = "pro_cProdANP";
                dt.Columns["pro_descanp"].ColumnName = "pro_descANP";
                dt.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                dt.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                dt.Columns["pro_idncm"].ColumnName = "pro_idNcm";

                if (Posto == 1)
                {
                    dt.Columns["pro_pglp"].ColumnName = "pro_pGLP";
                    dt.Columns["pro_pgnn"].ColumnName = "pro_pGNn";
                    dt.Columns["pro_codif"].ColumnName = "pro_CODIF";
                    dt.Columns["pro_combpbio"].ColumnName = "pro_combPBio";
                    dt.Columns["pro_combindimport"].ColumnName = "pro_combIndImport";
                    dt.Columns["pro_combcuforig"].ColumnName = "pro_combCUFOrig";
                    dt.Columns["pro_combporig"].ColumnName = "pro_combPOrig";
                    dt.Columns["pro_combadrem"].ColumnName = "pro_combAdRem";
                }

                // Removendo espaços EM BRANCO à direita de campos do tipo string
                var stringColumns = dt.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                foreach (DataRow row in dt.Rows)
                {
                    foreach (var item in stringColumns)
                    {
                        // The null-conditional writes null back for DBNull values, which SetField
                        // stores as DBNull again, so null values stay null.
                        row.SetField(item, row.Field<string>(item)?.TrimEnd());
                    }
                }

                // Paging runs after deduplication and trimming, so the offset counts deduplicated
                // rows. xPagina goes straight to Skip, so it is a row offset and not a page
                // number. For example, xPagina 200 with xRegistroPagina 100 returns rows 201 to
                // 300. A page size of zero returns every row. An offset at or past the end returns
                // an empty table with the same columns.
                if (xRegistroPagina != 0)
                {
                    var vPagina = dt.AsEnumerable().Skip(xPagina).Take(xRegistroPagina).ToList();
                    // CopyToDataTable throws on an empty sequence, so an empty page is returned as
                    // a schema-only Clone. A negative xPagina behaves like 0 in Skip.
                    dt = vPagina.Count > 0 ? vPagina.CopyToDataTable() : dt.Clone();
                }


                return dt;
            }
            catch (Exception er)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Produto Dados : " + er.Message;
                Log.SalvarLogDia("Erro", this.RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Returns a one-row table holding the row count of the company's stock table in pro_total,
        /// with the column name left as the provider returns it. Only xTpSync 0 adds a filter.
        /// Every other value counts all rows with no date filter, so the total can differ from the
        /// row count of an incremental tbProdutoDadosGartetiaV5 call.
        /// </summary>
        public DataTable tbProdutoDadosTotal(int xTpSync, int xEmpresaId)
        {
            this.RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();

                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Dados");
                }

                StringBuilder vSpProdutoDados = new StringBuilder();
                vSpProdutoDados.AppendLine("SELECT ");
                vSpProdutoDados.AppendLine("COUNT(1) AS pro_total ");

                if (xEmpresaId == 99)
                {
                    vSpProdutoDados.AppendLine("FROM ESTOQUE ");
                }
                else
                {
                    vSpProdutoDados.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " ");
                }

                if (xTpSync == 0)
                {
                    vSpProdutoDados.AppendLine("WHERE TQID > 0 ");
                }

                System.Data.DataTable dt = conn.OleDataTable(vSpProdutoDados.ToString());
                if (dt == null)
                {
                    throw new Exception(conn.RetTexto);
                }

                return dt;
            }
            catch (Exception er)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Produto Dados : " + er.Message;
                Log.SalvarLogDia("Erro", this.RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Reports whether at least one row has changed after xDataUpdate with TQCARGA 'S', using
        /// the same date test as the incremental queries. Unlike the other methods, it signals
        /// failure by throwing, and it leaves RetNumero at 0.
        /// </summary>
        public bool TemProdutoAlterado(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            this.RetNumero = 0;
            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();

                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto NCM");
                }

                StringBuilder vsp = new StringBuilder();
                // Only one row is requested, because the result is used only to decide whether any
                // row exists.
                vsp.AppendLine("SELECT TOP 1 TQCODIGO ");

                if (xEmpresaId == 99)
                {
                    vsp.AppendLine("FROM ESTOQUE  ");
                }
                else
                {
                    vsp.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " ");
                }

                vsp.AppendLine("WHERE TQID > 0 AND CTOT(TRANSFORM(TQDATALT) +\" \"+ TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND TQCARGA = 'S' ");
                vsp.AppendLine("ORDER BY TQCODIGO DESC");

                System.Data.DataTable dt = conn.OleDataTable(vsp.ToString());
                if (dt == null)
                {
                    throw new Exception("Erro ao validar produtos alterados. Motivo: " + conn.RetTexto);
                }

                // An empty result means no changed product, so the method returns false.
                return dt.Rows.Count > 0;
            }
            catch (Exception er)
            {
                // The original message is appended to a new exception, so callers must catch it.
                throw new Exception("Erro ao validar produtos alterados" + er.Message);
            }
        }

        /// <summary>
        /// Returns NCM data for the company's products, with tax percentages taken from TABELTI
        /// through a left join. The sync types filter as in tbProdutoDadosGartetiaV5, and the rows
        /// are passed to the helper keyed on pro_codigo.
        /// </summary>
        public DataTable tbProdutoNCMsGartetiaV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            this.RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();

                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto NCM");
                }

                StringBuilder vSpProdutoNCM = new StringBuilder();
                vSpProdutoNCM.AppendLine("SELECT DISTINCT ");
                // This applies the same eight-digit rule as the product query, so pro_idncm here
                // matches pro_idNcm there. The value is trimmed before the numeric cast.
                vSpProdutoNCM.AppendLine("CAST(IIF(LEN(ALLTRIM(STRTRAN(PROD.TQNCM, \".\", \"\"))) <> 8 OR CAST(ALLTRIM(STRTRAN(PROD.TQNCM, \".\", \"\")) AS NUMERIC) = 0 , \"1\", ALLTRIM(STRTRAN(PROD.TQNCM, \".\", \"\"))) AS NUMERIC) AS pro_idncm,");
                // The raw NCM with dots removed is kept as a separate key. Products whose NCM
                // collapses to 1 can still differ in this column, which is why it is used as the
                // duplicate key.
                vSpProdutoNCM.AppendLine("STRTRAN(PROD.TQNCM, \".\", \"\") AS pro_codigo, ");
                vSpProdutoNCM.AppendLine("LTRIM(RTRIM(STRTRAN(PROD.TQCEST, \".\", \"\"))) AS pro_cest, ");
                // Hyphens are stripped from the description, which is cut to 50 characters. A
                // product with no matching TABELTI row gets an empty string.
                vSpProdutoNCM.AppendLine("CAST(IIF(ISNULL(NCM.LTI_DESCRI), \"\", ALLTRIM(STRTRAN(NCM.LTI_DESCRI, \"-\", \"\"))) AS VARCHAR(50)) AS pro_descNcm, ");
                // When no TABELTI row matches, both percentages are zero instead of null.
                vSpProdutoNCM.AppendLine("IIF(ISNULL(CAST(NCM.LTI_ALN AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALN AS NUMERIC(9,3))) AS pro_pTribNac, ");
                vSpProdutoNCM.AppendLine("IIF(ISNULL(CAST(NCM.LTI_ALI AS NUMERIC(9,3))), 0, CAST(NCM.LTI_ALI AS NUMERIC(9,3))) AS pro_pTribImp ");

                if (xEmpresaId == 99)
                {
                    vSpProdutoNCM.AppendLine("FROM ESTOQUE AS PROD ");
                }
                else
                {
                    vSpProdutoNCM.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                }

                vSpProdutoNCM.AppendLine("LEFT JOIN TABELTI AS NCM ");
                // Both sides are compared as numbers, so "2202.10.00" on the product matches an
                // LTI_NCM of "22021000" regardless of padding.
                vSpProdutoNCM.AppendLine("ON CAST(STRTRAN(PROD.TQNCM, \".\", \"\") AS NUMERIC) = CAST(ALLTRIM(NCM.LTI_NCM) AS NUMERIC) ");

                if (xTpSync == 0)
                {
                    vSpProdutoNCM.AppendLine("WHERE PROD.TQID > 0 ");
                }
                else if (xTpSync == 1)
                {
                    vSpProdutoNCM.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    vSpProdutoNCM.AppendLine("WHERE PROD.TQID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }

                System.Data.DataTable dt = conn.OleDataTable(vSpProdutoNCM.ToString());
                if (dt == null)
                {
                    throw new Exception(conn.RetTexto);
                }

                // Rows are passed to the helper only when some exist. These columns are renamed
                // but not right-trimmed, unlike in the product and code tables.
                if (dt.Rows.Count > 0)
                    dt = Registro_RemoveRowsDuplicadasLinq(dt, "pro_codigo");

                dt.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                dt.Columns["pro_ptribnac"].ColumnName = "pro_pTribNac";
                dt.Columns["pro_descncm"].ColumnName = "pro_descNcm";
                dt.Columns["pro_pTribNac"].ColumnName = "pro_pTribNac";
                dt.Columns["pro_ptribimp"].ColumnName = "pro_pTribImp";

                return dt;
            }
            catch (Exception er)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Produto NCM : " + er.Message;
                Log.SalvarLogDia("Erro", this.RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Returns one row per barcode of the company's products. The INNER JOIN drops products
        /// that have no ESCODBAR entry, and the rows are passed to the helper keyed on
        /// pro_idcodigo.
        /// </summary>
        public DataTable tbProdutoCodigosGartetiaV4(int xTpSync, string xDataUpdate, int xEmpresaId)
        {
            this.RetNumero = 0;

            try
            {
                ConexaoOle conn = new ConexaoOle();
                conn.StringConexao = StringConexao;
                conn.AbreConexaoOledb();

                if (conn.RetNumero == 1)
                {
                    throw new Exception("Não abriu conexão com o servidor - Produto Codigos");
                }

                StringBuilder vSpProdutoCodigos = new StringBuilder();
                vSpProdutoCodigos.AppendLine("SELECT ");
                vSpProdutoCodigos.AppendLine("COD.CBID AS pro_idCodigo, ");
                vSpProdutoCodigos.AppendLine("PROD.TQID AS pro_idProduto, ");
                // Barcodes are trimmed in SQL, and the loop below also right-trims every string
                // column.
                vSpProdutoCodigos.AppendLine("ALLTRIM(COD.CBCODBAR) AS pro_codProduto ");

                if (xEmpresaId == 99)
                {
                    vSpProdutoCodigos.AppendLine("FROM ESTOQUE AS PROD ");
                }
                else
                {
                    vSpProdutoCodigos.AppendLine("FROM ESTOQ" + xEmpresaId.ToString("000") + " AS PROD ");
                }

                
                vSpProdutoCodigos.AppendLine("INNER JOIN ESCODBAR AS COD");
                // Product and barcode rows are matched on both the trimmed code and the trimmed
                // grade, so a product with several grades only gets the barcodes of its own grade.
                vSpProdutoCodigos.AppendLine("ON ALLTRIM(PROD.TQCODIGO) = ALLTRIM(COD.CBCODIGO) AND ALLTRIM(PROD.TQGRADE) = ALLTRIM(COD.CBGRADE) ");

                // The full load filters on the barcode id, while the incremental branches use the
                // product's change date. A barcode row is returned only when its product changed,
                // not when the barcode itself changed.
                if (xTpSync == 0)
                {
                    vSpProdutoCodigos.AppendLine("WHERE COD.CBID > 0 ");
                }
                else if (xTpSync == 1)
                {
                    vSpProdutoCodigos.AppendLine("WHERE COD.CBID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }
                else if (xTpSync == 2)
                {
                    vSpProdutoCodigos.AppendLine("WHERE COD.CBID > 0 AND CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"" + LimparAspasData(xDataUpdate) + "\") AND PROD.TQCARGA = 'S' ");
                }

                System.Data.DataTable dt = conn.OleDataTable(vSpProdutoCodigos.ToString());
                if (dt == null)
                {
                    throw new Exception(conn.RetTexto);
                }

                if (dt.Rows.Count > 0)
                    dt = Registro_RemoveRowsDuplicadasLinq(dt, "pro_idcodigo");

                dt.Columns["pro_idcodigo"].ColumnName = "pro_idCodigo";
                dt.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                dt.Columns["pro_codproduto"].ColumnName = "pro_codProduto";

                // Removendo espaços EM BRANCO à direita de campos do tipo string
                var stringColumns = dt.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
                foreach (DataRow row in dt.Rows)
                {
                    foreach (var item in stringColumns)
                    { 
                        row.SetField(item, row.Field<string>(item)?.TrimEnd());
                    }
                }

                return dt;
            }
            catch (Exception er)
            {
                // As in the other table methods, failure is reported through RetNumero, RetTexto
                // and the log, and the method returns null.
                this.RetNumero = 1;
                this.RetTexto = "Erro ao retornar Produto Codigos : " + er.Message;
                Log.SalvarLogDia("Erro", this.RetTexto);
                return null;
            }
        }
        #endregion

        // Remove aspas da data para que ela não encerre o literal da consulta
        private static string LimparAspasData(string xData)
        {
            // Removes both single and double quotes, because the queries embed the date inside one
            // or the other. For example, ab'c"d becomes abcd, and a null input gives null.
            return xData?.Replace("'", "").Replace("\"", "");
        }

    }
}
