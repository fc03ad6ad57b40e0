/*
 * Tests for jobs that end by calling an outside HTTP service. The ServidorExterno fixture runs
 * Servidor.exe under mono on the port taken from the UrlYandeh setting, and the server keeps every
 * request it gets as files in a new temporary folder, with one subfolder per service. Each test
 * starts a job and then reads back what the server kept. It finds those files either through the
 * "recebido" file name in the Json answer the job leaves in RetTexto, or by listing a service
 * folder with a pattern. The "Configuracoes" collection creates the fixture once for all its tests
 * and disposes of it after them.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CalreDor;
using CalreDor.Classes;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>The stand-in server (stubs/Servidor) on the port of tests/App.config, started for these tests.</summary>
    public sealed class ServidorExterno : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form (32 hex digits, no hyphens) gives each fixture a folder of its own,
        /// so files left by an earlier run cannot be read as this run's requests. The folder is
        /// passed to the server as its second argument.
        /// </summary>
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "servidor_" + Guid.NewGuid().ToString("N"));
        readonly Process Processo;

        public ServidorExterno()
        {
            // Only the port is taken from this URL. Host and path are ignored when the server is
            // launched.
            int xPorta = new Uri(ConfigurationManager.AppSettings["UrlYandeh"]).Port;
            // Funcoes.CurrentDirectory is joined by plain concatenation, so it must end with a
            // separator. The quotes keep paths with spaces whole. Output redirection needs
            // UseShellExecute false.
            Processo = Process.Start(new ProcessStartInfo("mono", $"\"{Funcoes.CurrentDirectory}Servidor.exe\" {xPorta} \"{Pasta}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line. That line is the ready signal:
            // without it, a test could send its request before the port is listening.
            Processo.StandardOutput.ReadLine();
        }

        /// <summary>The file the server kept for the call whose Json answer is xResposta.</summary>
        public string Recebido(string xServico, string xResposta) => File.ReadAllText(Path.Combine(Pasta, xServico, (string)JObject.Parse(xResposta)["recebido"]));

        /// <summary>
        /// Files are sorted by name so repeated listings come back in the same order.
        /// Directory.GetFiles throws if the service has not received anything yet, because its
        /// folder does not exist.
        /// </summary>
        public string[] Recebidos(string xServico, string xFiltro) => Directory.GetFiles(Path.Combine(Pasta, xServico), xFiltro).OrderBy(x => x).ToArray();

        public void Dispose()
        {
            // Kill, then WaitForExit, so the process has let go of its files before the folder is
            // deleted.
            Processo.Kill();
            Processo.WaitForExit();
            // The server creates the folder only when needed, so it may not exist if no request
            // arrived.
            if (Directory.Exists(Pasta))
                Directory.Delete(Pasta, true);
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
        /// <summary>
        /// One server and one folder are shared by every test in the collection. A listing can
        /// therefore contain files from other tests, and the filters below allow for that.
        /// </summary>
        readonly ServidorExterno Servidor;

        /// <summary>
        /// xUnit injects the collection's single ServidorExterno instance here.
        /// </summary>
        public ServicosExternosTestes(ServidorExterno xServidor) { Servidor = xServidor; }

        [Fact]
        public void RepositorioFiscal_EnviaXmlFiscal()
        {
            string xXml = "<CFe><infCFe Id=\"CFe35240612345678000199590001234560000011234567\"/></CFe>";
            clRepositorioFiscal vRepositorio = new clRepositorioFiscal();
            // The Json built from domain, numbers, key and XML is posted. On success RetNumero is
            // 0 and RetTexto holds the server's Json answer, whose "recebido" names the kept file.
            vRepositorio.Registro_PostArquivos(vRepositorio.Registro_RetornaArquivoJson("12345678000199", 3, 59, "CFe35240612345678000199590001234560000011234567", xXml));
            Assert.Equal(0, vRepositorio.RetNumero);

            JObject xRecebido = JObject.Parse(Servidor.Recebido("fiscal", vRepositorio.RetTexto));
            // The key arrives with its letter prefix upper-cased: "CFe…" is sent and "CFE…" is
            // received, while the digits are unchanged.
            Assert.Equal("CFE35240612345678000199590001234560000011234567", (string)xRecebido["chave"]);
            // The XML travels as Base64 of its UTF-8 bytes and must decode back to exactly the
            // text that was sent.
            Assert.Equal(xXml, Encoding.UTF8.GetString(Convert.FromBase64String((string)xRecebido["arquivo"])));
        }

        [Fact]
        public void Tef_EnviaTransacao()
        {
            clTef vTef = new clTef();
            // The NSU is passed as a zero-padded string. The transaction time is a DateTime that
            // must reach the server as "yyyy-MM-dd HH:mm:ss".
            vTef.Registro_PostArquivos(vTef.Registro_RetornaArquivoJson("LOJA0003ORDEM12", Guid.NewGuid(), 881, "000000004567", "CIELO", "REDE", "REAL", "CREDITO",
                "0", "APROVADA", 123456, new DateTime(2024, 6, 1, 10, 20, 30), 59.9m, string.Empty));
            Assert.Equal(0, vTef.RetNumero);

            JObject xRecebido = JObject.Parse(Servidor.Recebido("tef", vTef.RetTexto));
            // The leading zeros of the NSU survive: it is sent as text, not as a number.
            Assert.Equal("000000004567", (string)xRecebido["nrnsu"]);
            Assert.Equal("2024-06-01 10:20:30", (string)xRecebido["dhtrans"]);
        }

        [Fact]
        public void Yandeh_ProdutoSemCadastro_EPostado()
        {
            using (new Sync())
            {
                // The rows are deleted first so a rerun after a failed run does not insert
                // duplicates. TQDATALT is one day after the reference date passed below, so the
                // product counts as changed.
                foreach (string xSql in new[] { "DELETE FROM ESTOQUE WHERE TQCODIGO = 'HT02'", "DELETE FROM ESCODBAR WHERE CBCODIGO = 'HT02'",
                    "INSERT INTO ESTOQUE (TQCODIGO, TQDESCRI, TQGRADE, TQGRUPO, TQSGRUPO, TQPREVEN, TQSALDO, TQCARGA, TQDATALT, TQHORALT) VALUES ('HT02', 'CAFE HT', '500G', 'MERCEARIA', 'CAFES', 18.9, 42.5, 'S', DATE(2099,12,30), '10:00:00')",
                    "INSERT INTO ESCODBAR (CBCODBAR, CBCODIGO, CBDESCRI, CBGRADE) VALUES ('7890010002', 'HT02', 'CAFE HT', '500G')" })
                    Sync.Executar(clDatabase.StringConexao, xSql);
                clIntegracaoYandeh vYandeh = new clIntegracaoYandeh();

                // Unknown to the API (GET 404), the product changed after the reference date is posted.
                vYandeh.Registro_EnviarProdutos_API("token-loja-ht", "2099-12-29T00:00:00");
                Assert.True(vYandeh.RetNumero == 0, vYandeh.RetTexto);
                // After the job, RetTexto holds the server's answer to the last request, which is
                // the product post.
                JObject xProduto = JObject.Parse(Servidor.Recebido("yandeh", vYandeh.RetTexto));
                // The sku is the barcode from ESCODBAR, not TQCODIGO.
                Assert.Equal("7890010002", (string)xProduto["sku"]);
                // The name is TQDESCRI and TQGRADE joined by a space. The first category is
                // TQGRUPO and TQSGRUPO joined by ", ".
                Assert.Equal("CAFE HT 500G", (string)xProduto["name"]);
                Assert.Equal("MERCEARIA, CAFES", (string)xProduto["categories"][0]);
                // The server logs each request line to a .txt file. A GET on the barcode must come
                // before the product is posted.
                Assert.Contains("GET /yandeh/produtos/7890010002", Servidor.Recebidos("yandeh", "*.txt").Select(File.ReadAllText));

                // Now known to the API (GET 200), the product is put with its new price.
                Sync.Executar(clDatabase.StringConexao, "UPDATE ESTOQUE SET TQPREVEN = 19.5 WHERE TQCODIGO = 'HT02'");
                // The same reference date is used, so the row still counts as changed. The server
                // now knows the sku from the first post, so the GET answers 200.
                vYandeh.Registro_EnviarProdutos_API("token-loja-ht", "2099-12-29T00:00:00");
                Assert.True(vYandeh.RetNumero == 0, vYandeh.RetTexto);
                xProduto = JObject.Parse(Servidor.Recebido("yandeh", vYandeh.RetTexto));
                Assert.Equal(19.5m, (decimal)xProduto["price_info"]["price"]);
                // The new TQPREVEN goes into price_info. The stock quantity is TQSALDO, which is
                // unchanged.
                Assert.Equal(42.5m, (decimal)xProduto["inventory"]["quantity"]);
            }
        }

        [Fact]
        public void Yandeh_DuasNotasDeVendaEDuasDeImportacao_CadaUmaPostada()
        {
            using (new Sync())
            {
                // Two sales invoices (FANOTFIS, with items in FAITENOT) and two import invoices
                // (TFANOTFI) for customer 9301 are set up, all updated after the reference date
                // used below. The deletes come first so reruns start clean.
                foreach (string xSql in new[] { "DELETE FROM CCCLIENT WHERE CLID = 9301", "DELETE FROM FANOTFIS WHERE NFORDEM IN (930001, 930002)", "DELETE FROM FAITENOT WHERE INNUMERO IN (930001, 930002)",
                    "DELETE FROM TFANOTFI WHERE NFORDEM IN (930003, 930004)", "DELETE FROM TFOCADFO WHERE FOCODIGO = '9301'",
                    "INSERT INTO CCCLIENT (CLID, CLCODIGO, CLNOME, CLCPF, CLCGC) VALUES (9301, '9301', 'CLIENTE HY', '93019301930', '')",
                    "INSERT INTO TFOCADFO (FOCODIGO, FOCGC) VALUES ('9301', '93019301000193')",
                    "INSERT INTO FANOTFIS (NFORDEM, NFNUMERO, NFSERIE, NFCLIEN, NFRECNFE, NFDHUPD, NFCONDIC, NFTOTNF, NFOUTRAS, NFDESCON, NFFRETE) VALUES (930001, 930001, '1', '9301', '2099-12-30T10:00:00', '2099-12-30T10:00:00', 'S', 10, 0, 0, 0)",
                    "INSERT INTO FANOTFIS (NFORDEM, NFNUMERO, NFSERIE, NFCLIEN, NFRECNFE, NFDHUPD, NFCONDIC, NFTOTNF, NFOUTRAS, NFDESCON, NFFRETE) VALUES (930002, 930002, '1', '9301', '2099-12-30T11:00:00', '2099-12-30T11:00:00', 'S', 20, 0, 0, 0)",
                    "INSERT INTO FAITENOT (INNUMERO, INCODIGO, INDESCRI, INQUANTI, INPRECO, INDESCON, INOUTRAS) VALUES (930001, 'HY01', 'CAFE HY', 1, 10, 0, 0)",
                    "INSERT INTO FAITENOT (INNUMERO, INCODIGO, INDESCRI, INQUANTI, INPRECO, INDESCON, INOUTRAS) VALUES (930002, 'HY01', 'CAFE HY', 2, 10, 0, 0)",
                    "INSERT INTO TFANOTFI (NFORDEM, NFNUMERO, NFSERIE, NFCLIEN, NFRECNFE, NFDHUPD, NFTOTNF, NFTOTAL, NFOUTRAS, NFDESCON) VALUES (930003, 930003, '1', '9301', '2099-12-30T10:00:00', '2099-12-30T10:00:00', 30, 30, 0, 0)",
                    "INSERT INTO TFANOTFI (NFORDEM, NFNUMERO, NFSERIE, NFCLIEN, NFRECNFE, NFDHUPD, NFTOTNF, NFTOTAL, NFOUTRAS, NFDESCON) VALUES (930004, 930004, '1', '9301', '2099-12-30T11:00:00', '2099-12-30T11:00:00', 40, 40, 0, 0)" })
                    Sync.Executar(clDatabase.StringConexao, xSql);
                clIntegracaoYandeh vYandeh = new clIntegracaoYandeh();

                vYandeh.Registro_EnviarVendasNFe_API("token-loja-hy", "2099-12-29T00:00:00");
                Assert.True(vYandeh.RetNumero == 0, vYandeh.RetTexto);
                vYandeh.Registro_EnviarComprasImportacoes_API("token-loja-hy", "2099-12-29T00:00:00");
                Assert.True(vYandeh.RetNumero == 0, vYandeh.RetTexto);
                // Every .json body kept for this service is read, including bodies from other
                // tests. A body without "id" gives null.
                string[] vIds = Servidor.Recebidos("yandeh", "*.json").Select(x => (string)JObject.Parse(File.ReadAllText(x))["id"]).ToArray();
                // The ids are filtered to this test's range and sorted. Assert.Equal on the
                // sequence demands exactly the four invoices, each posted once, none missing or
                // repeated.
                Assert.Equal(new[] { "930001", "930002", "930003", "930004" }, vIds.Where(x => x != null && x.StartsWith("93000")).OrderBy(x => x));
            }
        }

        [Fact]
        public void Recepcao_Replicacao_EnviaMovimentoComprimido()
        {
            // The job is handed the movement XML and its id "77". The server keeps the
            // decompressed content as a *.conteudo.xml file.
            clProsuperWeb.ExecutarReplicacao(XElement.Parse("<movimento><venda id=\"77\" idVendedor=\"9\" mov_idOperador=\"5\"/></movimento>"), "77");

            // Single requires exactly one kept movement with venda id 77 among all the recepcao
            // files.
            XElement xRecebido = Servidor.Recebidos("recepcao", "*.conteudo.xml").Select(XElement.Load).Single(x => (string)x.Element("venda")?.Attribute("id") == "77");
            Assert.Equal("77", (string)xRecebido.Element("venda").Attribute("id"));
            // The seller attribute is sent as 9 and arrives as 1, so the job rewrites it before
            // sending.
            Assert.Equal("1", (string)xRecebido.Element("venda").Attribute("idVendedor"));
        }

        [Fact]
        public void Cep_LocalizadoNoArquivoDoServidor()
        {
            using (new Sync())
            {
                var vTerminal = new CalreDor.Terminal();
                // LocalizarCep reaches Consultas.Registro_Localizar_CEP, which GETs "/cep/{cep}"
                // under UrlWsMaster and returns the <CEP> element whose fields fill the out
                // values.
                Assert.True(vTerminal.LocalizarCep("01001-000", out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto), xRetTexto);
                Assert.Equal("Praça da Sé", xEndereco);
                Assert.Equal("Sé", xBairro);
                Assert.Equal("São Paulo", xMunicipio);
                Assert.Equal("SP", xUF);
                Assert.Equal(3550308, xCodMun);
                Assert.Equal(35, xCodUF);
                // The hyphen is removed from the CEP before the request is made.
                Assert.Contains("GET /master/cep/01001000", Servidor.Recebidos("master", "*.txt").Select(File.ReadAllText));

                // For an unknown CEP the server answers with an element other than <CEP>.
                // Registro_Localizar_CEP then sets RetNumero to 1 and returns null, and
                // LocalizarCep reports false with that number.
                Assert.False(vTerminal.LocalizarCep("99999-999", out xEndereco, out xBairro, out xMunicipio, out xUF, out xCodMun, out xCodUF, out xRetNumero, out xRetTexto));
                Assert.Equal(1, xRetNumero);
            }
        }
    }
}
