/*
 * Runs three end-to-end jobs against the ERP's tables. Each test first deletes and then re-inserts
 * its own fixed rows through Sync.Executar. It then calls a terminal or stock class and checks the
 * columns it returns. The constructor sets the static clDatabase fields that every test reads. The
 * shared "Configuracoes" collection keeps xUnit from running these tests alongside others that
 * change the same static state.
 */
using System.Data;
using System.Linq;
using CalreDor;
using TelriZo.TerminalServer.Classe.code;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>Jobs over the ERP's Visual FoxPro tables, on the PostgreSQL stand-in (stubs/VfpPg, started by .ci/run).</summary>
    [Collection("Configuracoes")]
    public class BancoTestes
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so these static settings are set again before
        /// every test. Fantasia reappears as the fant column in Estoque_PorCodigoDeBarras.
        /// </summary>
        public BancoTestes()
        {
            clDatabase.CaminhoServidor = @"C:\Prosuper\Dados";
            clDatabase.PuxarPedido = 0;
            clDatabase.VersaoProsuper = 4;
            clDatabase.Empresa = 99;
            clDatabase.Fantasia = "LOJA TESTE";
        }

        [Fact]
        public void PedidoDoErp_LocalizaItensEConfirma()
        {
            // Deleting before inserting lets the test run again on a database a previous run left
            // filled. The order id 1000042 and client 4242 tie the order, its item and the
            // client's CPF together.
            foreach (string xSql in new[] { "DELETE FROM FAPEDIDO WHERE PENUMERO = '1000042'", "DELETE FROM FAITEPED WHERE ITPEDIDO = '1000042'", "DELETE FROM CCCLIENT WHERE CLCODIGO = '4242'",
                "INSERT INTO CCCLIENT (CLCODIGO, CLNOME, CLCPF) VALUES ('4242', 'MARIA TESTE', '12345678909')",
                "INSERT INTO FAPEDIDO (PENUMERO, PECLIENT, PEDATPED, PESTATUS, PEINDPDV, PEVALORAC) VALUES ('1000042', '4242', DATE(2024,3,1), '2', 0, 31.5)",
                "INSERT INTO FAITEPED (ITPEDIDO, ITCODBAR, ITDESCRI, ITGRADE, ITUNIDAD, ITVALUNI, ITQTDPED, ITCONDIC, ITSTATUS) VALUES ('1000042', '789100', 'CAFE', '500G', 'UN', 10.5, 3, 'N', 3)" })
                Sync.Executar(clDatabase.StringConexao, xSql);
            var vTerminal = new CalreDor.Terminal();

            DataTable vPedido = vTerminal.LocalizarPedido("caixa", 1000042, out string xRetTexto, out int xRetNumero);
            Assert.Equal(0, xRetNumero);
            DataRow vLinha = Assert.Single(vPedido.Rows.Cast<DataRow>());
            Assert.Equal("12345678909", vLinha["ped_docCliente"]);
            // 31.5 matches both PEVALORAC and the single item's unit price of 10.5 times its
            // quantity of 3.
            Assert.Equal(31.5m, Converte.CDecimal(vLinha["ped_vProd"]));

            DataTable vItens = vTerminal.LocalizarPedidoItens("caixa", 1000042, 0, 0, out xRetTexto, out xRetNumero);
            DataRow vItem = Assert.Single(vItens.Rows.Cast<DataRow>());
            Assert.Equal("789100", vItem["ped_codProduto"]);
            // The description is ITDESCRI and ITGRADE joined by one space.
            Assert.Equal("CAFE 500G", vItem["ped_descProduto"]);
            Assert.Equal(31.5m, Converte.CDecimal(vItem["ped_vProd"]));

            Assert.True(vTerminal.PedidoConfirmar("caixa", 1000042, out xRetTexto, out xRetNumero), xRetTexto);
            // A confirmed order (PEINDPDV 1) is no longer offered to the tills.
            Assert.Null(vTerminal.LocalizarPedido("caixa", 1000042, out xRetTexto, out xRetNumero));
            // The message text is compared exactly, so any change to its wording fails this
            // assertion.
            Assert.Equal("Nenhum Pedido encontrado com esse Numero", xRetTexto);
        }

        [Fact]
        public void Estoque_PorCodigoDeBarras()
        {
            // ESCODBAR links barcode 7891234 to stock code E77, while the query below is given
            // only the barcode.
            foreach (string xSql in new[] { "DELETE FROM ESTOQUE WHERE TQCODIGO = 'E77'", "DELETE FROM ESCODBAR WHERE CBCODIGO = 'E77'",
                "INSERT INTO ESTOQUE (TQID, TQCODIGO, TQDESCRI, TQGRADE, TQSALDO, TQPREVEN, TQPRECUS, TQATIVO) VALUES (77, 'E77', 'ARROZ', '5KG', 12, 25.9, 18, 'S')",
                "INSERT INTO ESCODBAR (CBCODBAR, CBCODIGO, CBDESCRI, CBGRADE) VALUES ('7891234', 'E77', 'ARROZ', '5KG')" })
                Sync.Executar(clDatabase.StringConexao, xSql);

            var vEstoque = new CalreDor.Classes.clEstoque();
            DataTable vDt = vEstoque.Consulta_RetProdutoEstoque("7891234", 0);

            Assert.Equal(0, vEstoque.RetNumero);
            DataRow vLinha = Assert.Single(vDt.Rows.Cast<DataRow>());
            Assert.Equal(12m, Converte.CDecimal(vLinha["qSaldo"]));
            Assert.Equal(25.9m, Converte.CDecimal(vLinha["pVenda"]));
            // As with order items, the product's description and grade come back joined by one
            // space.
            Assert.Equal("ARROZ 5KG", vLinha["pDescr"]);
            Assert.Equal("LOJA TESTE", vLinha["fant"]);
        }

        [Fact]
        public void ClienteDoTerminal_PeloSqlDoTerminalServer()
        {
            Sync.Executar(clDatabase.StringConexao, "DELETE FROM CCCLIENT WHERE CLCODIGO = '4343'");
            Sync.Executar(clDatabase.StringConexao, "INSERT INTO CCCLIENT (CLCODIGO, CLNOME, CLCPF, CLENDERECO, CLNUMERO, CLBAIRRO, CLCIDADE, CLESTADO, CLCEP, CLTEL1) VALUES ('4343', 'JOAO DA SILVA', '98765432100', 'RUA A', '12', 'CENTRO', 'LINS', 'SP', '16400000', '1199')");
            // The Terminal Server's settings are read from TerminalServer.xml before its Terminal
            // is built.
            ConfigServer.LerArqXml(Funcoes.CurrentDirectory + "TerminalServer.xml");
            var vTerminal = new TelriZo.TerminalServer.Classe.servicos.Terminal();

            DataTable vDt = vTerminal.LocalizarCliente("caixa", "98765432100", "", "", "", out string xRetTexto, out int xRetNumero);

            Assert.Equal(0, xRetNumero);
            DataRow vLinha = Assert.Single(vDt.Rows.Cast<DataRow>());
            Assert.Equal("JOAO DA SILVA", vLinha["cli_xNome"]);
            Assert.Equal("RUA A", vLinha["cli_endereco"]);
            // PedidoSalvarCliente splits this into street|number|complement|district|city|city code|UF|CEP.
            Assert.Equal("RUA A|12||CENTRO|LINS||SP|16400000", vLinha["cli_enderecoFormatado"]);

            // With every search field empty, the lookup returns no table and sets the return
            // number to 1.
            Assert.Null(vTerminal.LocalizarCliente("caixa", "", "", "", "", out xRetTexto, out xRetNumero));
            Assert.Equal(1, xRetNumero);
        }
    }
}
