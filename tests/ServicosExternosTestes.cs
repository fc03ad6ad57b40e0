using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CalreDor.Classes;
using Cytanex.PDV.Yandeh.Integracao;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlenex_Framework.Util;
using Zenlenex_WebServices.Master.Code.WsMaster;

namespace Testes
{
    /// <summary>The stand-in server (stubs/Servidor) on the port of tests/App.config, started for these tests.</summary>
    public sealed class ServidorExterno : IDisposable
    {
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "servidor_" + Guid.NewGuid().ToString("N"));
        readonly Process Processo;

        public ServidorExterno()
        {
            int xPorta = new Uri(ConfigurationManager.AppSettings["UrlYandeh"]).Port;
            Processo = Process.Start(new ProcessStartInfo("mono", $"\"{Funcoes.CurrentDirectory}Servidor.exe\" {xPorta} \"{Pasta}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Processo.StandardOutput.ReadLine();
        }

        /// <summary>The file the server kept for the call whose Json answer is xResposta.</summary>
        public string Recebido(string xServico, string xResposta) => File.ReadAllText(Path.Combine(Pasta, xServico, (string)JObject.Parse(xResposta)["recebido"]));

        public string[] Recebidos(string xServico, string xFiltro) => Directory.GetFiles(Path.Combine(Pasta, xServico), xFiltro).OrderBy(x => x).ToArray();

        public void Dispose()
        {
            Processo.Kill();
            Processo.WaitForExit();
        }
    }

    /// <summary>
    /// The tests that share the program's static settings (clDatabase, Configuracoes) run one at a
    /// time, with the stand-in server started once for them.
    /// </summary>
    [CollectionDefinition("Configuracoes")]
    public class ColecaoConfiguracoes : ICollectionFixture<ServidorExterno> { }

    /// <summary>001/003 jobs that end in a call to an outside service, answered by the stand-in server.</summary>
    [Collection("Configuracoes")]
    public class ServicosExternosTestes
    {
        readonly ServidorExterno Servidor;

        public ServicosExternosTestes(ServidorExterno xServidor) { Servidor = xServidor; }

        [Fact]
        public void RepositorioFiscal_EnviaXmlFiscal()
        {
            string xXml = "<CFe><infCFe Id=\"CFe35240612345678000199590001234560000011234567\"/></CFe>";
            clRepositorioFiscal vRepositorio = new clRepositorioFiscal();
            vRepositorio.Registro_PostArquivos(vRepositorio.Registro_RetornaArquivoJson("12345678000199", 3, 59, "CFe35240612345678000199590001234560000011234567", xXml));
            Assert.Equal(0, vRepositorio.RetNumero);

            JObject xRecebido = JObject.Parse(Servidor.Recebido("fiscal", vRepositorio.RetTexto));
            Assert.Equal("CFE35240612345678000199590001234560000011234567", (string)xRecebido["chave"]);
            Assert.Equal(xXml, Encoding.UTF8.GetString(Convert.FromBase64String((string)xRecebido["arquivo"])));
        }

        [Fact]
        public void Tef_EnviaTransacao()
        {
            clTef vTef = new clTef();
            vTef.Registro_PostArquivos(vTef.Registro_RetornaArquivoJson("LOJA0003ORDEM12", Guid.NewGuid(), 881, "000000004567", "CIELO", "REDE", "REAL", "CREDITO",
                "0", "APROVADA", 123456, new DateTime(2024, 6, 1, 10, 20, 30), 59.9m, string.Empty));
            Assert.Equal(0, vTef.RetNumero);

            JObject xRecebido = JObject.Parse(Servidor.Recebido("tef", vTef.RetTexto));
            Assert.Equal("000000004567", (string)xRecebido["nrnsu"]);
            Assert.Equal("2024-06-01 10:20:30", (string)xRecebido["dhtrans"]);
        }

        [Fact]
        public void Yandeh_ProdutoSemCadastro_EPostado()
        {
            XElement xProduto = new XElement("produto", new XElement("sku", "7891000100103"), new XElement("name", "CAFE TORRADO 500G"), new XElement("price", "18.90"), new XElement("quantity", "42"));
            clIntegracao oIntegracao = new clIntegracao { Authorization_Cliente = "token-loja" };

            oIntegracao.Registro_GetProdutos(xProduto);
            Assert.Equal(404, oIntegracao.StatusHttp);
            oIntegracao.Registro_PostProdutos(xProduto);
            Assert.Equal(0, oIntegracao.RetNumero);
            Assert.Equal("CAFE TORRADO 500G", (string)JObject.Parse(Servidor.Recebido("yandeh", oIntegracao.RetTexto))["name"]);

            oIntegracao.Registro_GetInventory(xProduto);
            Assert.Null(JObject.Parse(oIntegracao.RetTexto)["mensagem"]);
        }

        [Fact]
        public void Recepcao_Replicacao_EnviaMovimentoComprimido()
        {
            clProsuperWeb.ExecutarReplicacao(XElement.Parse("<movimento><venda id=\"77\" idVendedor=\"9\" mov_idOperador=\"5\"/></movimento>"), "77");

            XElement xRecebido = XElement.Load(Servidor.Recebidos("recepcao", "*.conteudo.xml").Single());
            Assert.Equal("77", (string)xRecebido.Element("venda").Attribute("id"));
            Assert.Equal("1", (string)xRecebido.Element("venda").Attribute("idVendedor"));
        }

        [Fact]
        public void Cep_LocalizadoNoArquivoDoServidor()
        {
            Consultas _ws = new Consultas();
            XElement xCep = _ws.Registro_Localizar_CEP("01001000");
            Assert.Equal(0, _ws.RetNumero);
            Assert.Equal("Praça da Sé", (string)xCep.Element("Logradouro"));
            Assert.Equal(3550308, Converte.CInt(xCep.Element("CMun").Value));

            Assert.Null(_ws.Registro_Localizar_CEP("99999999"));
            Assert.Equal(1, _ws.RetNumero);
            Assert.Contains("GET /master/cep/01001000", Servidor.Recebidos("master", "*.txt").Select(File.ReadAllText));
        }
    }
}
