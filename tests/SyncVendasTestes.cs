/*
 * Uploads NFC-e sales and TEF files for store 7, till 5, through the V1 and V2 sync services, then
 * checks the rows in the till folder and the Databases tables. The constructor seeds store 7's
 * payment codes 1 and 2 and empties the till's CXFECVEN and CXVENDA. Dispose empties them again,
 * deletes the MOVRECEP rows of this instance's Chave and the COTEFTRAN rows of company 7, then
 * disposes the Sync field. xUnit builds a new instance for each test, so each test gets a fresh
 * Chave and Sync. The Configuracoes collection keeps these tests from running in parallel with the
 * other classes in it.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CalreDor;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>
    /// Sales and TEF files a till (store 7, till 5) uploads to the sync service, and
    /// the receipt-number and movement queries after an upload. The rows land in the till's
    /// folder (Lojas\07\caixa005), MOVRECEP and COTEFTRAN in the Databases folder.
    /// </summary>
    [Collection("Configuracoes")]
    public class SyncVendasTestes : IDisposable
    {
        const string Caixa = @"Provider=VFPOLEDB.1;Data Source=C:\Zenlenex\Lojas\07\caixa005;Exclusive=NO;Collating Sequence=machine;";
        /// <summary>
        /// Field initializers run before the constructor body, so Sync has checked the
        /// configuration and prepared the DBFs before the seeding statements run.
        /// </summary>
        readonly Sync Servico = new Sync();
        /// <summary>
        /// Chave marks every upload of this instance. retMovimentacoes filters on it, and Dispose
        /// deletes MOVRECEP rows by it.
        /// </summary>
        readonly Guid Chave = Guid.NewGuid();

        public SyncVendasTestes()
        {
            // Store 7's payment methods.
            Sync.Executar(clDatabase.StringConexao, @"DELETE FROM \LOJA0007\FORPAG WHERE CODIGO IN ('1', '2')");
            Sync.Executar(clDatabase.StringConexao, @"INSERT INTO \LOJA0007\FORPAG (CODIGO, DESCRICAO) VALUES ('1', 'DINHEIRO')");
            Sync.Executar(clDatabase.StringConexao, @"INSERT INTO \LOJA0007\FORPAG (CODIGO, DESCRICAO) VALUES ('2', 'CARTAO')");
            // With the tables emptied, queries such as NUMCUP = 1234 find only this test's rows.
            Sync.Executar(Caixa, "DELETE FROM CXFECVEN");
            Sync.Executar(Caixa, "DELETE FROM CXVENDA");
        }

        public void Dispose()
        {
            Sync.Executar(Caixa, "DELETE FROM CXFECVEN");
            Sync.Executar(Caixa, "DELETE FROM CXVENDA");
            Sync.Executar(clDatabase.StringConexaoDatabases, "DELETE FROM MOVRECEP WHERE MOVCHA = ?", Chave.ToString());
            Sync.Executar(clDatabase.StringConexaoDatabases, "DELETE FROM COTEFTRAN WHERE ALLTRIM(EMPRESA) = '7'");
            Servico.Dispose();
        }

        /// <summary>An NFC-e (model 65) as the till sends it: two items, paid 20.00 by code 1 and 8.00 by code xIdPag2.</summary>
        static XElement Venda(int xNNF, Guid xIdFaturaPag2, int xIdPag2 = 2) =>
            new XElement("NFe", new XElement("infNFe", new XAttribute("Id", $"NFe3524061234567800019965001{xNNF:000000000}1000012345"),
                new XElement("ide", new XAttribute("idSessao", Guid.NewGuid()), new XAttribute("idOperador", 3),
                    new XElement("mod", 65), new XElement("serie", 1), new XElement("nNF", xNNF), new XElement("dhEmi", "2024-06-01T10:20:30-03:00")),
                new XElement("det", new XAttribute("nItem", 1), new XElement("prod", new XAttribute("idProd", Guid.NewGuid()),
                    new XElement("cProd", "HV001"), new XElement("qCom", "2.000"), new XElement("vUnCom", "10.500"), new XElement("vProd", "21.00"))),
                new XElement("det", new XAttribute("nItem", 2), new XElement("prod", new XAttribute("idProd", Guid.NewGuid()),
                    new XElement("cProd", "HV002"), new XElement("qCom", "1.000"), new XElement("vUnCom", "8.000"), new XElement("vProd", "8.00"), new XElement("vDesc", "1.00"))),
                new XElement("total", new XElement("ICMSTot", new XElement("vNF", "28.00"))),
                new XElement("pag",
                    new XElement("detPag", new XAttribute("idFaturaPag", Guid.NewGuid()), new XAttribute("idPag", 1), new XElement("tPag", "01"), new XElement("vPag", "20.00")),
                    new XElement("detPag", new XAttribute("idFaturaPag", xIdFaturaPag2), new XAttribute("idPag", xIdPag2), new XElement("tPag", "03"), new XElement("vPag", "8.00")))));

        /// <summary>
        /// Every upload shares store 7, till 5 and Chave. xId becomes the reception id looked up in
        /// MOVRECEP.IDRECEP.
        /// </summary>
        byte[] Enviar(Guid xId, XElement xArqXml, out int xRetNumero, out string xRetTexto) =>
            Servico.V2.envArqIntegracao(Sync.Parametros(new XElement("IdLoja", 7), new XElement("IdCaixa", 5), new XElement("Chave", Chave), new XElement("Id", xId),
                new XElement("TpLanc", 1), new XElement("TpArqXml", 1), new XElement("ArqXml", xArqXml)), Servico.Senha, out xRetNumero, out xRetTexto);

        /// <summary>
        /// Single requires exactly one MOVRECEP row for the reception.
        /// </summary>
        static DataRow Recepcao(Guid xId) =>
            Assert.Single(Sync.Linhas(clDatabase.StringConexaoDatabases, "SELECT INDSTATUS, MOTREVIS FROM MOVRECEP WHERE IDRECEP = ?", xId.ToString()));

        [Fact]
        public void EnvArqIntegracao_VendaGravadaNoCaixa_PagamentoDesconhecidoVaiARevisar()
        {
            Guid vId = Guid.NewGuid();
            // nNF 1234 formatted as 000001234 inside the Id gives the key
            // "35240612345678000199650010000012341000012345" checked at 450.
            byte[] vRet = Enviar(vId, Venda(1234, Guid.NewGuid()), out int xRetNumero, out string xRetTexto);

            Assert.Equal(0, xRetNumero);
            Assert.NotNull(Converte.CGuid(Sync.Ler(vRet).Element("Id").Value));
            // ORDER BY VALTOT puts the 8.00 payment before the 20.00 one.
            DataRow[] vPagamentos = Sync.Linhas(Caixa, "SELECT FORPAG, VALTOT, NUMCUP, IDSAT FROM CXFECVEN WHERE IDVENDA = ? ORDER BY VALTOT", vId.ToString());
            // FORPAG holds the description found in store 7's FORPAG by idPag: 1 gives DINHEIRO
            // and 2 gives CARTAO. VALTOT is the vPag.
            Assert.Equal(new[] { "CARTAO 8.00", "DINHEIRO 20.00" }, vPagamentos.Select(x => $"{x["FORPAG"]} {x["VALTOT"]}"));
            Assert.All(vPagamentos, x => Assert.Equal(1234, Converte.CInt(x["NUMCUP"])));
            // The key is trimmed because the IDSAT column may pad it.
            Assert.Equal("35240612345678000199650010000012341000012345", vPagamentos[0]["IDSAT"].ToString().Trim());
            // Item 2's 7.00 is its vProd 8.00 less its vDesc 1.00. Item 1 has no discount and
            // keeps 21.00.
            Assert.Equal(new[] { "HV001 2.000 21.00", "HV002 1.000 7.00" },
                Sync.Linhas(Caixa, "SELECT CODPRO, QTD, VALTOT FROM CXVENDA WHERE NUMCUP = 1234 ORDER BY CODPRO").Select(x => $"{x["CODPRO"].ToString().Trim()} {x["QTD"]} {x["VALTOT"]}"));
            // An accepted reception has INDSTATUS 1.
            Assert.Equal(1, Converte.CInt(Recepcao(vId)["INDSTATUS"]));

            // A service running under the Brazilian culture writes the same payment rows.
            Guid vIdBr = Guid.NewGuid();
            CultureInfo vCultura = CultureInfo.CurrentCulture;
            // pt-BR writes decimals with a comma, while the amounts in the sale use a period.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.NotNull(Enviar(vIdBr, Venda(1236, Guid.NewGuid()), out xRetNumero, out xRetTexto));
            }
            finally
            {
                // The culture is restored in finally, so a failed send does not leave pt-BR in
                // place for later assertions and tests.
                CultureInfo.CurrentCulture = vCultura;
            }
            // Two rows, one per detPag, as in the invariant-culture send.
            Assert.Equal(2, Sync.Linhas(Caixa, "SELECT 1 FROM CXFECVEN WHERE IDVENDA = ?", vIdBr.ToString()).Length);

            // Payment code 99 is not in store 7's FORPAG: nothing written, the reception is left to review.
            Guid vIdErro = Guid.NewGuid();
            // With 99 as the second payment code the send returns null and RetNumero 1.
            Assert.Null(Enviar(vIdErro, Venda(1235, Guid.NewGuid(), 99), out xRetNumero, out xRetTexto));
            Assert.Equal(1, xRetNumero);
            // Only the start of the message is fixed. The full text is compared with MOTREVIS at
            // 477.
            Assert.StartsWith("RetornaFechamento: Consultando em dados/LOJA0007/FORPAG.DBF:", xRetTexto);
            // No row is written, not even for payment code 1, which is known.
            Assert.Empty(Sync.Linhas(Caixa, "SELECT 1 FROM CXFECVEN WHERE IDVENDA = ?", vIdErro.ToString()));
            DataRow vRecepcao = Recepcao(vIdErro);
            // A reception left for review has INDSTATUS 2, with the returned message as its
            // reason.
            Assert.Equal(2, Converte.CInt(vRecepcao["INDSTATUS"]));
            Assert.Equal(xRetTexto, vRecepcao["MOTREVIS"].ToString().Trim());
        }

        [Fact]
        public void EnvArqIntegracaoV1_VendaGravadaNoCaixa()
        {
            Guid vId = Guid.NewGuid();
            // V1 takes plain arguments and the XML as a string instead of a zipped root. It
            // returns a nullable Guid, and its out parameters come as text then number, the
            // reverse of V2.
            Guid? vRet = new ProsuperSyncV1.SyncService().envArqIntegracao(Servico.Senha, Sync.Dominio, 7, 5, Chave.ToString(), vId, 1, 1,
                Venda(2001, Guid.NewGuid()).ToString(SaveOptions.DisableFormatting), out string xRetTexto, out int xRetNumero);

            Assert.Equal(0, xRetNumero);
            Assert.NotNull(vRet);
            // Two payment rows, both carrying NUMCUP 2001 from the sale's nNF.
            Assert.Equal(2, Sync.Linhas(Caixa, "SELECT 1 FROM CXFECVEN WHERE IDVENDA = ? AND NUMCUP = 2001", vId.ToString()).Length);
        }

        [Fact]
        public void EnvArqIntegracao_ArquivoTef_GravaCOTEFTRANUmaVezNaPastaDatabases()
        {
            Guid vIdTef = Guid.NewGuid(), vIdFaturaPag = Guid.NewGuid();
            // fat_idFaturaPag ties the TEF row to the sale's second detPag, whose idFaturaPag is
            // vIdFaturaPag.
            XElement vTef = new XElement("tbFaturasTef", new XElement("row", new XElement("fat_idFaturaTef", vIdTef), new XElement("fat_idFaturaPag", vIdFaturaPag),
                new XElement("fat_tpTransacao", 1), new XElement("fat_arqRetorno", "000-000 = CRT\n001-000 = 123\n003-000 = 800\n004-000 = 0\n009-000 = 0\n010-000 = rede\n" +
                    "011-000 = 20\n012-000 = 9876\n013-000 = 4455\n022-000 = 06012024\n023-000 = 102030\n040-000 = VISA\n999-999 = 0")));
            // The sale whose card payment (idFaturaPag) the TEF file belongs to.
            Assert.NotNull(Enviar(Guid.NewGuid(), Venda(3001, vIdFaturaPag), out int xRetNumero, out string xRetTexto));

            // Sent twice, as a till re-sends: Registro_ConsultaTransacaoTef finds the first row.
            for (int i = 0; i < 2; i++)
            {
                // Each send has a new reception id while the TEF content stays the same.
                Assert.NotNull(Enviar(Guid.NewGuid(), vTef, out xRetNumero, out xRetTexto));
                Assert.True(xRetNumero == 0, xRetTexto);
            }

            // Single on IDTEF shows the second send added no row.
            DataRow vLinha = Assert.Single(Sync.Linhas(clDatabase.StringConexaoDatabases, "SELECT * FROM COTEFTRAN WHERE IDTEF = ?", vIdTef.ToString()));
            Assert.Equal(vIdFaturaPag.ToString(), vLinha["IDPAG"].ToString().Trim());
            Assert.Equal(Sync.Dominio, vLinha["DOCUMENTO"].ToString().Trim());
            Assert.Equal(8m, Converte.CDecimal(vLinha["VALTOT"]));
            // The 9876 in the file comes back left-padded with zeros to twelve digits.
            Assert.Equal("000000009876", vLinha["NRNSU"].ToString().Trim());
            Assert.Equal("APROVADA", vLinha["DESCSTA"].ToString().Trim());
            // The check returns false for an IDTEF already in COTEFTRAN.
            Assert.False(new clDatabase().Registro_ConsultaTransacaoTef(vIdTef));

            // A file whose first transaction is not a sale (type 2) still writes the sale after it.
            Guid vIdTef2 = Guid.NewGuid();
            // The XElement copy constructor gives an independent copy, so vTef keeps its original
            // id.
            XElement vLinhaVenda = new XElement(vTef.Element("row"));
            vLinhaVenda.Element("fat_idFaturaTef").Value = vIdTef2.ToString();
            // The first row has only an id and tpTransacao 2, with no payment reference. The
            // second row is the copied sale row.
            Assert.NotNull(Enviar(Guid.NewGuid(), new XElement("tbFaturasTef", new XElement("row", new XElement("fat_idFaturaTef", Guid.NewGuid()), new XElement("fat_tpTransacao", 2)), vLinhaVenda),
                out xRetNumero, out xRetTexto));
            // Only the copied row's IDTEF is checked.
            Assert.Single(Sync.Linhas(clDatabase.StringConexaoDatabases, "SELECT 1 FROM COTEFTRAN WHERE IDTEF = ?", vIdTef2.ToString()));
        }

        [Fact]
        public void CupomAtualEMovimentacoes_DepoisDoEnvio()
        {
            Guid vId = Guid.NewGuid();
            XElement vVenda = Venda(4321, Guid.NewGuid());
            Assert.NotNull(Enviar(vId, vVenda, out int xRetNumero, out string xRetTexto));

            // TpMov 65 is the model of the sale just sent, and NroCaixa 5 is its till.
            byte[] vRet = Servico.V2.retNNfMovimentacaoAtual(Sync.Parametros(new XElement("IdLoja", 7), new XElement("TpMov", 65), new XElement("NroCaixa", 5)), Servico.Senha, out xRetNumero, out xRetTexto);
            Assert.Equal(0, xRetNumero);
            // The current number comes back as the text of nNF.
            Assert.Equal("4321", Sync.Ler(vRet).Element("nNF").Value);

            // Single holds because Chave is new for this test instance and only one upload used
            // it.
            XElement vMovimentacao = Assert.Single(Sync.Ler(Servico.V2.retMovimentacoes(Sync.Parametros(new XElement("Chave", Chave)), Servico.Senha, out xRetNumero, out xRetTexto)).Elements("row"));
            Assert.Equal(vId.ToString(), (string)vMovimentacao.Attribute("idRecepcao"));
            Assert.Equal("1", (string)vMovimentacao.Attribute("indStatus"));

            // The stored reception XML comes back zipped and must equal the unformatted sale as
            // sent.
            Assert.Equal(vVenda.ToString(SaveOptions.DisableFormatting), Encoding.UTF8.GetString(Zip.DescomprimirArquivo(Servico.V2.RetornaXmlRecepcao(vId.ToString()))));

            var vV1 = new ProsuperSyncV1.SyncService();
            // V1's retNumCupom returns the same number, 4321, as an int for model 65.
            Assert.Equal(4321, vV1.retNumCupom(65, 5, Servico.Senha, Sync.Dominio, 7, 0, out xRetNumero, out xRetTexto));
            Assert.Equal(0, xRetNumero);
            // Model 55 counts only NF-e keys: none in this till.
            Assert.Equal(0, vV1.retNumCupom(55, 5, Servico.Senha, Sync.Dominio, 7, 0, out xRetNumero, out xRetTexto));
        }
    }
}
