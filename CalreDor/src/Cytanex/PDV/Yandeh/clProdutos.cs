/*
 * Builds a JSON product document from an XML element of product fields and returns it as text. The
 * public method reads each field by element name and trims the text fields. It nests a price block
 * and an inventory block, which private helpers build from the same element. Sale timestamps and
 * status are fixed values, not read from the input.
 */
using System;
using Cytanex.DAL;
using System.Data.SqlClient;
using _Biblioteca.Comum;
using Cytanex.Biblioteca;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TelriZo.TerminalServer.Classe;
using Newtonsoft.Json.Serialization;
using System.Windows.Forms;
using Zenlenex_Framework;
using Zenlenex_Framework.Util;
using static Zenlenex_Framework.Util.Converte;
using System.Net.Http.Formatting;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using static Cytanex.PDV.Yandeh.clImportarProdutos;

namespace Cytanex.PDV.Yandeh
{
    public class clProdutos
    {
        /// <summary>
        /// sku, name and both descriptions pass through Converte.CString before Trim. product_type,
        /// brand, manufacturer, manufacturer_code and visibility are copied as read, so a missing
        /// element leaves a null value there.
        /// </summary>
        public string Registro_RetornaJsonProdutos(XElement xParametros)
        {
            dynamic oProduto;

            oProduto = new JObject();

            oProduto.product_type = xParametros.Element("product_type")?.Value;
            oProduto.sku = Converte.CString(xParametros.Element("sku")?.Value).Trim();
            oProduto.name = Converte.CString(xParametros.Element("name")?.Value).Trim();
            oProduto.brand = xParametros.Element("brand")?.Value;
            oProduto.description = Converte.CString(xParametros.Element("description")?.Value).Trim();
            oProduto.short_description = Converte.CString(xParametros.Element("short_description")?.Value).Trim();
            oProduto.manufacturer = xParametros.Element("manufacturer")?.Value;
            oProduto.manufacturer_code = xParametros.Element("manufacturer_code")?.Value;
            // The whole text of the categories element becomes a single array item; it is not
            // split into separate categories.
            oProduto.categories = new JArray((object)xParametros.Element("categories")?.Value);
            // The helpers return ToString() of their JObject, so the text is parsed back and
            // price_info and inventory hold nested objects.
            oProduto.price_info = JObject.Parse((string)Registro_RetornaJsonPriceInfo(xParametros));
            oProduto.visibility = xParametros.Element("visibility")?.Value;
            oProduto.inventory = JObject.Parse((string)Registro_RetornaJsonInventory(xParametros));
            oProduto.sale_start_timestamp = "2019-04-15 13:30:26";
            oProduto.sale_finish_timestamp = "2019-04-15 13:30:26";
            oProduto.status = "A";

            return oProduto.ToString();
        }

        private dynamic Registro_RetornaJsonPriceInfo(XElement xParametros)
        {
            dynamic oProduto;

            oProduto = new JObject();
            // The point is turned into a comma before Converte.CDecimal rounds to 2 places, so
            // text such as 12.5 reaches the converter as 12,5. A missing price element skips
            // Replace and passes null.
            oProduto.price = Converte.CDecimal(xParametros.Element("price")?.Value.Replace(".", ","), 2);
            oProduto.special_price = 0.00;
            oProduto.special_price_from = "1900-04-15";
            oProduto.special_price_to = "2100-04-15";

            return oProduto.ToString();
        }

        private dynamic Registro_RetornaJsonMetaInformation()
        {
            dynamic oProduto;

            oProduto = new JObject();
            oProduto.meta_title = "string";
            oProduto.meta_description = "string";
            oProduto.meta_keywords = string.Empty;

            return oProduto.ToString();
        }

        private dynamic Registro_RetornaJsonInventory(XElement xParametros)
        {
            dynamic oProduto;

            oProduto = new JObject();
            oProduto.manage_stock = true;
            // Quantity gets the same point-to-comma handling as price, with 3 places. The
            // manage_stock and is_in_stock flags are always true.
            oProduto.quantity = Converte.CDecimal(xParametros.Element("quantity")?.Value.Replace(".", ","), 3);
            oProduto.is_in_stock = true;

            return oProduto.ToString();
        }
    }
}
