/*
 * Builds and runs stock and product queries over an OLE DB connection, looking a product up by
 * barcode or by product id. Consulta_RetProdutoEstoque opens a connection from
 * clDatabase.StringConexao and picks one of the two SQL builders by clDatabase.VersaoProsuper. It
 * returns the rows as a DataTable named retEstoque. Registro_ConsultaProdutoEstoque reads a single
 * ESCODBAR row by EAN into four out strings. Both report their status through the inherited
 * RetNumero (0 ok, 1 failure) and RetTexto, so a caller must check RetNumero whenever it gets null
 * or empty results.
 */
namespace CalreDor.Classes
{
    using System;
    using System.Data;
    using System.Text;
    using Zenlenex_Framework.Util;

    public class clEstoque : clPropriedades
    {
        /// <summary>
        /// Remove aspas simples de valores inseridos em instruções SQL.
        /// </summary>
        private static string SemAspas(string xValor)
        {
            // A null value stays null, and concatenating null into the SQL text adds nothing to
            // it.
            return xValor == null ? null : xValor.Replace("'", "");
        }

        /// <summary>
        /// Instração SQL de pesquisa de estoque e produtos para retorno.
        /// </summary>
        /// <returns>Inserção de SQL para pesquisa e retorno de dados.</returns>
        public string Registro_RetornaSqlRetProdutoEstoqueVersao2(string xCodBar)
        {
            // Store code and store name go into the select list as literals, so every row returned
            // says which store it came from.
            StringBuilder xSQL = new StringBuilder();
            xSQL.AppendLine("SELECT ");
            xSQL.AppendLine(clDatabase.Empresa + " AS idLoja, ");
            xSQL.AppendLine("'" + SemAspas(clDatabase.Fantasia) + "' AS fant, ");
            xSQL.AppendLine("E.TQSALDO AS qSaldo ");
            // Empresa formatted with "000" picks the store folder, e.g. Empresa 7 gives
            // \LOJA0007\PROSAURU; codes of four or more digits are not cut, e.g. 1234 gives
            // \LOJA01234.
            xSQL.AppendLine(@"FROM \LOJA0" + clDatabase.Empresa.ToString("000") + @"\PROSAURU AS SAU ");
            // Both barcodes are cast to NUMERIC before comparing, so values that differ only in
            // leading zeros still match.
            xSQL.AppendLine("INNER JOIN ESCODBAR AS COD ON CAST(SAU.SRCODBAR AS NUMERIC) = CAST(COD.CBCODBAR AS NUMERIC) ");

            // Empresa 99 reads the ESTOQUE table, and any other code reads ESTOQ plus three
            // digits, e.g. 12 gives ESTOQ012.
            if (clDatabase.Empresa == 99)
                xSQL.AppendLine("INNER JOIN ESTOQUE AS E ON COD.CBDESCRI = E.TQDESCRI AND COD.CBGRADE = E.TQGRADE ");
            else
                xSQL.AppendLine("INNER JOIN ESTOQ" + clDatabase.Empresa.ToString("000") + " AS E ON COD.CBDESCRI = E.TQDESCRI AND COD.CBGRADE = E.TQGRADE ");

            // The barcode is the only filter here, so this query has no way to search by product
            // id.
            xSQL.AppendLine("WHERE ALLTRIM(SAU.SRCODBAR) = '" + SemAspas(xCodBar) + "'");

            return xSQL.ToString();
        }

        /// <summary>
        /// Instração SQL de pesquisa de estoque e produtos para retorno.
        /// </summary>
        /// <returns>Inserção de SQL para pesquisa e retorno de dados.</returns>
        public string Registro_RetornaSqlRetProdutoEstoqueVersao3(string xCodBar, int xIdProduto)
        {
            StringBuilder xSQL = new StringBuilder();
            xSQL.AppendLine("SELECT ");
            xSQL.AppendLine(clDatabase.Empresa + " AS idLoja, ");
            xSQL.AppendLine("'" + SemAspas(clDatabase.Fantasia) + "' AS fant, ");
            xSQL.AppendLine("E.TQSALDO AS qSaldo, ");
            xSQL.AppendLine("E.TQPREVEN AS pVenda, ");
            xSQL.AppendLine("E.TQPRECUS AS pCusto, ");
            // Description and grade are trimmed and joined with one space into a single column,
            // pDescr.
            xSQL.AppendLine("(ALLTRIM(E.TQDESCRI) + \" \" + ALLTRIM(E.TQGRADE)) AS pDescr, ");
            xSQL.AppendLine("ALLTRIM(C.CBCODBAR) AS xCodigo ");

            if (clDatabase.Empresa == 99)
                xSQL.AppendLine("FROM ESTOQUE AS E ");
            else
                xSQL.AppendLine("FROM ESTOQ" + clDatabase.Empresa.ToString("000") + " AS E ");

            // The join matches on code, description and grade together, so a barcode row only
            // pairs with the stock row of its own grade.
            xSQL.AppendLine("INNER JOIN ESCODBAR AS C ");
            xSQL.AppendLine("ON E.TQCODIGO = C.CBCODIGO AND E.TQDESCRI = C.CBDESCRI AND E.TQGRADE = C.CBGRADE ");
            xSQL.AppendLine("WHERE ");

            // The barcode takes precedence, and the id is used only when the barcode is null or
            // empty, e.g. ("", 42) filters on CAST(E.TQID AS NUMERIC) = 42.
            if (!string.IsNullOrEmpty(xCodBar))
                xSQL.AppendLine("ALLTRIM(C.CBCODBAR) = '" + SemAspas(xCodBar) + "' ");
            else
                xSQL.AppendLine("CAST(E.TQID AS NUMERIC) = " + xIdProduto + " ");

            // Rows with TQATIVO 'N' are excluded under either filter.
            xSQL.AppendLine("AND E.TQATIVO <> 'N'");

            return xSQL.ToString();
        }

