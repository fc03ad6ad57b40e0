/*
 * Tests of the V2 sync service calls for store 9 under a domain of its own. Preparar builds a
 * Sync, then clears and reinserts store 9's EMPRESA row, its city in DTB_2008, customer 9101 and
 * the company's receivables, and finally runs the test's own SQL. Each test calls vSync.V2 with
 * zipped parameters and the password derived from the domain. It reads zipped answers with
 * Sync.Ler and checks both the answer and the rows the call leaves in the database. Two tests edit
 * xVersaoProsuper in config.xml and restore it in finally, which is safe only because the
 * collection runs these tests one at a time.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CalreDor;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>
    /// Sync service V2 jobs over the ERP's master data, stock, company, loyalty and receivables, for
    /// store 9 under a domain of its own (EMPRESA 9), so the company the service selects is this one.
    /// </summary>
    [Collection("Configuracoes")]
    public class SyncCadastrosTestes
    {
        /// <summary>
        /// This domain differs from Sync.Dominio, so the company the service finds for the domain
        /// is EMPRESA 9 and not the one Sync inserts.
        /// </summary>
        const string Dominio = "91910000000109";
        /// <summary>
        /// The CPF is stored as CLCPF of customer 9101 and is used as the loyalty card number.
        /// </summary>
        const string Cpf = "91919191900";
        /// <summary>
        /// The password is computed the same way as Sync.Senha, but for this domain. It is static,
        /// so it is computed once per test run.
        /// </summary>
        static readonly string Senha = new clPropriedades().Registro_SenhaWS(Dominio, -1);

        /// <summary>
        /// Puts this class's domain first in the zipped &lt;root&gt;, as ParametrosDominio
        /// requires.
        /// </summary>
        static byte[] Parametros(params object[] xFilhos) => Sync.ParametrosDominio(Dominio, xFilhos);

        /// <summary>The fixture, store 9 (EMPRESA with this domain, its city in DTB_2008), then the test's own rows.</summary>
        static Sync Preparar(params string[] xSqls)
        {
            // Sync runs first: it checks config.xml, seeds its own company and prepares the DBFs.
            // The caller disposes of the returned Sync with using, which removes the files the
            // jobs wrote.
            Sync vSync = new Sync();
            // The CAST makes the delete match the company code however it is stored as text, for
            // example '9' or '09'.
            Sync.Executar(clDatabase.StringConexao, "DELETE FROM EMPRESA WHERE CAST(EMCODIGO AS NUMERIC) = 9");
            Sync.Executar(clDatabase.StringConexao, "DELETE FROM DTB_2008 WHERE NOME_MUN = 'HC CIDADE'");
            Sync.Executar(clDatabase.StringConexao, "INSERT INTO EMPRESA (EMCODIGO, EMCGC, EMNOME, EMFANTASIA, EMCIDADE, EMESTADO, EMCRT) VALUES ('9', ?, 'LOJA HC', 'HC FANTASIA', 'HC CIDADE', 'SP', '3')", Dominio);
            // UF '35' and MUNICIPIO '99991' for the city named in EMCIDADE. The service joins them
            // into the store's city code: "35" + "99991" = "3599991".
            Sync.Executar(clDatabase.StringConexao, "INSERT INTO DTB_2008 (UF, MUNICIPIO, NOME_MUN, SIGLA_UF) VALUES ('35', '99991', 'HC CIDADE', 'SP')");
            // The whole 9100–9199 range is cleared, not just 9101, so leftovers from any of these
            // tests are removed.
            Sync.Executar(clDatabase.StringConexao, "DELETE FROM CCCLIENT WHERE CLID BETWEEN 9100 AND 9199");
            // Company 9's receivables are removed so each test sees only the one it inserts.
            Sync.Executar(clDatabase.StringConexao, "DELETE FROM COCADREC WHERE CAST(COEMPRES AS NUMERIC) = 9");
            // A balance of 50 and a credit limit of 500 give the numbers the loyalty test checks:
            // 500 − 50 = 450 available before any purchase.
            Sync.Executar(clDatabase.StringConexao, "INSERT INTO CCCLIENT (CLID, CLCODIGO, CLNOME, CLCPF, CLSALDO, CLCREDITO) VALUES (9101, '9101', 'CLIENTE HC', ?, 50, 500)", Cpf);
            // The test's statements run after the fixture rows, so their deletes and inserts see
            // store 9 already in place.
            foreach (string xSql in xSqls)
                Sync.Executar(clDatabase.StringConexao, xSql);
            return vSync;
        }

        /// <summary>
        /// TQDATALT is one day after the reference date passed to RetArquivo below, so the
        /// changed-product loads include this row. TQUFORIG 'PR' comes back as pro_combCUFOrig.
        /// </summary>
        const string Produto = "INSERT INTO ESTOQ009 (TQID, TQIDTB, TQCODIGO, TQDESCRI, TQGRADE, TQSALDO, TQPREVEN, TQPRECUS, TQATIVO, TQCARGA, TQSTATUS, TQIPV, TQUFORIG, TQDATALT, TQHORALT) " +
            "VALUES (9101, 9101, 'HC01', 'CAFE HC', '500G', 14, 21.9, 15, 'S', 'S', '1', '0', 'PR', DATE(2024,5,1), '10:00:00')";
        /// <summary>
        /// Links barcode 7899101000011 to product HC01. Both the loads and the stock query look the
        /// product up through this row.
        /// </summary>
        const string CodigoBarras = "INSERT INTO ESCODBAR (CBID, CBCODBAR, CBCODIGO, CBDESCRI, CBGRADE) VALUES (9101, '7899101000011', 'HC01', 'CAFE HC', '500G')";

        [Fact]
        public void RetCadastros_CargaGeralTrazProdutoPrecoELoja_ParcialSemAlteracaoNaoTraz()
        {
            // HC rows are deleted before they are inserted so a rerun does not duplicate them.
            using (Sync vSync = Preparar("DELETE FROM ESTOQ009 WHERE TQCODIGO LIKE 'HC%'", "DELETE FROM ESCODBAR WHERE CBCODIGO LIKE 'HC%'", Produto, CodigoBarras))
            {
                // The same ChaveCaixa is sent on the full load and on the partial load, as one
                // till would send it.
                Guid vChaveCaixa = Guid.NewGuid();
                // TpArquivo 1 with TpSync 0 requests the full master-data load.
                byte[] vRet = vSync.V2.retCadastros(Parametros(new XElement("TpArquivo", 1), new XElement("ChaveCaixa", vChaveCaixa), new XElement("TpSync", 0)), Senha, out int xRetNumero, out string xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                XElement vCarga = Sync.Ler(vRet);
                // The predicate allows other products in the table. Exactly one row must carry id
                // 9101.
                XElement vDados = Assert.Single(vCarga.Element("tbProdutoDados").Elements(), r => (string)r.Attribute("pro_idProduto") == "9101");
                // The description is TQDESCRI and TQGRADE joined by a space.
                Assert.Equal("CAFE HC 500G", (string)vDados.Attribute("pro_descProduto"));
                Assert.Equal("PR", (string)vDados.Attribute("pro_combCUFOrig"));
                Assert.Equal("7899101000011", (string)Assert.Single(vCarga.Element("tbProdutoCodigos").Elements(), r => (string)r.Attribute("pro_idProduto") == "9101").Attribute("pro_codProduto"));
                Assert.Equal(21.9m, Converte.CDecimal((string)Assert.Single(vCarga.Element("tbProdutoPrecos").Elements(), r => (string)r.Attribute("pro_idProduto") == "9101").Attribute("pro_vPreco")));
                // The load holds a single store row, the domain's store.
                XElement vLoja = Assert.Single(vCarga.Element("tbLojaDados").Elements());
                Assert.Equal("9", (string)vLoja.Attribute("loj_idLoja"));
                Assert.Equal(Dominio, (string)vLoja.Attribute("loj_doc"));
                // The two DTB_2008 codes joined: "35" + "99991".
                Assert.Equal("3599991", (string)vLoja.Attribute("loj_cMun"));

                // The till's next partial load, from the dReferencia it received: the product has not changed since.
                vRet = vSync.V2.retCadastros(Parametros(new XElement("TpArquivo", 1), new XElement("ChaveCaixa", vChaveCaixa), new XElement("TpSync", 1),
                    new XElement("DUpdate", (string)vCarga.Attribute("dReferencia"))), Senha, out xRetNumero, out xRetTexto);

                // The partial load from the returned dReferencia succeeds.
                Assert.True(xRetNumero == 0, xRetTexto);
                // The product has not changed since that reference, so no row of it appears in any
                // table of the answer.
                Assert.DoesNotContain(Sync.Ler(vRet).Descendants("row"), r => (string)r.Attribute("pro_idProduto") == "9101");

                // A terminal's load of changed products (TpSync 2, and the broad TpSync 1) with no customer changed carries the product.
                byte[] vArquivo = new clArquivo().RetArquivo(2, 1, 0, "2024-04-30T00:00:00", 9, 3);
                // RetArquivo returns null when it fails, so a non-null result is the success
                // check.
                Assert.NotNull(vArquivo);
                Assert.Contains(Sync.Ler(vArquivo).Element("tbProdutoDados").Elements(), r => (string)r.Attribute("pro_idProduto") == "9101");
                Assert.NotNull(new clArquivo().RetArquivo(1, 1, 0, "2024-04-30T00:00:00", 9, 3));

                // Under xVersaoProsuper 5 (paged), the full load of a store with no products answers without them.
                Sync.Executar(clDatabase.StringConexao, "DELETE FROM ESTOQ009");
                // config.xml is kept in memory so it can be written back unchanged.
                string vConfig = Funcoes.CurrentDirectory + "config.xml", vEntregue = File.ReadAllText(vConfig);
                // The Replace depends on the exact text "<xVersaoProsuper>4<" in the shipped file.
                // If that text is absent, nothing changes and the call runs under the shipped
                // version.
                File.WriteAllText(vConfig, vEntregue.Replace("<xVersaoProsuper>4<", "<xVersaoProsuper>5<"));
                try
                {
                    vRet = vSync.V2.retCadastros(Parametros(new XElement("TpArquivo", 1), new XElement("ChaveCaixa", Guid.NewGuid()), new XElement("TpSync", 0)), Senha, out xRetNumero, out xRetTexto);
                }
                finally
                {
                    // The finally restores the shipped file even if the call throws, so later
                    // tests read the shipped version.
                    File.WriteAllText(vConfig, vEntregue);
                }
                Assert.True(xRetNumero == 0, xRetTexto);
                // With ESTOQ009 emptied, the element is missing altogether, not present and empty.
                Assert.Null(Sync.Ler(vRet).Element("tbProdutoDados"));
            }
        }

        [Fact]
        public void RetProdutoEstoqueERetEmpresa_DaLojaDoDominio()
        {
            // Adds a barcode row to the PROSAURU table in the store's LOJA0009 folder, alongside
            // the product and barcode rows.
            using (Sync vSync = Preparar("DELETE FROM ESTOQ009 WHERE TQCODIGO LIKE 'HC%'", "DELETE FROM ESCODBAR WHERE CBCODIGO LIKE 'HC%'", Produto, CodigoBarras,
                @"DELETE FROM \LOJA0009\PROSAURU WHERE SRID = 9101", @"INSERT INTO \LOJA0009\PROSAURU (SRID, SRCODBAR, SRDATA, SRHORA, SRSTATUS) VALUES (9101, '7899101000011', DATE(2024,5,1), '10:00:00', 1)"))
            {
                // The product is looked up by barcode in the given store.
                byte[] vRet = vSync.V2.retProdutoEstoque(Parametros(new XElement("IdLoja", 9), new XElement("CodProduto", "7899101000011")), Senha, out int xRetNumero, out string xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                // Exactly one EstoqueLoja element answers for the store.
                XElement vEstoque = Assert.Single(Sync.Ler(vRet).Elements("EstoqueLoja"));
                Assert.Equal("9", (string)vEstoque.Attribute("idLoja"));
                Assert.Equal("CAFE HC 500G", (string)vEstoque.Attribute("pro_descProduto"));
                // qSaldo is TQSALDO and pVenda is TQPREVEN written with a dot. fant carries EMNOME
                // ("LOJA HC"), not EMFANTASIA.
                Assert.Equal("14", (string)vEstoque.Attribute("qSaldo"));
                Assert.Equal("21.9", (string)vEstoque.Attribute("pVenda"));
                Assert.Equal("LOJA HC", (string)vEstoque.Attribute("fant"));

                // With xVersaoProsuper 1 in config.xml the stock-only query answers: store and balance.
                string vConfig = Funcoes.CurrentDirectory + "config.xml", vEntregue = File.ReadAllText(vConfig);
                // Same pattern as the full-load test: the edit only takes effect if the shipped
                // file holds version 4.
                File.WriteAllText(vConfig, vEntregue.Replace("<xVersaoProsuper>4<", "<xVersaoProsuper>1<"));
                try
                {
                    vRet = vSync.V2.retProdutoEstoque(Parametros(new XElement("IdLoja", 9), new XElement("CodProduto", "7899101000011")), Senha, out xRetNumero, out xRetTexto);
                }
                finally
                {
                    File.WriteAllText(vConfig, vEntregue);
                }
                Assert.True(xRetNumero == 0, xRetTexto);
                // Under version 1 only the balance is checked, and it matches the earlier answer.
                Assert.Equal("14", (string)Assert.Single(Sync.Ler(vRet).Elements("EstoqueLoja")).Attribute("qSaldo"));

                // retEmpresa needs no parameter beyond the domain.
                vRet = vSync.V2.retEmpresa(Parametros(), Senha, out xRetNumero, out xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                XElement vEmpresa = Sync.Ler(vRet);
                // The root attributes come from EMPRESA 9: code, name and CRT as inserted by
                // Preparar.
                Assert.Equal("9", (string)vEmpresa.Attribute("emp_codigo"));
                Assert.Equal("LOJA HC", (string)vEmpresa.Attribute("emp_nome"));
                Assert.Equal("3", (string)vEmpresa.Attribute("emp_crt"));
                // The per-company rows are matched by document number, and fantasia comes from
                // EMFANTASIA.
                Assert.Equal("HC FANTASIA", (string)Assert.Single(vEmpresa.Elements("row"), r => (string)r.Attribute("emp_cgc") == Dominio).Attribute("emp_fantasia"));
            }
        }

        [Fact]
        public void EvProcessarFidelidade_AutorizaGravaEMoveSaldo_CartaoDesconhecidoRecusado_EPendencias()
        {
            // Clears store 9's loyalty rows and adds receivable 9101-H of 40, open ('ABE'), for
            // customer 9101.
            using (Sync vSync = Preparar("DELETE FROM COFIDELI WHERE LOJA = 9",
                "INSERT INTO COCADREC (CONUMDOC, COCLIENT, COEMPRES, CODTDCTO, CODTVCTO, COVALOR, COCOMPLE, COSTATUS) VALUES ('9101-H', '9101', '9', DATE(2030,1,5), DATE(2030,2,5), 40, 'COMPRA HC', 'ABE')"))
            {
                Guid vIdTef = Guid.NewGuid();
                Guid vIdMov = Guid.NewGuid();
                // idtef becomes COFIDELI.ID and idmov becomes IDVENDA. The amount is sent as text
                // with a dot.
                byte[] vRet = vSync.V2.evProcessarFidelidade(Parametros(new XElement("idtef", vIdTef), new XElement("idmov", vIdMov), new XElement("idcaixa", 7), new XElement("nnf", 123),
                    new XElement("numcartao", Cpf), new XElement("vsolicitado", "12.50"), new XElement("idusuario", 1), new XElement("indstatus", 0)), Senha, out int xRetNumero, out string xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                XElement vAutorizacao = Sync.Ler(vRet).Element("root");
                Assert.Equal("9101", (string)vAutorizacao.Element("idCliente"));
                // Available balance after the purchase: 500 − (50 + 12.50) = 437.50. The open
                // receivable is not subtracted.
                Assert.Equal(437.50m, Converte.CDecimal((string)vAutorizacao.Element("saldoDisp")));
                DataRow vFidelidade = Assert.Single(Sync.Linhas(clDatabase.StringConexao, "SELECT IDVENDA, LOJA, CAIXA, CUPOM, CARTAO, VALOR FROM COFIDELI WHERE ID = ?", vIdTef.ToString()));
                Assert.Equal(vIdMov.ToString(), Converte.CString(vFidelidade["IDVENDA"]).Trim());
                // LOJA comes from the domain's store, CAIXA from idcaixa, CUPOM from nnf and VALOR
                // from vsolicitado.
                Assert.Equal(new[] { 9m, 7m, 123m, 12.50m }, new[] { "LOJA", "CAIXA", "CUPOM", "VALOR" }.Select(c => Converte.CDecimal(vFidelidade[c])));
                // The authorized amount is added to the balance: 50 + 12.50 = 62.50.
                Assert.Equal(62.50m, Converte.CDecimal(Sync.Linhas(clDatabase.StringConexao, "SELECT CLSALDO FROM CCCLIENT WHERE CLID = 9101")[0][0]));

                Guid vIdTefDesconhecido = Guid.NewGuid();
                // A card number that matches no CLCPF, and no idmov.
                vRet = vSync.V2.evProcessarFidelidade(Parametros(new XElement("idtef", vIdTefDesconhecido), new XElement("idcaixa", 7), new XElement("numcartao", "91919191999"),
                    new XElement("vsolicitado", "5.00"), new XElement("indstatus", 0)), Senha, out xRetNumero, out xRetTexto);

                // The refusal returns null and code 1, writes no loyalty row and leaves the
                // balance at 62.50.
                Assert.Null(vRet);
                Assert.Equal(1, xRetNumero);
                Assert.Equal("Cliente não encontrado!", xRetTexto);
                Assert.Empty(Sync.Linhas(clDatabase.StringConexao, "SELECT ID FROM COFIDELI WHERE ID = ?", vIdTefDesconhecido.ToString()));
                Assert.Equal(62.50m, Converte.CDecimal(Sync.Linhas(clDatabase.StringConexao, "SELECT CLSALDO FROM CCCLIENT WHERE CLID = 9101")[0][0]));

                // The date window covers the receivable's dates.
                vRet = vSync.V2.retFidelidadePendente(Parametros(new XElement("IdCliente", 9101), new XElement("NumCartao", Cpf), new XElement("DInicial", "2030-01-01"),
                    new XElement("DFinal", "2030-12-31")), Senha, out xRetNumero, out xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                XElement vPendente = Sync.Ler(vRet);
                // The current available balance is written with two decimals.
                Assert.Equal("437.50", (string)vPendente.Element("cad_saldoAtual"));
                XElement vConta = Assert.Single(vPendente.Element("cad_transacoes").Elements("retFinDados"));
                Assert.Equal("9101-H", (string)vConta.Attribute("numDoc"));
                // The last group of the id is the number part of CONUMDOC, zero-padded to 12
                // digits. The payment test shows this with 9102-H, which gives …9102 while the
                // customer is still 9101.
                Assert.Equal("00000000-0000-0000-0102-000000009101", (string)vConta.Attribute("idFin"));
                // Nothing has been paid, so the whole 40 remains.
                Assert.Equal("40.00", (string)vConta.Attribute("vRestante"));
            }
        }

        [Fact]
        public void EvSalvarPagamentoFinanceiro_BaixaAConta_ValorDiferenteRecusado()
        {
            using (Sync vSync = Preparar(
                "INSERT INTO COCADREC (CONUMDOC, COCLIENT, COEMPRES, CODTDCTO, CODTVCTO, COVALOR, COCOMPLE, COSTATUS) VALUES ('9102-H', '9101', '9', DATE(2030,1,5), DATE(2030,2,5), 40, 'COMPRA HC', 'ABE')"))
            {
                // The receivable is addressed by the same id form that retFidelidadePendente
                // returns.
                XElement vDups = new XElement("dups", new XElement("dup", new XElement("id", "00000000-0000-0000-0102-000000009102")));
                // 39.99 is one cent below the receivable's value.
                byte[] vRet = vSync.V2.evSalvarPagamentoFinanceiro(Parametros(new XElement("IdPag", 3), new XElement("DataPag", "2030-01-20T15:20:00"), new XElement("Valor", "39.99"),
                    new XElement("IdEmpresa", 9), vDups), Senha, out int xRetNumero, out string xRetTexto);

                // A value different from the receivable is refused, and the receivable stays open.
                Assert.Null(vRet);
                Assert.Equal(1, xRetNumero);
                Assert.Equal("Renegociação não disponível", xRetTexto);
                Assert.Equal("ABE", Converte.CString(Sync.Linhas(clDatabase.StringConexao, "SELECT COSTATUS FROM COCADREC WHERE CONUMDOC = '9102-H'")[0][0]).Trim());

                // With the exact value, 40.00, the payment is accepted.
                vRet = vSync.V2.evSalvarPagamentoFinanceiro(Parametros(new XElement("IdPag", 3), new XElement("DataPag", "2030-01-20T15:20:00"), new XElement("Valor", "40.00"),
                    new XElement("IdEmpresa", 9), vDups), Senha, out xRetNumero, out xRetTexto);

                Assert.True(xRetNumero == 0, xRetTexto);
                // The answer carries the new payment's id, which must parse as a Guid.
                Assert.NotNull(Converte.CGuid((string)Sync.Ler(vRet).Element("idFinPag")));
                DataRow vConta = Sync.Linhas(clDatabase.StringConexao, "SELECT COSTATUS, COVALPAG, CODTPGTO, COHORBAI, COEMPBAI, COFPPAGO FROM COCADREC WHERE CONUMDOC = '9102-H'")[0];
                // The receivable is closed: status PAG and paid value 40.
                Assert.Equal("PAG", Converte.CString(vConta["COSTATUS"]).Trim());
                Assert.Equal(40m, Converte.CDecimal(vConta["COVALPAG"]));
                // DataPag is split: the date goes to CODTPGTO and the time to COHORBAI.
                Assert.Equal(new DateTime(2030, 1, 20), Converte.CDate(vConta["CODTPGTO"], false));
                Assert.Equal("15:20:00", Converte.CString(vConta["COHORBAI"]).Trim());
                // COEMPBAI takes IdEmpresa and COFPPAGO takes IdPag.
                Assert.Equal(new[] { "9", "3" }, new[] { "COEMPBAI", "COFPPAGO" }.Select(c => Converte.CString(vConta[c]).Trim()));
                // The paid value comes off the customer's balance: 50 - 40.
                Assert.Equal(10m, Converte.CDecimal(Sync.Linhas(clDatabase.StringConexao, "SELECT CLSALDO FROM CCCLIENT WHERE CLID = 9101")[0][0]));
            }
        }
    }
}
