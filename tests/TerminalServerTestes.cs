/*
 * xUnit tests that write a TerminalServer.xml into a fresh temporary folder, load it with
 * ConfigServer.LerArqXml and check the values then exposed by the static
 * Configuracoes.CfgTerminal. Two further tests feed printer strings to
 * DBTerminal.RetornaConfigImpressora and check the parsed list. Because the loaded settings live
 * in static state, the class joins the "Configuracoes" collection, so xUnit does not run it in
 * parallel with other tests in that collection.
 */
using System;
using System.IO;
using TelriZo.TerminalServer.Classe.code;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>003: settings read from TerminalServer.xml and the printer list the printing jobs use.</summary>
    [Collection("Configuracoes")]
    public class TerminalServerTestes
    {
        /// <summary>
        /// Creates the folder if needed and wraps the given columns in the sql/config elements the
        /// reader expects, returning the file path to pass to LerArqXml.
        /// </summary>
        internal static string EscreverTerminalServer(string xPasta, string xConfig)
        {
            Directory.CreateDirectory(xPasta);
            string xArq = Path.Combine(xPasta, "TerminalServer.xml");
            File.WriteAllText(xArq, "<sql><config>" + xConfig + "</config></sql>");
            return xArq;
        }

        /// <summary>
        /// Paired columns hold two values separated by '|': "1|100" in cfgmesamin yields table
        /// minimum 1 and comanda minimum 100.
        /// </summary>
        internal const string ConfigCompleta =
            "<cfgpgarcon>10.5</cfgpgarcon><cfgcouvert>7</cfgcouvert><cfgmesamin>1|100</cfgmesamin><cfgmesamax>50|9999</cfgmesamax>" +
            "<cfgconexao>Server=127.0.0.1;Database=dbcliente;User Id=u;Password=p</cfgconexao><cfgcodbal>5</cfgcodbal><cfgdominio>12345678000199</cfgdominio>" +
            "<cfglocalbkp></cfglocalbkp><cfgidloja>3</cfgidloja><cfgimpsetor>1</cfgimpsetor><cfgprefixo>0777</cfgprefixo><cfgprefixoPedido>1</cfgprefixoPedido>" +
            "<tconfirmacaoautomatica>4</tconfirmacaoautomatica><cfTpServidorPdv>2</cfTpServidorPdv><cfgminutosinativo>15</cfgminutosinativo>" +
            "<cfgurl>http://127.0.0.1:8081/Terminal</cfgurl><cfgbeepsetor>1</cfgbeepsetor><caminhocatracaadvances></caminhocatracaadvances>" +
            "<casasqtde>2</casasqtde><sqlusuarios>SELECT 1</sqlusuarios><sqlclientes></sqlclientes><sqlcategoria></sqlcategoria><sqlsubcategoria></sqlsubcategoria>" +
            "<sqlprodutos></sqlprodutos><cabecalhoimpressao>CASA</cabecalhoimpressao><rodapeimpressao></rodapeimpressao><cabecalhosetor></cabecalhosetor><rodapesetor></rodapesetor>";

        [Fact]
        public void LerArqXml_CarregaConfiguracoesDoTerminal()
        {
            // A GUID in "N" format gives each run its own folder, so files from other runs are
            // never read.
            string xArq = EscreverTerminalServer(Path.Combine(Path.GetTempPath(), "ts_" + Guid.NewGuid().ToString("N")), ConfigCompleta);

            ConfigServer.LerArqXml(xArq);
            // Read right after loading, since LerArqXml stores its result in this static property
            // rather than returning it.
            ConfigServer cfg = Configuracoes.CfgTerminal;

            Assert.Equal(10.5m, cfg.CfgPGarcon);
            Assert.Equal(7m, cfg.CfgCouvert);
            Assert.Equal(1, cfg.CfgMesaMin);
            Assert.Equal(50, cfg.CfgMesaMax);
            // Comanda limits come from the second half of each pair and are compared as ulong: 100
            // from "1|100" and 9999 from "50|9999".
            Assert.Equal(100UL, cfg.CfgComandaMin);
            Assert.Equal(9999UL, cfg.CfgComandaMax);
            Assert.Equal("0777", cfg.CfgPrefixo);
            Assert.True(cfg.CfgPrefixoPedido);
            // The value 2 in cfTpServidorPdv maps to the WCF member.
            Assert.Equal(ConfigServer.TpServidor.WCF, cfg.CfgTpServidorPDV);
            Assert.Equal(3, cfg.CfgIdLoja);
            Assert.Equal("http://127.0.0.1:8081/Terminal", cfg.CfgUrl);
            Assert.Equal("SELECT 1", cfg.SqlUsuarios);
            Assert.Equal(2, cfg.CfgCasasQtde);
            // Optional columns that are absent keep their defaults.
            Assert.Equal(2, cfg.CfgCasasValor);
            Assert.Equal(90, cfg.CfgDiasBackupOrcamento);
            // The local database reuses only the client connection's server.
            Assert.Contains("Data Source=127.0.0.1", cfg.StringConexaoLocal);
            Assert.Contains("dbsaurus_sync", cfg.StringConexaoLocal);
            // An empty backup folder falls back to the program's folder.
            Assert.Equal(Funcoes.CurrentDirectory + "Backup", cfg.CfgLocalBackup);
        }

        [Fact]
        public void LerArqXml_ColunaObrigatoriaAusente_ParaNoPontoEMantemOQueLeu()
        {
            // Dropping this mandatory column makes reading stop there: cfgpgarcon, read earlier,
            // keeps 10.5, while CfgCodBal and CfgPrefixo, which cfgcodbal comes before or with,
            // keep defaults 4 and "0999" instead of 5 and "0777".
            string xSemCodBal = ConfigCompleta.Replace("<cfgcodbal>5</cfgcodbal>", "");
            string xArq = EscreverTerminalServer(Path.Combine(Path.GetTempPath(), "ts_" + Guid.NewGuid().ToString("N")), xSemCodBal);

            ConfigServer.LerArqXml(xArq);
            ConfigServer cfg = Configuracoes.CfgTerminal;

            Assert.Equal(10.5m, cfg.CfgPGarcon);
            Assert.Equal(4, cfg.CfgCodBal);
            Assert.Equal("0999", cfg.CfgPrefixo);
        }

        [Fact]
        public void RetornaConfigImpressora_LeVariasImpressorasEHerdaValores()
        {
            // Entries are split on ';' and fields on '|' as path, columns, a third field, then
            // copies; COM3 gives only a path and inherits 40 columns and 2 copies from the entry
            // before it.
            var xLista = DBTerminal.RetornaConfigImpressora("LPT1|40|x|2;COM3");

            Assert.Equal(2, xLista.Count);
            Assert.Equal("LPT1", xLista[0].Caminho);
            Assert.Equal(40, xLista[0].QtdColunas);
            Assert.Equal(2, xLista[0].Vias);
            Assert.Equal("COM3", xLista[1].Caminho);
            Assert.Equal(40, xLista[1].QtdColunas);
            Assert.Equal(2, xLista[1].Vias);
        }

        [Fact]
        public void RetornaConfigImpressora_ColunasInvalidas_UsaPadrao48()
        {
            // "abc" is not a number, so columns fall back to 48; with no fourth field copies
            // default to 1, and the empty entries after ";;" add no printer.
            var xLista = DBTerminal.RetornaConfigImpressora("LPT1|abc|Texto;;");

            Assert.Single(xLista);
            Assert.Equal("LPT1", xLista[0].Caminho);
            Assert.Equal(48, xLista[0].QtdColunas);
            Assert.Equal(1, xLista[0].Vias);
        }
    }
}
