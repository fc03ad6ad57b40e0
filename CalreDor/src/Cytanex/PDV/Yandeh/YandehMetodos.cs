/*
 * Builds XML payloads of clients, products, sales and purchase invoices from an OLE DB source
 * whose SQL uses xBase functions such as IIF, STRTRAN, ALLTRIM and CTOT. It also builds one sale
 * record from a point-of-sale infNFe document. Each private Consulta method opens a ConexaoOle
 * with the shared strconexao and runs one query limited to rows changed after the reference date,
 * returning a DataTable. The public method that matches it turns the table into an XElement. It
 * does this either directly through DataTable.WriteXml or, for invoices, by running a second item
 * query per invoice and assembling SellOut or SellIn blocks by hand. Failures inside the try
 * blocks set RetNumero to 1 and RetTexto to a message prefixed with the method name, and return
 * null. A null result with RetNumero 0 means no rows matched. strconexao must be set before any
 * database method runs, and because the status properties are static, callers read the status of
 * the latest call.
 */
using Newtonsoft.Json;
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
    /// <summary>
    /// Static holder with no instance state besides the three properties below. Every method
    /// reports its outcome through RetNumero and RetTexto, so callers must read them right after
    /// each call, before another call resets them.
    /// </summary>
    public static class YandehMetodos
    {
        #region Variaveis internas

        /// <summary>
        /// Status code: the methods set 0 when they start and 1 when they fail. Nothing here sets
        /// any other value.
        /// </summary>
        public static int RetNumero { get; set; } = 0;

        /// <summary>
        /// Error text for the last failure, formed as "MethodName: message". It is reset to empty
        /// at the start of most methods.
        /// </summary>
        public static string RetTexto { get; set; }

        /// <summary>
        /// Connection string copied into every new ConexaoOle. It must be assigned before the first
        /// database method is called.
        /// </summary>
        public static string strconexao { get; set; }
        #endregion

        #region Registro_ConsultaClientes 
        /// <summary>
        /// Runs the client query and returns its rows as a DataTable named tbClientes. It returns
        /// null with RetNumero 1 if the connection or the query fails. The table may be empty,
        /// which the caller treats as "nothing to send".
        /// </summary>
        private static DataTable Registro_ConsultaClientes(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // This conversion runs before the try block, so anything Converte.CDate throws goes to
            // the caller instead of into RetTexto. For example, a value at 14:05:09 is rendered as
            // yyyy-MM-ddT14:05:09 and embedded in the WHERE clause inside CTOT.
            string xdt = Converte.CDate(xDtReferencia, false).ToString("yyyy-MM-ddTHH:mm:ss");

            try
            {
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                // AbreConexaoOledb reports failure through the connection's own RetNumero instead
                // of an exception. That is why it is checked explicitly, and the connection's
                // RetTexto is carried over with this method's prefix.
                objconexao.AbreConexaoOledb();
                if (objconexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaClientes: {objconexao.RetTexto}";
                    return null;
                }

                StringBuilder strSql = new StringBuilder();

                // DISTINCT collapses clients that would appear more than once with identical
                // output columns.
                strSql.AppendLine("SELECT DISTINCT ");
                // Uses the company registry number CLCGC when it is not empty, otherwise the
                // personal one CLCPF. The result is cast to 14 characters so both kinds share one
                // column type.
                strSql.AppendLine("CAST(IIF(C.CLCGC <> '', C.CLCGC, C.CLCPF) AS VARCHAR(14)) AS taxvat, ");
                // State registration falls back to the trimmed CLRG when CLINSEST is blank.
                // Otherwise dots are stripped, so "123.456.789" becomes "123456789".
                strSql.AppendLine("IIF(ALLTRIM(C.CLINSEST) = \"\", ALLTRIM(C.CLRG), STRTRAN(C.CLINSEST, \".\", \"\")) AS state_registry, ");
                // Removes apostrophes and ampersands and turns dots into spaces. For example, "A&B
                // O'X. Y" becomes "AB OX  Y". The same treatment is applied to CLRAZAO on the next
                // line.
                strSql.AppendLine("STRTRAN(STRTRAN(STRTRAN(RTRIM(C.CLNOME), \"'\", \"\"), \"&\", \"\"), \".\", \" \") AS trademark, ");
                strSql.AppendLine("STRTRAN(STRTRAN(STRTRAN(RTRIM(C.CLRAZAO), \"'\", \"\"), \"&\", \"\"), \".\", \" \") AS name,  ");
                // The area code is the first two characters of CLTEL1, so "1134567890" gives "11".
                // The full CLTEL1 is still sent as phone_number, with the area code included.
                strSql.AppendLine("SUBSTR(C.CLTEL1, 1, 2) AS phone_area_code,");
                strSql.AppendLine("C.CLTEL1 AS phone_number,");
                // A blank CLOBS3 is replaced by a fixed literal address, so the email column is
                // never empty.
                strSql.AppendLine("IIF(ALLTRIM(C.CLOBS3) = \"\", 'comercial@empresa.example', ALLTRIM(C.CLOBS3)) AS email,");
                strSql.AppendLine("STRTRAN(STRTRAN(C.CLENDERECO, \"'\", \"\"), '\"', \"\" ) AS address, ");
                // A blank house number is sent as 'SN'.
                strSql.AppendLine("IIF(ALLTRIM(C.CLNUMERO) = '', 'SN', C.CLNUMERO) AS address_number, ");
                strSql.AppendLine("STRTRAN(C.CLBAIRRO, \"'\", \"\") AS neighborhood, ");
                // Drops the hyphen from the postal code, so "12345-678" becomes "12345678".
                strSql.AppendLine("STRTRAN(C.CLCEP, '-', '') AS zipcode, ");
                strSql.AppendLine("D.NOME_MUN AS city, ");
                strSql.AppendLine("D.SIGLA_UF AS state, ");
                // Only 'N' in CLATIVO maps to inactive 'I'. Every other value, blank included,
                // maps to 'A'.
                strSql.AppendLine("IIF(C.CLATIVO = 'N', 'I', 'A') AS status ");
                // An inner join against DTB_2008 on both state abbreviation and city name. A
                // client whose city text does not match a row there exactly is left out of the
                // result.
                strSql.AppendLine("FROM CCCLIENT AS C INNER JOIN DTB_2008 AS D ");
                strSql.AppendLine("ON C.CLESTADO = D.SIGLA_UF AND C.CLCIDADE = D.NOME_MUN ");
                // Joins the separate update date and time columns into one datetime. The
                // comparison is strict, so a row updated exactly at the reference moment is not
                // included.
                strSql.AppendLine($"WHERE CTOT(TRANSFORM(C.CLDATUP) +\" \"+ C.CLDATHOR) > CTOT(\"{xdt}\")");


                DataTable dtClientes = objconexao.OleDataTable(strSql.ToString());
                // TableName becomes the element name of each row when WriteXml serializes the
                // table, so every client appears as a tbClientes element.
                dtClientes.TableName = "tbClientes";

                if (dtClientes == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaClientes: {objconexao.RetTexto}";
                    return null;
                }

                return dtClientes;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_ConsultaClientes : {e.Message}";
                return null;
            }

        }

        /// <summary>
        /// Public entry for clients. It turns the table from Registro_ConsultaClientes into an
        /// XElement. It returns null both on failure (RetNumero 1, set inside the query method) and
        /// when no client changed (RetNumero 0).
        /// </summary>
        public static XElement Registro_RetornaClientes(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                DataTable dtClientes = Registro_ConsultaClientes(xDtReferencia);
                // On an empty table RetNumero stays 0. On a failed query it keeps the 1 set by
                // Registro_ConsultaClientes, which is how callers tell the two cases apart.
                if (dtClientes == null || dtClientes.Rows.Count == 0)
                {
                    return null;
                }

                StringWriter stWriter = new StringWriter();
                // A DataTable written without a DataSet gets a DocumentElement root, so the parsed
                // XElement is <DocumentElement> holding one tbClientes child per row.
                dtClientes.WriteXml(stWriter);

                return XElement.Parse(stWriter.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_RetornaClientes: {e.Message}";
                return null;
            }
        }
        #endregion

        #region Registro_RetornaProdutos 
        /// <summary>
        /// Runs the product query against ESTOQUE joined to ESCODBAR and returns a table named
        /// tbProdutodados. Failures follow the same RetNumero/RetTexto and null convention as the
        /// client query.
        /// </summary>
        private static DataTable Registro_ConsultaProdutos(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            string xdt = Converte.CDate(xDtReferencia, false).ToString("yyyy-MM-ddTHH:mm:ss");

            try
            {
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                objconexao.AbreConexaoOledb();
                if (objconexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaProdutos: {objconexao.RetTexto}";
                    return null;
                }

                StringBuilder strSql = new StringBuilder();

                strSql.AppendLine("SELECT ");
                // item_id and sku both take the trimmed barcode. A product with several barcodes
                // in ESCODBAR therefore yields several rows, one per barcode.
                strSql.AppendLine("ALLTRIM(COD.CBCODBAR) AS item_id, ");
                strSql.AppendLine("'simple' AS product_type, ");
                strSql.AppendLine("ALLTRIM(COD.CBCODBAR) AS sku, ");
                // Description and grade are joined with one space. An empty grade leaves a
                // trailing space, as in "ITEM ". The same expression is reused for description and
                // short_description.
                strSql.AppendLine("ALLTRIM(PROD.TQDESCRI) + \" \" + ALLTRIM(PROD.TQGRADE) AS name, ");
                // brand, manufacturer, current_supplier, product_type and visibility are
                // constants. Only the remaining columns come from the tables.
                strSql.AppendLine("'SEM MARCA' AS brand, ");
                strSql.AppendLine("(ALLTRIM(PROD.TQDESCRI) + \" \" + ALLTRIM(PROD.TQGRADE)) AS description, ");
                strSql.AppendLine("(ALLTRIM(PROD.TQDESCRI) + \" \" + ALLTRIM(PROD.TQGRADE)) AS short_description, ");
                strSql.AppendLine("'' AS manufacturer, ");
                strSql.AppendLine("ALLTRIM(PROD.TQCODANT) AS manufacturer_code, ");
                strSql.AppendLine("'' AS current_supplier, ");
                // Categories are sent as "group, subgroup" built from TQGRUPO and TQSGRUPO.
                strSql.AppendLine("(ALLTRIM(PROD.TQGRUPO) + \", \" + ALLTRIM(PROD.TQSGRUPO)) AS categories, ");
                strSql.AppendLine("PROD.TQPREVEN AS price, ");
                strSql.AppendLine("PROD.TQSALDO AS quantity, ");
                strSql.AppendLine("'C' AS visibility ");

                strSql.AppendLine("FROM ESTOQUE AS PROD ");
                strSql.AppendLine("INNER JOIN ESCODBAR AS COD ");
                // The join compares trimmed code and trimmed grade, so padding differences between
                // the two tables do not stop a match.
                strSql.AppendLine("ON ALLTRIM(PROD.TQCODIGO) = ALLTRIM(COD.CBCODIGO) AND ALLTRIM(PROD.TQGRADE) = ALLTRIM(COD.CBGRADE) ");
                // Besides the change-date filter, only products flagged TQCARGA = 'S' are
                // included.
                strSql.AppendLine($"WHERE CTOT(TRANSFORM(PROD.TQDATALT) +\" \"+ PROD.TQHORALT) > CTOT(\"{xdt}\") AND PROD.TQCARGA = 'S' ");

                DataTable dtProdutos = objconexao.OleDataTable(strSql.ToString());
                dtProdutos.TableName = "tbProdutodados";

                if (dtProdutos == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaProdutos: {objconexao.RetTexto}";
                    return null;
                }

                return dtProdutos;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_ConsultaProdutos: {e.Message}";
                return null;
            }

        }

        /// <summary>
        /// Public entry for products. It has the same flow as Registro_RetornaClientes: null with
        /// RetNumero 0 for no rows, null with RetNumero 1 for failure, otherwise a DocumentElement
        /// holding tbProdutodados rows.
        /// </summary>
        public static XElement Registro_RetornaProdutos(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                DataTable dtProdutos = Registro_ConsultaProdutos(xDtReferencia);

                if (dtProdutos == null || dtProdutos.Rows.Count == 0)
                {
                    return null;
                }

                StringWriter stWriter = new StringWriter();
                dtProdutos.WriteXml(stWriter);

                return XElement.Parse(stWriter.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_RetornaProdutos: {e.Message}";
                return null;
            }
        }
        #endregion

        #region Registro_NotasVendas
        /// <summary>
        /// Selects outgoing invoices (NFCONDIC "S") from FANOTFIS with their client's tax id and
        /// returns them as a table named Venda. Item lines are not read here. Registro_NotasVendas
        /// fetches them per invoice.
        /// </summary>
        private static DataTable Registro_ConsultaNotaSaida(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            string xdt = Converte.CDate(xDtReferencia, false).ToString("yyyy-MM-ddTHH:mm:ss");

            try
            {
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                objconexao.AbreConexaoOledb();
                if (objconexao.RetNumero == 1)
                {
                    RetNumero = objconexao.RetNumero;
                    RetTexto = $"Registro_ConsultaNotaSaida: {objconexao.RetTexto}";
                    return null;
                }

                StringBuilder strSql = new StringBuilder();

                strSql.AppendLine("SELECT ");

                // nfe_number is used later as the key for the item query, so it must stay in this
                // select list.
                strSql.AppendLine("NF.NFNUMERO AS nfe_number,  ");
                // NFORDEM feeds id, checkout_id and seller_id alike, so all three carry the same
                // value.
                strSql.AppendLine("NF.NFORDEM AS id,  ");
                strSql.AppendLine("NF.NFRECNFE AS sellout_timestamp,  ");
                // Trims CLCGC before testing it and falls back to CLCPF. Either one is cast to 14
                // characters, so both kinds share one column type.
                strSql.AppendLine("IIF(ALLTRIM(CL.CLCGC) = \"\", CAST(CL.CLCPF AS VARCHAR(14)), CAST(CL.CLCGC AS VARCHAR(14))) AS store_taxpayer_id,  ");
                strSql.AppendLine("\"\" AS buyer_taxpayer_id,  ");
                strSql.AppendLine("NF.NFORDEM AS checkout_id,  ");
                strSql.AppendLine("NF.NFRECIBO AS receipt_number,  ");
                strSql.AppendLine("NF.NFSERIE AS receipt_series_number,  ");
                strSql.AppendLine("\"\" AS coo,  ");
                strSql.AppendLine("NF.NFCHAVE AS nfe_access_key,  ");
                strSql.AppendLine("\"\" AS device_id,  ");
                strSql.AppendLine("NF.NFORDEM AS seller_id,  ");
                strSql.AppendLine("NF.NFOUTRAS AS sales_addition,  ");
                strSql.AppendLine("NF.NFDESCON AS sales_discount,  ");
                // The flags, type and operator/seller names are constants. Every sale row carries
                // the same values for them.
                strSql.AppendLine("\"N\" AS cancellation_flag,  ");
                strSql.AppendLine("\"E\" AS operation,  ");
                strSql.AppendLine("\"J\" AS transaction_type,  ");
                strSql.AppendLine("NF.NFFRETE AS frete,  ");
                strSql.AppendLine("\"nfe\" AS tipo,  ");
                strSql.AppendLine("\"PROSUPER\" AS origem_coleta,  ");
                strSql.AppendLine("\"ADM\" AS nome_operador,  ");
                strSql.AppendLine("\"ADM\" AS nome_vendedor,  ");
                strSql.AppendLine("NF.NFTOTNF AS total  ");
                strSql.AppendLine("FROM FANOTFIS AS NF ");
                strSql.AppendLine("INNER JOIN CCCLIENT AS CL ");
                // Client codes are compared after a numeric cast, so "00012" on the invoice
                // matches 12 on the client record.
                strSql.AppendLine("ON CAST(NF.NFCLIEN AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC) ");

                // Filters on the invoice's NFDHUPD timestamp, strictly after the reference, and
                // keeps only outgoing invoices.
                strSql.AppendLine($"WHERE CTOT(NF.NFDHUPD) > CTOT(\"{xdt}\") AND NF.NFCONDIC = \"S\" ");

                DataTable dtNotas = objconexao.OleDataTable(strSql.ToString());
                dtNotas.TableName = "Venda";

                if (dtNotas == null)
                {
                    RetNumero = objconexao.RetNumero;
                    RetTexto = $"Registro_ConsultaNotaSaida: {objconexao.RetTexto}";
                    return null;
                }

                return dtNotas;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_ConsultaNotaSaida: {e.Message}";
                return null;
            }

        }

        /// <summary>
        /// Public entry for sales invoices. For each header row it runs one item query, converts
        /// the items with WriteXml and writes a SellsOut/SellOut block by hand into a
        /// &lt;vendas&gt; root. The first connection or query failure aborts the whole batch with
        /// null.
        /// </summary>
        public static XElement Registro_NotasVendas(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                // Null with RetNumero 1 means the header query failed. Null with RetNumero 0 means
                // no invoice changed after the reference date.
                DataTable dtNfe = Registro_ConsultaNotaSaida(xDtReferencia);

                if (dtNfe == null || dtNfe.Rows.Count == 0)
                {
                    return null;
                }

                StringBuilder sbXml = new StringBuilder();
                // One <vendas> root wraps every SellsOut block, as <compras> does for purchases.
                sbXml.AppendLine("<vendas>");

                // One ConexaoOle is created for the whole loop and reopened at the start of each
                // iteration before its item query runs.
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                foreach (DataRow dr in dtNfe.Rows)
                {
                    objconexao.AbreConexaoOledb();
                    if (objconexao.RetNumero == 1)
                    {
                        RetNumero = objconexao.RetNumero;
                        RetTexto = $"Registro_NotasVendas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringBuilder strProds = new StringBuilder();

                    strProds.AppendLine("SELECT ");

                    strProds.AppendLine("INCODIGO as code, ");
                    strProds.AppendLine("INCODBAR as sku, ");
                    strProds.AppendLine("INCODNCM as isbn, ");
                    strProds.AppendLine("INDESCRI as description, ");
                    strProds.AppendLine("INQUANTI as quantity, ");
                    strProds.AppendLine("INUNIDAD as measurement_unit, ");
                    strProds.AppendLine("INPRECO as unit_value, ");
                    strProds.AppendLine("INDESCON as item_discount, ");
                    strProds.AppendLine("INOUTRAS as item_addition, ");
                    strProds.AppendLine("\"N\" as cancellation_flag, ");
                    strProds.AppendLine("INVALICM as icms, ");
                    strProds.AppendLine("INVALIPI as ipi, ");
                    strProds.AppendLine("INVALPIS as pis, ");
                    strProds.AppendLine("INVALCOF as cofins, ");
                    strProds.AppendLine("INFRETE as frete, ");
                    strProds.AppendLine("INCFOP as cfop");

                    strProds.AppendLine("FROM FAITENOT ");
                    // Items are matched on the invoice number alone, converted to an integer with
                    // Converte.CInt.
                    strProds.AppendLine($"WHERE INNUMERO = {Converte.CInt(dr["nfe_number"])}");

                    DataTable dtProds = objconexao.OleDataTable(strProds.ToString());
                    // Naming the table Item makes each item row serialize as an <Item> element.
                    dtProds.TableName = "Item";

                    if (dtNfe == null)
                    {
                        RetNumero = objconexao.RetNumero;
                        RetTexto = $"Registro_NotasVendas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringWriter stWriter = new StringWriter();
                    dtProds.WriteXml(stWriter);

                    // Renaming the DocumentElement root gives <items> holding <Item> children,
                    // which is the shape Registro_VendasPDV also builds by hand.
                    XElement xItens = XElement.Parse(stWriter.ToString().Replace("DocumentElement", "items"));

                    // Each invoice gets its own SellsOut wrapper inside <vendas>.
                    sbXml.AppendLine("<SellsOut>");
                    sbXml.AppendLine("<SellOut>");

                    // Header values are written as raw text via Converte.CString, in the fixed tag
                    // order below. The items block sits between transaction_type and frete.
                    sbXml.AppendLine($"<id>{Converte.CString(dr["id"])}</id>");
                    // The sale's sellout_timestamp column is written under the sellin_timestamp
                    // tag, the same tag Registro_VendasPDV uses for dhEmi.
                    sbXml.AppendLine($"<sellin_timestamp>{Converte.CString(dr["sellout_timestamp"])}</sellin_timestamp>");
                    sbXml.AppendLine($"<store_taxpayer_id>{Converte.CString(dr["store_taxpayer_id"])}</store_taxpayer_id>");
                    sbXml.AppendLine($"<buyer_taxpayer_id>{Converte.CString(dr["buyer_taxpayer_id"])}</buyer_taxpayer_id>");
                    sbXml.AppendLine($"<checkout_id>{Converte.CString(dr["checkout_id"])}</checkout_id>");
                    sbXml.AppendLine($"<receipt_number>{Converte.CString(dr["receipt_number"])}</receipt_number>");
                    sbXml.AppendLine($"<receipt_series_number>{Converte.CString(dr["receipt_series_number"])}</receipt_series_number>");
                    sbXml.AppendLine($"<coo>{Converte.CString(dr["coo"])}</coo>");
                    sbXml.AppendLine($"<nfe_access_key>{Converte.CString(dr["nfe_access_key"])}</nfe_access_key>");
                    sbXml.AppendLine($"<device_id>{Converte.CString(dr["device_id"])}</device_id>");
                    sbXml.AppendLine($"<seller_id>{Converte.CString(dr["seller_id"])}</seller_id>");
                    sbXml.AppendLine($"<sales_addition>{Converte.CString(dr["sales_addition"])}</sales_addition>");
                    sbXml.AppendLine($"<sales_discount>{Converte.CString(dr["sales_discount"])}</sales_discount>");
                    sbXml.AppendLine($"<cancellation_flag>{Converte.CString(dr["cancellation_flag"])}</cancellation_flag>");
                    sbXml.AppendLine($"<operation>{Converte.CString(dr["operation"])}</operation>");
                    sbXml.AppendLine($"<transaction_type>{Converte.CString(dr["transaction_type"])}</transaction_type>");
                    // Embeds the parsed items element as text, so it is reparsed together with the
                    // rest when the final XElement is built.
                    sbXml.AppendLine(xItens.ToString());
                    sbXml.AppendLine($"<frete>{Converte.CString(dr["frete"])}</frete>");
                    sbXml.AppendLine($"<tipo>{Converte.CString(dr["tipo"])}</tipo>");
                    sbXml.AppendLine($"<origem_coleta>{Converte.CString(dr["origem_coleta"])}</origem_coleta>");
                    sbXml.AppendLine($"<nome_operador>{Converte.CString(dr["nome_operador"])}</nome_operador>");
                    sbXml.AppendLine($"<nome_vendedor>{Converte.CString(dr["nome_vendedor"])}</nome_vendedor>");
                    sbXml.AppendLine($"<total>{Converte.CString(dr["total"])}</total>");

                    sbXml.AppendLine("</SellOut>");
                    sbXml.AppendLine("</SellsOut>");
                }
                sbXml.AppendLine("</vendas>");

                // The whole batch is parsed once at the end. Any value that does not form
                // well-formed XML fails the batch here and lands in the catch with RetNumero 1.
                return XElement.Parse(sbXml.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_NotasVendas: {e.Message}";
                return null;
            }
        }
        #endregion

        #region Registro_VendasPDV
        /// <summary>
        /// Converts one point-of-sale document, whose root contains infNFe, into a single
        /// SellsOut/SellOut element without touching the database. Item lines come from infNFe/det,
        /// header fields from ide, emit and total, and the payment block is copied from pag.
        /// </summary>
        public static XElement Registro_VendasPDV(XElement xXml)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                StringBuilder sbXItem = new StringBuilder();
                sbXItem.AppendLine("<items>");

                // Only det elements whose indStatus attribute converts to 0 become items. For
                // example, det statuses 0, 1, 0 produce two Item entries. A det without indStatus
                // makes .Value throw, which fails the whole method through the outer catch.
                foreach (XElement xdet in xXml.Element("infNFe").Elements("det").Where(x => Converte.CInt(x.Attribute("indStatus").Value) == 0))
                {
                    sbXItem.AppendLine("<Item> ");

                    // Each item field reads from the first prod child of the det. A missing prod
                    // throws and fails the method, while a missing inner element only leaves the
                    // tag empty.
                    sbXItem.AppendLine("<code>" + xdet.Elements("prod").FirstOrDefault().Element("cProd")?.Value + "</code>");
                    sbXItem.AppendLine("<sku>" + xdet.Elements("prod").FirstOrDefault().Element("cEAN")?.Value + "</sku>");
                    // Keeps only ASCII letters, digits and whitespace, so "CAFÉ 500g-X" becomes
                    // "CAF 500gX". This also removes & and < before the text is parsed as XML. A
                    // missing xProd passes null to Regex.Replace, which throws and fails the
                    // method.
                    sbXItem.AppendLine("<description>" + Regex.Replace(xdet.Elements("prod").FirstOrDefault().Element("xProd")?.Value, @"[^a-zA-Z0-9\s]", "") + "</description>");
                    sbXItem.AppendLine("<quantity>" + xdet.Elements("prod").FirstOrDefault().Element("qCom")?.Value + "</quantity>");
                    sbXItem.AppendLine("<measurement_unit>" + xdet.Elements("prod").FirstOrDefault().Element("uCom")?.Value + "</measurement_unit>");
                    sbXItem.AppendLine("<unit_value>" + xdet.Elements("prod").FirstOrDefault().Element("vUnCom")?.Value + "</unit_value>");
                    sbXItem.AppendLine("<item_discount>" + xdet.Elements("prod").FirstOrDefault().Element("vDesc")?.Value + "</item_discount>");
                    sbXItem.AppendLine("<item_addition>" + xdet.Elements("prod").FirstOrDefault().Element("vOutro")?.Value + "</item_addition>");
                    sbXItem.AppendLine("<cancellation_flag>N</cancellation_flag>");

                    try
                    {
                        // ICMS wraps one group element whose name varies, so its first child is
                        // parsed and vICMS is read from it. "1.80" becomes "1,80" before
                        // Converte.CDecimal with 2. Any exception in the chain, such as ICMS or
                        // vICMS missing, drops to the catch and writes 0.00.
                        sbXItem.AppendLine("<icms>" + Converte.CDecimal(XElement.Parse(xdet.Elements("imposto").FirstOrDefault().Element("ICMS")?.FirstNode.ToString()).Element("vICMS")?.Value.Replace(".", ","), 2).ToString() + "</icms>");
                    }
                    catch
                    {
                        sbXItem.AppendLine("<icms>0.00</icms>");
                    }
                    try
                    {
                        // IPI uses the same first-child lookup as ICMS, reading vIPI. A missing
                        // IPI group, which leaves the chain null and makes XElement.Parse throw,
                        // results in 0.00.
                        sbXItem.AppendLine("<ipi>" + Converte.CDecimal(XElement.Parse(xdet.Elements("imposto").FirstOrDefault().Element("IPI")?.FirstNode.ToString()).Element("vIPI")?.Value.Replace(".", ","), 2).ToString() + "</ipi>");
                    }
                    catch
                    {
                        sbXItem.AppendLine("<ipi>0.00</ipi>");
                    }
                    try
                    {
                        // PIS follows the same pattern with vPIS, with 0.00 written on any
                        // failure.
                        sbXItem.AppendLine("<pis>" + Converte.CDecimal(XElement.Parse(xdet.Elements("imposto").FirstOrDefault().Element("PIS")?.FirstNode.ToString()).Element("vPIS")?.Value.Replace(".", ","), 2).ToString() + "</pis>");
                    }
                    catch
                    {
                        sbXItem.AppendLine("<pis>0.00</pis>");
                    }
                    try
                    {
                        // COFINS adds null-conditional steps on FirstNode and the parsed element,
                        // but a missing group still reaches XElement.Parse with null and falls
                        // back to 0.00.
                        sbXItem.AppendLine("<cofins>" + Converte.CDecimal(XElement.Parse(xdet.Elements("imposto").FirstOrDefault().Element("COFINS")?.FirstNode?.ToString())?.Element("vCOFINS")?.Value.Replace(".", ","), 2).ToString() + "</cofins>");
                    }
                    catch
                    {
                        sbXItem.AppendLine("<cofins>0.00</cofins>");
                    }
                    // Item freight gets the same dot-to-comma conversion as the taxes but has no
                    // fallback of its own, so an exception here fails the whole method.
                    sbXItem.AppendLine("<frete>" + Converte.CDecimal(xdet.Elements("prod").FirstOrDefault().Element("vFrete")?.Value.Replace(".", ","), 2).ToString() + "</frete>");
                    sbXItem.AppendLine("<cfop>" + xdet.Elements("prod").FirstOrDefault().Element("CFOP")?.Value + "</cfop>");

                    sbXItem.AppendLine("</Item> ");
                }

                sbXItem.AppendLine("</items>");


                // The header is built after the items so the finished items text can be inserted
                // between transaction_type and frete.
                StringBuilder sbXml = new StringBuilder();

                sbXml.AppendLine("<SellsOut>");
                sbXml.AppendLine("<SellOut>");

                // id, checkout_id and nome_operador come from attributes on ide (idMov, numCaixa,
                // idOperador), not from child elements.
                sbXml.AppendLine("<id>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Attribute("idMov")?.Value + "</id>");
                sbXml.AppendLine("<sellin_timestamp>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Element("dhEmi")?.Value + "</sellin_timestamp>");
                // A missing emit makes FirstOrDefault return null and Element throw. That
                // exception is caught here and an empty store_taxpayer_id is written instead of
                // failing the method.
                try
                {
                    sbXml.AppendLine("<store_taxpayer_id>" + xXml.Element("infNFe").Elements("emit").FirstOrDefault().Element("CNPJ")?.Value + "</store_taxpayer_id>");
                }
                catch
                {
                    sbXml.AppendLine("<store_taxpayer_id></store_taxpayer_id>");
                }
                sbXml.AppendLine("<buyer_taxpayer_id></buyer_taxpayer_id>");
                sbXml.AppendLine("<checkout_id>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Attribute("numCaixa")?.Value + "</checkout_id>");
                sbXml.AppendLine("<receipt_number>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Element("nNF")?.Value + "</receipt_number>");
                sbXml.AppendLine("<receipt_series_number>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Element("serie")?.Value + "</receipt_series_number>");
                // An infNFe Id without a hyphen takes the access-key form: nfe_access_key is
                // written and tipo becomes sat. An Id with a hyphen instead gets coo and device_id
                // and tipo ecf. The two tests are complementary, so exactly one branch fires.
                if (!Converte.CString(xXml.Element("infNFe").Attribute("Id")?.Value).Contains("-"))
                {
                    sbXml.AppendLine("<nfe_access_key>" + xXml.Element("infNFe").Attribute("Id")?.Value + "</nfe_access_key>");
                }
                if (Converte.CString(xXml.Element("infNFe").Attribute("Id")?.Value).Contains("-"))
                {
                    sbXml.AppendLine("<coo>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Element("nNF")?.Value + "</coo>");
                    // On the hyphenated branch device_id is a fixed literal rather than a value
                    // read from the document.
                    sbXml.AppendLine("<device_id>BE1000199329329922</device_id>");
                }
                // seller_id repeats nNF, so receipt_number, seller_id and, on the hyphenated
                // branch, coo all hold the same number.
                sbXml.AppendLine("<seller_id>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Element("nNF")?.Value + "</seller_id>");
                // Sale-level addition and discount are read directly from total, unlike the
                // per-item values, which go through Converte.CDecimal.
                sbXml.AppendLine("<sales_addition>" + xXml.Element("infNFe").Elements("total").FirstOrDefault().Element("vOutro")?.Value + "</sales_addition>");
                sbXml.AppendLine("<sales_discount>" + xXml.Element("infNFe").Elements("total").FirstOrDefault().Element("vDesc")?.Value + "</sales_discount>");
                sbXml.AppendLine("<cancellation_flag>N</cancellation_flag>");
                sbXml.AppendLine("<operation>E</operation>");
                sbXml.AppendLine("<transaction_type>J</transaction_type>");
                sbXml.AppendLine(sbXItem.ToString());
                sbXml.AppendLine("<frete>" + xXml.Element("infNFe").Elements("total").FirstOrDefault().Element("vFrete")?.Value + "</frete>");
                if (!Converte.CString(xXml.Element("infNFe").Attribute("Id")?.Value).Contains("-"))
                {
                    sbXml.AppendLine("<tipo>sat</tipo>");
                }
                else
                {
                    sbXml.AppendLine("<tipo>ecf</tipo>");
                }
                sbXml.AppendLine("<origem_coleta>API|Cytanex</origem_coleta>");
                sbXml.AppendLine("<nome_operador>" + xXml.Element("infNFe").Elements("ide").FirstOrDefault().Attribute("idOperador")?.Value + "</nome_operador>");
                // The seller comes from the first det regardless of its indStatus, so a cancelled
                // first line still supplies nome_vendedor.
                sbXml.AppendLine("<nome_vendedor>" + xXml.Element("infNFe").Elements("det").FirstOrDefault().Attribute("idVendedor")?.Value + "</nome_vendedor>");
                // The sale total is total/ICMSTot/vNF. A missing ICMSTot throws and fails the
                // method.
                sbXml.AppendLine("<total>" + xXml.Element("infNFe").Elements("total").FirstOrDefault().Elements("ICMSTot").FirstOrDefault().Element("vNF")?.Value + "</total>");
                // The whole pag element is copied verbatim, name and children included. If pag is
                // absent, FirstOrDefault returns null and ToString throws, which fails the method.
                sbXml.AppendLine(xXml.Element("infNFe").Elements("pag").FirstOrDefault().ToString());

                sbXml.AppendLine("</SellOut>");
                sbXml.AppendLine("</SellsOut>");

                // The root is SellsOut holding exactly one SellOut. Malformed assembled text
                // throws here and is reported through RetTexto.
                return XElement.Parse(sbXml.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_VendasPDV: {e.Message}";
                return null;
            }
        }
        #endregion

        #region Registro_NotasImportadas
        /// <summary>
        /// Reads purchase invoices from TFANOTFI joined to suppliers in TFOCADFO into a table named
        /// Compra. Unlike the other query methods it does not reset RetNumero and RetTexto itself,
        /// and relies on Registro_NotasImportadas to do that first.
        /// </summary>
        private static DataTable Registro_ConsultaImportacao(string xDtReferencia)
        {
            string xdt = Converte.CDate(xDtReferencia, false).ToString("yyyy-MM-ddTHH:mm:ss");

            try
            {
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                objconexao.AbreConexaoOledb();
                if (objconexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaImportacao: {objconexao.RetTexto}";
                    return null;
                }

                StringBuilder strSql = new StringBuilder();

                strSql.AppendLine("SELECT ");
                strSql.AppendLine("NF.NFORDEM AS id,  ");
                strSql.AppendLine("NF.NFRECNFE AS sellin_timestamp,  ");
                // FOCGC feeds both store_taxpayer_id and supplier_taxpayer_id, so the two carry
                // the same supplier value.
                strSql.AppendLine("FO.FOCGC AS store_taxpayer_id,  ");
                strSql.AppendLine("NF.NFORDEM AS seller_id,  ");
                strSql.AppendLine("NF.NFNUMERO AS nfe_number,  ");
                strSql.AppendLine("NF.NFSERIE AS nfe_series_number,  ");
                strSql.AppendLine("NF.NFCHAVE AS nfe_access_key,  ");
                strSql.AppendLine("FO.FOCGC AS supplier_taxpayer_id,  ");
                strSql.AppendLine("NF.NFOUTRAS AS sales_addition,  ");
                strSql.AppendLine("NF.NFDESCON AS sales_discount,  ");
                strSql.AppendLine("NF.NFTOTNF AS gross_total,  ");
                strSql.AppendLine("NF.NFTOTAL AS net_total,  ");
                strSql.AppendLine("NF.NFTOTICM AS icms,  ");
                strSql.AppendLine("NF.NFTOTIPI AS ipi,  ");
                strSql.AppendLine("NF.NFFRETE AS freight_price,  ");
                strSql.AppendLine("NF.NFSEGURO AS insurance_price,  ");
                strSql.AppendLine("\"N\" AS cancellation_flag,  ");
                // other_expenses is a constant 0 in every row.
                strSql.AppendLine("0 AS other_expenses  ");
                strSql.AppendLine("FROM TFANOTFI AS NF ");
                strSql.AppendLine("INNER JOIN TFOCADFO AS FO ");
                // The supplier join uses the same numeric cast as the sales query, so codes with
                // leading zeros still match.
                strSql.AppendLine("ON CAST(NF.NFCLIEN AS NUMERIC) = CAST(FO.FOCODIGO AS NUMERIC) ");

                // Only the change-date filter applies here. There is no NFCONDIC condition, unlike
                // the FANOTFIS queries.
                strSql.AppendLine($"WHERE CTOT(NF.NFDHUPD) > CTOT(\"{xdt}\") ");

                DataTable dtNotas = objconexao.OleDataTable(strSql.ToString());
                dtNotas.TableName = "Compra";

                if (dtNotas == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaImportacao: {objconexao.RetTexto}";
                    return null;
                }

                return dtNotas;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_ConsultaImportacao: {e.Message}";
                return null;
            }

        }

        /// <summary>
        /// Public entry for purchases read from the TF tables. It wraps one SellsIn/SellIn block
        /// per invoice, each with its item rows from TFAITENO, inside a &lt;compras&gt; root. The
        /// first connection or item query failure aborts with null.
        /// </summary>
        public static XElement Registro_NotasImportadas(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                DataTable dtNfe = Registro_ConsultaImportacao(xDtReferencia);

                if (dtNfe == null || dtNfe.Rows.Count == 0)
                {
                    return null;
                }

                StringBuilder sbXml = new StringBuilder();
                sbXml.AppendLine("<compras>");


                // One connection object serves every item query and is reopened at the top of each
                // iteration.
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                foreach (DataRow dr in dtNfe.Rows)
                {
                    objconexao.AbreConexaoOledb();
                    if (objconexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = $"Registro_NotasImportadas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringBuilder strProds = new StringBuilder();

                    strProds.AppendLine("SELECT ");
                    // Unlike the sales item query, this one also returns nfe_number, along with
                    // ean, discount, addition, both totals and icms_st. gross_total and net_total
                    // both read INTOTAL.
                    strProds.AppendLine("INNUMERO as nfe_number, ");
                    strProds.AppendLine("INCODIGO as code, ");
                    strProds.AppendLine("INCODBAR as ean, ");
                    strProds.AppendLine("INCODNCM as isbn, ");
                    strProds.AppendLine("INDESCRI as description, ");
                    strProds.AppendLine("INQUANTI as quantity, ");
                    strProds.AppendLine("INPRECO as unit_value, ");
                    strProds.AppendLine("INDESCON as discount, ");
                    strProds.AppendLine("INOUTRAS as addition, ");
                    strProds.AppendLine("INTOTAL as gross_total, ");
                    strProds.AppendLine("INTOTAL as net_total, ");
                    strProds.AppendLine("INUNIDAD as measurement_unit, ");
                    strProds.AppendLine("INVALICM as icms, ");
                    strProds.AppendLine("INICMSST as icms_st, ");
                    strProds.AppendLine("INVALIPI as ipi, ");
                    strProds.AppendLine("INVALPIS as pis, ");
                    strProds.AppendLine("INVALCOF as cofins ");

                    strProds.AppendLine("FROM TFAITENO ");
                    // Items are matched on the integer invoice number alone, as in the sales loop.
                    strProds.AppendLine($"WHERE INNUMERO = {Converte.CInt(dr["nfe_number"])}");

                    DataTable dtProds = objconexao.OleDataTable(strProds.ToString());
                    dtProds.TableName = "Item";

                    // If the query failed, the batch stops here with the connection's message,
                    // discarding any invoices already appended.
                    if (dtProds == null)
                    {
                        RetNumero = 1;
                        RetTexto = $"Registro_NotasImportadas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringWriter stWriter = new StringWriter();
                    dtProds.WriteXml(stWriter);

                    // Renaming DocumentElement gives an <items> root whose children are the Item
                    // rows.
                    XElement xItens = XElement.Parse(stWriter.ToString().Replace("DocumentElement", "items"));

                    // Each invoice is wrapped in its own SellsIn element. The items block is
                    // placed last, after cancellation_flag.
                    sbXml.AppendLine("<SellsIn>");
                    sbXml.AppendLine("<SellIn>");
                    sbXml.AppendLine($"<id>{Converte.CString(dr["id"])}</id>");
                    sbXml.AppendLine($"<sellin_timestamp>{Converte.CString(dr["sellin_timestamp"])}</sellin_timestamp>");
                    sbXml.AppendLine($"<store_taxpayer_id>{Converte.CString(dr["store_taxpayer_id"])}</store_taxpayer_id>");
                    sbXml.AppendLine($"<seller_id>{Converte.CString(dr["seller_id"])}</seller_id>");
                    sbXml.AppendLine($"<nfe_number>{Converte.CString(dr["nfe_number"])}</nfe_number>");
                    sbXml.AppendLine($"<nfe_series_number>{Converte.CString(dr["nfe_series_number"])}</nfe_series_number>");
                    sbXml.AppendLine($"<nfe_access_key>{Converte.CString(dr["nfe_access_key"])}</nfe_access_key>");
                    sbXml.AppendLine($"<supplier_taxpayer_id>{Converte.CString(dr["supplier_taxpayer_id"])}</supplier_taxpayer_id>");
                    sbXml.AppendLine($"<sales_addition>{Converte.CString(dr["sales_addition"])}</sales_addition>");
                    sbXml.AppendLine($"<sales_discount>{Converte.CString(dr["sales_discount"])}</sales_discount>");
                    sbXml.AppendLine($"<gross_total>{Converte.CString(dr["gross_total"])}</gross_total>");
                    sbXml.AppendLine($"<net_total>{Converte.CString(dr["net_total"])}</net_total>");
                    sbXml.AppendLine($"<icms>{Converte.CString(dr["icms"])}</icms>");
                    sbXml.AppendLine($"<ipi>{Converte.CString(dr["ipi"])}</ipi>");
                    sbXml.AppendLine($"<freight_price>{Converte.CString(dr["freight_price"])}</freight_price>");
                    sbXml.AppendLine($"<insurance_price>{Converte.CString(dr["insurance_price"])}</insurance_price>");
                    sbXml.AppendLine($"<other_expenses>{Converte.CString(dr["other_expenses"])}</other_expenses>");
                    sbXml.AppendLine($"<cancellation_flag>{Converte.CString(dr["cancellation_flag"])}</cancellation_flag>");
                    sbXml.AppendLine(xItens.ToString());
                    sbXml.AppendLine("</SellIn>");
                    sbXml.AppendLine("</SellsIn>");
                }

                sbXml.AppendLine("</compras>");

                // The whole <compras> text is parsed at once, so one malformed value fails the
                // entire batch.
                return XElement.Parse(sbXml.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_NotasImportadas: {e.Message}";
                return null;
            }
        }
        #endregion

        #region Registro_NotasEntradas
        /// <summary>
        /// Same select list as Registro_ConsultaImportacao, but it reads FANOTFIS joined to
        /// suppliers in FOCADFOR and keeps only incoming invoices (NFCONDIC "E"). The resulting
        /// table is also named Compra.
        /// </summary>
        private static DataTable Registro_ConsultaNotasEntrada(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            string xdt = Converte.CDate(xDtReferencia, false).ToString("yyyy-MM-ddTHH:mm:ss");

            try
            {
                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                objconexao.AbreConexaoOledb();
                if (objconexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaNotasEntrada: {objconexao.RetTexto}";
                    return null;
                }

                StringBuilder strSql = new StringBuilder();

                strSql.AppendLine("SELECT ");
                strSql.AppendLine("NF.NFORDEM AS id,  ");
                strSql.AppendLine("NF.NFRECNFE AS sellin_timestamp,  ");
                strSql.AppendLine("FO.FOCGC AS store_taxpayer_id,  ");
                strSql.AppendLine("NF.NFORDEM AS seller_id,  ");
                strSql.AppendLine("NF.NFNUMERO AS nfe_number,  ");
                strSql.AppendLine("NF.NFSERIE AS nfe_series_number,  ");
                strSql.AppendLine("NF.NFCHAVE AS nfe_access_key,  ");
                strSql.AppendLine("FO.FOCGC AS supplier_taxpayer_id,  ");
                strSql.AppendLine("NF.NFOUTRAS AS sales_addition,  ");
                strSql.AppendLine("NF.NFDESCON AS sales_discount,  ");
                strSql.AppendLine("NF.NFTOTNF AS gross_total,  ");
                strSql.AppendLine("NF.NFTOTAL AS net_total,  ");
                strSql.AppendLine("NF.NFTOTICM AS icms,  ");
                strSql.AppendLine("NF.NFTOTIPI AS ipi,  ");
                strSql.AppendLine("NF.NFFRETE AS freight_price,  ");
                strSql.AppendLine("NF.NFSEGURO AS insurance_price,  ");
                strSql.AppendLine("\"N\" AS cancellation_flag,  ");
                strSql.AppendLine("0 AS other_expenses  ");
                strSql.AppendLine("FROM FANOTFIS AS NF ");
                strSql.AppendLine("INNER JOIN FOCADFOR AS FO ");
                strSql.AppendLine("ON CAST(NF.NFCLIEN AS NUMERIC) = CAST(FO.FOCODIGO AS NUMERIC) ");

                // This filter is what separates entries from the sales read by
                // Registro_ConsultaNotaSaida on the same FANOTFIS table.
                strSql.AppendLine($"WHERE CTOT(NF.NFDHUPD) > CTOT(\"{xdt}\") AND NF.NFCONDIC = \"E\"");

                DataTable dtNotas = objconexao.OleDataTable(strSql.ToString());
                dtNotas.TableName = "Compra";

                if (dtNotas == null)
                {
                    RetNumero = 1;
                    RetTexto = $"Registro_ConsultaNotasEntrada: {objconexao.RetTexto}";
                    return null;
                }

                return dtNotas;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_ConsultaNotasEntrada: {e.Message}";
                return null;
            }

        }

        /// <summary>
        /// Public entry for incoming invoices. It builds the same &lt;compras&gt; SellsIn structure
        /// as Registro_NotasImportadas, but takes its items from FAITENOT, the table the sales loop
        /// also reads.
        /// </summary>
        public static XElement Registro_NotasEntradas(string xDtReferencia)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                DataTable dtNfe = Registro_ConsultaNotasEntrada(xDtReferencia);

                if (dtNfe == null || dtNfe.Rows.Count == 0)
                {
                    return null;
                }

                StringBuilder sbXml = new StringBuilder();
                // Callers receive the same <compras> root from this method and from
                // Registro_NotasImportadas, so the source cannot be told from the element names.
                sbXml.AppendLine("<compras>");


                ConexaoOle objconexao = new ConexaoOle()
                {
                    StringConexao = strconexao
                };

                foreach (DataRow dr in dtNfe.Rows)
                {
                    // The shared connection is reopened for each invoice. A failed open returns
                    // null with RetNumero 1, discarding any invoices already built.
                    objconexao.AbreConexaoOledb();
                    if (objconexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = $"Registro_NotasEntradas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringBuilder strProds = new StringBuilder();

                    strProds.AppendLine("SELECT ");
                    strProds.AppendLine("INNUMERO as nfe_number, ");
                    strProds.AppendLine("INCODIGO as code, ");
                    strProds.AppendLine("INCODBAR as ean, ");
                    strProds.AppendLine("INCODNCM as isbn, ");
                    strProds.AppendLine("INDESCRI as description, ");
                    strProds.AppendLine("INQUANTI as quantity, ");
                    strProds.AppendLine("INPRECO as unit_value, ");
                    strProds.AppendLine("INDESCON as discount, ");
                    strProds.AppendLine("INOUTRAS as addition, ");
                    strProds.AppendLine("INTOTAL as gross_total, ");
                    strProds.AppendLine("INTOTAL as net_total, ");
                    strProds.AppendLine("INUNIDAD as measurement_unit, ");
                    strProds.AppendLine("INVALICM as icms, ");
                    strProds.AppendLine("INICMSST as icms_st, ");
                    strProds.AppendLine("INVALIPI as ipi, ");
                    strProds.AppendLine("INVALPIS as pis, ");
                    strProds.AppendLine("INVALCOF as cofins ");

                    strProds.AppendLine("FROM FAITENOT ");
                    // Only the invoice number links items to their header, as in the other item
                    // queries.
                    strProds.AppendLine($"WHERE INNUMERO = {Converte.CInt(dr["nfe_number"])}");

                    DataTable dtProds = objconexao.OleDataTable(strProds.ToString());
                    dtProds.TableName = "Item";

                    if (dtProds == null)
                    {
                        RetNumero = 1;
                        RetTexto = $"Registro_NotasEntradas: {objconexao.RetTexto}";
                        return null;
                    }

                    StringWriter stWriter = new StringWriter();
                    dtProds.WriteXml(stWriter);

                    // The DocumentElement root is renamed so each invoice carries an <items>
                    // element of <Item> rows.
                    XElement xItens = XElement.Parse(stWriter.ToString().Replace("DocumentElement", "items"));

                    sbXml.AppendLine("<SellsIn>");
                    sbXml.AppendLine("<SellIn>");
                    sbXml.AppendLine($"<id>{Converte.CString(dr["id"])}</id>");
                    sbXml.AppendLine($"<sellin_timestamp>{Converte.CString(dr["sellin_timestamp"])}</sellin_timestamp>");
                    sbXml.AppendLine($"<store_taxpayer_id>{Converte.CString(dr["store_taxpayer_id"])}</store_taxpayer_id>");
                    sbXml.AppendLine($"<seller_id>{Converte.CString(dr["seller_id"])}</seller_id>");
                    sbXml.AppendLine($"<nfe_number>{Converte.CString(dr["nfe_number"])}</nfe_number>");
                    sbXml.AppendLine($"<nfe_series_number>{Converte.CString(dr["nfe_series_number"])}</nfe_series_number>");
                    sbXml.AppendLine($"<nfe_access_key>{Converte.CString(dr["nfe_access_key"])}</nfe_access_key>");
                    sbXml.AppendLine($"<supplier_taxpayer_id>{Converte.CString(dr["supplier_taxpayer_id"])}</supplier_taxpayer_id>");
                    sbXml.AppendLine($"<sales_addition>{Converte.CString(dr["sales_addition"])}</sales_addition>");
                    sbXml.AppendLine($"<sales_discount>{Converte.CString(dr["sales_discount"])}</sales_discount>");
                    sbXml.AppendLine($"<gross_total>{Converte.CString(dr["gross_total"])}</gross_total>");
                    sbXml.AppendLine($"<net_total>{Converte.CString(dr["net_total"])}</net_total>");
                    sbXml.AppendLine($"<icms>{Converte.CString(dr["icms"])}</icms>");
                    sbXml.AppendLine($"<ipi>{Converte.CString(dr["ipi"])}</ipi>");
                    sbXml.AppendLine($"<freight_price>{Converte.CString(dr["freight_price"])}</freight_price>");
                    sbXml.AppendLine($"<insurance_price>{Converte.CString(dr["insurance_price"])}</insurance_price>");
                    sbXml.AppendLine($"<other_expenses>{Converte.CString(dr["other_expenses"])}</other_expenses>");
                    sbXml.AppendLine($"<cancellation_flag>{Converte.CString(dr["cancellation_flag"])}</cancellation_flag>");
                    // The items block closes each SellIn, after the header fields in the order
                    // fixed above.
                    sbXml.AppendLine(xItens.ToString());
                    sbXml.AppendLine("</SellIn>");
                    sbXml.AppendLine("</SellsIn>");
                }

                sbXml.AppendLine("</compras>");

                // Parsing the assembled text yields the final element. Any parse error becomes
                // RetNumero 1 with a Registro_NotasEntradas message.
                return XElement.Parse(sbXml.ToString());
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = $"Registro_NotasEntradas: {e.Message}";
                return null;
            }
        }
        #endregion

    }
}
