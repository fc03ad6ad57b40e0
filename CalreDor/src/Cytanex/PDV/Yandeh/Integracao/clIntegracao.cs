using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Linq;
using Zenlenex_Framework.Util;

namespace Cytanex.PDV.Yandeh.Integracao
{
    /// <summary>
    /// Cliente da API REST Yandeh. Cada método recebe o registro em XML (como montado por
    /// YandehMetodos), monta o Json pelas classes cl* de Cytanex.PDV.Yandeh e faz a requisição.
    /// Nenhum método lança exceção: RetNumero 0 é sucesso (RetTexto traz o corpo da resposta) e
    /// RetNumero 1 é falha (HTTP fora de 2xx, erro de rede ou de montagem do Json; RetTexto traz
    /// o nome da rotina e o motivo). A URL base vem da chave UrlYandeh do appSettings.
    /// </summary>
    public class clIntegracao : clPropriedades
    {
        #region ATRIBUTOS

        /// <summary>
        /// Um único HttpClient para todas as requisições, para não esgotar as portas em cargas
        /// com muitos registros.
        /// </summary>
        private static readonly HttpClient ClienteHttp = new HttpClient();

        /// <summary>
        /// Nome do arquivo do log diário
        /// </summary>
        private const string ArquivoLog = "IntegracaoYandeh";

        /// <summary>
        /// Authorization do cliente (token da empresa), enviada no header Authorization
        /// </summary>
        public string Authorization_Cliente { get; set; }

        /// <summary>
        /// Authorization do parceiro, enviada no header Authorization-Cytanex
        /// </summary>
        public string Authorization_Cytanex { get; set; }

        /// <summary>
        /// URL base da API, sem a barra final (appSettings UrlYandeh)
        /// </summary>
        private static string UrlBase
        {
            get
            {
                return (ConfigurationManager.AppSettings["UrlYandeh"] ?? string.Empty).Trim().TrimEnd('/');
            }
        }

        #endregion

        #region CLIENTES

        /// <summary>
        /// GET /clientes/{taxvat}. RetNumero 0 quando o cliente existe na API, 1 quando não existe
        /// ou a consulta falhou.
        /// </summary>
        /// <param name="xCliente">Registro tbClientes</param>
        public void Registro_GetClientes(XElement xCliente)
        {
            string sChave = Registro_Chave(xCliente, "taxvat");
            if (sChave == null)
            {
                Registro_Erro("Registro_GetClientes", "cliente sem taxvat");
                return;
            }

            Registro_Requisicao("Registro_GetClientes", HttpMethod.Get, "/clientes/" + Uri.EscapeDataString(sChave), null);
        }

