/*
 * Reads product, price, NCM, customer, supplier and payment-table data from an OLE DB source and
 * returns each set as a DataTable with fixed column names. Most methods follow the same sequence.
 * They reset RetNumero, open a new ConexaoOle on the shared clDatabase.StringConexao and run one
 * SELECT built in a StringBuilder. They then pass the result to Registro_RemoveRowsDuplicadasLinq
 * with a key column and rename columns to exact casing. Several also trim trailing spaces from
 * string values. On failure a method returns null with RetNumero set to 1 and a message in
 * RetTexto. tbPagOpcoesProsuperV4 runs no query itself: it chains tbPagOpcoes, the private
 * tbProdutoTabPreco and tbPagOpcoesUnion.
 */
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Zenlenex_Framework.Util;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        #region Metodos Reciclo
        /// <summary>
        /// Builds one code row per ESTOQUE item. ES_ID fills both pro_idCodigo and pro_idProduto,
        /// so each product gets exactly one code whose id equals the product id.
        /// </summary>
        public DataTable tbProdutoCodigosReciclo()
        {
            // Cleared first so that a failure left on this instance by an earlier call is not read
            // as the result of this one; every failure path below sets it back to 1.
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                // The connection object's RetNumero is the only failure signal checked after
                // opening; the method replaces its message with a fixed text naming the data set.
                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Codigos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                vQuery.AppendLine("ES_ID AS pro_idCodigo, ");
                vQuery.AppendLine("ES_ID AS pro_idProduto, ");
                // ALLTRIM is applied to the concatenation, so only the outer ends are trimmed:
                // grupo "01 " and codigo "234" give "01 234", not "01234".
                vQuery.AppendLine("ALLTRIM((ES_GRUPO + ES_CODIGO)) AS pro_codProduto ");
                vQuery.AppendLine("FROM ESTOQUE");

                DataTable rtbCodigos = vOle.OleDataTable(vQuery.ToString());

                // A null table means the query failed; the connection object's RetTexto is copied
                // so the caller sees the provider's message rather than a generic one.
                if (rtbCodigos == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                // The helper is skipped for an empty result, and its returned table replaces
                // rtbCodigos for all later steps.
                if (rtbCodigos.Rows.Count > 0)
                {
                    rtbCodigos = Registro_RemoveRowsDuplicadasLinq(rtbCodigos, "pro_idcodigo");
                }

                // The DataColumnCollection indexer falls back to a case-insensitive match when no
                // name matches exactly, so the lowercase lookup finds the column whatever casing
                // the provider returned. The assignment then fixes the casing that consumers see.
                // If no column matches, the indexer returns null and the assignment throws, which
                // lands in the catch below.
                rtbCodigos.Columns["pro_idcodigo"].ColumnName = "pro_idCodigo";
                rtbCodigos.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                rtbCodigos.Columns["pro_codproduto"].ColumnName = "pro_codProduto";

                // The string columns are collected once, before the row loop, so the type test is
                // not repeated for every row.
                DataColumn[] stringCol = rtbCodigos.Columns.Cast<DataColumn>()
                     .Where(c => c.DataType == typeof(string))
                     .ToArray();

                // Rewrites every string value in place without its trailing spaces, e.g. "ABC   "
                // becomes "ABC"; non-string columns are left untouched.
                foreach (DataRow row in rtbCodigos.Rows)
                {
                    foreach (DataColumn col in stringCol)
                    {
                        // Field<string> yields null for a DBNull value, which stays null.
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                return rtbCodigos;
            }
            catch (System.Exception exc)
            {
                // Any exception, including a failed column rename, ends here; the caller gets null
                // and a message prefixed with the data set name.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Codigos : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds one price row per ESTOQUE item, with ES_ID as both price id and product id.
        /// Unlike the code and customer tables, no trailing-space trim runs here, so string values
        /// are returned as the provider gave them.
        /// </summary>
        public DataTable tbProdutoPrecosReciclo()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Precos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                vQuery.AppendLine("ES_ID AS PRO_IDPRECO, ");
                // Every row is tied to price table id 1, the same id that
                // tbProdutoTabPrecosProsuperV4 inserts as its default row.
                vQuery.AppendLine("1 AS pro_idTabPreco, ");
                vQuery.AppendLine("ES_ID AS PRO_IDPRODUTO, ");
                // ES_PREUVEN is passed through unchanged, with no cast or rounding.
                vQuery.AppendLine("ES_PREUVEN AS PRO_VPRECO");
                vQuery.AppendLine("FROM ESTOQUE ");

                DataTable rtbPrecos = vOle.OleDataTable(vQuery.ToString());

                if (rtbPrecos == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                // Key-based removal runs on pro_idpreco; since that column is ES_ID, at most one
                // price per item is meant to remain.
                if (rtbPrecos.Rows.Count > 0)
                {
                    rtbPrecos = Registro_RemoveRowsDuplicadasLinq(rtbPrecos, "pro_idpreco");
                }

                // The lowercase lookups match the uppercase aliases in the query through the
                // indexer's case-insensitive fallback.
                rtbPrecos.Columns["pro_idpreco"].ColumnName = "pro_idPreco";
                rtbPrecos.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                rtbPrecos.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                rtbPrecos.Columns["pro_vpreco"].ColumnName = "pro_vPreco";

                return rtbPrecos;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Precos : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds customer rows from CLIENTES joined to DTB_2008. Several fields are fixed
        /// constants, and address text is cleaned in the query before the rows are deduplicated,
        /// renamed and trimmed in C#.
        /// </summary>
        public DataTable tbCadastroDadosReciclo()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Cadastro Dados";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                // The customer code is cast to a number, so codes such as "00012" and "12" both
                // become 12 and can collide in the key-based deduplication below.
                vQuery.AppendLine("CAST(CL.CL_CODCLI AS NUMERIC) AS cad_idCadastro, ");
                // cad_idPagamento 1 and the fixed type and indicator values below are the same on
                // every customer row; the supplier query uses 40 and 1 in the matching positions.
                vQuery.AppendLine("1 AS cad_idpagamento, ");
                vQuery.AppendLine("30 AS cad_tpCadastro, ");
                vQuery.AppendLine("CL.CL_CGC_CPF AS cad_doc, ");
                vQuery.AppendLine("9 AS cad_indIEDest, ");
                vQuery.AppendLine("CL.CL_INS_RG AS cad_ie, ");
                vQuery.AppendLine("CL.CL_RASOCLI AS cad_xNome,  ");
                // Removes hyphens only, e.g. "01234-567" becomes "01234567"; spaces or other
                // separators stay.
                vQuery.AppendLine("STRTRAN(CL.CL_CEPCLI, '-', '') AS cad_cep, ");
                // Strips both single and double quote characters from the street text, e.g. Rua
                // "A" 'B' becomes Rua A B.
                vQuery.AppendLine("STRTRAN(STRTRAN(CL.CL_ENDECLI, \"'\", \"\"), '\"', \"\" ) AS cad_xLgr, ");
                // cad_nro is always an empty string; the street number is not split out of the
                // address.
                vQuery.AppendLine("\"\" AS cad_nro, ");
                vQuery.AppendLine("CL.CL_BAIRCLI AS cad_xBairro, ");
                // The municipality code is the trimmed UF code followed by the trimmed
                // municipality code from DTB_2008, e.g. "35" and "00100" give "3500100".
                vQuery.AppendLine("(TRIM(D.UF) + TRIM(D.MUNICIPIO)) AS cad_cMun, ");
                vQuery.AppendLine("CL.CL_MUNICLI AS cad_xMun, ");
                vQuery.AppendLine("0 AS cad_indStatus, ");
                // Falls back to CL_FONE2 only when CL_FONE is blank after trimming; if both are
                // blank the blank CL_FONE value is returned.
                vQuery.AppendLine("IIF(ALLTRIM(CL.CL_FONE) <> '', CL.CL_FONE, CL.CL_FONE2) AS cad_tel, ");
                vQuery.AppendLine("CL.CL_ESTACLI AS cad_uf ");
                vQuery.AppendLine("FROM CLIENTES AS CL ");
                // This is an inner join: a customer whose state and municipality name don't
                // exactly match a DTB_2008 row is left out of the result entirely.
                vQuery.AppendLine("INNER JOIN DTB_2008 AS D");
                vQuery.AppendLine("ON CL.CL_ESTACLI = D.SIGLA_UF AND CL.CL_MUNICLI = D.NOME_MUN ");

                DataTable rtbDados = vOle.OleDataTable(vQuery.ToString());

                if (rtbDados == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                // DISTINCT only collapses rows identical in every column. Rows that share
                // cad_idCadastro but differ elsewhere survive it and reach the helper keyed on
                // that column, e.g. a customer matched by two DTB_2008 rows with different codes.
                if (rtbDados.Rows.Count > 0)
                {
                    rtbDados = Registro_RemoveRowsDuplicadasLinq(rtbDados, "cad_idCadastro");
                }

                rtbDados.Columns["cad_idcadastro"].ColumnName = "cad_idCadastro";
                rtbDados.Columns["cad_idpagamento"].ColumnName = "cad_idPagamento";
                rtbDados.Columns["cad_tpcadastro"].ColumnName = "cad_tpCadastro";
                rtbDados.Columns["cad_indiedest"].ColumnName = "cad_indIEDest";
                // The column is renamed to cad_x005F_xNome, not to its query alias, and the same
                // pattern applies to the street, neighbourhood and city columns. Consumers must
                // look these columns up by these exact names.
                rtbDados.Columns["cad_xnome"].ColumnName = "cad_x005F_xNome";
                rtbDados.Columns["cad_xlgr"].ColumnName = "cad_x005F_xLgr";
                rtbDados.Columns["cad_xbairro"].ColumnName = "cad_x005F_xBairro";
                rtbDados.Columns["cad_cmun"].ColumnName = "cad_cMun";
                rtbDados.Columns["cad_xmun"].ColumnName = "cad_x005F_xMun";
                // Columns not renamed here (cad_doc, cad_ie, cad_cep, cad_nro, cad_tel, cad_uf)
                // keep whatever casing the provider returned.
                rtbDados.Columns["cad_indstatus"].ColumnName = "cad_indStatus";

                DataColumn[] stringCol = rtbDados.Columns.Cast<DataColumn>()
                     .Where(c => c.DataType == typeof(string))
                     .ToArray();

                foreach (DataRow row in rtbDados.Rows)
                {
                    foreach (DataColumn col in stringCol)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                return rtbDados;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Dados : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Produces supplier rows from FORNECED in the same column layout as
        /// tbCadastroDadosReciclo, so both tables can be handled alike. It differs only in its
        /// source columns, cad_tpCadastro 40, cad_indIEDest 1 and the fax fallback for the phone.
        /// </summary>
        public DataTable tbCadastroFornecedoresReciclo()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Cadastro Dados";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                // Supplier codes go through the same numeric cast as customer codes, so they land
                // in the same cad_idCadastro column space.
                vQuery.AppendLine("CAST(CL.FO_CODFOR AS NUMERIC) AS cad_idCadastro, ");
                vQuery.AppendLine("1 AS cad_idpagamento, ");
                vQuery.AppendLine("40 AS cad_tpCadastro, ");
                vQuery.AppendLine("CL.FO_CGCFOR AS cad_doc, ");
                vQuery.AppendLine("1 AS cad_indIEDest, ");
                vQuery.AppendLine("CL.FO_INSCFOR AS cad_ie, ");
                vQuery.AppendLine("CL.FO_RASOFOR AS cad_xNome,  ");
                vQuery.AppendLine("STRTRAN(CL.FO_CEPFOR, '-', '') AS cad_cep, ");
                vQuery.AppendLine("STRTRAN(STRTRAN(CL.FO_ENDEFOR, \"'\", \"\"), '\"', \"\" ) AS cad_xLgr, ");
                vQuery.AppendLine("\"\" AS cad_nro, ");
                vQuery.AppendLine("CL.FO_BAIFOR AS cad_xBairro, ");
                vQuery.AppendLine("(TRIM(D.UF) + TRIM(D.MUNICIPIO)) AS cad_cMun, ");
                vQuery.AppendLine("CL.FO_MUNIFOR AS cad_xMun, ");
                vQuery.AppendLine("0 AS cad_indStatus, ");
                // Uses FO_FAXFOR when the trimmed FO_FONEFOR is blank.
                vQuery.AppendLine("IIF(ALLTRIM(CL.FO_FONEFOR) <> '', CL.FO_FONEFOR, CL.FO_FAXFOR) AS cad_tel, ");
                vQuery.AppendLine("CL.FO_ESTAFOR AS cad_uf ");
                vQuery.AppendLine("FROM FORNECED AS CL ");
                vQuery.AppendLine("INNER JOIN DTB_2008 AS D");
                // The inner join drops suppliers whose state and municipality name have no exact
                // match in DTB_2008.
                vQuery.AppendLine("ON CL.FO_ESTAFOR = D.SIGLA_UF AND CL.FO_MUNIFOR = D.NOME_MUN ");

                DataTable rTable = vOle.OleDataTable(vQuery.ToString());

                if (rTable == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                if (rTable.Rows.Count > 0)
                {
                    // Deduplicates on the numeric supplier id, after DISTINCT has already removed
                    // rows identical in every column.
                    rTable = Registro_RemoveRowsDuplicadasLinq(rTable, "cad_idCadastro");
                }

                rTable.Columns["cad_idcadastro"].ColumnName = "cad_idCadastro";
                rTable.Columns["cad_idpagamento"].ColumnName = "cad_idPagamento";
                rTable.Columns["cad_tpcadastro"].ColumnName = "cad_tpCadastro";
                rTable.Columns["cad_indiedest"].ColumnName = "cad_indIEDest";
                rTable.Columns["cad_xnome"].ColumnName = "cad_x005F_xNome";
                rTable.Columns["cad_xlgr"].ColumnName = "cad_x005F_xLgr";
                rTable.Columns["cad_xbairro"].ColumnName = "cad_x005F_xBairro";
                rTable.Columns["cad_cmun"].ColumnName = "cad_cMun";
                rTable.Columns["cad_xmun"].ColumnName = "cad_x005F_xMun";
                rTable.Columns["cad_indstatus"].ColumnName = "cad_indStatus";

                // The trim pass runs after renaming and touches only columns typed as string, so
                // the numeric id and constant columns are unaffected.
                DataColumn[] stringCol = rTable.Columns.Cast<DataColumn>()
                     .Where(c => c.DataType == typeof(string))
                     .ToArray();

                foreach (DataRow row in rTable.Rows)
                {
                    foreach (DataColumn col in stringCol)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                return rTable;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Dados : " + exc.Message;
                return null;
            }
        }
        #endregion

        #region Metodos Electra
        /// <summary>
        /// Builds product master rows from PRODUTO. Tax, NCM, scale and description fields are
        /// derived in the query, and category, brand and location get fixed placeholder texts.
        /// </summary>
        public DataTable tbProdutoDadosElectra()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Dados";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                vQuery.AppendLine("ID AS PRO_IDPRODUTO, ");
                // CFOP "5102" after trimming maps to tax id 1; any other value, blank included,
                // maps to 2.
                vQuery.AppendLine("CAST(IIF(ALLTRIM(CFOP) = '5102', 1, 2) AS NUMERIC) AS PRO_IDIMPOSTO,  ");
                vQuery.AppendLine("1 AS pro_idPagamento, ");
                // An NCM that after trimming is not 8 characters, is all zeros or is blank becomes
                // 1. "84713012" gives 84713012, while "8471.30.12" has 10 characters and also
                // gives 1.
                vQuery.AppendLine("CAST(IIF(LEN(ALLTRIM(NCM)) <> 8 OR ALLTRIM(NCM) = \"00000000\" OR ALLTRIM(NCM) = \"\", \"1\", ALLTRIM(NCM)) AS NUMERIC) AS pro_idncm, ");
                vQuery.AppendLine("0 AS pro_origem, ");
                // Dots in the description are turned into spaces, e.g. "CABO 2.5MM" becomes "CABO
                // 2 5MM".
                vQuery.AppendLine("STRTRAN(ALLTRIM(DESCR), \".\", \" \") AS PRO_DESCPRODUTO, ");
                vQuery.AppendLine("\"SEM CATEGORIA\" AS PRO_DESCCATEGORIA, ");
                vQuery.AppendLine("\"SEM SUB CATEGORIA\" AS PRO_DESCSUBCATEGORIA,  ");
                vQuery.AppendLine("\"SEM MARCA\" AS pro_descMarca, ");
                vQuery.AppendLine("\"\" AS pro_descLocal, ");
                vQuery.AppendLine("0 AS pro_vMinimo, ");
                vQuery.AppendLine("PRCOMPRA AS PRO_VCOMPRA, ");
                vQuery.AppendLine("UN AS PRO_DESCMEDIDA,");
                // Only PESADO equal to 1 yields scale type 3; every other value, including null,
                // yields 0.
                vQuery.AppendLine("IIF(PESADO = 1, 3, 0) AS PRO_TPBALANCA, ");
                vQuery.AppendLine("0 AS pro_pMixGN, ");
                vQuery.AppendLine("0 AS PRO_INDSTATUS ");
                vQuery.AppendLine("FROM PRODUTO  ");

                DataTable rtbDados = vOle.OleDataTable(vQuery.ToString());

                if (rtbDados == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                if (rtbDados.Rows.Count > 0)
                {
                    // Deduplicates on the product id, so a product that DISTINCT kept twice
                    // because of differing derived values leaves one row.
                    rtbDados = Registro_RemoveRowsDuplicadasLinq(rtbDados, "pro_idproduto");
                }

                rtbDados.Columns["pro_idimposto"].ColumnName = "pro_idImposto";
                rtbDados.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                rtbDados.Columns["pro_idpagamento"].ColumnName = "pro_idPagamento";
                rtbDados.Columns["pro_descproduto"].ColumnName = "pro_descProduto";
                rtbDados.Columns["pro_desccategoria"].ColumnName = "pro_descCategoria";
                rtbDados.Columns["pro_descsubcategoria"].ColumnName = "pro_descSubCategoria";
                rtbDados.Columns["pro_descmarca"].ColumnName = "pro_descMarca";
                rtbDados.Columns["pro_desclocal"].ColumnName = "pro_descLocal";
                rtbDados.Columns["pro_vminimo"].ColumnName = "pro_vMinimo";
                rtbDados.Columns["pro_vcompra"].ColumnName = "pro_vCompra";
                rtbDados.Columns["pro_descmedida"].ColumnName = "pro_descMedida";
                rtbDados.Columns["pro_tpbalanca"].ColumnName = "pro_tpBalanca";
                rtbDados.Columns["pro_pmixgn"].ColumnName = "pro_pMixGN";
                rtbDados.Columns["pro_indstatus"].ColumnName = "pro_indStatus";
                // The NCM column is renamed last. Because every rename goes through a lowercase
                // lookup, the order of these lines does not matter as long as no two target names
                // clash.
                rtbDados.Columns["pro_idncm"].ColumnName = "pro_idNcm";

                DataColumn[] stringCol = rtbDados.Columns.Cast<DataColumn>()
                     .Where(c => c.DataType == typeof(string))
                     .ToArray();

                foreach (DataRow row in rtbDados.Rows)
                {
                    foreach (DataColumn col in stringCol)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                return rtbDados;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Dados : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds one code row per PRODUTO item from ID and the trimmed CODIGO. Both ids come from
        /// ID, so each product gets exactly one code.
        /// </summary>
        public DataTable tbProdutoCodigosElectra()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Codigos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                vQuery.AppendLine("ID AS pro_idCodigo, ");
                vQuery.AppendLine("ID AS pro_idProduto, ");
                vQuery.AppendLine("ALLTRIM(CODIGO) AS pro_codProduto ");
                vQuery.AppendLine("FROM PRODUTO");

                DataTable rtbCodigos = vOle.OleDataTable(vQuery.ToString());

                if (rtbCodigos == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                if (rtbCodigos.Rows.Count > 0)
                {
                    // Key-based removal on pro_idcodigo keeps one code per product id even if
                    // DISTINCT left several.
                    rtbCodigos = Registro_RemoveRowsDuplicadasLinq(rtbCodigos, "pro_idcodigo");
                }

                rtbCodigos.Columns["pro_idcodigo"].ColumnName = "pro_idCodigo";
                rtbCodigos.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                rtbCodigos.Columns["pro_codproduto"].ColumnName = "pro_codProduto";

                DataColumn[] stringCol = rtbCodigos.Columns.Cast<DataColumn>()
                     .Where(c => c.DataType == typeof(string))
                     .ToArray();

                foreach (DataRow row in rtbCodigos.Rows)
                {
                    foreach (DataColumn col in stringCol)
                    {
                        row.SetField(col, row.Field<string>(col)?.TrimEnd());
                    }
                }

                return rtbCodigos;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Codigos : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds one price row per PRODUTO item under price table 1. As in the other price query,
        /// there is no trailing-space trim.
        /// </summary>
        public DataTable tbProdutoPrecosElectra()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Precos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                vQuery.AppendLine("ID AS PRO_IDPRECO, ");
                vQuery.AppendLine("1 AS pro_idTabPreco, ");
                vQuery.AppendLine("ID AS PRO_IDPRODUTO, ");
                // PRECO is returned unchanged as the sale price.
                vQuery.AppendLine("PRECO AS PRO_VPRECO");
                vQuery.AppendLine("FROM PRODUTO ");

                DataTable rtbPrecos = vOle.OleDataTable(vQuery.ToString());

                if (rtbPrecos == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                if (rtbPrecos.Rows.Count > 0)
                {
                    rtbPrecos = Registro_RemoveRowsDuplicadasLinq(rtbPrecos, "pro_idpreco");
                }

                rtbPrecos.Columns["pro_idpreco"].ColumnName = "pro_idPreco";
                rtbPrecos.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                rtbPrecos.Columns["pro_idproduto"].ColumnName = "pro_idProduto";
                rtbPrecos.Columns["pro_vpreco"].ColumnName = "pro_vPreco";

                return rtbPrecos;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto Precos : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Lists the NCM values found in PRODUTO. There is no key-based deduplication here, only
        /// the query's DISTINCT, so rows sharing pro_idNcm can remain: "8471.30.12" gives id 1 with
        /// code "84713012", while a blank NCM gives id 1 with code "99999999".
        /// </summary>
        public DataTable tbProdutoNCMsElectra()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto NCM";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT DISTINCT ");
                // Uses the same rule as pro_idncm in tbProdutoDadosElectra, so these ids line up
                // with the product rows built there.
                vQuery.AppendLine("CAST(IIF(LEN(ALLTRIM(NCM)) <> 8 OR ALLTRIM(NCM) = \"00000000\" OR ALLTRIM(NCM) = \"\", \"1\", ALLTRIM(NCM)) AS NUMERIC) AS pro_idncm, ");
                // Dots are removed before the length and zero checks. "8471.30.12" passes as
                // "84713012", while "123" or "00000000" become "99999999". The value returned on
                // success is taken from the untrimmed NCM.
                vQuery.AppendLine("IIF(LEN(STRTRAN(ALLTRIM(NCM), \".\", \"\")) <> 8 OR (STRTRAN(ALLTRIM(NCM), \".\", \"\")) = \"00000000\", \"99999999\", STRTRAN(NCM, \".\", \"\")) AS pro_codigo, ");
                // CEST, description and both tax percentages are returned as empty text or 0 for
                // every NCM.
                vQuery.AppendLine("\"\" AS pro_cest, ");
                vQuery.AppendLine("\"\" AS pro_descNcm, ");
                vQuery.AppendLine("0 AS pro_pTribNac, ");
                vQuery.AppendLine("0 AS pro_pTribImp ");
                vQuery.AppendLine("FROM PRODUTO ");

                DataTable rtbNcms = vOle.OleDataTable(vQuery.ToString());

                if (rtbNcms == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                // pro_codigo and pro_cest are not renamed and keep the provider's casing.
                rtbNcms.Columns["pro_idncm"].ColumnName = "pro_idNcm";
                rtbNcms.Columns["pro_ptribnac"].ColumnName = "pro_pTribNac";
                rtbNcms.Columns["pro_descncm"].ColumnName = "pro_descNcm";
                rtbNcms.Columns["pro_pTribNac"].ColumnName = "pro_pTribNac";
                rtbNcms.Columns["pro_ptribimp"].ColumnName = "pro_pTribImp";

                return rtbNcms;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Produto NCM : " + exc.Message;
                return null;
            }
        }
        #endregion

        #region Tabelas Pagamentos V4
        /// <summary>
        /// Builds the list of price tables from the distinct PCCLIENT values in TABPRECO and
        /// appends a default table 1, so price rows assigned to table 1 always have a matching
        /// entry.
        /// </summary>
        public DataTable tbProdutoTabPrecosProsuperV4()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - tbProdutoTabPrecos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT ");
                // The same PCCLIENT value serves as numeric id and as description, e.g. "3" gives
                // id 3 and description "3".
                vQuery.AppendLine("CAST(PCCLIENT AS NUMERIC) AS pro_idTabPreco, ");
                vQuery.AppendLine("PCCLIENT AS pro_descTabPreco ");
                vQuery.AppendLine("FROM TABPRECO ");
                // Groups by the output aliases, yielding one row per distinct id and description
                // pair.
                vQuery.AppendLine("GROUP BY pro_idTabPreco, pro_descTabPreco ");

                DataTable rtbTabPrecos = vOle.OleDataTable(vQuery.ToString());

                if (rtbTabPrecos == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                // The default row is added before deduplication, so the helper always runs. If
                // some PCCLIENT also casts to 1, both rows reach the helper, and which one
                // survives is decided there.
                DataRow newRow = rtbTabPrecos.NewRow();
                newRow["pro_idTabPreco"] = "1";
                newRow["pro_descTabPreco"] = "Tabela Padrão";
                rtbTabPrecos.Rows.Add(newRow);

                if (rtbTabPrecos.Rows.Count > 0)
                {
                    rtbTabPrecos = Registro_RemoveRowsDuplicadasLinq(rtbTabPrecos, "pro_idtabpreco");
                }

                rtbTabPrecos.Columns["pro_idtabpreco"].ColumnName = "pro_idTabPreco";
                rtbTabPrecos.Columns["pro_desctabpreco"].ColumnName = "pro_descTabPreco";

                return rtbTabPrecos;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar tbProdutoTabPrecos : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds payment rows from the distinct PCCLIENT values plus a default payment 1. Unlike
        /// the other methods, failures are thrown into the catch, which sets RetNumero and RetTexto
        /// and also writes a log entry.
        /// </summary>
        public DataTable tbCadastroPagamentosProsuperV4()
        {
            RetNumero = 0;

            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    // Throwing here routes the connection failure through the catch, so it gets
                    // the common prefix and is logged.
                    throw new System.Exception("Não abriu conexão com o servidor - tbProdutoTabPrecos");
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT ");
                // Payment id and price table id come from the same cast, so they are equal on
                // every row, the default row included.
                vQuery.AppendLine("CAST(PCCLIENT AS NUMERIC) AS cad_idPagamento, ");
                vQuery.AppendLine("CAST(PCCLIENT AS NUMERIC) AS cad_idTabPreco, ");
                vQuery.AppendLine("PCCLIENT AS cad_descPagamento ");
                vQuery.AppendLine("FROM TABPRECO ");
                vQuery.AppendLine("GROUP BY cad_idPagamento, cad_idTabPreco, cad_descPagamento  ");

                DataTable rPagTable = vOle.OleDataTable(vQuery.ToString());

                if (rPagTable == null)
                {
                    throw new System.Exception(vOle.RetTexto);
                }

                // The default payment 1 points at price table 1, matching the default table added
                // by tbProdutoTabPrecosProsuperV4.
                DataRow newRow = rPagTable.NewRow();
                newRow["cad_idPagamento"] = "1";
                newRow["cad_idTabPreco"] = "1";
                newRow["cad_descPagamento"] = "Padrão";
                rPagTable.Rows.Add(newRow);

                if (rPagTable.Rows.Count > 0)
                {
                    // Deduplicates on the payment id after the default row has been added, so the
                    // helper always runs here.
                    rPagTable = Registro_RemoveRowsDuplicadasLinq(rPagTable, "cad_idPagamento");
                }

                rPagTable.Columns["cad_idpagamento"].ColumnName = "cad_idPagamento";
                rPagTable.Columns["cad_idtabpreco"].ColumnName = "cad_idTabPreco";
                rPagTable.Columns["cad_descpagamento"].ColumnName = "cad_descPagamento";

                return rPagTable;
            }
            catch (System.Exception exc)
            {
                // All failures in this method pass through here, whether thrown explicitly or
                // raised by the calls above.
                RetNumero = 1;
                RetTexto = "Erro ao retornar Cadastro Pagamentos : " + exc.Message;
                // This is the only method in the file that writes a log entry on failure.
                Log.SalvarLogDia("Erro", RetTexto);
                return null;
            }
        }

        /// <summary>
        /// Chains three steps: payment options for the given company, one price link per PCCLIENT,
        /// and their combination by tbPagOpcoesUnion. The first null result stops the chain, and
        /// the final table gets its key columns renamed.
        /// </summary>
        public DataTable tbPagOpcoesProsuperV4(int xIdEmpresa)
        {
            RetNumero = 0;

            try
            {
                // xIdEmpresa is used only in this call; the other two steps do not depend on the
                // company.
                DataTable rtbPagOpcoes = tbPagOpcoes(xIdEmpresa);

                if (rtbPagOpcoes == null)
                {
                    RetNumero = 1;
                    RetTexto = "Retorno da tbPagOpcoes nulo";
                    return null;
                }

                // On a null return this method replaces RetTexto with its own message, so any text
                // set by tbProdutoTabPreco is overwritten.
                DataTable rtbTabPreco = tbProdutoTabPreco();

                if (rtbTabPreco == null)
                {
                    RetNumero = 1;
                    RetTexto = "Retorno da tbProdutoTabPreco nulo";
                    return null;
                }

                // The union receives both tables in this order; the result must contain the five
                // columns renamed below, or the rename throws and the catch reports it.
                DataTable rResult = tbPagOpcoesUnion(rtbPagOpcoes, rtbTabPreco);

                if (rResult == null)
                {
                    RetNumero = 1;
                    RetTexto = "Retorno da tbPagOpcoesUnion nulo";
                    return null;
                }

                rResult.Columns["pag_idopcao"].ColumnName = "pag_idOpcao";
                rResult.Columns["pag_idpag"].ColumnName = "pag_idPag";
                rResult.Columns["pag_idplano"].ColumnName = "pag_idPlano";
                rResult.Columns["pag_idcadastropag"].ColumnName = "pag_idCadastroPag";
                rResult.Columns["pag_idprodutopag"].ColumnName = "pag_idProdutoPag";

                return rResult;
            }
            catch (System.Exception exc)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Pagamento Opções : " + exc.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns one row per distinct PCCLIENT, linking it to product payment 1. It does not
        /// reset RetNumero, and its catch returns null without setting RetNumero or RetTexto, so
        /// callers must treat a null return as failure.
        /// </summary>
        private DataTable tbProdutoTabPreco()
        {
            try
            {
                ConexaoOle vOle = new ConexaoOle();
                vOle.StringConexao = clDatabase.StringConexao;

                vOle.AbreConexaoOledb();

                if (vOle.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Tabela de Precos";
                    return null;
                }

                var vQuery = new StringBuilder();

                vQuery.AppendLine("SELECT ");
                // PCCLIENT is returned as stored, without the numeric cast used in the other
                // TABPRECO queries.
                vQuery.AppendLine("PCCLIENT AS pag_idCadastroPag,");
                vQuery.AppendLine("1 AS pag_idProdutoPag");
                vQuery.AppendLine("FROM TABPRECO");
                vQuery.AppendLine("GROUP BY PCCLIENT ");

                DataTable rtbPreco = vOle.OleDataTable(vQuery.ToString());

                if (rtbPreco == null)
                {
                    RetNumero = 1;
                    RetTexto = vOle.RetTexto;
                    return null;
                }

                return rtbPreco;
            }
            catch
            {
                // Any exception is swallowed, and the only trace the caller gets is the null
                // return.
                return null;
            }
        }
        #endregion
    }
}
