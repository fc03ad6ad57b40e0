/*
 * Turns an XML parameter element's price, item_id and sku children into a JSON price record
 * string; the special price and IPI percent are always zero.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlenex_Framework.Util;
using TelriZo.TerminalServer.Classe;
using System;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
    public class clPrecos
    {
        public string Registro_RetornaJsonPrecos(XElement xParametros)
        {
            dynamic aObjeto = new JObject();
            // Dots become commas before conversion, so "19.90" reaches CDecimal as "19,90", passed
            // with 2.
            aObjeto.price = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("price")?.Value.Replace(".", ","),2);
            aObjeto.special_price = 0;
            // The special-price window is a fixed date range sent alongside the zero special
            // price.
            aObjeto.special_price_from = "1900-04-15";
            aObjeto.special_price_to = "2100-04-15";
            aObjeto.percent_ipi = 0;
            // product_id comes from the item_id element, trimmed like sku.
            aObjeto.product_id = Zenlenex_Framework.Util.Converte.CString(xParametros.Element("item_id")?.Value).Trim();
            aObjeto.sku = Zenlenex_Framework.Util.Converte.CString(xParametros.Element("sku")?.Value).Trim();
            return aObjeto.ToString();
        }
    }
}
