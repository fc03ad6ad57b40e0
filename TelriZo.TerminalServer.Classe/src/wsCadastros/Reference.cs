/*
 * Client for one operation, retProdutoEstoque, of a SOAP web service: the constructor sets the
 * endpoint from application settings, and the method sends a parameter byte array and a password,
 * then unpacks the reply.
 */
namespace TelriZo.TerminalServer.Classe.wsCadastros {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the back-office web service (serviceRetaguarda.asmx). Its address is the
    /// setting TelriZo_TerminalServer_Classe_wsCadastro_cadastros.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="serviceRetaguardaSoap", Namespace="http://sync.example/")]
    public class serviceRetaguarda : SoapHttpClientProtocol {

        public serviceRetaguarda() {
            // The address is read once, at construction. Callers can still overwrite Url on an
            // instance before calling.
            this.Url = global::TelriZo.TerminalServer.Classe.Properties.Settings.Default.TelriZo_TerminalServer_Classe_wsCadastro_cadastros;
        }

        /// <summary>
        /// The request and response are literal, wrapped SOAP documents. Byte arrays travel as
        /// base64 text in the XML.
        /// </summary>
        [SoapDocumentMethodAttribute("http://sync.example/retProdutoEstoque", RequestNamespace="http://sync.example/", ResponseNamespace="http://sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retProdutoEstoque([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            // Invoke puts the return value first in the results array, then the out parameters in
            // declaration order.
            object[] results = this.Invoke("retProdutoEstoque", new object[] { xBytesParametros, xSenha });
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
    }
}
