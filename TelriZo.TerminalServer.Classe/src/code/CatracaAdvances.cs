/*
 * Polls a configured folder every two seconds for XML files and writes small XML files for a
 * turnstile integration into that same folder. VerificarPastaAdvances reads the EVENTO attribute
 * of each file's ROWDATA/ROW element and dispatches on it. V opens a comanda through MicroTerminal
 * and then calls GerarIntegracaoCatracaAdvances, S files are deleted, and C and L files are left
 * alone. GerarIntegracaoCatracaAdvances looks up the order and fills a template, saving it under a
 * C_ or D_ name, so the loop later meets its own output and skips it. Both methods read the static
 * Configuracoes.CfgTerminal, which must be set before either runs.
 */
using Zenlenex_Framework.Util;
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class CatracaAdvances
    {
        /// <summary>
        /// Selects what GerarIntegracaoCatracaAdvances writes. Consumo puts EVENTO C in a C_ file
        /// and removes the D_ file. Liberacao puts EVENTO L in a D_ file and removes the C_ file.
        /// </summary>
        public enum TpIntegracao
        {
            Consumo,
            Liberacao
        }

        /// <summary>
        /// Blocks its caller indefinitely, so it needs a thread of its own. It ends normally only
        /// when the folder setting is blank or the folder does not exist.
        /// </summary>
        public static void VerificarPastaAdvances()
        {
            while (true)
            {
                // This is checked on every pass, so blanking the setting at run time ends the
                // loop. Configuracoes.CfgTerminal must already be set, because this line lies
                // outside the try.
                if (string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances)) return;
                try
                {
                    if (!Directory.Exists(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances))
                    {
                        Log.SalvarLogDia("-CatracaAdvances", "O Caminho não é válido");
                        // break leaves the while loop, not just the try, so a missing folder stops
                        // polling until the method is called again.
                        break;
                    }
                    // The whole folder is listed on each pass, so any file that is not deleted is
                    // found and logged again every two seconds.
                    var files = Directory.GetFiles(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances);
                    foreach (var file in files)
                    {
                        Log.SalvarLogDia("-CatracaAdvances", "Arquivo encontrado: " + Path.GetFileName(file));
                        // A file that is not valid XML is logged and skipped; the other files of
                        // the pass are still processed.
                        XElement xml;
                        try
                        {
                            xml = XElement.Parse(File.ReadAllText(file));
                        }
                        catch (Exception exXml)
                        {
                            Log.SalvarLogDia("-CatracaAdvances", "Erro ao ler o XML: " + exXml.Message);
                            continue;
                        }
                        // The null-conditional chain turns a missing ROWDATA, ROW or EVENTO into
                        // null instead of an exception.
                        var tpOperacao = xml.Element("ROWDATA")?.Element("ROW")?.Attribute("EVENTO")?.Value;
                        if (tpOperacao == null)
                        {
                            Log.SalvarLogDia("-CatracaAdvances", "Tipo de arquivo inválido");
                            continue;
                        }
                        switch (tpOperacao)
                        {
                            // C and L are the events GerarIntegracaoCatracaAdvances writes, so its
                            // own output files are skipped and left in place.
                            case "L":
                                continue;
                            case "C":
                                continue;
                            case "V": //abertura Comanda
                                try
                                {
                                    var comanda = "";
                                    string msg;
                                    try
                                    {
                                        // ROWDATA and ROW are known to exist from the EVENTO
                                        // lookup, so only a missing ID_COMANDA attribute throws
                                        // here. The catch turns that into a log entry and moves on
                                        // to the next file.
                                        comanda = xml.Element("ROWDATA").Element("ROW").Attribute("ID_COMANDA").Value;
                                    }
                                    catch (Exception exception)
                                    {
                                        Log.SalvarLogDia("-CatracaAdvances", "Erro ao ler o XML: " + exception.Message);
                                        continue;
                                    }
                                    if (string.IsNullOrWhiteSpace(comanda))
                                    {
                                        Log.SalvarLogDia("-CatracaAdvances", "Não foi possível ler a comanda");
                                        continue;
                                    }
                                    var micro = new MicroTerminal();
                                    // Registro_TrataDados returns the order id, with 0 taken as
                                    // failure, and its message is logged either way.
                                    var idPedido = micro.Registro_TrataDados("zenlenex", comanda, 0, Configuracoes.CfgTerminal.CfgPGarcon, Configuracoes.CfgTerminal.CfgCouvert, out msg);
                                    Log.SalvarLogDia("-CatracaAdvances", "Abertura de comanda: " + msg);
                                    // The V file is deleted only on success. On 0 it stays, and
                                    // the opening is tried again on the next pass.
                                    if (idPedido != 0)
                                    {
                                        File.Delete(file);
                                    }
                                    // Called even when idPedido is 0, in which case the order lookup is
                                    // expected to fail and only a log entry results.
                                    GerarIntegracaoCatracaAdvances(idPedido, "zenlenex", TpIntegracao.Consumo);
                                    continue;
                                }
                                catch (Exception ex)
                                {
                                    Log.SalvarLogDia("-CatracaAdvances", "Erro ao executar o processo: " + ex.Message);
                                    continue;
                                }
                            case "S":
                                try
                                {
                                    Log.SalvarLogDia("-CatracaAdvances", "Arquivo processado");
                                    // S files are logged and deleted, and nothing besides EVENTO
                                    // is read from them.
                                    File.Delete(Path.Combine(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances, file));
                                    continue;
                                }
                                catch (Exception ex)
                                {
                                    Log.SalvarLogDia("-CatracaAdvances", "Erro ao deletar o arquivo: " + ex.Message);
                                    continue;
                                }
                        }
                        // Reached only for an EVENTO other than L, C, V or S, since every case
                        // ends in continue. The file is kept.
                        Log.SalvarLogDia("-CatracaAdvances", "Tipo de arquivo inválido");
                    }
                }
                catch (Exception exception)
                {
                    // Any other failure, such as the folder listing throwing, is logged, and the
                    // loop goes on after the sleep.
                    Log.SalvarLogDia("-CatracaAdvances", "Erro: " + exception.Message);
                }
                //Espera 2 segundos
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Cria ou edita xml para Catraca em integração com Girius Advances
        /// </summary>
        /// <param name="xIdPedido">Identificador do pedido</param>
        /// <param name="xUsuario">Usuário do pedido</param>
        /// <param name="xTpIntegracao">Tipo de integração, se somente consumo, ou consumo e liberação</param>
        public static void GerarIntegracaoCatracaAdvances(int xIdPedido, string xUsuario, TpIntegracao xTpIntegracao)
        {
            // Without a folder setting, nothing is written and the order is not looked up.
            if (string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances)) return;
            try
            {
                var sTerminal = new servicos.Terminal();
                string msg;
                int erro;
                // Only erro equal to 1 counts as not found. Any other value goes on to read the
                // first row of the returned table.
                var dtpedido = sTerminal.LocalizarPedido(xUsuario, xIdPedido, out msg, out erro);
                if (erro == 1)
                {
                    Log.SalvarLogDia("-CatracaAdvances", "Pedido não encontrado. " + msg);
                    return;
                }

                // The comanda number comes from the ped_nroComanda column of the first row only.
                var comandaOriginal = Converte.CString(dtpedido.Rows[0]["ped_nroComanda"]);
                XElement xml = null;
                var pathpadrao = Path.Combine(Funcoes.CurrentDirectory, "PadraoCatracaAdvances.xml");
                string txtxml;
                // The template comes from PadraoCatracaAdvances.xml in Funcoes.CurrentDirectory,
                // or from a built-in text of the same ROWDATA/ROW shape when that file is missing.
                // Either way, ROW must carry EVENTO and ID_COMANDA attributes. Both are
                // overwritten below, and a missing one throws into the outer catch.
                if (!File.Exists(pathpadrao))
                {
                    Log.SalvarLogDia("-CatracaAdvances", "Arquivo padrão não encontrado");
                    txtxml =
                        "<?xml version=\"1.0\" standalone=\"yes\"?><DATAPACKET Version=\"2.0\"><METADATA> <FIELDS>  <FIELD attrname=\"ID_COMANDA\" fieldtype=\"string\" WIDTH=\"20\" />  <FIELD attrname=\"EVENTO\" fieldtype=\"string\" WIDTH=\"1\" /> </FIELDS> <PARAMS CHANGE_LOG=\"1 0 4\"/></METADATA><ROWDATA>   <ROW RowState=\"4\" ID_COMANDA=\"1001111034655\" EVENTO=\"C\" /> </ROWDATA></DATAPACKET>";
                }
                else
                {
                    txtxml = File.ReadAllText(Path.Combine(Funcoes.CurrentDirectory, "PadraoCatracaAdvances.xml"));
                }
                xml = XElement.Parse(txtxml);

                var tpIntegracao = "";
                var tpArq = "";
                var tpArqApagar = "";
                // tpIntegracao is the EVENTO value, tpArq is the prefix of the file to write and
                // tpArqApagar is the prefix of the file to remove. As a result, a comanda has at
                // most one of its C_ and D_ files from this code.
                switch (xTpIntegracao)
                {
                    case TpIntegracao.Consumo:
                        tpIntegracao = "C";
                        tpArq = "C";
                        tpArqApagar = "D";
                        break;
                    case TpIntegracao.Liberacao:
                        tpIntegracao = "L";
                        tpArq = "D";
                        tpArqApagar = "C";
                        break;
                }

                // Replace removes every occurrence of the prefix, not only a leading one. Example:
                // prefix P with comanda P1234 gives 1234.
                var nroComanda = string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgPrefixo) ? comandaOriginal : comandaOriginal.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "");
                // pathsave keeps a {0} placeholder, which string.Format later fills with a prefix
                // letter. Continuing the example, if Converte.ToInt yields 1234, the names are
                // C_01234.xml and D_01234.xml, since 00000 pads to at least five digits.
                var pathsave = Path.Combine(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances, "{0}_" + Converte.ToInt(nroComanda).ToString("00000") + ".xml");

                // An existing target file is not rewritten, so repeated calls of one type for one
                // comanda leave a single file. In that case the opposite file is not removed
                // either.
                if (File.Exists(string.Format(pathsave, tpArq)))
                {
                    return;
                }
                if (File.Exists(string.Format(pathsave, tpArqApagar)))
                {
                    File.Delete(string.Format(pathsave, tpArqApagar));
                }

                xml.Element("ROWDATA").Element("ROW").Attribute("EVENTO").Value = tpIntegracao;
                // ID_COMANDA is padded to six digits, unlike the five-digit file name, so the
                // example gives P001234.
                xml.Element("ROWDATA").Element("ROW").Attribute("ID_COMANDA").Value = Configuracoes.CfgTerminal.CfgPrefixo + Converte.ToInt(nroComanda).ToString("000000");
                xml.Save(string.Format(pathsave, tpArq));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-CatracaAdvances", "Erro ao criar o arquivo: " + ex.Message);
            }
        }
    }
}
