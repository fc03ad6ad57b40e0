using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CalreDor;
using Xunit;
using Zenlenex_Framework.Util;

namespace Testes
{
    /// <summary>
    /// The sync service as Service1 hosts it: the shipped config.xml read by clDatabase, the DBF
    /// templates put in place by stubs/VfpPg/pg.sh dbfs, parameters zipped as a till sends them.
    /// Dispose removes what the jobs wrote into the program and working folders (the till and
    /// server DBF copies, cupom folders, logs), so the build output stays as it was.
    /// </summary>
    internal sealed class Sync : IDisposable
    {
        public const string Dominio = "12345678000199";
        public readonly ProsuperSyncV2.SyncService V2 = new ProsuperSyncV2.SyncService();
        public readonly string Senha = new clPropriedades().Registro_SenhaWS(Dominio, -1);
        readonly string[] xPastas = { Funcoes.CurrentDirectory, Directory.GetCurrentDirectory() };
        readonly string[] xAntes;

        public Sync()
        {
            xAntes = xPastas.SelectMany(Directory.GetFileSystemEntries).ToArray();
            clDatabase vDb = new clDatabase();
            vDb.Registro_VerificaXml();
            Assert.True(vDb.RetNumero == 0, vDb.RetTexto);
            // The domain's company: every sync call checks its password against it.
            Executar(clDatabase.StringConexao, "INSERT INTO EMPRESA (EMCODIGO, EMCGC, EMNOME, EMCRT) SELECT '7', ?, 'LOJA HV', 1 WHERE NOT EXISTS (SELECT 1 FROM EMPRESA WHERE ALLTRIM(EMCGC) = ?)",
                Dominio, Dominio);
            ServicoTestes.PrepararDbfs(Funcoes.CurrentDirectory);
        }

        /// <summary>The zipped &lt;root&gt; of a V2 call, Dominio first.</summary>
        public static byte[] Parametros(params object[] xFilhos) => ParametrosDominio(Dominio, xFilhos);

        /// <summary>The zipped &lt;root&gt; of a V2 call under another domain, xDominio first.</summary>
        public static byte[] ParametrosDominio(string xDominio, params object[] xFilhos) =>
            Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(new XElement("root", new XElement("Dominio", xDominio), xFilhos).ToString()));

        /// <summary>Runs a statement on xStringConexao, xParametros the values of its "?" in order.</summary>
        internal static void Executar(string xStringConexao, string xSql, params object[] xParametros)
        {
            ConexaoOle vConn = new ConexaoOle { StringConexao = xStringConexao };
            vConn.ExecutaSqlOledb(xSql, xParametros);
            Assert.True(vConn.RetNumero == 0, vConn.RetTexto);
        }

        /// <summary>The rows a query on xStringConexao reads, xParametros the values of its "?" in order.</summary>
        internal static DataRow[] Linhas(string xStringConexao, string xSql, params object[] xParametros)
        {
            ConexaoOle vConn = new ConexaoOle { StringConexao = xStringConexao };
            DataTable vDt = vConn.OleDataTable(xSql, xParametros);
            Assert.True(vDt != null, vConn.RetTexto);
            return vDt.Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>A zipped answer read back.</summary>
        public static XElement Ler(byte[] xResposta) => XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xResposta)).TrimStart('\uFEFF'));

        public void Dispose()
        {
            foreach (string xNovo in xPastas.SelectMany(Directory.GetFileSystemEntries).Except(xAntes))
            {
                if (Directory.Exists(xNovo)) Directory.Delete(xNovo, true); else File.Delete(xNovo);
            }
        }
    }
}
