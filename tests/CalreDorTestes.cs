/*
 * Checks four parts of the service side by round trips. config.xml is written by
 * clDatabase.Registro_SalvarXml and read back into clDatabase's static fields. The login and group
 * JSON files are saved and read through Util. The version 2 sync service refuses a wrong password.
 * clTef turns a TEF return file into a COTEFTRAN row. The config test keeps the delivered
 * config.xml text and writes it back in finally, so a failing assertion still leaves the file in
 * place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CalreDor;
using CalreDor.Code;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>001: config.xml written by the configuration tool and read by the service, the tool's JSON settings, the sync service's answers.</summary>
    [Collection("Configuracoes")]
    public class CalreDorTestes
    {
        [Fact]
        public void ConfigXml_SalvoPelaFerramenta_ELidoPeloServico()
        {
            string xArq = Funcoes.CurrentDirectory + "config.xml";
            string xEntregue = File.ReadAllText(xArq);
            try
            {
                clDatabase vDb = new clDatabase();
                // The folder, sync URL and terminal URL are followed by positional flags and
                // numbers. The assertions below show which of them come back as SyncService,
                // SyncPedido, VersaoSync, VersaoProsuper, PuxarPedido and ConsultaSaldoCliente,
                // and that the null comes back as Credenciais.
                vDb.Registro_SalvarXml("/dados/erp", "HTTP://127.0.0.1:8733/SyncService", "http://127.0.0.1:8734/Terminal", true, false, false, 2, 4, 7,
                    0, 0, 1, null, false, 1, 0, 0, true, false);
                Assert.Equal(0, vDb.RetNumero);

                clDatabase vLido = new clDatabase();
                vLido.Registro_VerificaXml();
                Assert.Equal(0, vLido.RetNumero);
                Assert.Equal("/dados/erp", clDatabase.CaminhoServidor);
                Assert.Equal("http://127.0.0.1:8733/syncservice", clDatabase.UrlSync);
                Assert.True(clDatabase.SyncService);
                Assert.False(clDatabase.SyncPedido);
                Assert.Equal(2, clDatabase.VersaoSync);
                Assert.Equal(4, clDatabase.VersaoProsuper);
                Assert.Equal(1, clDatabase.PuxarPedido);
                Assert.True(clDatabase.ConsultaSaldoCliente);
                Assert.Null(clDatabase.Credenciais);
                Assert.True(Util.GetConfig());

                // Without config.xml, the read reports return number 1 and Util.GetConfig turns
                // false. The finally block puts the file back for later tests.
                File.Delete(xArq);
                vLido.Registro_VerificaXml();
                Assert.Equal(1, vLido.RetNumero);
                Assert.False(Util.GetConfig());
            }
            finally
            {
                File.WriteAllText(xArq, xEntregue);
            }
        }

        [Fact]
        public void JsonConfiguracao_GravaELeUsuariosEGrupos()
        {
            using (new Sync())
            {
                var vConfig = new CadastroConfig
                {
                    Cadastros = new Cadastros
                    {
                        TbCadastroLogins = new TbCadastroLogins { Row = new List<TbCadastroLoginsRow> { new TbCadastroLoginsRow { CadIdLogin = 5, CadLogin = "caixa1", CadSenha = "123", CadIdGrupoPermissao = 2 } } }
                    }
                };
                Util.SalvarJsonConfiguracao(vConfig);
                // The id 5 is written as the JSON string "5" and still reads back below as the
                // number 5.
                Assert.Contains("\"5\"", File.ReadAllText(Funcoes.CurrentDirectory + "\\Configuracoes\\arqConfig.json"));

                CadastroConfig vLido = Util.LerJsonConfiguracao();
                Assert.Equal("caixa1", vLido.Cadastros.TbCadastroLogins.Row[0].CadLogin);
                Assert.Equal(5, vLido.Cadastros.TbCadastroLogins.Row[0].CadIdLogin);
                Assert.Equal(2, vLido.Cadastros.TbCadastroLogins.Row[0].CadIdGrupoPermissao);

                var vGrupos = new CadastroGrupoConfig { CadastrosGrupos = new CadastrosGrupos { TbCadastroGrupo = new TbCadastroGrupos { Row = new List<TbCadastroGruposRow> { new TbCadastroGruposRow { CadIdGrupo = 2, CadDescGrupo = "Gerentes" } } } } };
                Util.SalvarJsonConfiguracaoGrupo(vGrupos);
                Assert.Equal("Gerentes", Util.LerJsonConfiguracaoGrupo().CadastrosGrupos.TbCadastroGrupo.Row[0].CadDescGrupo);

                // A file that is not valid JSON makes the group reader return null rather than
                // throw.
                File.WriteAllText(Funcoes.CurrentDirectory + "\\Configuracoes\\arqGruposConfig.json", "{ quebrado");
                Assert.Null(Util.LerJsonConfiguracaoGrupo());
            }
        }

        [Fact]
        public void SyncServiceV2_StatusESenhaInvalida()
        {
            var vServico = new ProsuperSyncV2.SyncService();
            Assert.Equal(1, vServico.retStatusServico());
            Assert.Equal(1, vServico.RetornaStatusServico());

            // The parameters go in as UTF-8 XML compressed by Zip.ComprimirArquivo. With a wrong
            // password, the service answers with no bytes, return number 1 and the fixed message.
            byte[] vParametros = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes("<root><Dominio>12345678000199</Dominio><IdLoja>1</IdLoja><CodProduto>789</CodProduto></root>"));
            byte[] vRet = vServico.retProdutoEstoque(vParametros, "senha errada", out int xRetNumero, out string xRetTexto);

            Assert.Null(vRet);
            Assert.Equal(1, xRetNumero);
            Assert.Equal("Senha de Consumo de WS Inválida", xRetTexto);

            // Three bytes that are not a compressed payload also come back as no result and return
            // number 1. The message is not checked.
            vRet = vServico.retProdutoEstoque(new byte[] { 1, 2, 3 }, "x", out xRetNumero, out xRetTexto);
            Assert.Null(vRet);
            Assert.Equal(1, xRetNumero);
        }

        [Fact]
        public void Tef_ArquivoDeRetorno_PreencheCOTEFTRAN()
        {
            // Each line is a key such as 003-000, then " = " and the value. The assertions trace
            // them: 1050 becomes VALTOT 10.50, F becomes TPPESSOA PF, and 0 under 009-000 becomes
            // DESCSTA APROVADA. 9876 is left-padded with zeros to twelve digits, 05012024 becomes
            // 01/05/2024, and 143005 becomes 14:30:05.
            string[] vLinhas =
            {
                "000-000 = CRT", "001-000 = 123", "003-000 = 1050", "004-000 = 0", "006-000 = F", "007-000 = 12345678909",
                "009-000 = 0", "010-000 = rede", "011-000 = 20", "012-000 = 9876", "013-000 = 4455", "017-000 = 1",
                "018-000 = 3", "022-000 = 05012024", "023-000 = 143005", "040-000 = VISA", "999-999 = 0"
            };
            Guid vIdTef = Guid.NewGuid();

            var vTef = new CalreDor.Classes.clTef();
            System.Data.DataTable vDt = vTef.Registro_TratarArqRetornoTef(vLinhas, vIdTef, null, 7, "55");

            Assert.Equal(0, vTef.RetNumero);
            System.Data.DataRow vLinha = Assert.Single(vDt.Rows.Cast<System.Data.DataRow>());
            Assert.Equal(vIdTef.ToString(), vLinha["IDTEF"]);
            // The company number 7 passed in comes back right-aligned in three characters.
            // Lower-case values such as rede come back upper-cased.
            Assert.Equal("  7", vLinha["EMPRESA"]);
            Assert.Equal("CRT", vLinha["HEADER"]);
            Assert.Equal(10.50m, Convert.ToDecimal(vLinha["VALTOT"]));
            Assert.Equal("REAL", vLinha["MOEDA"]);
            Assert.Equal("PF", vLinha["TPPESSOA"]);
            Assert.Equal("APROVADA", vLinha["DESCSTA"]);
            Assert.Equal("REDE", vLinha["NMREDE"]);
            Assert.Equal("20", vLinha["TPTRANS"]);
            Assert.Equal("000000009876", vLinha["NRNSU"]);
            Assert.Equal(4455, Convert.ToInt32(vLinha["CODAUT"]));
            Assert.Equal("ADMIN", vLinha["DESCPARCE"]);
            Assert.Equal(3, Convert.ToInt32(vLinha["QNTPARCE"]));
            Assert.Equal("01/05/2024", vLinha["DTTRANS"]);
            Assert.Equal("14:30:05", vLinha["HRTRANS"]);
            Assert.Equal("VISA", vLinha["NMADMIN"]);
            // No line here carries a key for NRNSUCAN, so that column stays DBNull.
            Assert.Equal(DBNull.Value, vLinha["NRNSUCAN"]);
        }
    }
}
