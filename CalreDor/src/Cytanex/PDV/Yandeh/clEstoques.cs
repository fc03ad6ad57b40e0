/*
 * Turns an XML parameter element's sku and quantity children into a JSON stock record string, with
 * stock management and in-stock flags always set true.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelriZo.TerminalServer.Classe;
using System;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
    public class clEstoques
    {
        public string Registro_RetornaJsonEstoque(XElement xParametros)
        {
            dynamic aObjeto = new JObject();
            aObjeto.sku = Zenlenex_Framework.Util.Converte.CString(xParametros.Element("sku")?.Value).Trim();
            aObjeto.manage_stock = true;
            // Dots become commas before conversion, so "12.5" reaches CDecimal as "12,5", passed
            // with 3.
            aObjeto.quantity = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("quantity")?.Value.Replace(".",","),3);
            aObjeto.is_in_stock = true;
            return aObjeto.ToString();

        }
    }
}
