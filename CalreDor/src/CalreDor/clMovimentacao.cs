/*
 * Imports XML payloads from points of sale into store records. The payloads cover sales,
 * collections, exchange vouchers, app orders, movement status updates, till sessions and
 * card-transaction return files. Each public method parses its payload and builds DataTables or
 * models through clTrataVendas, clArquivo, clTef and clTrataSessaoValores, then writes them
 * through clDatabase or the static clProcessosStatus. Every helper reports failure by setting its
 * own RetNumero to 1; the methods here either throw on it into their catch or copy its text into
 * the inherited RetNumero and RetTexto. A non-null Guid means the payload was accepted and null
 * means it was not, so callers should read RetNumero and RetTexto after each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CalreDor.Classes;
using CalreDor.Models;
using Zenlenex_Framework.Util;

namespace CalreDor
{
    /// <summary>
    /// Inherits the RetNumero and RetTexto pair from clPropriedades. Every method except Sessao
    /// resets that pair at entry, so it only describes the most recent call on the instance.
    /// </summary>
    public class clMovimentacao : clPropriedades
    {
        /// <summary>
        /// Runs before any method here can be called, so the log switch is already on when Vendas,
        /// Coletas and the Status overloads first write through Log.SalvarLogDia.
        /// </summary>
        public clMovimentacao()
        {
            Log.HabilitarLog = true;
        }

        /// <summary>
        /// Imports one sale for store xIdLoja and till xIdCaixa. xIdVenda is not taken from the
        /// XML; it is passed through to the closing-row builders, the station tables, the read-back
        /// and every log line. xMobile selects a shorter three-way choice of closing builder in
        /// place of the five-way chain used otherwise.
        /// </summary>
        public Guid? Vendas(string xArqXml, Guid? xIdVenda, Int32 xIdLoja, Int32 xIdCaixa, bool xMobile = false)
        {
            // Reset at entry so that a value left by an earlier call on the same instance does not
            // carry into this one; within the try, only the catch sets RetNumero to 1.
            RetNumero = 0;
            RetTexto = "Vendas importadas com sucesso!";

            // Checked before the try, so an empty or null payload throws straight to the caller
            // without being logged, with RetNumero still 0 from the reset above.
            if (string.IsNullOrEmpty(xArqXml))
            {
                throw new Exception("Arquivo XML : Nulo ou vazio ");
            }

            try
            {
                clArquivo vArq = new clArquivo();
                // The till's folders are checked first, then its DBF files. Either failure becomes
                // an exception with a "Pastas: " or "DBF: " prefix so that the catch logs it. vArq
                // is reused below to create the order-item counter table.
                vArq.VerificarPastaCaixas(xIdLoja, xIdCaixa);
                if (vArq.RetNumero == 1)
                {
                    throw new Exception("Pastas: " + vArq.RetTexto);
                }
                vArq.VerificarDBFsCaixa(xIdLoja, xIdCaixa);
                if (vArq.RetNumero == 1)
                {
                    throw new Exception("DBF: " + vArq.RetTexto);
                }

                // The XML is parsed and the whole import runs once, inserts included. The pass
                // ends with the read-back of the sale: 2 returns the key, an exception reaches
                // the catch, and any other read-back result logs a retry line and returns null
                // with RetNumero still 0.
                {
                    XmlDocument vDoc = new XmlDocument();
                    vDoc.LoadXml(xArqXml);

                    // GetElementsByTagName searches the whole document, so only the first infNFe
                    // and the first ide are read, even if the payload holds more.
                    XmlNodeList vInfNFe = vDoc.GetElementsByTagName("infNFe");
                    XmlNodeList vElem = vDoc.GetElementsByTagName("ide");

                    // Attributes and children of ide are read without null checks. A missing
                    // idSessao, idOperador, mod, serie, nNF or dhEmi raises a
                    // NullReferenceException that ends in the catch with RetNumero 1.
                    Guid? vIdSessao = Converte.CGuid(vElem[0].Attributes["idSessao"].Value);
                    Int32 vIdOperador = Converte.CInt(vElem[0].Attributes["idOperador"].Value);
                    Int32 vTipoNota = Converte.CInt(vElem[0]["mod"].InnerText);
                    string vSerie = Converte.CStringNumeros(vElem[0]["serie"].InnerText);
                    Int32 vNumero = Converte.CInt(vElem[0]["nNF"].InnerText);
                    DateTime vDataEmissao = Converte.CDate(vElem[0]["dhEmi"].InnerText);
                    // In a custom format string, "/" is replaced by the current culture's date
                    // separator, so this text follows the thread culture.
                    string vDEmi = vDataEmissao.ToString("MM/dd/yyyy");
                    // The time is cut straight from the raw dhEmi text at characters 11 to 18. For
                    // text shaped like YYYY-MM-DDThh:mm:ss, that slice is hh:mm:ss. Text shorter
                    // than 19 characters throws ArgumentOutOfRangeException into the catch.
                    string vHEmi = vElem[0]["dhEmi"].InnerText.Substring(11, 8);
                    bool vCancelado = false;

                    string vIdCadastro = string.Empty;
                    string vDocumento = string.Empty;
                    string vInformacaoComplementar = string.Empty;
                    decimal vValorTotal = 0;
                    string vChaveReferenciada = string.Empty;

                    // A 36-character Id has the length of a hyphenated Guid string and is cleared,
                    // meaning there is no referenced key. Any other value loses its "CFe" and
                    // "NFe" markers, so "NFe" followed by digits becomes the digits alone.
                    vChaveReferenciada = vInfNFe[0].Attributes["Id"].Value;
                    if (!string.IsNullOrEmpty(vChaveReferenciada) && vChaveReferenciada.Length == 36)
                    {
                        vChaveReferenciada = string.Empty;
                    }
                    else
                    {
                        vChaveReferenciada = vChaveReferenciada.Replace("CFe", string.Empty).Replace("NFe", string.Empty);
                    }

                    // For mod 65 and 59 the referenced key is mandatory, so a 36-character Id
                    // stops those two models here. Other models carry on with an empty key.
                    if ((vTipoNota == 65 || vTipoNota == 59) && string.IsNullOrEmpty(vChaveReferenciada))
                    {
                        throw new Exception($"Venda {xIdVenda} sem chave referenciada");
                    }

                    XmlNodeList vCliente = vDoc.GetElementsByTagName("dest");
                    XmlNodeList vProduto = vDoc.GetElementsByTagName("det");
                    // Unlike the det and detPag lookups, this XPath matches only pag elements that
                    // are direct children of an infNFe element. How many it finds drives the
                    // closing-builder choice below.
                    XmlNodeList vFormaPagamento = vDoc.SelectNodes("//infNFe/pag");
                    XmlNodeList vDetPag = vDoc.GetElementsByTagName("detPag");
                    // Matches only an infCpl nested inside another infCpl under infAdic. A
                    // single-level infCpl yields an empty list, and the station block further down
                    // is skipped.
                    XmlNodeList vInfCpl = vDoc.SelectNodes("//infNFe/infAdic/infCpl/infCpl");
                    XmlNodeList vTotal = vDoc.GetElementsByTagName("total");

                    clTrataVendas vVendas = new clTrataVendas();

                    // The customer lookup runs only when the static version setting on clDatabase
                    // is above 0. Otherwise vIdCadastro and vDocumento stay empty strings for the
                    // closing builders.
                    if (clDatabase.VersaoProsuper > 0)
                    {
                        vIdCadastro = vVendas.Registro_RetornaClienteVendaDocumento(vCliente, out vDocumento);

                        // This exit logs the raw XML and returns null directly instead of going
                        // through the catch. RetNumero therefore stays 0 and RetTexto keeps the
                        // success text.
                        if (vVendas.RetNumero == 1)
                        {
                            Log.SalvarLogDia("ArquivoErro", xArqXml);
                            return null;
                        }
                    }

                    DataTable dtItens = null;
                    // Starts as the empty counter table from clArquivo. If the items branch runs,
                    // the out parameter replaces it with the table built from the items.
                    DataTable dtContadorProdutosItens = vArq.Criar_dtContadorPedidoItens();

                    // Items are built only when both det and a direct pag exist. Otherwise dtItens
                    // stays null and is handed to the insert as null.
                    if (vProduto.Count > 0 && vFormaPagamento.Count > 0)
                    {
                        dtItens = vVendas.Registro_RetornaItensVenda(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vTipoNota, vProduto, out dtContadorProdutosItens);

                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception(vVendas.RetTexto);
                        }

                        // The order-item step runs only when the static TratarPedidos setting is 1
                        // and the counter table has at least one row.
                        if (clDatabase.TratarPedidos == 1)
                        {
                            if (dtContadorProdutosItens.Rows.Count > 0)
                            {
                                vVendas.Registro_TrataItensPedidoProsuper(dtContadorProdutosItens, xIdCaixa, vNumero, vTipoNota);

                                if (vVendas.RetNumero == 1)
                                {
                                    throw new Exception(vVendas.RetTexto);
                                }
                            }
                        }
                    }

                    DataTable dtFechamento;

                    // The mobile choice is tested in this order. With no direct pag, or a first
                    // pag whose text is empty, the builder without payment is used. A pag with no
                    // detPag anywhere uses the pag list; any other case uses the detPag list. For
                    // example, one pag holding two detPag goes to the third case.
                    if (xMobile)
                    {
                        if (vFormaPagamento.Count == 0 || string.IsNullOrEmpty(vFormaPagamento[0].InnerText))
                        {
                            dtFechamento = vVendas.Registro_RetornaFechamentoVendaSemPagamento(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda);
                        }
                        else if (vFormaPagamento.Count > 0 && vDetPag.Count == 0)
                        {
                            dtFechamento = vVendas.Registro_RetornaFechamentoVenda(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda, vChaveReferenciada, vFormaPagamento);
                        }
                        else
                        {
                            dtFechamento = vVendas.Registro_RetornaFechamentoVenda(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda, vChaveReferenciada, vDetPag);
                        }

                        // One check covers all three mobile builders. The
                        // "RetornaFechamentoMobile: " prefix tells the log that this path failed.
                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception("RetornaFechamentoMobile: " + vVendas.RetTexto);
                        }
                    }
                    else if (string.IsNullOrEmpty(vFormaPagamento[0]?.InnerXml))
                    {
                        // Reached when the first direct pag is missing or empty. The XmlNodeList
                        // indexer returns null for an index out of range, so with no direct pag
                        // the ?. gives null, IsNullOrEmpty is true, and the sale closes without
                        // payment instead of throwing.
                        dtFechamento = vVendas.Registro_RetornaFechamentoVendaSemPagamento(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda);

                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception("RetornaFechamentoSemPagamento: " + vVendas.RetTexto);
                        }
                    }
                    else if (vDetPag.Count > 0 && string.IsNullOrEmpty(vDetPag[0].InnerXml))
                    {
                        // A detPag whose inner XML is empty also closes the sale without payment,
                        // even though a pag exists.
                        dtFechamento = vVendas.Registro_RetornaFechamentoVendaSemPagamento(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda);

                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception("RetornaFechamento: " + vVendas.RetTexto);
                        }
                    }
                    else if (vFormaPagamento.Count > 0 && vDetPag.Count == 0)
                    {
                        // Payment is taken from the direct pag list when no detPag appears
                        // anywhere in the document.
                        dtFechamento = vVendas.Registro_RetornaFechamentoVenda(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda, vChaveReferenciada, vFormaPagamento);

                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception("RetornaFechamentoSemPagamento: " + vVendas.RetTexto);
                        }
                    }
                    else if (vFormaPagamento.Count == 1 && vDetPag.Count > 0)
                    {
                        // detPag is used only alongside exactly one direct pag.
                        dtFechamento = vVendas.Registro_RetornaFechamentoVenda(xIdLoja, xIdCaixa, vNumero, vIdOperador, vDEmi, vHEmi, vIdCadastro, vDocumento, vCancelado, xIdVenda, vChaveReferenciada, vDetPag);

                        if (vVendas.RetNumero == 1)
                        {
                            throw new Exception("RetornaFechamento: " + vVendas.RetTexto);
                        }
                    }
                    else
                    {
                        // Reached, for example, with two or more direct pag elements plus detPag;
                        // none of the cases above covers that mix.
                        throw new Exception("RetornaFechamento: Nenhuma condição informada");
                    }

                    // The closing and item tables are inserted in one call. Its RetNumero is
                    // checked only after the station block below, so that block runs whichever way
                    // the insert ended.
                    clDatabase vDatabase = new clDatabase();
                    vDatabase.Registro_InserirVendasGestao(xIdLoja, xIdCaixa, dtFechamento, dtItens);

                    // Runs only when a nested infCpl exists and the static ImportacaoInfPosto flag
                    // is true.
                    if (vInfCpl.Count > 0 && clDatabase.ImportacaoInfPosto)
                    {
                        clDatabase vPosto = new clDatabase();
                        // The dot is swapped for a comma before conversion, so "123.45" reaches
                        // ToDecimal as "123,45". The first child of total must have a vNF child,
                        // or a NullReferenceException ends in the catch.
                        vValorTotal = Converte.ToDecimal(vTotal[0].FirstChild["vNF"].InnerText.Replace(".", ","));

                        vInformacaoComplementar = vInfCpl[0].InnerText;

                        // The complementary text becomes an InfCplModel whose Motorista, Odometro,
                        // Placa and Observacao feed the header table. A null result skips both
                        // station tables.
                        InfCplModel vInformacaoAdicional = vVendas.Registro_RetornaInfCplVenda(vInformacaoComplementar);

                        if (vInformacaoAdicional != null)
                        {
                            // The header table takes the customer, total and issue date of the
                            // sale; the item table is built from the same det list used for the
                            // sale items.
                            DataTable dtPOSTOCXF = vVendas.Registro_RetornaPOSTOCXF(xIdLoja, vNumero, vInformacaoAdicional.Motorista, vInformacaoAdicional.Odometro, vInformacaoAdicional.Placa, vInformacaoAdicional.Observacao, vIdCadastro, vValorTotal, vDEmi, xIdVenda);
                            DataTable dtPOSTOCXV = vVendas.Registro_RetornaPOSTOCXV(vNumero, vDEmi, xIdVenda, vProduto);
                            // This write goes through its own clDatabase instance, vPosto, so its
                            // RetNumero is separate from the vDatabase flag tested below.
                            vPosto.Registro_InserirInfPostoGestao(dtPOSTOCXF, dtPOSTOCXV, xIdVenda);
                        }
                    }

                    if (vDatabase.RetNumero == 1)
                    {
                        throw new Exception("Inserir Vendas :" + vDatabase.RetTexto);
                    }

                    // Pauses the thread for 150 ms between the insert and the read-back of the
                    // same sale.
                    Thread.Sleep(150);

                    // A fresh key per call. It leaves the method only through the success return
                    // and the matching audit line.
                    Guid vNumIntegracao = Guid.NewGuid();
                    // The read-back looks up xIdVenda for this store and till; the note above the
                    // block describes how its RetNumero maps to the return value.
                    vDatabase.Registro_ConsultaIdVenda(xIdVenda, xIdLoja, xIdCaixa);

                    if (vDatabase.RetNumero == 2)
                    {
                        // The "000" format pads the store number to three digits, so store 7 logs
                        // as "007". The key written here is the one returned, so log and caller
                        // can be matched.
                        Log.SalvarLogDia("SyncAudit", string.Format("Empresa: {0} Caixa: {1} IdVenda: {2} chave de referencia da integração: {3}", xIdLoja.ToString("000"), xIdCaixa, xIdVenda, vNumIntegracao));
                        return vNumIntegracao;
                    }
                    
                    Log.SalvarLogDia("SyncAudit", string.Format("Empresa: {0} Caixa: {1} IdVenda: {2} tentando enviar as informações novamente. Erro: {3}", xIdLoja.ToString("000"), xIdCaixa, xIdVenda, vDatabase.RetTexto));
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Store, till, sale id and message go under "Erro", and the whole payload under
                // "ArquivoErro", before RetNumero is set to 1.
                Log.SalvarLogDia("Erro", string.Format("Empresa: {0} Caixa: {1} IdVenda: {2} Msg: {3}", xIdLoja.ToString("000"), xIdCaixa, xIdVenda, ex.Message));
                Log.SalvarLogDia("ArquivoErro", xArqXml);

                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Imports one collection for store xIdLoja from the first Coleta element. Unlike Vendas,
        /// fields are read with null-conditional access, so a missing element becomes a null, empty
        /// or default value instead of an exception. The integration key is returned once the
        /// read-back by collection id succeeds.
        /// </summary>
        public Guid? Coletas(string xArqXml, int xIdLoja)
        {
            RetNumero = 0;
            RetTexto = "Coletas importadas com sucesso!";

            if (string.IsNullOrEmpty(xArqXml))
            {
                throw new Exception("Arquivo XML : Nulo ou vazio ");
            }

            try
            {
                clArquivo vArq = new clArquivo();
                // The folder check always uses till 1. Then the store's collection DBFs and the
                // station DBFs are checked, and each failure becomes an exception with a prefix.
                vArq.VerificarPastaCaixas(xIdLoja, 1);
                if (vArq.RetNumero == 1)
                {
                    throw new Exception("Pastas: " + vArq.RetTexto);
                }
                vArq.VerificarDBFsColeta(xIdLoja);
                if (vArq.RetNumero == 1)
                {
                    throw new Exception("DBF: " + vArq.RetTexto);
                }
                vArq.VerificarDBFsPosto();
                if (vArq.RetNumero == 1)
                {
                    throw new Exception("DBF: " + vArq.RetTexto);
                }

                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(xArqXml);

                XmlNodeList vElem = vDoc.GetElementsByTagName("Coleta");

                // A missing or malformed ID becomes Guid.Empty. That value is then used for the
                // items, the closing row and the read-back.
                Guid vId = Guid.TryParse(vElem[0].SelectSingleNode("ID")?.InnerText, out Guid parsedGuid) ? parsedGuid : Guid.Empty;
                Int32 vNumero = Converte.CInt(vElem[0].SelectSingleNode("NUMCOL")?.InnerText);
                Guid? vEquipamento = Converte.CGuid(vElem[0].SelectSingleNode("IDEQUIP")?.InnerText);
                string vDataEmissaoString = vElem[0].SelectSingleNode("DATCOL")?.InnerText;
                // A blank or absent DATCOL leaves both date and time empty. The time is cut only
                // from text of at least 19 characters, so a 10-character date-only value gives a
                // date with an empty time. DATENV follows the same rule below.
                string vDEmi = string.IsNullOrWhiteSpace(vDataEmissaoString) ? "" : Converte.CDate(vDataEmissaoString).ToString("MM/dd/yyyy");
                string vHEmi = !string.IsNullOrWhiteSpace(vDataEmissaoString) && vDataEmissaoString.Length >= 19 ? vDataEmissaoString.Substring(11, 8) : "";

                string vDataEnvioString = vElem[0].SelectSingleNode("DATENV")?.InnerText;
                string vDEnv = string.IsNullOrWhiteSpace(vDataEnvioString) ? "" : Converte.CDate(vDataEnvioString).ToString("MM/dd/yyyy");
                string vHEnv = !string.IsNullOrWhiteSpace(vDataEnvioString) && vDataEnvioString.Length >= 19 ? vDataEnvioString.Substring(11, 8) : "";

                string vTipoColeta = vElem[0].SelectSingleNode("TIPCOL")?.InnerText;
                string vCodigoCliente = vElem[0].SelectSingleNode("CODCLI")?.InnerText;
                string vCnpj = vElem[0].SelectSingleNode("CNPJCLI")?.InnerText;
                string vCodOperador = vElem[0].SelectSingleNode("CODOPE")?.InnerText;
                decimal vValorTotal = Converte.CDecimal(vElem[0].SelectSingleNode("VALTOT")?.InnerText);
                bool vCancelado = false;
                // Unlike Vendas, the key is made before the closing row and passed into it, so the
                // stored row and the returned key carry the same value.
                Guid vNumIntegracao = Guid.NewGuid();

                // A relative path: only Produto elements under Produtos inside the first Coleta
                // are taken.
                XmlNodeList vProduto = vElem[0].SelectNodes("Produtos/Produto");
                clTrataVendas vColetas = new clTrataVendas();

                DataTable dtItens = null;
                // With no products, dtItens stays null, and the closing row is still built and
                // inserted.
                if (vProduto.Count > 0)
                {
                    dtItens = vColetas.Registro_RetornaItensColeta(xIdLoja, vCodOperador, vProduto, vId);

                    if (vColetas.RetNumero == 1)
                    {
                        throw new Exception(vColetas.RetTexto);
                    }
                }

                DataTable dtFechamento = vColetas.Registro_RetornaFechamentoColeta(xIdLoja, vId, vNumero, vTipoColeta, vEquipamento, vDEmi, vHEmi, vCodigoCliente, vCodOperador, vValorTotal, vCancelado, vDEnv, vHEnv, vNumIntegracao, vCnpj);

                if (vColetas.RetNumero == 1)
                {
                    throw new Exception("RetornaFechamento: " + vColetas.RetTexto);
                }

                clDatabase vDatabase = new clDatabase();
                vDatabase.Registro_InserirColetasGestao(xIdLoja, dtFechamento, dtItens);

                if (vDatabase.RetNumero == 1)
                {
                    throw new Exception("Inserir Coletas :" + vDatabase.RetTexto);
                }

                Thread.Sleep(150);

                // The key is returned only when the read-back reports true. A false result logs a
                // retry line with vDatabase.RetTexto and returns null with RetNumero still 0.
                if (vDatabase.Registro_ConsultaIdColeta(vId, xIdLoja))
                {
                    Log.SalvarLogDia("SyncAudit", $"IdColeta: {vId} | Loja: {xIdLoja} chave de referencia da integração: {vNumIntegracao}");
                    return vNumIntegracao;
                }

                Log.SalvarLogDia("SyncAudit", $"IdColeta: {vId} | Loja: {xIdLoja} tentando enviar as informações novamente. Erro: {vDatabase.RetTexto}");
                return null;
            }
            catch (Exception ex)
            {
                // Only the message is logged here, without the store or collection id, and then
                // the full payload.
                Log.SalvarLogDia("Erro", ex.Message);
                Log.SalvarLogDia("ArquivoErro", xArqXml);

                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Builds a ValeTrocaModel with its product list from ide, dest, det and total, and hands
        /// it to AdicionarValeTroca. There is no empty-input guard: a null or empty string fails in
        /// the parse inside the try and returns null with RetNumero 1. The returned Guid is fresh
        /// and is not tied to the stored voucher.
        /// </summary>
        public Guid? ValeTroca(string xArqXml, int xIdLoja, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = "Vale importado com sucesso!";

            try
            {
                clArquivo vArq = new clArquivo();
                // Only the voucher DBFs are checked, and the message is thrown without a prefix.
                vArq.VerificarDBFsValeTroca();
                if (vArq.RetNumero == 1)
                {
                    throw new Exception(vArq.RetTexto);
                }

                ValeTrocaModel vVale = new ValeTrocaModel();

                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(xArqXml);
                XmlNodeList vIde = vDoc.GetElementsByTagName("ide");
                // idMov, idSessao and idOperador are attributes of the first ide. Store and till
                // come from the arguments, not from the XML.
                vVale.Id = Converte.ToGuid(vIde[0].Attributes["idMov"].Value);
                vVale.IdSessao = Converte.ToGuid(vIde[0].Attributes["idSessao"].Value);
                vVale.IdOperador = Converte.ToInt(vIde[0].Attributes["idOperador"].Value);
                vVale.DEmi = Converte.CDate(vIde[0]["dhEmi"].InnerText).ToString("MM/dd/yyyy");
                // Uses the same fixed slice as Vendas: characters 11 to 18 of dhEmi become the
                // time, and shorter text throws.
                vVale.HEmi = vIde[0]["dhEmi"].InnerText.Substring(11, 8);
                vVale.IdLoja = xIdLoja;
                vVale.IdCaixa = xIdCaixa;

                XmlNodeList vCliente = vDoc.GetElementsByTagName("dest");
                // CPF is tried first. When dest has no CPF child, the indexer returns null and the
                // resulting exception sends control to CNPJ. If neither exists, the second access
                // throws to the outer catch.
                try
                {
                    vVale.Doc = vCliente[0]["CPF"].InnerText;
                }
                catch
                {
                    vVale.Doc = vCliente[0]["CNPJ"].InnerText;
                }
                vVale.Nome = vCliente[0]["xNome"].InnerText;

                XmlNodeList vProduto = vDoc.GetElementsByTagName("det");
                List<ValeTrocaProdutoModel> vListaProduto = new List<ValeTrocaProdutoModel>();
                foreach (XmlNode item in vProduto)
                {
                    // Each det is expected to open with its product element. The ids are
                    // attributes of that first child, and the values are its child elements.
                    XmlNode vProd = item.FirstChild;
                    ValeTrocaProdutoModel vModelo = new ValeTrocaProdutoModel();

                    vModelo.Id = Converte.ToGuid(vProd.Attributes["idProd"].Value);
                    vModelo.IdProd = Converte.ToInt(vProd.Attributes["idProduto"].Value);
                    vModelo.IdMov = Converte.ToGuid(vProd.Attributes["idMov"].Value);
                    vModelo.NItem = Converte.ToInt(vProd.Attributes["nItem"].Value);
                    vModelo.NroCupom = Converte.ToInt(vProd.Attributes["devolucao_venda"].Value);
                    vModelo.CodProd = item.FirstChild["cProd"].InnerText;
                    vModelo.Descr = item.FirstChild["xProd"].InnerText;
                    vModelo.UCom = item.FirstChild["uCom"].InnerText;
                    // Each value has its dot swapped for a comma before conversion. Quantity is
                    // converted with an extra argument of 3 that the price fields do not get.
                    vModelo.QCom = Converte.ToDecimal(item.FirstChild["qCom"].InnerText.Replace(".", ","), 3);
                    vModelo.VUnCom = Converte.ToDecimal(item.FirstChild["vUnCom"].InnerText.Replace(".", ","));
                    vModelo.VProd = Converte.ToDecimal(item.FirstChild["vProd"].InnerText.Replace(".", ","));

                    vListaProduto.Add(vModelo);
                }

                XmlNodeList vTotal = vDoc.GetElementsByTagName("total");
                // The voucher value is the vNF of the first child of total, converted the same
                // way.
                vVale.VTroca = Converte.ToDecimal(vTotal[0].FirstChild["vNF"].InnerText.Replace(".", ","));
                vVale.Produtos = vListaProduto;

                clDatabase vDatabase = new clDatabase();
                vDatabase.AdicionarValeTroca(vVale);
                if (vDatabase.RetNumero == 1)
                {
                    throw new Exception(vDatabase.RetTexto);
                }

                return Guid.NewGuid();
            }
            catch (Exception ex)
            {
                // Unlike Vendas and Coletas, nothing is logged on failure; only RetNumero and
                // RetTexto record it.
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Records one app order for store xIdLoja. Several cases are acknowledged with a new Guid
        /// without writing anything: the Id lookup returning false, indStatus 3, or no pag element.
        /// Other failures return null, mostly with RetNumero 1 and a text naming the order.
        /// </summary>
        public Guid? PedidosApp(string xArqXml, Guid? xId, int xIdLoja, string xChaveTerminal)
        {
            RetNumero = 0;
            RetTexto = "Pedido enviado com sucesso!";

            clDatabase vDatabase = new clDatabase();
            // The configuration check runs before the try, so an exception inside it reaches the
            // caller. A reported failure returns null with a "Configurações : " prefix.
            vDatabase.Registro_VerificaXml();

            if (vDatabase.RetNumero == 1)
            {
                RetNumero = 1;
                RetTexto = "Configurações : " + vDatabase.RetTexto;
                return null;
            }

            try
            {
                // Unlike Vendas, this check sits inside the try and an empty payload returns null
                // with RetNumero 1 instead of throwing.
                if (string.IsNullOrEmpty(xArqXml))
                {
                    RetNumero = 1;
                    RetTexto = "Arquivo de Envio não está validado";
                    return null;
                }

                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(xArqXml);
                XmlNodeList vElem = vDoc.GetElementsByTagName("infNFe");
                // The order id is the infNFe Id with "Ped" removed, so "Ped" followed by a Guid
                // string leaves the Guid string. That value is converted for the lookup and again
                // for the header row.
                string vID = vElem[0].Attributes["Id"].Value.Replace("Ped", "");

                // A false lookup acknowledges the order with a new Guid and stops, leaving
                // RetNumero 0 and the success text.
                if (!vDatabase.Registro_ConsultaIdPedidoApp(Converte.CGuid(vID)))
                {
                    return Guid.NewGuid();
                }

                vElem = vDoc.GetElementsByTagName("ide");
                // indStatus 3 is acknowledged the same way, with nothing written.
                Int32 vStatus = Converte.CInt(vElem[0].Attributes["indStatus"].Value);
                if (vStatus == 3)
                {
                    return Guid.NewGuid();
                }

                string vDEmi = Converte.CDate(vElem[0]["dhEmi"].InnerText).ToString("MM/dd/yyyy");
                Int32 vNumero = Converte.CInt(vElem[0]["nNF"].InnerText);

                XmlNodeList vCliente = vDoc.GetElementsByTagName("dest");
                // Items come from prod elements here, not from det as in Vendas.
                XmlNodeList vProduto = vDoc.GetElementsByTagName("prod");
                XmlNodeList vFormaPagamento = vDoc.GetElementsByTagName("pag");

                // A missing pag counts as a success: RetNumero stays 0, RetTexto says the order
                // was cancelled for lack of payment, and a Guid is returned.
                if (vFormaPagamento.Count == 0 || vFormaPagamento == null)
                {
                    RetNumero = 0;
                    RetTexto = "Pedido " + vID + " | Cancelado. Sem forma de pagamento";
                    return Guid.NewGuid();
                }

                if (vCliente.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Pedido " + vID + " | Pedido sem cliente";
                    return null;
                }

                clTrataVendas vPedidos = new clTrataVendas();
                // On a customer-lookup failure, null is returned without copying the helper's
                // text, so RetNumero and RetTexto keep the values set at entry.
                string vIdCadastro = vPedidos.Registro_RetornaClientePedido(vCliente, out string vDocumento);

                if (vPedidos.RetNumero == 1)
                {
                    return null;
                }

                // Products are checked only after the customer lookup, so a payload lacking both
                // reports the customer problem.
                if (vProduto.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Pedido " + vID + " | Pedido sem produto(s)";
                    return null;
                }

                // Builds the item table and returns total, subtotal and seller id through out
                // parameters for the header row.
                DataTable vTableItens = vPedidos.Registro_RetornaItensVendaPedidoApp(vProduto, out decimal vTotal, out decimal vSubTotal, out int vIdVendedor);

                if (vPedidos.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = vPedidos.RetTexto;
                    return null;
                }

                // Only the first pag is used: idPag comes from its attribute, and vPag has its dot
                // turned into a comma before conversion.
                Int32 vIdPag = Converte.CInt(vFormaPagamento[0].Attributes["idPag"].Value);
                decimal vVlrPag = Converte.CDecimal(vFormaPagamento[0]["vPag"].InnerText.Replace(".", ","));

                clArquivo vArq = new clArquivo();
                // The header row is built from the converted order id, customer, seller, issue
                // date, totals, payment id and store. Its failure text gets a "FAPEDAPP : Pedido"
                // prefix.
                DataTable dtFapedApp = vArq.Registro_RetornaFapedApp(Converte.CGuid(vID), vIdCadastro, vIdVendedor, vDEmi, vTotal, vIdPag, xIdLoja, vSubTotal, vVlrPag);

                if (vArq.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "FAPEDAPP : Pedido " + vID + " | " + vArq.RetTexto;
                    return null;
                }

                // Header and items are written in one call, and a failure is reported with a
                // "Gravar : Pedido" prefix.
                vDatabase.Registro_InserirPedidosApp(xIdLoja, dtFapedApp, vTableItens);

                if (vDatabase.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Gravar : Pedido " + vID + " | " + vDatabase.RetTexto;
                    return null;
                }

                return Guid.NewGuid();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Processes each tbMovStatus element in document order, reading mov_idMov lower-cased and
        /// mov_tpStatus. Some codes only set RetTexto. Others look up the till number for the
        /// movement and call Update_Vendas, and 7032 and 7041 also save the XML carried in
        /// mov_arqXml. The first failure returns null at once; codes with no branch change nothing,
        /// and RetTexto ends with the text of the last code that set one.
        /// </summary>
        public Guid? Status(string xArqXml, int xIdLoja)
        {
            RetNumero = 0;
            RetTexto = "Status recebido e processado com sucesso";

            try
            {
                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(xArqXml);

                foreach (XmlNode item in vDoc.GetElementsByTagName("tbMovStatus"))
                {
                    // A missing mov_idMov or mov_tpStatus raises a NullReferenceException, which
                    // the catch turns into RetNumero 1.
                    Guid? vIdMov = Converte.CGuid(item["mov_idMov"].InnerText.ToLower());
                    Int32 vTpStatus = Converte.CInt(item["mov_tpStatus"].InnerText);

                    if (vTpStatus == 4010)
                    {
                        RetNumero = 0; RetTexto = "Em aberto";
                    }
                    else if (vTpStatus == 4011)
                    {
                        RetNumero = 0; RetTexto = "Venda Aprovada";
                    }
                    else if (vTpStatus == 4012)
                    {
                        clDatabase vDatabase = new clDatabase();
                        // A result of 2 from the till lookup is handled like 1: the method stops
                        // and returns with that lookup's text.
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7010)
                    {
                        RetNumero = 0; RetTexto = "Em Digitação";
                    }
                    else if (vTpStatus == 7021)
                    {
                        RetNumero = 0; RetTexto = "Solicitando Autorização";
                    }
                    else if (vTpStatus == 7031)
                    {
                        RetNumero = 0; RetTexto = "Comunicando com o SAT";
                    }
                    else if (vTpStatus == 7032)
                    {
                        // The inner XML of mov_arqXml is loaded as a document of its own, so it
                        // must have a single root. The Id of its first infCFe names the saved
                        // file.
                        string vArqXml = item["mov_arqXml"].InnerXml;
                        XmlDocument vDocCFe = new XmlDocument();
                        vDocCFe.LoadXml(vArqXml);
                        string vNro = vDocCFe.GetElementsByTagName("infCFe")[0].Attributes["Id"].Value;

                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        clArquivo vArq = new clArquivo();
                        // A failed save returns null without copying the helper's text. RetNumero
                        // stays 0 here, because every earlier path that set 1 has already
                        // returned.
                        vArq.Salvar_XMLSat(xIdLoja, vNroDoCaixa, vArqXml, vNro);
                        if (vArq.RetNumero == 1)
                        {
                            return null;
                        }
                    }
                    else if (vTpStatus == 7033)
                    {
                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7041)
                    {
                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        // For 7041 the sale is updated first and only then is the XML saved, so a
                        // failed save leaves the update in place.
                        string vArqXml = item["mov_arqXml"].InnerXml;
                        XmlDocument vDocCFe = new XmlDocument();
                        vDocCFe.LoadXml(vArqXml);
                        string vNro = vDocCFe.GetElementsByTagName("infCFe")[0].Attributes["Id"].Value;
                        clArquivo vArq = new clArquivo();
                        vArq.Salvar_XMLSat(xIdLoja, vNroDoCaixa, vArqXml, vNro);
                        if (vArq.RetNumero == 1)
                        {
                            return null;
                        }
                    }
                    else if (vTpStatus == 7042)
                    {
                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7096)
                    {
                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7098)
                    {
                        // 7098 clears RetTexto and leaves RetNumero at 0.
                        RetNumero = 0;
                        RetTexto = string.Empty;
                    }
                    else if (vTpStatus == 7099)
                    {
                        clDatabase vDatabase = new clDatabase();
                        vDatabase.Consulta_NroCaixa(xIdLoja, vIdMov, out int vNroDoCaixa);
                        if (vDatabase.RetNumero == 1 || vDatabase.RetNumero == 2)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }

                        vDatabase.Update_Vendas(xIdLoja, vNroDoCaixa, vIdMov);
                        if (vDatabase.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = vDatabase.RetTexto;
                            return null;
                        }
                    }
                }

                // Every branch that sets RetNumero to 1 returns at once, so a loop that runs to
                // its end arrives here with 0 and returns a new Guid. That includes a payload with
                // no tbMovStatus at all.
                if (RetNumero == 0)
                {
                    return Guid.NewGuid();
                }

                return null;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Handles status updates for a store and till, walking every child of the root whatever
        /// its name. vOrigem names the current step and prefixes the catch message. Cancellation
        /// codes call Registro_CancelarVendaPdv. Document codes save the embedded XML to the till
        /// and send it to the fiscal repository with operation code 3001, 3002, 1001 or 1002. Save
        /// and cancel failures stop at once; a repository failure sets RetNumero 1 but the loop
        /// goes on, and the call then returns null.
        /// </summary>
        public Guid? Status(string xArqXml, string xDocumento, int xIdLoja, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = "Status recebido e processado com sucesso";

            string vOrigem = $"Inicio";

            try
            {
                // One Stopwatch serves the whole call and is started and stopped without a reset,
                // so each logged time is cumulative. For example, 1.2 s for the first document and
                // 0.8 s for the second log as 1.2 and then 2.0.
                Stopwatch vWatch = new Stopwatch();

                XElement vDoc = XElement.Parse(xArqXml);

                vOrigem = $"Parse XML";

                foreach (XElement vElem in vDoc.Elements())
                {
                    vOrigem = $"idMov";
                    // The null-conditional chain passes null to CGuid when mov_idMov is missing,
                    // instead of throwing.
                    Guid? vIdMov = Converte.CGuid(vElem.Element("mov_idMov")?.Value.ToLower());

                    vOrigem = $"tpstatus";
                    Int32 vTpStatus = Converte.CInt(vElem.Element("mov_tpStatus")?.Value);

                    vOrigem = $"xXml";
                    XElement xXml = vElem?.Element("mov_arqXml");
                    string vCFe = string.Empty;

                    try
                    {
                        vOrigem = $"xXmlCFe";
                        // Serialises the first descendant of mov_arqXml without indentation. If
                        // mov_arqXml is missing, the chain gives null and vCFe becomes null. If it
                        // has no element children, First throws, the empty catch swallows it, and
                        // vCFe stays empty.
                        vCFe = xXml?.Descendants()?.First()?.ToString(SaveOptions.DisableFormatting);
                    }
                    catch { }

                    // This label remains in place for codes that have no branch of their own.
                    vOrigem = $"xXmlCFe";

                    if (vTpStatus == 2032)
                    {
                        vOrigem = $"2032";

                        string vDocumento;

                        try
                        {
                            // The first attempt reads the Id of an infCFe child of the root. An
                            // infCFe without an Id gives null here, and that null then fails at
                            // the Replace below.
                            vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                        }
                        catch
                        {
                            // Used when the root has no infCFe child. It reads Id from the first
                            // node of the root's first node: for <a><b><c Id="x"/></b></a> it
                            // returns "x".
                            vDocumento = XElement.Parse(XElement.Parse(XElement.Parse(vCFe).FirstNode.ToString()).FirstNode.ToString()).Attribute("Id").Value;
                        }

                        // "NFe" is stripped before the key is stored. A false result stops the
                        // call with a fixed message.
                        if (!clDatabase.Registro_UpdateChaveNFCe(vIdMov, xIdLoja, xIdCaixa, vDocumento.Replace("NFe","")))
                        {
                            RetNumero = 1;
                            RetTexto = "Nao foi possivel salvar a Chave NFCe";
                            return null;
                        }

                        //Salvar CFe na pasta do caixa
                        clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        // Only the repository call is timed, not the save above it.
                        vWatch.Start();

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3001);

                        vWatch.Stop();

                        // Logs the document name and the cumulative seconds under "RepositFiscal".
                        Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");

                        // A repository failure records the error but does not return, so the next
                        // element is still processed.
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 2033)
                    {
                        vOrigem = $"2033";

                        // 2033, 2034, 4012, 4031, 7033, 7042, 7096 and 7099 only cancel the sale
                        // for the movement and stop on failure. 4011 does nothing.
                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 2034)
                    {
                        vOrigem = $"2034";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 2035)
                    {
                        vOrigem = $"2035";

                        // 2035 skips everything when vCFe is null, empty or contains "not_found".
                        // Otherwise it follows the 2032 steps without the key update.
                        if (!string.IsNullOrEmpty(vCFe) && !vCFe.Contains("not_found"))
                        {
                            string vDocumento;

                            try
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                            }
                            catch
                            {
                                vDocumento = XElement.Parse(XElement.Parse(XElement.Parse(vCFe).FirstNode.ToString()).FirstNode.ToString()).Attribute("Id").Value;
                            }

                            //Salvar CFe na pasta do caixa
                            clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                                return null;
                            }

                            vWatch.Start();
                            // Integração com Repositório Fiscal
                            clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3001);
                            vWatch.Stop();
                            Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");

                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                            }
                        }
                    }
                    else if (vTpStatus == 2041)
                    {
                        vOrigem = $"2041";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        // The sale is cancelled first. The file is then named from "NFe", the
                        // chNFe value that RetTag reads from the embedded XML, and "-Cancel".
                        string vDocumento = "NFe" + ZenlenexXml.RetTag(vCFe, "chNFe") + "-Cancel";

                        //Salvar CFe na pasta do caixa
                        clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        vWatch.Start();
                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3002);
                        vWatch.Stop();
                        Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");

                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 2042)
                    {
                        vOrigem = $"2042";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        string vDocumento = "NFe" + ZenlenexXml.RetTag(vCFe, "chNFe") + "-Cancel";

                        //Salvar CFe na pasta do caixa
                        clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        vWatch.Start();
                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3002);
                        vWatch.Stop();
                        Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 4011)
                    {

                    }
                    else if (vTpStatus == 4012)
                    {
                        vOrigem = $"4012";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 4031)
                    {
                        vOrigem = $"4031";
                        
                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7032)
                    {
                        // This label includes the till and the whole embedded XML, so a 7032
                        // failure message carries the document itself. A null vCFe throws at
                        // Contains and ends in the catch under this label.
                        vOrigem = $"7032 - Caixa: {xIdCaixa} {vCFe}";

                        if (!vCFe.Contains("not_found"))
                        {
                            string vDocumento;

                            try
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                            }
                            catch
                            {
                                // The fallback here reads the Id of an infNFe child of the root,
                                // not the nested first nodes used for 2032 and 2035.
                                vDocumento = XElement.Parse(vCFe).Element("infNFe").Attribute("Id")?.Value;
                            }

                            //Salvar CFe na pasta do caixa
                            clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                                return null;
                            }

                            vWatch.Start();
                            // Integração com Repositório Fiscal
                            clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 1001);
                            vWatch.Stop();
                            Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");
                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                            }
                        }
                    }
                    else if (vTpStatus == 7033)
                    {
                        vOrigem = $"7033";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7041)
                    {
                        vOrigem = $"7041";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }

                        // 7041 cancels first. It saves and sends the document only when the
                        // embedded XML holds no "<erro>" text; otherwise only the cancel happens.
                        if (!vCFe.Contains("<erro>"))
                        {
                            string vDocumento;

                            try
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                            }
                            catch
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infNFe").Attribute("Id")?.Value;
                            }

                            //Salvar CFe na pasta do caixa
                            clProcessosStatus.Registro_SalvarXMLCFe(xIdLoja, xIdCaixa, vCFe, vDocumento);
                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                                return null;
                            }

                            vWatch.Start();

                            // Integração com Repositório Fiscal
                            clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 1002);
                            
                            vWatch.Stop();
                            Log.SalvarLogDia("RepositFiscal", $"Loja: {xIdLoja} Caixa: {xIdCaixa} Chave Fiscal: {vDocumento} {vWatch.Elapsed.TotalSeconds}s");

                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                            }
                        }
                    }
                    else if (vTpStatus == 7042)
                    {
                        vOrigem = $"7042";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7096)
                    {
                        vOrigem = $"7096";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                    else if (vTpStatus == 7099)
                    {
                        vOrigem = $"7099";

                        clProcessosStatus.Registro_CancelarVendaPdv(xIdLoja, xIdCaixa, vIdMov);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                            return null;
                        }
                    }
                }

                // A 1 left at this point can only come from a repository failure, because every
                // other failure has already returned.
                if (RetNumero == 0)
                {
                    return Guid.NewGuid();
                }

                // Such failures are logged under "Erro" before null is returned.
                if (RetNumero == 1)
                {
                    Log.SalvarLogDia("Erro", RetTexto);
                }

                return null;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                // For example, a NullReferenceException inside the 2032 branch gives "2032: "
                // followed by the exception message.
                RetTexto = $"{vOrigem}: {ex.Message}";
                return null;
            }
        }
        /// <summary>
        /// Handles status updates for a till without a store argument. For 2032, 2035, 2041, 2042,
        /// 7032 and 7041 it only sends the document to the fiscal repository: nothing is saved to
        /// the till, no key is updated and nothing is cancelled. Repository failures let the loop
        /// continue; the call then returns null and logs under "ArquivoStatus".
        /// </summary>
        public Guid? Status(string xArqXml, string xDocumento, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = "Status recebido e processado com sucesso";

            string vOrigem = $"Inicio";

            try
            {
                XElement vDoc = XElement.Parse(xArqXml);

                foreach (XElement vElem in vDoc.Elements())
                {
                    Guid? vIdMov = Converte.CGuid(vElem.Element("mov_idMov")?.Value.ToLower());

                    Int32 vTpStatus = Converte.CInt(vElem.Element("mov_tpStatus")?.Value);

                    XElement xXml = vElem?.Element("mov_arqXml");
                    // Unlike the second overload this has no guard: an empty mov_arqXml makes
                    // First throw to the catch. The catch then reports the label from the previous
                    // element's branch, or "Inicio" for the first element.
                    string vCFe = xXml?.Descendants()?.First()?.ToString(SaveOptions.DisableFormatting);

                    if (vTpStatus == 2032)
                    {
                        vOrigem = $"2032";

                        string vDocumento;

                        try
                        {
                            vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                        }
                        catch
                        {
                            vDocumento = XElement.Parse(XElement.Parse(XElement.Parse(vCFe).FirstNode.ToString()).FirstNode.ToString()).Attribute("Id").Value;
                        }

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3001);

                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 2035)
                    {
                        // There is no "not_found" check here, unlike the second overload; the Id
                        // lookup uses the same two steps as 2032.
                        vOrigem = $"2035";

                        string vDocumento;

                        try
                        {
                            vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                        }
                        catch
                        {
                            vDocumento = XElement.Parse(XElement.Parse(XElement.Parse(vCFe).FirstNode.ToString()).FirstNode.ToString()).Attribute("Id").Value;
                        }

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3001);
                        
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 2041)
                    {
                        vOrigem = $"2041";

                        // Built the same way as in the second overload, from chNFe plus "-Cancel",
                        // and sent with code 3002.
                        string vDocumento = "NFe" + ZenlenexXml.RetTag(vCFe, "chNFe") + "-Cancel";

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3002);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 2042)
                    {
                        vOrigem = $"2042";

                        string vDocumento = "NFe" + ZenlenexXml.RetTag(vCFe, "chNFe") + "-Cancel";

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 3002);
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 7032)
                    {
                        vOrigem = $"7032";

                        string vDocumento;

                        try
                        {
                            vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                        }
                        catch
                        {
                            vDocumento = XElement.Parse(vCFe).Element("infNFe").Attribute("Id")?.Value;
                        }

                        // Integração com Repositório Fiscal
                        clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 1001);

                        if (clProcessosStatus.RetNumero == 1)
                        {
                            RetNumero = clProcessosStatus.RetNumero;
                            RetTexto = clProcessosStatus.RetTexto;
                        }
                    }
                    else if (vTpStatus == 7041)
                    {
                        vOrigem = $"7041";

                        // Uses the same "<erro>" rule as the second overload, but with no cancel
                        // beforehand.
                        if (!vCFe.Contains("<erro>"))
                        {
                            string vDocumento;

                            try
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infCFe").Attribute("Id")?.Value;
                            }
                            catch
                            {
                                vDocumento = XElement.Parse(vCFe).Element("infNFe").Attribute("Id")?.Value;
                            }

                            // Integração com Repositório Fiscal
                            clProcessosStatus.Registro_IntegracaoCytanex_RepositorioFiscal(xDocumento, xIdCaixa, vDocumento, vCFe, 1002);
                            
                            if (clProcessosStatus.RetNumero == 1)
                            {
                                RetNumero = clProcessosStatus.RetNumero;
                                RetTexto = clProcessosStatus.RetTexto;
                            }
                        }
                    }
                }

                // 0 returns a new Guid. 1 is logged under "ArquivoStatus", a different log name
                // from the one the second overload uses, and null is returned.
                if (RetNumero == 0)
                {
                    return Guid.NewGuid();
                }
                else if (RetNumero == 1)
                {
                    Log.SalvarLogDia("ArquivoStatus", RetTexto);
                }

                return null;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = $"{vOrigem}: {ex.Message}";
                return null;
            }
        }
        /// <summary>
        /// Inserts session rows from tbMovSessoes and then their values from tbMovSessoesValores.
        /// It neither resets nor sets RetNumero or RetTexto, so a DBF failure, a failed insert or
        /// any exception shows only as a null return. The flags keep whatever an earlier call left
        /// in them.
        /// </summary>
        public Guid? Sessao(string xArqXml, int xIdEmpresa, string xDocumento, int xIdCaixa, int? xTpLanc)
        {
            try
            {
                clArquivo vArq = new clArquivo();
                vArq.VerificarDBFsPDVSessao();
                if (vArq.RetNumero == 1)
                {
                    return null;
                }

                XElement vDoc = XElement.Parse(xArqXml);

                // Elements(name) matches direct children of the root only; a document without them
                // passes empty sequences to the inserts.
                var vTbMovSessao = vDoc.Elements("tbMovSessoes");
                var vTbMovSessaoValores = vDoc.Elements("tbMovSessoesValores");

                clTrataSessaoValores vTrataValores = new clTrataSessaoValores();

                vTrataValores.Registro_InserirMovSessao(vTbMovSessao, xIdEmpresa, xDocumento, xTpLanc);

                if (vTrataValores.RetNumero == 1)
                {
                    return null;
                }

                // Runs only after the session insert succeeds, so a failed session insert leaves
                // the values unwritten.
                vTrataValores.Registro_InserirMovSessaoValores(vTbMovSessaoValores);

                if (vTrataValores.RetNumero == 1)
                {
                    return null;
                }

                return Guid.NewGuid();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// For each child whose fat_tpTransacao is 1 and whose fat_arqRetorno has text, builds a
        /// table of card transactions. Depending on static settings, it then stores the table for
        /// reconciliation and posts each row as JSON. The first failure returns null with RetNumero
        /// 1; otherwise a new Guid is returned, even when every element was skipped.
        /// </summary>
        public Guid? Tef(string xArqXml, int xIdEmpresa, string xDocumento)
        {
            RetNumero = 0;
            RetTexto = "Tef recebido e processado com sucesso!";

            try
            {
                XElement vRaiz = XElement.Parse(xArqXml);

                // An element whose fat_tpTransacao is not 1, or whose fat_arqRetorno is empty, is
                // skipped.
                foreach (XElement vElem in vRaiz.Elements())
                {
                    // A missing element converts to a value that is not 1, so that element is
                    // skipped as well.
                    int? tpTrans = Converte.ToInt(vElem.Element("fat_tpTransacao")?.Value);

                    if (tpTrans != 1)
                    {
                        continue;
                    }

                    Guid? vFatId = Converte.ToGuid(vElem.Element("fat_idFaturaTef")?.Value);
                    Guid? vFatIdPag = Converte.ToGuid(vElem.Element("fat_idFaturaPag")?.Value);

                    string vArqRetorno = vElem.Element("fat_arqRetorno")?.Value;

                    if (string.IsNullOrEmpty(vArqRetorno))
                    {
                        continue;
                    }

                    DataTable dtTefArqRetorno = null;

                    // "000-000" anywhere in the return text selects the line-based parser. Any
                    // other text is parsed from the element's own fields.
                    if (vArqRetorno.Contains("000-000"))
                    {
                        // Splits on "\n", "\r", "\n\r" and on the two characters backslash and n,
                        // dropping empty entries. So "A\r\nB" yields "A" and "B", and text
                        // carrying escaped line breaks splits too.
                        string[] linhas = vArqRetorno.Split(new[] { "\n", "\r", "\n\r", "\\n" }, StringSplitOptions.RemoveEmptyEntries);

                        clTef vTefRetorno = new clTef();
                        dtTefArqRetorno = vTefRetorno.Registro_TratarArqRetornoTef(linhas, vFatId, vFatIdPag, xIdEmpresa, xDocumento);

                        if (vTefRetorno.RetNumero == 1)
                        {
                            RetNumero = vTefRetorno.RetNumero;
                            RetTexto = vTefRetorno.RetTexto;
                            return null;
                        }
                    }
                    else
                    {
                        clTef vTefRetorno = new clTef();
                        dtTefArqRetorno = vTefRetorno.Registro_TratarXmlParametros(xIdEmpresa, xDocumento, vElem);
                    }

                    // When the version setting on clDatabase is above 0, the TEF DBFs are checked
                    // for each element. The table is inserted only when
                    // Registro_ConsultaTransacaoTef returns true for vFatId.
                    if (clDatabase.VersaoProsuper > 0)
                    {
                        clArquivo vArq = new clArquivo();
                        vArq.VerificarDBFsTef();
                        if (vArq.RetNumero == 1)
                        {
                            RetNumero = vArq.RetNumero;
                            RetTexto = vArq.RetTexto;
                            return null;
                        }

                        clDatabase vDatabase = new clDatabase();
                        if (vDatabase.Registro_ConsultaTransacaoTef(vFatId))
                        {
                            vDatabase.Registro_InserirConsiliacaoTef(dtTefArqRetorno);
                            if (vDatabase.RetNumero == 1)
                            {
                                RetNumero = vDatabase.RetNumero;
                                RetTexto = vDatabase.RetTexto;
                                return null;
                            }
                        }
                    }
                    
                    // When the static Integracao setting is 1, each row is converted and posted on
                    // its own, and the first failed post stops the method.
                    if (clDatabase.Integracao == 1)
                    {
                        foreach (DataRow item in dtTefArqRetorno.Rows)
                        {
                            // The date is formatted as yyyy-MM-dd and HRTRANS is appended with no
                            // separator; the joined string then goes back through CDate when the
                            // payload is built.
                            string vDataHora = Converte.CDate(item["DTTRANS"]).ToString("yyyy-MM-dd") + item["HRTRANS"].ToString();

                            clTef vArquivoTef = new clTef();

                            vArquivoTef.Registro_PostArquivos(vArquivoTef.Registro_RetornaArquivoJson(
                                xDocumento,
                                Converte.CGuid(item["IDTEF"]),
                                Converte.CLong(item["ID"]),
                                Converte.CString(item["NRNSU"]),
                                Converte.CString(item["NMADMIN"]),
                                Converte.CString(item["NMREDE"]),
                                Converte.CString(item["MOEDA"]),
                                Converte.CString(item["TPTRANS"]),
                                Converte.CString(item["STATRANS"]),
                                Converte.CString(item["DESCTRANS"]),
                                Converte.CIntNullable(item["CODAUT"]),
                                Converte.CDate(vDataHora),
                                Converte.CDecimal(item["VALTOT"], 4),
                                Converte.CString(item["NRNSUCAN"])
                                ));

                            if (vArquivoTef.RetNumero == 1)
                            {
                                RetNumero = vArquivoTef.RetNumero;
                                RetTexto = vArquivoTef.RetTexto;
                                return null;
                            }
                        }
                    }
                }

                // Also reached when no element passed the filters, so an empty or fully skipped
                // payload still returns a Guid.
                return Guid.NewGuid();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }
    }
}
