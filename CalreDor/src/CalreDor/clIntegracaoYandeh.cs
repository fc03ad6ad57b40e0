using Cytanex.PDV.Yandeh;
using Cytanex.PDV.Yandeh.Integracao;
using Newtonsoft.Json.Linq;
using Zenlenex_Framework.Util;
using System;
using System.Xml.Linq;

namespace CalreDor
{
    /// <summary>
    /// Rotinas de Integração com a API Yandeh
    /// </summary>
    public class clIntegracaoYandeh
    {
        /// <summary>
        /// Número
        /// </summary>
        public int RetNumero { get; set; }

        /// <summary>
        /// Texto
        /// </summary>
        public string RetTexto { get; set; }

        /// <summary>
        /// Authorization Cytanex
        /// </summary>
        string AuthorizationCytanex
        {
            get { return "YOUR_PARTNER_AUTHORIZATION"; }
        }

        /// <summary>
        /// AuthorizationCytanex homologação
        /// </summary>
        string AuthorizationCytanexHml
        {
            get { return "YOUR_PARTNER_AUTHORIZATION_HML"; }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public clIntegracaoYandeh()
        {
            YandehMetodos.strconexao = clDatabase.StringConexao;
        }

        /// <summary>
        /// Registro_EnviarClientes_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarClientes_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xClientes = YandehMetodos.Registro_RetornaClientes(xDtReferencia);

                if (xClientes == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xmlcliente in xClientes.Elements())
                {
                    oIntegracao.Registro_GetClientes(xmlcliente);
                    if (oIntegracao.RetNumero == 0)
                    {
                        //o GET retornou cliente existente, faço a chamada do PUT
                        oIntegracao.Registro_PutClientes(xmlcliente);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                    else
                    {
                        //o GET retornou como cliente inexistente, faço a chamada do POST
                        oIntegracao.Registro_PostCliente(xmlcliente);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarClientes_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarProdutos_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarProdutos_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xProdutos = YandehMetodos.Registro_RetornaProdutos(xDtReferencia);

                if (xProdutos == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xmlproduto in xProdutos.Elements())
                {
                    oIntegracao.Registro_GetProdutos(xmlproduto);
                    if (oIntegracao.RetNumero == 0)
                    {
                        //o GET retornou produto existente, faço a chamada do PUT
                        oIntegracao.Registro_PutProdutos(xmlproduto);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                    else
                    {
                        //o GET retornou como produto inexistente, faço a chamada do POST
                        oIntegracao.Registro_PostProdutos(xmlproduto);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarProdutos_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarEstoques_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarEstoques_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xProdutos = YandehMetodos.Registro_RetornaProdutos(xDtReferencia);

                if (xProdutos == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xmlproduto in xProdutos.Elements())
                {
                    oIntegracao.Registro_GetInventory(xmlproduto);
                    
                    var mensagem = JObject.Parse(oIntegracao.RetTexto)["mensagem"]?.Value<string>();

                    if (mensagem == null)
                    {
                        //o GET retornou produto existente, faço a chamada do PUT
                        oIntegracao.Registro_PutInventory(xmlproduto);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                    else
                    {
                        RetNumero = 1;
                        RetTexto = "Registro_EnviarEstoques_API: Produto sem cadastro " + xmlproduto.Element("sku")?.Value;
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarEstoques_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarPrecos_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarPrecos_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xProdutos = YandehMetodos.Registro_RetornaProdutos(xDtReferencia);

                if (xProdutos == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xmlpreco in xProdutos.Elements())
                {
                    oIntegracao.Registro_GetPreco(xmlpreco);
                    
                    var mensagem = JObject.Parse(oIntegracao.RetTexto)["mensagem"]?.Value<string>();

                    if (mensagem == null)
                    {
                        //o GET retornou produto existente, faço a chamada do PUT
                        oIntegracao.Registro_PutPreco(xmlpreco);
                        
                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                    else
                    {
                        RetNumero = 1;
                        RetTexto = "Registro_EnviarPrecos_API: Produto sem cadastro " + xmlpreco.Element("sku")?.Value;
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarPrecos_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarVendasIntegracao_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xArquivo"></param>
        public void Registro_EnviarVendasIntegracao_API(String xAuthorization, String xArquivo)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xVendaPDV = YandehMetodos.Registro_VendasPDV(XElement.Parse(xArquivo));

                if (xVendaPDV == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xCupomFiscal in xVendaPDV.Elements())
                {
                    oIntegracao.Registro_PostSellOut(xCupomFiscal);

                    if (oIntegracao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = oIntegracao.RetTexto;

                        return;
                    }
                    else
                    {
                        RetNumero = oIntegracao.RetNumero;
                        RetTexto = oIntegracao.RetTexto;
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarVendasIntegracao_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarComprasImportacoes_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarComprasImportacoes_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xNotasImportadas = YandehMetodos.Registro_NotasImportadas(xDtReferencia);
                XElement xNotasEntradas = YandehMetodos.Registro_NotasEntradas(xDtReferencia);

                if (xNotasImportadas == null && xNotasEntradas == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                //envio todos os dados referentes a ImportacaoXML
                if (xNotasImportadas != null)
                {
                    foreach (XElement xSellsIn in xNotasImportadas.Elements())
                    {
                        oIntegracao.Registro_PostSellIn(xSellsIn);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                        else
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;
                        }
                    }
                }

                //envio todos os dados referentes a Compras
                if (xNotasEntradas != null)
                {
                    foreach (XElement xSellsIn in xNotasEntradas.Elements())
                    {
                        oIntegracao.Registro_PostSellIn(xSellsIn);

                        if (oIntegracao.RetNumero == 1)
                        {
                            RetNumero = oIntegracao.RetNumero;
                            RetTexto = oIntegracao.RetTexto;

                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarComprasImportacoes_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarVendasNFe_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xDtReferencia"></param>
        public void Registro_EnviarVendasNFe_API(String xAuthorization, String xDtReferencia)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //recupera do banco de dados no formato Xml
                XElement xNotasVendas = YandehMetodos.Registro_NotasVendas(xDtReferencia);

                if (xNotasVendas == null)
                {
                    RetNumero = YandehMetodos.RetNumero;
                    RetTexto = "NotasVendas: " + YandehMetodos.RetTexto;
                    return;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                foreach (XElement xSellsOut in xNotasVendas.Elements())
                {
                    oIntegracao.Registro_PostSellOut(xSellsOut);

                    if (oIntegracao.RetNumero == 1)
                    {
                        RetNumero = oIntegracao.RetNumero;
                        RetTexto = oIntegracao.RetTexto;

                        return;
                    }
                    else
                    {
                        RetNumero = oIntegracao.RetNumero;
                        RetTexto = oIntegracao.RetTexto;
                    }
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarVendasNFe_API: " + Ex.Message;
            }
        }

        /// <summary>
        /// Registro_EnviarCFe_API
        /// </summary>
        /// <param name="xAuthorization"></param>
        /// <param name="xArquivo"></param>
        public void Registro_EnviarCFe_API(String xAuthorization, String xArquivo)
        {
            //inicializa retorno
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                string xKey;
                try
                {
                    xKey = XElement.Parse(xArquivo).Element("infCFe").Attribute("Id")?.Value;
                }
                catch
                {
                    xKey = XElement.Parse(xArquivo).Element("infNFe").Attribute("Id")?.Value;
                }

                //Classe desenvolvida para que se comunique com a API
                //é preciso passar a Authorization do cliente nessa classe para que ela possa mandar no header das requisições
                clIntegracao oIntegracao = new clIntegracao() { Authorization_Cliente = xAuthorization, Authorization_Cytanex = AuthorizationCytanex };

                XElement xXml = new XElement("xArq",
                                        new XElement("xDoc", xArquivo),
                                        new XElement("xNome", xKey + ".xml")
                                        );

                oIntegracao.Registro_PostXMLCFe(xXml);

                if (oIntegracao.RetNumero == 1)
                {
                    RetNumero = oIntegracao.RetNumero;
                    RetTexto = oIntegracao.RetTexto;

                    return;
                }
                else
                {
                    RetNumero = oIntegracao.RetNumero;
                    RetTexto = oIntegracao.RetTexto;
                }
            }
            catch (Exception Ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_EnviarCFe_API: " + Ex.Message;
            }
        }
    }
}
