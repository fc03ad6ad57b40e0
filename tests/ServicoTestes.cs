/*
 * Runs the built program as a separate process under mono-service and calls it over WCF as its
 * clients do. Servico copies the build output and the DBF templates into a new temporary folder
 * and runs the DBF preparation script there. It writes config.xml and TerminalServer.xml with a
 * free loopback port put in place of every PORTA marker, then starts mono-service with a lock file
 * in that folder. Dispose kills the process id read from that lock and deletes the folder. Esperar
 * retries the first call until the listener answers, and each test holds its Servico in a using
 * block so Dispose runs when the test ends.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>The program as its users run it: CalreDor.exe under mono-service, called over WCF.</summary>
    public class ServicoTestes
    {
        internal sealed class Servico : IDisposable
        {
            /// <summary>
            /// The GUID in "N" format is 32 hex digits without hyphens, so every instance gets its
            /// own folder and instances never share files.
            /// </summary>
            public readonly string Pasta = Path.Combine(Path.GetTempPath(), "calredor_" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Field initializers run before the constructor body, so the port is already chosen
            /// when the constructor writes it into the config files.
            /// </summary>
            public readonly int Porta = PortaLivre();

            public Servico(string xConfigXml, string xTerminalServer)
            {
                Directory.CreateDirectory(Pasta);
                // Only .dll files, the executable and its .config are copied. Other build output
                // stays behind.
                foreach (string xArq in Directory.GetFiles(Funcoes.CurrentDirectory).Where(x => x.EndsWith(".dll") || x.EndsWith("CalreDor.exe") || x.EndsWith("CalreDor.exe.config")))
                    File.Copy(xArq, Path.Combine(Pasta, Path.GetFileName(xArq)));
                Directory.CreateDirectory(Path.Combine(Pasta, "DBFs"));
                // The folder path is concatenated with "DBFs" without a separator, so
                // Funcoes.CurrentDirectory must end with one.
                foreach (string xArq in Directory.GetFiles(Funcoes.CurrentDirectory + "DBFs"))
                    File.Copy(xArq, Path.Combine(Pasta, "DBFs", Path.GetFileName(xArq)));
                // PrepararDbfs asserts exit code 0, so a failing script fails the test before the
                // service starts.
                PrepararDbfs(Pasta);
                // A null argument skips the file; Servico_SemConfigXml_NaoPublicaEDizNoLog depends
                // on this to start with no config.xml at all.
                if (xConfigXml != null)
                    File.WriteAllText(Path.Combine(Pasta, "config.xml"), xConfigXml.Replace("PORTA", Porta.ToString()));
                if (xTerminalServer != null)
                    File.WriteAllText(Path.Combine(Pasta, "TerminalServer.xml"), xTerminalServer.Replace("PORTA", Porta.ToString()));
                // -l names the lock file whose text Dispose reads as a process id, and -d sets the
                // service's directory. WaitForExit returns when the mono-service command ends
                // while the service keeps running, which is why the first call goes through
                // Esperar.
                var xInicio = new ProcessStartInfo("mono-service", $"-l:{Pasta}/lock -d:{Pasta} CalreDor.exe") { UseShellExecute = false, WorkingDirectory = Pasta };
                Process.Start(xInicio).WaitForExit();
            }

            static int PortaLivre()
            {
                // Port 0 lets the operating system pick a free port. Stopping the listener
                // releases that port so the service can bind it.
                var xSocket = new TcpListener(IPAddress.Loopback, 0);
                xSocket.Start();
                int xPorta = ((IPEndPoint)xSocket.LocalEndpoint).Port;
                xSocket.Stop();
                return xPorta;
            }

            public string Url(string xCaminho) => $"http://127.0.0.1:{Porta}/{xCaminho}/";

            /// <summary>
            /// Directory.GetFiles throws when the Log folder does not exist yet, so callers check
            /// Directory.Exists first, as at 145.
            /// </summary>
            public string LogServico() => string.Join("\n", Directory.GetFiles(Path.Combine(Pasta, "Log")).Select(File.ReadAllText));

            /// <summary>
            /// Each call builds a new ChannelFactory with a default BasicHttpBinding on the URL
            /// with its trailing slash.
            /// </summary>
            public T Cliente<T>(string xCaminho) => new ChannelFactory<T>(new BasicHttpBinding(), Url(xCaminho)).CreateChannel();

            public void Dispose()
            {
                string xLock = Path.Combine(Pasta, "lock");
                // The lock holds the service's process id. kill with no signal option sends TERM.
                if (File.Exists(xLock))
                    Process.Start("kill", File.ReadAllText(xLock).Trim()).WaitForExit();
                // The loop waits up to 20 × 250 ms = 5 s for the lock to disappear, then deletes
                // the folder whether or not it has.
                for (int i = 0; i < 20 && File.Exists(xLock); i++)
                    Thread.Sleep(250);
                Directory.Delete(Pasta, true);
            }
        }

        /// <summary>The step of the README's start command: stubs/VfpPg/pg.sh dbfs on the program folder.</summary>
        internal static void PrepararDbfs(string xPasta)
        {
            // The script path is quoted, so a space in the build folder does not split the
            // argument.
            var xProcesso = Process.Start(new ProcessStartInfo("bash", $"\"{Funcoes.CurrentDirectory}pg.sh\" dbfs \"{xPasta}\"") { UseShellExecute = false });
            xProcesso.WaitForExit();
            Assert.Equal(0, xProcesso.ExitCode);
        }

        internal static T Esperar<T>(Func<T> xChamada)
        {
            // i counts failed attempts. Once i reaches 60 the filter no longer matches and the
            // exception propagates, about 30 s after the first attempt. Any other exception type
            // propagates at once.
            for (int i = 0; ; i++)
            {
                try { return xChamada(); }
                // Between the two publications Mono's listener answers 400 (a bare WebException) for the one not yet published.
                catch (Exception x) when ((x is CommunicationException || x is WebException) && i < 60) { Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// PORTA is left as a marker for Servico to replace. The sync and terminal URLs share the
        /// one port.
        /// </summary>
        internal const string ConfigXml = "<?xml version=\"1.0\"?><config><xProsuper>C:\\Prosuper\\Dados</xProsuper><xUrlSync>http://127.0.0.1:PORTA/syncservice/</xUrlSync>" +
            "<xUrlTerminal>http://127.0.0.1:PORTA/terminal/</xUrlTerminal><xSyncService>True</xSyncService><xSyncPedido>True</xSyncPedido><xVersaoSync>2</xVersaoSync></config>";

        [Fact]
        public void Servico_PublicaTerminalESync_EParaPeloLock()
        {
            // The terminal settings of TerminalServerTestes are wrapped in the <sql><config> root
            // that the service reads.
            using (var xServico = new Servico(ConfigXml, "<sql><config>" + TerminalServerTestes.ConfigCompleta + "</config></sql>"))
            {
                var xTerminal = xServico.Cliente<CalreDor.ITerminal>("terminal");
                // Only the first call needs Esperar. After it answers, later calls use the same
                // channel directly.
                Assert.Equal(1, Esperar(() => xTerminal.RetornaStatusServico()));
                // Of the out values only xInicialComanda and xRetNumero are checked.
                Assert.True(xTerminal.RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTela, out string xInicialComanda, out string xCaminho, out string xRetTexto, out int xRetNumero));
                Assert.Equal("0777", xInicialComanda);
                Assert.Equal(0, xRetNumero);

                var xSync = xServico.Cliente<ProsuperSyncV2.ISyncService>("syncservice");
                // Both status operations on the sync contract must answer 1.
                Assert.Equal(1, xSync.retStatusServico());
                Assert.Equal(1, xSync.RetornaStatusServico());
            }
        }

        [Fact]
        public void Servico_TerminalLocalizaEstoquePeloSync()
        {
            // Each row is deleted before it is inserted, so a rerun does not hit rows left by an
            // earlier run.
            foreach (string xSql in new[] { "DELETE FROM EMPRESA WHERE EMCODIGO = '10'", "DELETE FROM ESTOQ010 WHERE TQCODIGO = 'HT01'", "DELETE FROM ESCODBAR WHERE CBCODIGO = 'HT01'",
                "INSERT INTO EMPRESA (EMCODIGO, EMCGC, EMNOME, EMCRT) VALUES ('10', '10101010000110', 'LOJA HT', '1')",
                "INSERT INTO ESTOQ010 (TQID, TQCODIGO, TQDESCRI, TQGRADE, TQSALDO, TQPREVEN, TQPRECUS, TQATIVO) VALUES (1001, 'HT01', 'FEIJAO HT', '1KG', 37.5, 8.9, 6, 'S')",
                "INSERT INTO ESCODBAR (CBCODBAR, CBCODIGO, CBDESCRI, CBGRADE) VALUES ('7890010001', 'HT01', 'FEIJAO HT', '1KG')" })
                Sync.Executar(@"Provider=VFPOLEDB.1;Data Source=C:\Prosuper\Dados;Exclusive=NO;Collating Sequence=machine;", xSql);
            // The settings the configuration tool writes (Registro_AlteraXmlTerminalServer): 003 asks the sync service at cfgurl with "terminal" made "syncservice".
            XDocument vTerminalServer = XDocument.Load(Funcoes.CurrentDirectory + "TerminalServer.xml");
            XElement vCfg = vTerminalServer.Root.Element("config");
            // cfgdominio matches the EMCGC and cfgidloja the EMCODIGO of the company inserted
            // above, so the lookup finds store 10.
            vCfg.Element("cfgdominio").Value = "10101010000110";
            vCfg.Element("cfgidloja").Value = "10";
            // PORTA is left in for Servico to replace with this instance's port.
            vCfg.Element("cfgurl").Value = "http://127.0.0.1:PORTA/terminal/";

            // The shipped config.xml carries port 8844. Turning it into the marker points its URLs
            // at the free port.
            using (var xServico = new Servico(File.ReadAllText(Funcoes.CurrentDirectory + "config.xml").Replace("8844", "PORTA"), vTerminalServer.ToString()))
            {
                var xTerminal = xServico.Cliente<CalreDor.ITerminal>("terminal");
                Esperar(() => xTerminal.RetornaStatusServico());

                // The barcode is the ESCODBAR row, which links to product HT01 with its saldo of
                // 37.5.
                DataTable vDt = xTerminal.LocalizarProdutoEstoque("caixa", "7890010001", out string xRetTexto, out int xRetNumero);
                Assert.True(xRetNumero == 0, xRetTexto);
                DataRow vLinha = Assert.Single(vDt.Rows.Cast<DataRow>());
                // idLoja 10 comes from EMCODIGO '10'. descproduto is TQDESCRI "FEIJAO HT" and
                // TQGRADE "1KG" joined by a space.
                Assert.Equal(10, vLinha["idLoja"]);
                Assert.Equal(37.5m, vLinha["qSaldo"]);
                Assert.Equal("FEIJAO HT 1KG", vLinha["descproduto"]);
                Assert.Equal("LOJA HT", vLinha["fant"]);

                // An unknown barcode gives a null table, yet RetNumero stays 0 and the message
                // comes back in RetTexto.
                Assert.Null(xTerminal.LocalizarProdutoEstoque("caixa", "7890010999", out xRetTexto, out xRetNumero));
                Assert.True(xRetNumero == 0, xRetTexto);
                Assert.Equal("Não existe lançamento de estoque para esse item.", xRetTexto);
            }
        }

        [Fact]
        public void Servico_SemConfigXml_NaoPublicaEDizNoLog()
        {
            using (var xServico = new Servico(null, null))
            {
                // This polls up to 60 × 500 ms. It tests Directory.Exists before LogServico, which
                // would throw while Log is missing.
                for (int i = 0; i < 60 && !(Directory.Exists(Path.Combine(xServico.Pasta, "Log")) && xServico.LogServico().Contains("Nenhuma configuração")); i++)
                    Thread.Sleep(500);
                Assert.Contains("Nenhuma configuração definida no momento!", xServico.LogServico());
                // With no configuration nothing is published, so the connection fails with
                // EndpointNotFoundException rather than the 400 that Esperar tolerates.
                Assert.Throws<EndpointNotFoundException>(() => xServico.Cliente<CalreDor.ITerminal>("terminal").RetornaStatusServico());
            }
        }
    }
}
