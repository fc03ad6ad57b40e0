// STAND-IN for the outside web services the program calls, which cannot be reached here: the SOAP
// recepção service (serviceRecepcao envArqIntegracao), the back-office service (serviceRetaguarda
// retProdutoEstoque), the fiscal-file API (arquivos/salvar), the TEF API (tef/salvar), the Yandeh API
// and the CEP lookup of the maker's master web service. One HttpListener, on 127.0.0.1 only.
//   mono Servidor.exe [porta=8090] [pastaRecebidos=/tmp/stubs-servidor/recebidos] [pastaDados=pasta do exe]
// Each request is kept as <pastaRecebidos>/<serviço>/<data-hora>-<n>.<ext> (its body, or for a GET its
// request line); the zipped XML of a SOAP call also as <...>.conteudo.xml. Routes:
//   POST /recepcao/...  SOAP 1.1 envArqIntegracao: xRetNumero 0 and a text naming the XML it unzipped (1 and the reason when it cannot).
//   POST /retaguarda/... SOAP 1.1 retProdutoEstoque: the rows of estoque.csv with the CodProduto sent, zipped <root><EstoqueLoja .../></root>.
//   POST /fiscal/arquivos/salvar, POST /tef/tef/salvar: the Json object received plus "recebido" (the file kept).
//   /yandeh: POST /clientes (key taxvat), POST /produtos (key sku), PUT /{clientes|produtos|inventory|preco}/{key} keep the record and answer it
//            (a PUT of a record not kept, for inventory and preco of a product not kept either, answers 404 {"mensagem"});
//            GET /{...}/{key} answers the record kept (inventory and preco: else the product's), 404 {"mensagem"} when unknown;
//            POST /sellout, /sellin answer the object received; POST /xmlcfe (multipart) the file name and size.
//   GET /master/cep/{cep}: <CEP> from the row of cep.csv (read at each call), else <Erro>.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public static class Programa
    {
        #region Atributos
        static string PastaRecebidos, PastaDados;
        static int Contador;
        static readonly ConcurrentDictionary<string, JObject> Registros = new ConcurrentDictionary<string, JObject>();
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ns = "http://sync.example/";
        #endregion

        #region Main
        public static void Main(string[] xArgs)
        {
            int xPorta = xArgs.Length > 0 ? int.Parse(xArgs[0]) : 8090;
            PastaRecebidos = xArgs.Length > 1 ? xArgs[1] : "/tmp/stubs-servidor/recebidos";
            PastaDados = xArgs.Length > 2 ? xArgs[2] : AppDomain.CurrentDomain.BaseDirectory;
            HttpListener xServidor = new HttpListener();
            xServidor.Prefixes.Add($"http://127.0.0.1:{xPorta}/");
            xServidor.Start();
            Console.WriteLine($"Servidor em http://127.0.0.1:{xPorta}/, recebidos em {PastaRecebidos}, dados em {PastaDados}");
            while (true)
            {
                HttpListenerContext xContexto = xServidor.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Atender(xContexto));
            }
        }
        #endregion

        #region Atender
        static void Atender(HttpListenerContext xContexto)
        {
            HttpListenerRequest xReq = xContexto.Request;
            int xStatus = 200;
            string xTipo = "application/json; charset=utf-8", xResposta;
            try
            {
                string[] xPartes = xReq.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string xRota = string.Join("/", xPartes.Skip(1)), xCorpo = new StreamReader(xReq.InputStream, Encoding.UTF8).ReadToEnd();
                string xArq = Guardar(xPartes[0], xCorpo.Length > 0 ? xCorpo : xReq.HttpMethod + " " + xReq.Url.PathAndQuery, xCorpo.Length > 0 ? xReq.ContentType : null);
                if (xPartes[0] == "recepcao" || xPartes[0] == "retaguarda")
                { xTipo = "text/xml; charset=utf-8"; xResposta = RespostaSoap(xCorpo, xArq, ref xStatus); }
                else if (xPartes[0] == "master" && xPartes.Length == 3 && xPartes[1] == "cep")
                { xTipo = "text/xml; charset=utf-8"; xResposta = Cep(xPartes[2]).ToString(); }
                else if (xPartes[0] == "yandeh")
                    xResposta = Yandeh(xReq.HttpMethod, xPartes, xCorpo, xArq, ref xStatus);
                else if (xReq.HttpMethod == "POST" && (xPartes[0] == "fiscal" && xRota == "arquivos/salvar" || xPartes[0] == "tef" && xRota == "tef/salvar"))
                    xResposta = Eco(xCorpo, xArq).ToString();
                else
                { xStatus = 404; xResposta = Mensagem("Rota desconhecida: " + xReq.HttpMethod + " " + xReq.Url.AbsolutePath); }
            }
            catch (JsonException ex) { xStatus = 400; xResposta = Mensagem("Json inválido: " + ex.Message); }
            catch (Exception ex) { xStatus = 500; xResposta = Mensagem(ex.Message); }
            try
            {
                byte[] xBytes = Encoding.UTF8.GetBytes(xResposta);
                xContexto.Response.StatusCode = xStatus;
                xContexto.Response.ContentType = xTipo;
                xContexto.Response.ContentLength64 = xBytes.Length;
                xContexto.Response.OutputStream.Write(xBytes, 0, xBytes.Length);
                xContexto.Response.Close();
            }
            catch (Exception ex) { Console.WriteLine("Resposta não enviada: " + ex.Message); }
        }
        #endregion

        #region SOAP
        /// <summary>recepção envArqIntegracao and retaguarda retProdutoEstoque: SOAP 1.1, the parameters in http://sync.example/.</summary>
        static string RespostaSoap(string xCorpo, string xArq, ref int xStatus)
        {
            XElement xOperacao = XDocument.Parse(xCorpo).Descendants(Soap + "Body").Elements().First();
            string xNome = xOperacao.Name.LocalName, xTexto;
            int xNumero = 0;
            XElement xResultado = null;
            if (xNome != "envArqIntegracao" && xNome != "retProdutoEstoque")
            {
                xStatus = 500;
                return Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Operação desconhecida: " + xNome)));
            }
            try
            {
                XElement xXml = XElement.Parse(Encoding.UTF8.GetString(Descomprimir(Convert.FromBase64String(xOperacao.Element(Ns + "xBytesParametros").Value))));
                File.WriteAllText(Path.ChangeExtension(xArq, ".conteudo.xml"), xXml.ToString());
                if (xNome == "envArqIntegracao")
                    xTexto = $"Arquivo {xXml.Name.LocalName} recebido com {xXml.Descendants().Count()} elementos.";
                else
                {
                    string xCod = (string)xXml.Element("CodProduto");
                    XElement xEstoque = new XElement("root", LerCsv("estoque.csv").Where(x => x[1] == xCod).Select(x => new XElement("EstoqueLoja",
                        new XAttribute("idLoja", x[0]), new XAttribute("pro_codProduto", x[1]), new XAttribute("pro_idProduto", x[2]),
                        new XAttribute("pro_descProduto", x[3]), new XAttribute("qSaldo", x[4]), new XAttribute("fant", x[5]))));
                    xResultado = new XElement(Ns + "retProdutoEstoqueResult", Convert.ToBase64String(Comprimir(Encoding.UTF8.GetBytes(xEstoque.ToString()))));
                    xTexto = $"{xEstoque.Elements().Count()} lançamentos de estoque do produto {xCod}.";
                }
            }
            catch (Exception ex) { xNumero = 1; xTexto = "Arquivo ilegível: " + ex.Message; }
            return Envelope(new XElement(Ns + (xNome + "Response"), xResultado, new XElement(Ns + "xRetNumero", xNumero), new XElement(Ns + "xRetTexto", xTexto)));
        }

        static string Envelope(XElement xCorpo) => new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", xCorpo)).ToString();

        static byte[] Descomprimir(byte[] xDados)
        {
            using (MemoryStream xEntrada = new MemoryStream(xDados), xSaida = new MemoryStream())
            using (GZipStream xZip = new GZipStream(xEntrada, CompressionMode.Decompress))
            { xZip.CopyTo(xSaida); return xSaida.ToArray(); }
        }

        static byte[] Comprimir(byte[] xDados)
        {
            using (MemoryStream xSaida = new MemoryStream())
            {
                using (GZipStream xZip = new GZipStream(xSaida, CompressionMode.Compress, true))
                    xZip.Write(xDados, 0, xDados.Length);
                return xSaida.ToArray();
            }
        }
        #endregion

        #region CEP
        /// <summary>Master web service CEP lookup, from cep.csv (cep;logradouro;bairro;municipio;cmun;uf;cuf).</summary>
        static XElement Cep(string xCep)
        {
            string xNumeros = new string(xCep.Where(char.IsDigit).ToArray());
            string[] x = LerCsv("cep.csv").FirstOrDefault(l => new string(l[0].Where(char.IsDigit).ToArray()) == xNumeros);
            if (x == null)
                return new XElement("Erro", "CEP " + xCep + " não encontrado.");
            return new XElement("CEP", new XElement("Logradouro", x[1]), new XElement("Bairro", x[2]), new XElement("Municipio", x[3]),
                new XElement("CMun", x[4]), new XElement("UF", x[5]), new XElement("CUF", x[6]));
        }
        #endregion

        #region Yandeh
        static string Yandeh(string xMetodo, string[] xPartes, string xCorpo, string xArq, ref int xStatus)
        {
            string xRecurso = xPartes.Length > 1 ? xPartes[1] : string.Empty, xChave = xPartes.Length == 3 ? xPartes[2] : null;
            bool xCadastro = new[] { "clientes", "produtos", "inventory", "preco" }.Contains(xRecurso);
            JObject xRegistro;
            if (xMetodo == "POST" && xPartes.Length == 2 && xRecurso == "xmlcfe")
                return new JObject { { "arquivo", Regex.Match(xCorpo, "filename=\"?([^\";\r\n]*)").Groups[1].Value }, { "tamanho", xCorpo.Length }, { "recebido", Path.GetFileName(xArq) } }.ToString();
            if (xMetodo == "POST" && xPartes.Length == 2 && (xRecurso == "sellout" || xRecurso == "sellin"))
                return Eco(xCorpo, xArq).ToString();
            if (xMetodo == "GET" && xCadastro && xChave != null)
            {
                if (Registros.TryGetValue(xRecurso + "/" + xChave, out xRegistro) || (xRecurso == "inventory" || xRecurso == "preco") && Registros.TryGetValue("produtos/" + xChave, out xRegistro))
                    return xRegistro.ToString();
                xStatus = 404;
                return Mensagem($"{xRecurso} {xChave} não cadastrado.");
            }
            if (xMetodo == "PUT" && xCadastro && xChave != null && !Registros.ContainsKey(xRecurso + "/" + xChave) && !((xRecurso == "inventory" || xRecurso == "preco") && Registros.ContainsKey("produtos/" + xChave)))
            {
                xStatus = 404;
                return Mensagem($"{xRecurso} {xChave} não cadastrado.");
            }
            if (xMetodo == "PUT" && xCadastro && xChave != null || xMetodo == "POST" && xPartes.Length == 2 && (xRecurso == "clientes" || xRecurso == "produtos"))
            {
                xRegistro = Eco(xCorpo, xArq);
                xChave = xChave ?? ((string)xRegistro[xRecurso == "clientes" ? "taxvat" : "sku"])?.Trim();
                if (string.IsNullOrEmpty(xChave))
                { xStatus = 400; return Mensagem($"{xRecurso} sem {(xRecurso == "clientes" ? "taxvat" : "sku")}."); }
                Registros[xRecurso + "/" + xChave] = xRegistro;
                return xRegistro.ToString();
            }
            xStatus = 404;
            return Mensagem("Rota desconhecida: " + xMetodo + " /" + string.Join("/", xPartes));
        }
        #endregion

        #region Rotinas
        /// <summary>Keeps the request under its service's folder; returns the file's path.</summary>
        static string Guardar(string xServico, string xConteudo, string xTipo)
        {
            string xPasta = Path.Combine(PastaRecebidos, string.IsNullOrEmpty(xServico) ? "raiz" : xServico);
            Directory.CreateDirectory(xPasta);
            string xExt = xTipo == null ? "txt" : xTipo.Contains("json") ? "json" : xTipo.Contains("xml") ? "xml" : xTipo.Contains("multipart") ? "mime" : "txt";
            string xArq = Path.Combine(xPasta, $"{DateTime.Now:yyyyMMddHHmmssfff}-{Interlocked.Increment(ref Contador)}.{xExt}");
            File.WriteAllText(xArq, xConteudo);
            return xArq;
        }

        /// <summary>The Json object received, plus "recebido": the name of the file it was kept in.</summary>
        static JObject Eco(string xCorpo, string xArq)
        {
            JObject xObjeto = JObject.Parse(xCorpo);
            xObjeto["recebido"] = Path.GetFileName(xArq);
            return xObjeto;
        }

        static string Mensagem(string xTexto) => new JObject { { "mensagem", xTexto } }.ToString();

        /// <summary>Rows of a ';' separated file of the data folder, without its header line.</summary>
        static string[][] LerCsv(string xNome) =>
            File.ReadAllLines(Path.Combine(PastaDados, xNome), Encoding.UTF8).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(';').Select(c => c.Trim()).ToArray()).ToArray();
        #endregion
    }
}
