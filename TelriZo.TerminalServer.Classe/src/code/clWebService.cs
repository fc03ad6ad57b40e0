/*
 * Fetches the stock of a product from a remote service and returns it as a DataTable. The request
 * is built as XML, UTF-8 encoded and compressed; the reply is decompressed, parsed and mapped to
 * fixed columns. The configured server type picks the channel: the wsCadastros web service, or a
 * WCF SyncService client with 5-second timeouts. Outcomes go through RetNumero/RetTexto, and a
 * null return can mean either failure or no stock rows.
 */
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class clWebService : clPropriedades
    {
        #region Métodos Classe

        public DataTable Registro_RetornaProdutoEstoque(string xCodProduto)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            string v_MsgRetorno = string.Empty;
            int v_ErroEnvio = 0;
            DataTable xDtProduto = null;

            try
            {

                // Both branches send the same request and parse the same reply; only the client
                // differs.
                if (Configuracoes.CfgTerminal.CfgTpServidorPDV == ConfigServer.TpServidor.WebService)
                {
                    string xSenha = Registro_SenhaWS(Configuracoes.CfgTerminal.CfgDominio, -1);
                    wsCadastros.serviceRetaguarda xws = new wsCadastros.serviceRetaguarda();

                    var xmlCon = Registro_evXmlProdutoEstoque(xCodProduto);

                    var xSaida = xws.retProdutoEstoque(xmlCon, xSenha, out v_ErroEnvio, out v_MsgRetorno);
                    xDtProduto = Registro_retDtProdutoEstoque(xSaida);
                }
                else
                {
                    //Ajuste no TimeOut
                    System.ServiceModel.BasicHttpBinding bind = new System.ServiceModel.BasicHttpBinding();
                    bind.SendTimeout = new TimeSpan(0, 0, 5);
                    bind.OpenTimeout = new TimeSpan(0, 0, 5);
                    bind.CloseTimeout = new TimeSpan(0, 0, 5);
                    bind.ReceiveTimeout = new TimeSpan(0, 0, 5);
                    // 2147483647 is Int32.MaxValue, the largest message size the binding accepts.
                    bind.MaxReceivedMessageSize = 2147483647;
                    bind.MaxBufferSize = 2147483647;
                    bind.UseDefaultWebProxy = false;
                    bind.ProxyAddress = null;
                    //Fim do Ajuste no TimeOut

                    System.ServiceModel.EndpointAddress ea = new System.ServiceModel.EndpointAddress(Configuracoes.CfgTerminal.CfgUrl.Replace("terminal","syncservice"));
                    wsSyncService.SyncServiceClient srv = new wsSyncService.SyncServiceClient(bind, ea);
                    
                    // The per-call timeout is also 5 seconds, matching the binding limits above.
                    srv.InnerChannel.OperationTimeout = new TimeSpan(0,0,5);
                    
                    string xSenha = Registro_SenhaWS(Configuracoes.CfgTerminal.CfgDominio, -1);

                    var xmlCon = Registro_evXmlProdutoEstoque(xCodProduto);

                    var xSaida = srv.retProdutoEstoque(xmlCon, xSenha, out v_ErroEnvio, out v_MsgRetorno);
                    xDtProduto = Registro_retDtProdutoEstoque(xSaida);
                }

                // A service-reported error takes priority over whatever table was parsed.
                if (v_ErroEnvio == 1)
                {
                    RetNumero = 1;
                    RetTexto = v_MsgRetorno;
                    return null;
                }

                if (xDtProduto == null)
                {
                    RetNumero = 1;
                    RetTexto = "Erro ao retornar o estoque do produto.";
                    return null;
                }
                else if (xDtProduto.Rows.Count <= 0)
                {
                    RetNumero = 0;
                    RetTexto = "Não existe lançamento de estoque para esse item.";
                    return null;
                }

                return xDtProduto;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// idProduto defaults to 0, so lookups here go by product code alone.
        /// </summary>
        private byte[] Registro_evXmlProdutoEstoque(string xCodProduto, int idProduto = 0)
        {

            string xml = "<root>" +
                          "<Dominio>" + Configuracoes.CfgTerminal.CfgDominio + "</Dominio>" +
                          String.Format("<IdLoja>{0}</IdLoja>", Configuracoes.CfgTerminal.CfgIdLoja) +
                          String.Format("<IdProduto>{0}</IdProduto>", idProduto) +
                          "<CodProduto>" + xCodProduto + "</CodProduto>" +
                          "</root>";
            
            return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xml));
        }

        private DataTable Registro_retDtProdutoEstoque(byte[] xBytes)
        {
            // A null reply yields null, which the caller reports as a stock retrieval error.
            if (xBytes == null)
                return null;

            var xml = System.Xml.Linq.XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytes)));
            if (xml != null)
            {
                var dtRetorno = new DataTable();

                dtRetorno.Columns.Add("idLoja", typeof(int));
                dtRetorno.Columns.Add("idProduto", typeof(int));
                dtRetorno.Columns.Add("codProduto", typeof(string));
                dtRetorno.Columns.Add("descproduto", typeof(string));
                dtRetorno.Columns.Add("qSaldo", typeof(decimal));
                dtRetorno.Columns.Add("fant", typeof(string));

                // Each EstoqueLoja element becomes one row; idProduto prefers pro_idProduto, falls
                // back to idProduto, then to 0, and missing code or description become empty
                // strings.
                foreach (XElement row in xml.Elements("EstoqueLoja"))
                {
                    
                    // qSaldo is converted with 5 decimals through Converte.CDecimalAtributo, which
                    // receives the attribute itself, possibly null.
                    dtRetorno.Rows.Add(
                        Converte.ToInt(row.Attributes("idLoja").FirstOrDefault().Value),
                        row.Attributes("pro_idProduto").FirstOrDefault() == null ?
                            (row.Attributes("idProduto").FirstOrDefault() == null ? 0 :
                                Converte.ToInt(row.Attributes("idProduto").FirstOrDefault().Value))
                            : Converte.ToInt(row.Attributes("pro_idProduto").FirstOrDefault().Value),
                        row.Attributes("pro_codProduto").FirstOrDefault() == null ? "" : row.Attributes("pro_codProduto").FirstOrDefault().Value,
                        row.Attributes("pro_descProduto").FirstOrDefault() == null ? "" : row.Attributes("pro_descProduto").FirstOrDefault().Value,
                        Converte.CDecimalAtributo(row.Attributes("qSaldo").FirstOrDefault(), 5),
                        Converte.ParseString(row.Attributes("fant").FirstOrDefault().Value));
                }
                return dtRetorno;
            }
            return null;
        }
        #endregion
    }
}
