// STAND-IN for the maker's master web service client (Zenlenex_WebServices.Master.Code.WsMaster.Consultas),
// which cannot be had here. The licence/billing lookup (Registro_Localizar_Dominio) always refuses.
// The CEP lookup asks the stand-in server (stubs/Servidor) at the URL in appSettings "UrlWsMaster".
using System;
using System.Configuration;
using System.Net;
using System.Xml.Linq;
using Zenlenex_Framework.Util;

namespace Zenlenex_WebServices.Master.Code.WsMaster
{
    public class Consultas : clPropriedades
    {
        #region Registro_Localizar_Dominio
        /// <summary>Licence and billing lookup of a domain: this stand-in always refuses.</summary>
        public XElement Registro_Localizar_Dominio(string xDominio, bool xDadosCobranca, bool xDadosEmpresa)
        {
            RetNumero = 1;
            RetTexto = "Domínio " + xDominio + " não confirmado pelo serviço master.";
            return null;
        }
        #endregion

        #region Registro_Localizar_CEP
        /// <summary>Address of a CEP as &lt;CEP&gt;&lt;Logradouro/&gt;&lt;Bairro/&gt;&lt;Municipio/&gt;&lt;CMun/&gt;&lt;UF/&gt;&lt;CUF/&gt;&lt;/CEP&gt;.</summary>
        public XElement Registro_Localizar_CEP(string xCep)
        {
            RetNumero = 0; RetTexto = string.Empty;
            try
            {
                string xUrl = ConfigurationManager.AppSettings["UrlWsMaster"] ?? "http://127.0.0.1:8090/master";
                using (WebClient _wc = new WebClient())
                {
                    XElement xRet = XElement.Parse(_wc.DownloadString(xUrl.TrimEnd('/') + "/cep/" + Uri.EscapeDataString(xCep)));
                    if (xRet.Name.LocalName != "CEP")
                    { RetNumero = 1; RetTexto = xRet.Value; return null; }
                    return xRet;
                }
            }
            catch (Exception err)
            {
                RetNumero = 1; RetTexto = "Registro_Localizar_CEP: " + err.Message;
                return null;
            }
        }
        #endregion
    }
}
