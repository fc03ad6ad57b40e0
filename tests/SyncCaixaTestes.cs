/*
 * Calls the V2 sync service in the test process for store 8, till 6, and reads back its writes
 * through the three OLE DB connection strings declared here. Each test opens a Sync, which checks
 * the configuration and prepares the DBFs; its Dispose removes files the jobs created.
 * ServidorExterno, injected by xUnit as a fixture, shows what the service sent outward. The tests
 * cover a movement status update on a sale sent first, a collection upload written to the store
 * folder, and a cash session sent twice that is stored once.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>
    /// What a till (store 8, till 6) sends to the sync service V2 besides its sales:
    /// movement status, collections and cash sessions, on the PostgreSQL stand-in.
    /// </summary>
    [Collection("Configuracoes")]
    public class SyncCaixaTestes
    {
        /// <summary>
        /// The three sources are the server data folder, store 08's folder and till 006 inside it.
        /// Each test queries the one its call writes to.
        /// </summary>
        const string Servidor = @"Provider=VFPOLEDB.1;Data Source=C:\Prosuper\Dados;Exclusive=NO;Collating Sequence=machine;",
            Loja = @"Provider=VFPOLEDB.1;Data Source=C:\Zenlenex\Lojas\08;Exclusive=NO;Collating Sequence=machine;",
            Caixa = @"Provider=VFPOLEDB.1;Data Source=C:\Zenlenex\Lojas\08\caixa006;Exclusive=NO;Collating Sequence=machine;";
        /// <summary>
        /// Externo comes from the xUnit fixture and is read for the JSON files the service sent
        /// out.
        /// </summary>
        readonly ServidorExterno Externo;

        public SyncCaixaTestes(ServidorExterno xServidor)
        {
            Externo = xServidor;
        }

        /// <summary>
        /// Status builds the DocumentElement/tbMovStatus payload. With a null xArqXml, mov_arqXml
        /// is an empty element.
        /// </summary>
        static XElement Status(Guid xIdMov, int xTpStatus, XElement xArqXml) =>
            new XElement("DocumentElement", new XElement("tbMovStatus", new XElement("mov_idMov", xIdMov), new XElement("mov_tpStatus", xTpStatus), new XElement("mov_arqXml", xArqXml)));

        [Fact]
        public void MovStatus_AutorizadaSalvaEEnviaCupom_CanceladaMarcaVenda()
        {
            using (var vSync = new Sync())
            {
                // The sale is sent first so its CXFECVEN row exists for the status calls to
                // update.
                Guid vIdVenda = Guid.NewGuid();
                // The same key appears in the Id attribute, in protNFe/chNFe, in the saved file
                // name and in IDSAT.
                string vChave = "35240612345678000199650010000012341000012345";
                XElement vVenda = new XElement("NFe", new XElement("infNFe", new XAttribute("Id", "NFe" + vChave),
                    new XElement("ide", new XAttribute("idSessao", Guid.NewGuid()), new XAttribute("idOperador", "3"),
                        new XElement("mod", "65"), new XElement("serie", "1"), new XElement("nNF", "1234"), new XElement("dhEmi", "2024-06-10T10:20:30"))));
                // The sale goes in with TpLanc 1 and TpArqXml 1, as Enviar sends it in
                // SyncVendasTestes.
                vSync.V2.envArqIntegracao(Sync.Parametros(new XElement("IdLoja", 8), new XElement("IdCaixa", 6), new XElement("Chave", Guid.NewGuid()),
                    new XElement("Id", vIdVenda), new XElement("TpLanc", 1), new XElement("TpArqXml", 1), new XElement("ArqXml", vVenda)), vSync.Senha, out int xRetNumero, out string xRetTexto);
                Assert.True(xRetNumero == 0, xRetTexto);

                // The shipped config.xml has xIntegracao 1: the authorized document also goes to the fiscal repository.
                XElement vNfeProc = new XElement("nfeProc", new XElement("NFe", new XElement("infNFe", new XAttribute("Id", "NFe" + vChave), new XElement("ide", new XElement("nNF", "1234")))),
                    new XElement("protNFe", new XElement("infProt", new XElement("chNFe", vChave), new XElement("cStat", "100"))));
                // With status 2032 and the nfeProc, the asserts show that the document is saved in
                // the till's Cupons folder and sent to the fiscal receiver.
                byte[] vRet = vSync.V2.evSalvarMovStatus(Sync.Parametros(new XElement("IdLoja", 8), new XElement("IdCaixa", 6), new XElement("ArqXml", Status(vIdVenda, 2032, vNfeProc))),
                    vSync.Senha, out xRetNumero, out xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                // The answer must carry an Id that Converte.CGuid turns into a value.
                Assert.NotNull(Converte.CGuid(Sync.Ler(vRet).Element("Id").Value));
                // The month folder is the current culture's abbreviated name for June, upper-cased
                // ("JUN" under en-US), so the expected path follows the culture the test runs
                // under.
                string vMes = new DateTime(2024, 6, 1).ToString("MMM").ToUpper();
                // The file is compared with the unformatted string, so the service must write the
                // nfeProc without indentation.
                Assert.Equal(vNfeProc.ToString(SaveOptions.DisableFormatting), File.ReadAllText($@"C:\Zenlenex\Lojas\08\caixa006\Cupons\2024\{vMes}\NFe{vChave}.xml"));
                // The receiver's chave uses the upper-case prefix "NFE", unlike the "NFe" of the
                // Id attribute. Single requires exactly one matching file.
                JObject vFiscal = Externo.Recebidos("fiscal", "*.json").Select(x => JObject.Parse(File.ReadAllText(x))).Single(x => (string)x["chave"] == "NFE" + vChave);
                Assert.Equal(Sync.Dominio, (string)vFiscal["documento"]);
                Assert.Equal("6", (string)vFiscal["caixa"]);
                Assert.Equal(3001, (int)vFiscal["tpdoc"]);
                // arquivo is the base64 of the UTF-8 bytes of the same unformatted nfeProc.
                Assert.Equal(vNfeProc.ToString(SaveOptions.DisableFormatting), Encoding.UTF8.GetString(Convert.FromBase64String((string)vFiscal["arquivo"])));
                // IDSAT holds the bare key without the NFe prefix. CANCEL is still 0 before the
                // cancelling status.
                DataRow vLinha = Assert.Single(Sync.Linhas(Caixa, "SELECT IDSAT, CANCEL, NUMCUP FROM CXFECVEN WHERE IDVENDA = ?", vIdVenda.ToString()));
                Assert.Equal(vChave, vLinha["IDSAT"]);
                Assert.Equal(0, Converte.CInt(vLinha["CANCEL"]));

                // The second status carries no document and only changes the sale's state.
                vRet = vSync.V2.evSalvarMovStatus(Sync.Parametros(new XElement("IdLoja", 8), new XElement("IdCaixa", 6), new XElement("ArqXml", Status(vIdVenda, 2033, null))),
                    vSync.Senha, out xRetNumero, out xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                Assert.NotNull(vRet);
                // The same CXFECVEN row now has CANCEL 1.
                Assert.Equal(1, Converte.CInt(Sync.Linhas(Caixa, "SELECT CANCEL FROM CXFECVEN WHERE IDVENDA = ?", vIdVenda.ToString())[0]["CANCEL"]));
            }
        }

        [Fact]
        public void Coleta_GravaColetaEItensNaPastaDaLoja()
        {
            using (var vSync = new Sync())
            {
                // vIdProd is the product reference that the query at 327 uses with the collection
                // id.
                Guid vIdColeta = Guid.NewGuid(), vIdProd = Guid.NewGuid();
                // TIPCOL is sent as "Inventario" and read back as "I" at 323. DATCOL carries date
                // and time together.
                XElement vColeta = new XElement("Coleta", new XElement("ID", vIdColeta), new XElement("NUMCOL", 77), new XElement("IDEQUIP", Guid.NewGuid()),
                    new XElement("DATCOL", "2024-06-10T09:00:00"), new XElement("DATENV", "2024-06-10T09:30:00"), new XElement("TIPCOL", "Inventario"),
                    new XElement("CODCLI", "HS01"), new XElement("CNPJCLI", "11222333000181"), new XElement("CODOPE", "3"), new XElement("VALTOT", "0"),
                    new XElement("Produtos", new XElement("Produto", new XElement("ID", Guid.NewGuid()), new XElement("IDCOLETA", vIdColeta), new XElement("IDPROD", vIdProd),
                        new XElement("NUMCOL", 77), new XElement("DATCOL", "2024-06-10T09:05:00"), new XElement("CODPRO", "HS100"), new XElement("QTD", "2.500"),
                        new XElement("CODOPE", "3"), new XElement("VALUNI", "4.20"), new XElement("VALPRA", "4.20"), new XElement("VALTOT", "10.50"))));

                // No IdCaixa is sent, and the rows land in the store folder (Loja), not a till
                // folder.
                byte[] vRet = vSync.V2.envArqColeta(Sync.Parametros(new XElement("IdLoja", 8), new XElement("ArqXml", vColeta)), vSync.Senha, out int xRetNumero, out string xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                DataRow vLinha = Assert.Single(Sync.Linhas(Loja, "SELECT NUMCOL, TIPCOL, CNPJCLI, DATCOL, HORCOL, IDENVIO FROM ETCOLETA WHERE ID = ?", vIdColeta.ToString()));
                // The answer is the integration key kept with the collection.
                Assert.Equal(Sync.Ler(vRet).Element("Id").Value, vLinha["IDENVIO"]);
                Assert.Equal(77, Converte.CInt(vLinha["NUMCOL"]));
                Assert.Equal("I", vLinha["TIPCOL"]);
                Assert.Equal("11222333000181", vLinha["CNPJCLI"]);
                // The timestamp 2024-06-10T09:00:00 is split: the date goes to DATCOL and
                // "09:00:00" to HORCOL as text.
                Assert.Equal(new DateTime(2024, 6, 10), vLinha["DATCOL"]);
                Assert.Equal("09:00:00", vLinha["HORCOL"]);
                DataRow vItem = Assert.Single(Sync.Linhas(Loja, "SELECT CODPRO, QTD, VALTOT FROM ETITECOL WHERE IDCOLETA = ? AND IDPROD = ?", vIdColeta.ToString(), vIdProd.ToString()));
                Assert.Equal("HS100", vItem["CODPRO"]);
                // "2.500" reads back as 2.5, and VALTOT 10.50 is 2.5 × 4.20 as sent.
                Assert.Equal(2.5m, Converte.CDecimal(vItem["QTD"]));
                Assert.Equal(10.50m, Converte.CDecimal(vItem["VALTOT"]));
            }
        }

        [Fact]
        public void RevisoesCaixa_GravaSessaoEValores_ReenvioNaoDuplica()
        {
            using (var vSync = new Sync())
            {
                // This payload uses attributes rather than child elements, unlike the status and
                // collection payloads.
                Guid vIdSessao = Guid.NewGuid(), vChaveCaixa = Guid.NewGuid();
                XElement vSessoes = new XElement("DocumentElement",
                    new XElement("tbMovSessoes", new XAttribute("mov_idSessao", vIdSessao), new XAttribute("cai_numCaixa", 6), new XAttribute("cai_chave", vChaveCaixa),
                        new XAttribute("sys_dInsert", "2024-06-10T08:00:00"), new XAttribute("sys_idInsert", 3), new XAttribute("sys_dUpdate", "2024-06-10T08:00:00")),
                    new XElement("tbMovSessoesValores", new XAttribute("mov_idValor", Guid.NewGuid()), new XAttribute("mov_idSessao", vIdSessao), new XAttribute("mov_idPag", 1),
                        new XAttribute("mov_idOperador", 3), new XAttribute("mov_tpLancamento", 1), new XAttribute("mov_vLanc", "150.00"), new XAttribute("mov_idResponsavel", 3),
                        new XAttribute("sys_dInsert", "2024-06-10T08:00:05")));
                // The zipped parameters are kept so the second call at 366 sends the same bytes.
                byte[] vParametros = Sync.Parametros(new XElement("IdLoja", 8), new XElement("IdCaixa", 6), new XElement("TpLanc", 1), new XElement("ArqXml", vSessoes));

                byte[] vRet = vSync.V2.evSalvarRevisoesCaixa(vParametros, vSync.Senha, out int xRetNumero, out string xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                Assert.NotNull(Converte.CGuid(Sync.Ler(vRet).Element("Id").Value));
                // IDSESSAO is stored upper case, so the query value is upper-cased to match.
                string vId = vIdSessao.ToString().ToUpper();
                DataRow vSessao = Assert.Single(Sync.Linhas(Servidor, "SELECT EMPCOD, EMPDOC, NROCAIXA, KEYCAIXA, PDVABER, IDOPERA, TPLANC FROM PDVSESSAO WHERE IDSESSAO = ?", vId));
                // EMPCOD comes from IdLoja 8 and EMPDOC from the domain in the parameters.
                Assert.Equal(8, Converte.CInt(vSessao["EMPCOD"]));
                Assert.Equal(Sync.Dominio, vSessao["EMPDOC"]);
                Assert.Equal(6, Converte.CInt(vSessao["NROCAIXA"]));
                // KEYCAIXA is also stored as the upper-case form of cai_chave.
                Assert.Equal(vChaveCaixa.ToString().ToUpper(), vSessao["KEYCAIXA"]);
                // PDVABER is text in day-month-year form: sys_dInsert 2024-06-10T08:00:00 becomes
                // "10-06-2024T08:00:00".
                Assert.Equal("10-06-2024T08:00:00", vSessao["PDVABER"]);
                Assert.Equal(1, Converte.CInt(vSessao["TPLANC"]));
                DataRow vValor = Assert.Single(Sync.Linhas(Servidor, "SELECT IDPAG, IDOPERA, VLANC, IDRESP FROM PDVALORES WHERE IDSESSAO = ?", vId));
                // The string "150.00" is stored as the number 150.
                Assert.Equal(150m, Converte.CDecimal(vValor["VLANC"]));
                Assert.Equal(1, Converte.CInt(vValor["IDPAG"]));
                Assert.Equal(3, Converte.CInt(vValor["IDRESP"]));

                // A till that sends the same session again is answered and nothing is written twice.
                vSync.V2.evSalvarRevisoesCaixa(vParametros, vSync.Senha, out xRetNumero, out xRetTexto);
                // The repeated send still reports success.
                Assert.True(xRetNumero == 0, xRetTexto);
                // Single on both tables shows the repeat added neither a session nor a value row.
                Assert.Single(Sync.Linhas(Servidor, "SELECT IDSESSAO FROM PDVSESSAO WHERE IDSESSAO = ?", vId));
                Assert.Single(Sync.Linhas(Servidor, "SELECT IDVALOR FROM PDVALORES WHERE IDSESSAO = ?", vId));
            }
        }
    }
}