        /// <summary>
        /// PUT /clientes/{taxvat} com o Json de clClientes
        /// </summary>
        /// <param name="xCliente">Registro tbClientes</param>
        public void Registro_PutClientes(XElement xCliente)
        {
            string sChave = Registro_Chave(xCliente, "taxvat");
            if (sChave == null)
            {
                Registro_Erro("Registro_PutClientes", "cliente sem taxvat");
                return;
            }

            string sJson;
            if (!Registro_MontarJson("Registro_PutClientes", () => new clClientes().Registro_RetornaJsonCliente(xCliente), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PutClientes", HttpMethod.Put, "/clientes/" + Uri.EscapeDataString(sChave), Registro_ConteudoJson(sJson));
        }

        /// <summary>
        /// POST /clientes com o Json de clClientes
        /// </summary>
        /// <param name="xCliente">Registro tbClientes</param>
        public void Registro_PostCliente(XElement xCliente)
        {
            string sJson;
            if (!Registro_MontarJson("Registro_PostCliente", () => new clClientes().Registro_RetornaJsonCliente(xCliente), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PostCliente", HttpMethod.Post, "/clientes", Registro_ConteudoJson(sJson));
        }

        #endregion

        #region PRODUTOS

        /// <summary>
        /// GET /produtos/{sku}. RetNumero 0 quando o produto existe na API, 1 quando não existe
        /// ou a consulta falhou.
        /// </summary>
        /// <param name="xProduto">Registro tbProdutodados</param>
        public void Registro_GetProdutos(XElement xProduto)
        {
            string sChave = Registro_Chave(xProduto, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_GetProdutos", "produto sem sku");
                return;
            }

            Registro_Requisicao("Registro_GetProdutos", HttpMethod.Get, "/produtos/" + Uri.EscapeDataString(sChave), null);
        }

        /// <summary>
        /// POST /produtos com o Json de clProdutos
        /// </summary>
        /// <param name="xProduto">Registro tbProdutodados</param>
        public void Registro_PostProdutos(XElement xProduto)
        {
            string sJson;
            if (!Registro_MontarJson("Registro_PostProdutos", () => new clProdutos().Registro_RetornaJsonProdutos(xProduto), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PostProdutos", HttpMethod.Post, "/produtos", Registro_ConteudoJson(sJson));
        }

        /// <summary>
        /// PUT /produtos/{sku} com o Json de clProdutos
        /// </summary>
        /// <param name="xProduto">Registro tbProdutodados</param>
        public void Registro_PutProdutos(XElement xProduto)
        {
            string sChave = Registro_Chave(xProduto, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_PutProdutos", "produto sem sku");
                return;
            }

            string sJson;
            if (!Registro_MontarJson("Registro_PutProdutos", () => new clProdutos().Registro_RetornaJsonProdutos(xProduto), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PutProdutos", HttpMethod.Put, "/produtos/" + Uri.EscapeDataString(sChave), Registro_ConteudoJson(sJson));
        }

        #endregion

        #region ESTOQUE

        /// <summary>
        /// GET /inventory/{sku}. RetTexto é sempre um objeto Json: o da API, ou
        /// {"mensagem": motivo} quando o produto não existe ou a consulta falhou (quem chama
        /// lê a chave "mensagem" para saber se o produto tem cadastro).
        /// </summary>
        /// <param name="xProduto">Registro tbProdutodados</param>
        public void Registro_GetInventory(XElement xProduto)
        {
            string sChave = Registro_Chave(xProduto, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_GetInventory", "produto sem sku");
            }
            else
            {
                Registro_Requisicao("Registro_GetInventory", HttpMethod.Get, "/inventory/" + Uri.EscapeDataString(sChave), null);
            }

            RetTexto = Registro_RetornoObjetoJson(RetNumero == 0, RetTexto);
        }

        /// <summary>
        /// PUT /inventory/{sku} com o Json de clEstoques
        /// </summary>
        /// <param name="xProduto">Registro tbProdutodados</param>
        public void Registro_PutInventory(XElement xProduto)
        {
            string sChave = Registro_Chave(xProduto, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_PutInventory", "produto sem sku");
                return;
            }

            string sJson;
            if (!Registro_MontarJson("Registro_PutInventory", () => new clEstoques().Registro_RetornaJsonEstoque(xProduto), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PutInventory", HttpMethod.Put, "/inventory/" + Uri.EscapeDataString(sChave), Registro_ConteudoJson(sJson));
        }

        #endregion

        #region PRECO

        /// <summary>
        /// GET /preco/{sku}. RetTexto é sempre um objeto Json, como em Registro_GetInventory.
        /// </summary>
        /// <param name="xPreco">Registro tbProdutodados</param>
        public void Registro_GetPreco(XElement xPreco)
        {
            string sChave = Registro_Chave(xPreco, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_GetPreco", "produto sem sku");
            }
            else
            {
                Registro_Requisicao("Registro_GetPreco", HttpMethod.Get, "/preco/" + Uri.EscapeDataString(sChave), null);
            }

            RetTexto = Registro_RetornoObjetoJson(RetNumero == 0, RetTexto);
        }

        /// <summary>
        /// PUT /preco/{sku} com o Json de clPrecos
        /// </summary>
        /// <param name="xPreco">Registro tbProdutodados</param>
        public void Registro_PutPreco(XElement xPreco)
        {
            string sChave = Registro_Chave(xPreco, "sku");
            if (sChave == null)
            {
                Registro_Erro("Registro_PutPreco", "produto sem sku");
                return;
            }

            string sJson;
            if (!Registro_MontarJson("Registro_PutPreco", () => new clPrecos().Registro_RetornaJsonPrecos(xPreco), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PutPreco", HttpMethod.Put, "/preco/" + Uri.EscapeDataString(sChave), Registro_ConteudoJson(sJson));
        }

        #endregion

        #region VENDAS E COMPRAS

        /// <summary>
        /// POST /sellout com o Json de clSellsOut (uma venda: cupom do PDV ou NF-e de saída)
        /// </summary>
        /// <param name="xSellOut">Elemento SellsOut com um SellOut, ou o próprio SellOut</param>
        public void Registro_PostSellOut(XElement xSellOut)
        {
            XElement xVenda = Registro_Registro(xSellOut, "SellOut");

            string sJson;
            if (!Registro_MontarJson("Registro_PostSellOut", () => new clSellsOut().Registro_RetornaJsonSellOut(xVenda), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PostSellOut", HttpMethod.Post, "/sellout", Registro_ConteudoJson(sJson));
        }

        /// <summary>
        /// POST /sellin com o Json de clSellsIn (uma compra ou importação)
        /// </summary>
        /// <param name="xSellIn">Elemento SellIn, ou um SellsIn com um SellIn</param>
        public void Registro_PostSellIn(XElement xSellIn)
        {
            XElement xCompra = Registro_Registro(xSellIn, "SellIn");

            string sJson;
            if (!Registro_MontarJson("Registro_PostSellIn", () => new clSellsIn().Registro_RetornaJsonSellsIn(xCompra), out sJson))
            {
                return;
            }

            Registro_Requisicao("Registro_PostSellIn", HttpMethod.Post, "/sellin", Registro_ConteudoJson(sJson));
        }

        /// <summary>
        /// POST /xmlcfe: envia o XML fiscal como arquivo (multipart/form-data, campo "file",
        /// nome do arquivo xNome, conteúdo xDoc em application/xml).
        /// </summary>
        /// <param name="xXml">Elemento xArq com xDoc (o XML) e xNome (nome do arquivo)</param>
        public void Registro_PostXMLCFe(XElement xXml)
        {
            string sDoc = xXml?.Element("xDoc")?.Value;
            string sNome = xXml?.Element("xNome")?.Value;

            if (string.IsNullOrEmpty(sDoc))
            {
                Registro_Erro("Registro_PostXMLCFe", "XML vazio");
                return;
            }
            if (string.IsNullOrWhiteSpace(sNome))
            {
                sNome = "documento.xml";
            }

            MultipartFormDataContent conteudo = new MultipartFormDataContent();
            StringContent arquivo = new StringContent(sDoc, Encoding.UTF8, "application/xml");
            // Nome do campo e do arquivo entre aspas, como os servidores de upload esperam.
            arquivo.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
            {
                Name = "\"file\"",
                FileName = "\"" + sNome.Replace("\"", string.Empty) + "\""
            };
            conteudo.Add(arquivo);

            Registro_Requisicao("Registro_PostXMLCFe", HttpMethod.Post, "/xmlcfe", conteudo);
        }

        #endregion

        #region ROTINAS INTERNAS

        /// <summary>
        /// Faz a requisição com os headers de autorização e guarda o resultado em RetNumero e
        /// RetTexto.
        /// </summary>
        private void Registro_Requisicao(string xRotina, HttpMethod xMetodo, string xCaminho, HttpContent xConteudo)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            string sUrl = UrlBase + xCaminho;

            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(xMetodo, sUrl))
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    if (!string.IsNullOrEmpty(Authorization_Cliente))
                    {
                        request.Headers.TryAddWithoutValidation("Authorization", Authorization_Cliente);
                    }
                    if (!string.IsNullOrEmpty(Authorization_Cytanex))
                    {
                        request.Headers.TryAddWithoutValidation("Authorization-Cytanex", Authorization_Cytanex);
                    }

                    if (xConteudo != null)
                    {
                        request.Content = xConteudo;
                    }

                    using (HttpResponseMessage response = ClienteHttp.SendAsync(request).Result)
                    {
                        int iStatusHttp = (int)response.StatusCode;
                        string sCorpo = response.Content == null ? string.Empty : response.Content.ReadAsStringAsync().Result;

                        if (response.IsSuccessStatusCode)
                        {
                            RetNumero = 0;
                            RetTexto = sCorpo ?? string.Empty;
                        }
                        else
                        {
                            RetNumero = 1;
                            RetTexto = string.IsNullOrEmpty(sCorpo)
                                ? string.Format("{0}: HTTP {1} {2}", xRotina, iStatusHttp, response.ReasonPhrase)
                                : string.Format("{0}: HTTP {1} - {2}", xRotina, iStatusHttp, sCorpo);

                            // Um GET sem cadastro é o caminho normal da carga (o registro é
                            // incluído em seguida), por isso só as demais falhas vão para o log.
                            if (!(xMetodo == HttpMethod.Get && iStatusHttp == 404))
                            {
                                Log.SalvarLogDia(ArquivoLog, string.Format("{0} {1} {2}: {3}", xRotina, xMetodo, sUrl, RetTexto));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = string.Format("{0}: {1}", xRotina, ex.GetBaseException().Message);
                Log.SalvarLogDia(ArquivoLog, string.Format("{0} {1} {2}: {3}", xRotina, xMetodo, sUrl, ex.GetBaseException().Message));
            }
        }

        /// <summary>
        /// Monta o Json do registro; uma falha na montagem vira RetNumero 1.
        /// </summary>
        private bool Registro_MontarJson(string xRotina, Func<string> xMontar, out string xJson)
        {
            xJson = null;
            try
            {
                xJson = xMontar();
                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = string.Format("{0}: erro ao montar o Json - {1}", xRotina, ex.Message);
                Log.SalvarLogDia(ArquivoLog, string.Format("{0}: {1}", xRotina, ex));
                return false;
            }
        }

        /// <summary>
        /// Conteúdo Json em UTF-8
        /// </summary>
        private static HttpContent Registro_ConteudoJson(string xJson)
        {
            return new StringContent(xJson ?? string.Empty, Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Valor aparado do elemento que identifica o registro na URL; null quando vazio.
        /// </summary>
        private static string Registro_Chave(XElement xRegistro, string xElemento)
        {
            string sChave = xRegistro?.Element(xElemento)?.Value;
            if (string.IsNullOrWhiteSpace(sChave))
            {
                return null;
            }
            return sChave.Trim();
        }

        /// <summary>
        /// Aceita tanto o registro (SellOut / SellIn) quanto o invólucro que o contém
        /// (SellsOut / SellsIn, como YandehMetodos monta as vendas).
        /// </summary>
        private static XElement Registro_Registro(XElement xElemento, string xNome)
        {
            if (xElemento == null || xElemento.Name.LocalName == xNome)
            {
                return xElemento;
            }
            return xElemento.Element(xNome) ?? xElemento;
        }

        /// <summary>
        /// Erro sem requisição (registro sem chave, XML vazio)
        /// </summary>
        private void Registro_Erro(string xRotina, string xMotivo)
        {
            RetNumero = 1;
            RetTexto = string.Format("{0}: {1}", xRotina, xMotivo);
        }

        /// <summary>
        /// Garante que RetTexto seja um objeto Json: na falha sem objeto Json na resposta devolve
        /// {"mensagem": motivo}; no sucesso com corpo vazio devolve {}, e com corpo que não é
        /// objeto o guarda em {"retorno": corpo}.
        /// </summary>
        private static string Registro_RetornoObjetoJson(bool xSucesso, string xTexto)
        {
            string sTexto = xTexto ?? string.Empty;

            if (!xSucesso)
            {
                // A resposta de erro vem como "Rotina: HTTP 404 - {corpo}"; um corpo que seja
                // objeto Json com "mensagem" é devolvido como veio.
                int iInicio = sTexto.IndexOf('{');
                if (iInicio >= 0)
                {
                    JObject oErro = Registro_LerObjeto(sTexto.Substring(iInicio));
                    if (oErro != null && oErro["mensagem"] != null)
                    {
                        return oErro.ToString();
                    }
                }
                return new JObject { { "mensagem", sTexto } }.ToString();
            }

            if (string.IsNullOrWhiteSpace(sTexto))
            {
                return "{}";
            }

            JObject oObjeto = Registro_LerObjeto(sTexto);
            if (oObjeto != null)
            {
                return sTexto;
            }

            JToken oRetorno;
            try
            {
                oRetorno = JToken.Parse(sTexto);
            }
            catch
            {
                oRetorno = sTexto;
            }
            return new JObject { { "retorno", oRetorno } }.ToString();
        }

        /// <summary>
        /// Lê um objeto Json; null quando o texto não é um objeto.
        /// </summary>
        private static JObject Registro_LerObjeto(string xTexto)
        {
            try
            {
                return JToken.Parse(xTexto) as JObject;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