        /// <summary>
        /// Faz a Consulta do Estoque do Produto
        /// </summary>
        public DataTable Consulta_RetProdutoEstoque(string xCodBar, int xIdProduto)
        {
            // Reset first so a failure from an earlier call is not reported for this one.
            RetNumero = 0;
            try
            {
                ConexaoOle vConn = new ConexaoOle();
                vConn.StringConexao = clDatabase.StringConexao;
                vConn.AbreConexaoOledb();

                // The connection object signals a failed open with its own RetNumero of 1 instead
                // of throwing.
                if (vConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consultar Estoque";
                    return null;
                }

                string xSQL;

                // VersaoProsuper above 1 uses the query with prices and description. Otherwise the
                // stock-only query is used.
                if (clDatabase.VersaoProsuper > 1)
                {
                    xSQL = Registro_RetornaSqlRetProdutoEstoqueVersao3(xCodBar, xIdProduto);
                }
                else
                {
                    // The stock-only query takes no product id, so under this version a call with
                    // an empty barcode ignores xIdProduto.
                    xSQL = Registro_RetornaSqlRetProdutoEstoqueVersao2(xCodBar);
                }

                DataTable vDataTable = vConn.OleDataTable(xSQL);

                // A null table means the query failed, and the connection's message is passed on.
                if (vDataTable == null)
                {
                    RetNumero = 1;
                    RetTexto = vConn.RetTexto;
                    return null;
                }

                vDataTable.TableName = "retEstoque";
                // Renaming each column to its own name also checks that it exists: a missing
                // column makes the indexer return null, the assignment throws, and the catch
                // returns null with RetNumero 1.
                vDataTable.Columns["idLoja"].ColumnName = "idLoja";
                vDataTable.Columns["fant"].ColumnName = "fant";
                vDataTable.Columns["qSaldo"].ColumnName = "qSaldo";
                // The price and description columns come only from the Versao3 query, so they are
                // checked under the same VersaoProsuper test that chose it.
                if (clDatabase.VersaoProsuper > 1)
                {
                    vDataTable.Columns["pVenda"].ColumnName = "pVenda";
                    vDataTable.Columns["pCusto"].ColumnName = "pCusto";
                    vDataTable.Columns["pDescr"].ColumnName = "pDescr";
                    vDataTable.Columns["xCodigo"].ColumnName = "xCodigo";
                }
                return vDataTable;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro ao retornar Consulta Estoque : " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The out values start empty so that every return path leaves them assigned; they are
        /// filled only when a row is found.
        /// </summary>
        public void Registro_ConsultaProdutoEstoque(string xEAN, out string xClassi, out string xCodigo, out string xGrade, out string xDescri)
        {
            RetNumero = 0;
            // The success text is set up front and replaced on every failure path.
            RetTexto = "Consulta feita com sucesso";
            xClassi = string.Empty;
            xCodigo = string.Empty;
            xGrade = string.Empty;
            xDescri = string.Empty;
            try
            {
                ConexaoOle vConn = new ConexaoOle();
                vConn.StringConexao = clDatabase.StringConexao;
                vConn.AbreConexaoOledb();

                if (vConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Produto Estoque";
                    return;
                }

                StringBuilder vSQL = new StringBuilder();
                vSQL.AppendLine("SELECT CBCLASSI, CBCODIGO, CBGRADE, CBDESCRI ");
                vSQL.AppendLine("FROM ESCODBAR WHERE ALLTRIM(CBCODBAR) = '" + SemAspas(xEAN) + "' ");

                DataTable vDataTable;
                vDataTable = vConn.OleDataTable(vSQL.ToString());

                if (vDataTable == null)
                {
                    RetNumero = 1;
                    RetTexto = vConn.RetTexto;
                    return;
                }

                // No matching barcode counts as a failure, and the EAN goes into the message.
                if (vDataTable.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Nenhum produto cadastrado com o EAN " + xEAN;
                    return;
                }

                // Only the first row is read if several rows share the barcode.
                xClassi = Converte.CString(vDataTable.Rows[0]["CBCLASSI"]);
                xCodigo = Converte.CString(vDataTable.Rows[0]["CBCODIGO"]);
                xGrade = Converte.CString(vDataTable.Rows[0]["CBGRADE"]);
                xDescri = Converte.CString(vDataTable.Rows[0]["CBDESCRI"]);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return;
            }
        }
    }
}
