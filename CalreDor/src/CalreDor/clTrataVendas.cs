/*
 * Turns the XML of a sale, a collection run or an app order into DataTable rows shaped for the
 * point-of-sale tables. Each table is created empty by clArquivo and filled one row per XML node.
 * Nodes are skipped by status flags and by clDatabase lookups on their ids. Errors go into
 * RetNumero and RetTexto, inherited from clPropriedades, and the method returns null or an empty
 * string. Static clDatabase settings (IdCliente, VersaoProsuper, TratarPedidos) switch branches.
 * Registro_RetornaItensVenda counts items per order into dtPedidoItens, which
 * Registro_TrataItensPedidoProsuper must then be given to close orders that were fully sold.
 */
using System;
using System.Data;
using System.Linq;
using Zenlenex_Framework.Util;
using System.Xml;
using CalreDor.Classes;
using TelriZo.TerminalServer.Classe;
using System.Xml.XPath;

namespace CalreDor
{
    /// <summary>
    /// Builds table rows from sale and collection XML. Every public method reports failure by
    /// setting RetNumero to 1 and RetTexto to a message, so callers must check RetNumero after a
    /// call and not just the return value.
    /// </summary>
    public class clTrataVendas : clPropriedades
    {
        public clTrataVendas()
        {
            // Turns logging on for every instance, so the Log.SalvarLogDia calls further down
            // write entries.
            Log.HabilitarLog = true;
        }

        #region Métodos Públicos

        /// <summary>
        /// Builds one closing row per payment node. A payment is added only when
        /// Registro_ConsultaIdPagamento returns true for its id, sale, store and register. Any
        /// other payment is left out without error. A node with no idFaturaPag attribute aborts the
        /// whole table and returns null, even if rows were already added.
        /// </summary>
        public DataTable Registro_RetornaFechamentoVenda(int xIdLoja, int xNumCaixa, int xCupom, int xIdOperador, string xDhEmi, string xHrEmi, string xIdCadastro, string xDoc, bool xCancelado, Guid? xIdVenda, string xChaveSat, XmlNodeList xPagamentos)
        {
            try
            {
                clArquivo xArquivo = new clArquivo();
                DataTable xdtCXFECVEN = xArquivo.Criar_dtCXFECVEN();
                foreach (XmlNode xNode in xPagamentos)
                {
                    DataRow xLinha = xdtCXFECVEN.NewRow();

                    if (xNode.Attributes["idFaturaPag"] == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Arquivo de integração inválido: Id do pagamento não informado";
                        return null;
                    }

                    // The idFaturaPag value is converted to a nullable Guid and used both for the
                    // lookup and for the IDPAG column.
                    Guid? xId = Converte.CGuid(xNode.Attributes["idFaturaPag"].Value);
                    string xForPag;

                    // A new clDatabase is made for each payment, so its RetNumero only reflects
                    // the calls made on this node.
                    clDatabase xDatabase = new clDatabase();
                    if (xDatabase.Registro_ConsultaIdPagamento(xId, xIdVenda, xIdLoja, xNumCaixa))
                    {
                        xLinha["NUMCAI"] = xNumCaixa;
                        // Decimals in the XML use a dot as the separator. The dot is swapped for a
                        // comma before every Converte.CDecimal call in this class.
                        xLinha["VALTOT"] = Converte.CDecimal(xNode["vPag"].InnerText.Replace(".", ","), 2);
                        xLinha["TIPPAG"] = string.Empty;
                        xLinha["REPRE"] = string.Empty;
                        // Maps the XML payment code in idPag to the store's payment form. A
                        // missing idPag attribute throws and ends in the catch below.
                        xForPag = xDatabase.Consulta_FORPAG(xIdLoja, Converte.CInt(xNode.Attributes["idPag"].Value));
                        if (xDatabase.RetNumero == 1)
                        {
                            this.RetNumero = 1;
                            // The store id is padded to four digits in the message, so store 7
                            // reads as LOJA0007.
                            this.RetTexto = $"Consultando em dados/LOJA" + xIdLoja.ToString("0000") + "/FORPAG.DBF: " + xDatabase.RetTexto;
                            return null;
                        }
                        xLinha["FORPAG"] = xForPag;
                        xLinha["NUMCUP"] = xCupom;
                        xLinha["CODOPE"] = xIdOperador;
                        xLinha["DATVEN"] = xDhEmi;
                        xLinha["HORVEN"] = xHrEmi;
                        // Cuts or pads the customer code to exactly 15 characters. An empty code
                        // becomes 15 spaces.
                        xLinha["CODCLI"] = Converte.CString(xIdCadastro, 15).PadRight(15, ' ');
                        xLinha["NUMDIAS"] = string.Empty;
                        xLinha["NUMBAN"] = string.Empty;
                        xLinha["NUMAGE"] = string.Empty;
                        xLinha["NUMCTA"] = string.Empty;
                        xLinha["NUMCHE"] = string.Empty;
                        xLinha["PERCENT"] = Converte.CDecimal(0, 2);
                        xLinha["DA"] = string.Empty;
                        xLinha["CPF"] = xDoc;
                        xLinha["VALUNI"] = Converte.CDecimal(0, 2);
                        xLinha["CODCON"] = 0;
                        // The cancelled flag is stored as uppercase text, not as a boolean.
                        xLinha["CANCEL"] = Converte.CString(xCancelado).ToUpper();
                        xLinha["VALCHE"] = Converte.CDecimal(0, 2);
                        xLinha["IDVENDA"] = Converte.CString(xIdVenda);
                        xLinha["IDPAG"] = Converte.CString(xId);
                        xLinha["IDSAT"] = xChaveSat;
                        xdtCXFECVEN.Rows.Add(xLinha);
                    }
                }
                // With no payment nodes, or none that pass the lookup, this is an empty table
                // rather than null.
                return xdtCXFECVEN;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaFechamentoVenda(): " + Ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Builds at most one collection header row. The row is added only when the collection id
        /// is not yet found. VALTOT is set to zero and CODCLI is left empty; the customer is
        /// carried in CNPJCLI.
        /// </summary>
        public DataTable Registro_RetornaFechamentoColeta(int xIdLoja, Guid? xId, int xNumCol, string xTipCol, Guid? xIdEquip, string xDhCol, string xHrCol, string xCodCli, string xIdOperador, decimal xValUni, bool xCancelado, string xDhEnv, string xHrEnv, Guid? xIdEnvio, string xCNPJCli)
        {
            try
            {
                clArquivo xArquivo = new clArquivo();
                DataTable xETCOLETA = xArquivo.Criar_dtETCOLETA();
                DataRow xLinha = xETCOLETA.NewRow();

                clDatabase xDatabase = new clDatabase();
                // The row is added only when Registro_ConsultaIdColeta returns false. Otherwise an
                // empty table is returned, not null, so callers cannot treat "nothing to add" as
                // an error. A failed lookup (false with RetNumero 1) is an error.
                if (!xDatabase.Registro_ConsultaIdColeta(xId, xIdLoja))
                {
                    // A false result with RetNumero 1 is a lookup error, not "not found". Throwing
                    // sends it through the catch, which prefixes the database message and returns
                    // null.
                    if (xDatabase.RetNumero == 1)
                        throw new Exception(xDatabase.RetTexto);
                    xLinha["ID"] = xId;
                    xLinha["NUMCOL"] = xNumCol;
                    xLinha["VALTOT"] = Converte.CDecimal(0, 2);
                    xLinha["TIPCOL"] = xTipCol;
                    xLinha["CODOPE"] = xIdOperador;
                    xLinha["DATCOL"] = xDhCol;
                    xLinha["HORCOL"] = xHrCol;
                    xLinha["CODCLI"] = string.Empty;
                    xLinha["CNPJCLI"] = xCNPJCli;
                    xLinha["VALUNI"] = xValUni;
                    xLinha["CANCEL"] = xCancelado;
                    xLinha["DATENV"] = xDhEnv;
                    xLinha["HORENV"] = xHrEnv;
                    xLinha["IDENVIO"] = xIdEnvio;
                    xLinha["IDEQUIP"] = xIdEquip;
                    xETCOLETA.Rows.Add(xLinha);
                }
                return xETCOLETA;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaFechamentoColeta(): " + Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds the single closing row used when a sale has no payment nodes. Money fields are
        /// zero, and FORPAG, IDPAG and IDSAT are empty. The other fields are filled the same way as
        /// in Registro_RetornaFechamentoVenda.
        /// </summary>
        public DataTable Registro_RetornaFechamentoVendaSemPagamento(int xIdLoja, int xNumCaixa, int xCupom, int xIdOperador, string xDhEmi, string xHrEmi, string xIdCadastro, string xDoc, bool xCancelado, Guid? xIdVenda)
        {
            try
            {
                clArquivo xArquivo = new clArquivo();
                DataTable xdtCXFECVEN = xArquivo.Criar_dtCXFECVEN();
                DataRow xLinha = xdtCXFECVEN.NewRow();
                xLinha["NUMCAI"] = xNumCaixa;
                xLinha["VALTOT"] = Converte.CDecimal(0, 2);
                xLinha["TIPPAG"] = string.Empty;
                xLinha["REPRE"] = string.Empty;
                xLinha["FORPAG"] = string.Empty;
                xLinha["NUMCUP"] = xCupom;
                xLinha["CODOPE"] = xIdOperador;
                xLinha["DATVEN"] = xDhEmi;
                xLinha["HORVEN"] = xHrEmi;
                xLinha["CODCLI"] = Converte.CString(xIdCadastro, 15).PadRight(15, ' ');
                xLinha["NUMDIAS"] = string.Empty;
                xLinha["NUMBAN"] = string.Empty;
                xLinha["NUMAGE"] = string.Empty;
                xLinha["NUMCTA"] = string.Empty;
                xLinha["NUMCHE"] = string.Empty;
                xLinha["PERCENT"] = Converte.CDecimal(0, 2);
                xLinha["DA"] = string.Empty;
                xLinha["CPF"] = xDoc;
                xLinha["VALUNI"] = Converte.CDecimal(0, 2);
                xLinha["CODCON"] = 0;
                xLinha["CANCEL"] = Converte.CString(xCancelado).ToUpper();
                xLinha["VALCHE"] = Converte.CDecimal(0, 2);
                xLinha["IDVENDA"] = Converte.CString(xIdVenda);
                xLinha["IDPAG"] = string.Empty;
                xLinha["IDSAT"] = string.Empty;
                xdtCXFECVEN.Rows.Add(xLinha);
                return xdtCXFECVEN;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaFechamentoVendaSemPagamento() : " + Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds one row carrying the vehicle data of a sale (driver, odometer, plate, notes).
        /// Those values typically come from Registro_RetornaInfCplVenda.
        /// </summary>
        public DataTable Registro_RetornaPOSTOCXF(int xIdLoja, int xCupom, string xMotorista, string xOdometro, string xPlaca, string xObs, string xIdCadastro, decimal xValor, string xData, Guid? xIdVenda)
        {
            try
            {
                clArquivo xArquivo = new clArquivo();
                DataTable xtbPOSTOCXF = xArquivo.Criar_dtPOSTOCXF();
                DataRow xLinha = xtbPOSTOCXF.NewRow();
                xLinha["IDLOJA"] = Converte.CIntNullable(xIdLoja);
                xLinha["IDVENDA"] = Converte.CString(xIdVenda);
                // With no customer id the code defaults to "1" padded to 15 characters. Otherwise
                // the id is cut or padded to 15.
                xLinha["CODCLI"] = string.IsNullOrEmpty(xIdCadastro) ? "1".PadRight(15, ' ') : Converte.CString(xIdCadastro, 15).PadRight(15, ' ');
                xLinha["NUMCUP"] = xCupom;
                xLinha["MOTORISTA"] = xMotorista;
                // A blank odometer is stored as DBNull instead of an empty string.
                xLinha["ODOMETRO"] = string.IsNullOrWhiteSpace(xOdometro) ? (object)DBNull.Value : xOdometro;
                xLinha["PLACA"] = xPlaca;
                xLinha["OBS"] = xObs;
                xLinha["VALTOT"] = xValor;
                xLinha["DATVEN"] = xData;
                xLinha["CANCEL"] = 0;
                xtbPOSTOCXF.Rows.Add(xLinha);
                return xtbPOSTOCXF;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaPOSTOCXF() : " + Ex.Message;
                // Only this method also writes the error and full exception text to the daily log.
                Log.SalvarLogDia("Erro", RetTexto + "\n" + Ex.ToString());
                return null;
            }

        }

        /// <summary>
        /// Builds one row per sold item for the vehicle-sale item table. Items whose indStatus
        /// attribute equals 1 are skipped. Unlike Registro_RetornaItensVenda, there is no product
        /// lookup or zero-quantity filter here.
        /// </summary>
        public DataTable Registro_RetornaPOSTOCXV(int xCupom, string xDhEmi, Guid? xIdVenda, XmlNodeList xDet)
        {
            try
            {
                clArquivo xArquivo = new clArquivo();
                DataTable xtbPOSTOCXV = xArquivo.Criar_dtPOSTOCXV();

                foreach (XmlNode xNode in xDet)
                {
                    if (xNode.Attributes["indStatus"] != null)
                    {
                        if (Converte.CInt(xNode.Attributes["indStatus"].Value) == 1)
                        {
                            continue;
                        }
                    }
                    // The product data is taken from the first child of each item node. A missing
                    // idProd, cProd, vUnCom, qCom or vProd throws and makes the method return
                    // null.
                    XmlNode xProd = xNode.FirstChild;
                    Guid? xIdProd = Converte.CGuid(xProd.Attributes["idProd"].Value);

                    decimal xDesc = 0;
                    decimal xOutro = 0;
                    string xCProd = xProd["cProd"].InnerText;


                    if (xProd["vDesc"] != null)
                        xDesc = Converte.CDecimal(xProd["vDesc"].InnerText.Replace(".", ","), 2);
                    if (xProd["vOutro"] != null)
                        xOutro = Converte.CDecimal(xProd["vOutro"].InnerText.Replace(".", ","), 2);

                    DataRow xLinha = xtbPOSTOCXV.NewRow();
                    xLinha["IDVENDA"] = Converte.CString(xIdVenda);
                    xLinha["NUMCUP"] = xCupom;
                    xLinha["IDPROD"] = Converte.CString(xIdProd);
                    xLinha["CODPRO"] = xCProd;
                    xLinha["VALUNI"] = Converte.CDecimal(xProd["vUnCom"].InnerText.Replace(".", ","), 3);
                    xLinha["QTD"] = Converte.CDecimal(xProd["qCom"].InnerText.Replace(".", ","), 3);
                    // Line total is the product value plus other charges minus discount. For
                    // example, vProd 10.00, vOutro 1.00 and vDesc 2.50 give 8.50. Missing vDesc or
                    // vOutro count as zero.
                    xLinha["VALTOT"] = Converte.CDecimal(xProd["vProd"].InnerText.Replace(".", ","), 2) + xOutro - xDesc;
                    xLinha["DATVEN"] = xDhEmi;
                    xLinha["CANCEL"] = 0;
                    xtbPOSTOCXV.Rows.Add(xLinha);
                }
                return xtbPOSTOCXV;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaPOSTOCXV() : " + Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds the register item rows for a sale. It also fills dtPedidoItens with how many sold
        /// items belong to each terminal order. An item is skipped when its indStatus is 1, when
        /// Registro_ConsultaIdProd returns false, or when its quantity is zero. The dtPedidoItens
        /// table is created before the try, so it is assigned even when the method returns null.
        /// </summary>
        public DataTable Registro_RetornaItensVenda(int xIdLoja, int xNumCaixa, int xCupom, int xIdOperador, string xDhEmi, string xHrVen, int xMod, XmlNodeList xDet, out DataTable dtPedidoItens)
        {
            clArquivo xArquivo = new clArquivo();
            DataTable xCXVENDA = xArquivo.Criar_dtCXVENDA();
            dtPedidoItens = xArquivo.Criar_dtContadorPedidoItens();
            int xNrPedido = 0;
            try
            {
                foreach (XmlNode xNode in xDet)
                {
                    if (xNode.Attributes["indStatus"] != null)
                    {
                        if (Converte.CInt(xNode.Attributes["indStatus"].Value) == 1)
                        {
                            continue;
                        }
                    }

                    XmlNode xProd = xNode.FirstChild;
                    clDatabase xDatabase = new clDatabase();

                    Guid? xIdprod = Converte.CGuid(xProd.Attributes["idProd"].Value);

                    // Products the lookup rejects are dropped silently, without setting RetNumero.
                    if (!xDatabase.Registro_ConsultaIdProd(xIdprod, xIdLoja, xNumCaixa))
                        continue;

                    // Zero quantities are skipped here, before the VALPRA calculation below
                    // divides by the quantity.
                    if (Converte.CDecimal(xProd["qCom"].InnerText.Replace(".", ","), 10) == 0)
                        continue;

                    DataRow xLinha = xCXVENDA.NewRow();

                    decimal xDesc = 0;
                    decimal xOutro = 0;
                    string xCProd = xProd["cProd"].InnerText;


                    if (xProd["vDesc"] != null)
                        xDesc = Converte.CDecimal(xProd["vDesc"].InnerText.Replace(".", ","), 2);
                    if (xProd["vOutro"] != null)
                        xOutro = Converte.CDecimal(xProd["vOutro"].InnerText.Replace(".", ","), 2);

                    xLinha["DATVEN"] = xDhEmi;
                    xLinha["HORVEN"] = xHrVen;
                    xLinha["CODPRO"] = xCProd;
                    xLinha["QTD"] = Converte.CDecimal(xProd["qCom"].InnerText.Replace(".", ","), 3);
                    // OPER becomes null when the item has no idVendedor attribute.
                    xLinha["OPER"] = xProd.Attributes["idVendedor"]?.Value.ToInt();
                    xLinha["VALUNI"] = Converte.CDecimal(xProd["vUnCom"].InnerText.Replace(".", ","), 3);
                    // VALPRA is the unit price net of discount and charges spread per unit. For
                    // example, vUnCom 5.000, qCom 2, vDesc 1.00 and vOutro 0 give 5 - 0.5 + 0 =
                    // 4.5.
                    xLinha["VALPRA"] = Converte.CDecimal(xProd["vUnCom"].InnerText.Replace(".", ","), 3) - (xDesc / Converte.CDecimal(xProd["qCom"].InnerText.Replace(".", ","), 3)) + (xOutro / Converte.CDecimal(xProd["qCom"].InnerText.Replace(".", ","), 3));
                    xLinha["NUMCAI"] = xNumCaixa;
                    xLinha["NUMCUP"] = xCupom;
                    xLinha["DESVAL"] = 0;
                    xLinha["DESPOR"] = 0;
                    xLinha["ACRVAL"] = 0;
                    xLinha["ACRPOR"] = 0;
                    xLinha["CODCON"] = 0;
                    xLinha["IDPROD"] = xIdprod;
                    xLinha["VALTOT"] = Converte.CDecimal(xProd["vProd"].InnerText.Replace(".", ","), 2) + xOutro - xDesc;
                    xLinha["PEDNUM"] = string.Empty;

                    // An item with an idTerminal attribute is tied to a terminal order. PRVENDA is
                    // 1 only when that order is found (RetNumero 0) and 0 otherwise.
                    if (xProd.Attributes["idTerminal"] == null)
                    {
                        xLinha["PRVENDA"] = 0;
                    }
                    else if (xProd.Attributes["idTerminal"] != null)
                    {
                        clPedidos xPedidos = new clPedidos();
                        xPedidos.Registro_ConsultaPedido(Converte.CInt(xProd.Attributes["idTerminal"].Value));

                        if (xPedidos.RetNumero == 0)
                        {
                            xLinha["PRVENDA"] = 1;
                            xLinha["PEDNUM"] = xProd.Attributes["idTerminal"].Value.Trim();
                            // Order tracking runs only when TratarPedidos is 1. Then each matching
                            // item adds one to its order's count, and its item status is updated
                            // right away.
                            if (clDatabase.TratarPedidos == 1)
                            {
                                xNrPedido = Converte.CInt(xProd.Attributes["idTerminal"].Value);
                                // Finds the existing count row for this order with a DataTable
                                // filter. For example, three items of order 42 leave one row with
                                // pedido 42 and itens 3.
                                DataRow xLinha2 = dtPedidoItens.Select("pedido=" + xNrPedido).FirstOrDefault();
                                if (xLinha2 == null)
                                {
                                    xLinha2 = dtPedidoItens.NewRow();
                                    xLinha2["pedido"] = xNrPedido;
                                    xLinha2["itens"] = 1;
                                    dtPedidoItens.Rows.Add(xLinha2);
                                }
                                else
                                {
                                    xLinha2["itens"] = Converte.CInt(xLinha2["itens"].ToString()) + 1;
                                }

                                // A failed status update stops the whole sale with null. Updates
                                // already made for earlier items are not undone here.
                                xPedidos.Registro_UpdateStatusItemPedido(xNrPedido, xProd["cProd"].InnerText, xMod);
                                if (xPedidos.RetNumero == 1)
                                {
                                    this.RetNumero = 1;
                                    this.RetTexto = xPedidos.RetTexto;
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            xLinha["PRVENDA"] = 0;
                        }

                    }
                    xCXVENDA.Rows.Add(xLinha);
                }
                return xCXVENDA;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaItensVenda : " + Ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Builds collection item rows from child elements with uppercase names. Unlike the other
        /// item methods, it reads element text through SelectSingleNode. An item is kept only when
        /// Registro_ConsultaIdProdColeta returns true for its product, store and collection id.
        /// </summary>
        public DataTable Registro_RetornaItensColeta(int xIdLoja, string xIdOperador, XmlNodeList xDet, Guid? xId)
        {
            clArquivo xArquivo = new clArquivo();
            DataTable xETITECOL = xArquivo.Criar_dtETITECOL();
            try
            {
                foreach (XmlNode xNode in xDet)
                {
                    clDatabase xDatabase = new clDatabase();

                    Guid? xIdprod = null;
                    Guid xGuid;
                    // An IDPROD that is missing or not a valid Guid becomes Guid.Empty, and that
                    // value is what the lookup receives.
                    xIdprod = Guid.TryParse(xNode.SelectSingleNode("IDPROD")?.InnerText, out xGuid) ? xGuid : Guid.Empty;

                    if (!xDatabase.Registro_ConsultaIdProdColeta(xIdprod, xIdLoja, xId))
                        continue;




                    DataRow xLinha = xETITECOL.NewRow();
                    Guid xId2;
                    // Missing or invalid ID and IDCOLETA values likewise fall back to Guid.Empty
                    // instead of failing.
                    xLinha["ID"] = (Guid.TryParse(xNode.SelectSingleNode("ID")?.InnerText, out xId2) ? xId2 : Guid.Empty);
                    Guid xIdColeta;
                    xLinha["IDCOLETA"] = (Guid.TryParse(xNode.SelectSingleNode("IDCOLETA")?.InnerText, out xIdColeta) ? xIdColeta : Guid.Empty);
                    xLinha["NUMCOL"] = Converte.CInt(xNode.SelectSingleNode("NUMCOL")?.InnerText);

                    string xDatCol = xNode.SelectSingleNode("DATCOL")?.InnerText;
                    // The date is written as month/day/year. A missing DATCOL leaves both the date
                    // and time empty.
                    string xData = xDatCol != null ? Converte.CDate(xDatCol).ToString("MM/dd/yyyy") : "";
                    // The time is the eight characters from index 11, so a value laid out as
                    // yyyy-MM-ddTHH:mm:ss yields HH:mm:ss. Values shorter than 19 characters get
                    // an empty time.
                    string xHora = (xDatCol != null && xDatCol.Length >= 19) ? xDatCol.Substring(11, 8) : "";

                    xLinha["DATCOL"] = xData;
                    xLinha["HORCOL"] = xHora;

                    xLinha["CODPRO"] = xNode.SelectSingleNode("CODPRO")?.InnerText;
                    // Quantity keeps ten decimal places here, while unit prices keep three and the
                    // total two. All values are copied as sent, not recalculated.
                    xLinha["QTD"] = Converte.CDecimal(xNode.SelectSingleNode("QTD")?.InnerText?.Replace(".", ","), 10);
                    // The CODOPE element feeds the OPER column. The xIdOperador parameter is not
                    // what is written here.
                    xLinha["OPER"] = Converte.CInt(xNode.SelectSingleNode("CODOPE")?.InnerText);
                    xLinha["VALUNI"] = Converte.CDecimal(xNode.SelectSingleNode("VALUNI")?.InnerText?.Replace(".", ","), 3);
                    xLinha["VALPRA"] = Converte.CDecimal(xNode.SelectSingleNode("VALPRA")?.InnerText?.Replace(".", ","), 3);
                    xLinha["IDPROD"] = xIdprod;
                    xLinha["VALTOT"] = Converte.CDecimal(xNode.SelectSingleNode("VALTOT")?.InnerText?.Replace(".", ","), 2);

                    xETITECOL.Rows.Add(xLinha);
                }
                return xETITECOL;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaItensVenda : " + Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds app-order item rows and sums two totals across all items. xValorTotal adds
        /// quantity times unit price. xValorAcumulado also subtracts vDesc and adds vOutro.
        /// xIdVendedor is overwritten per item, so it ends holding the last item's seller.
        /// </summary>
        public DataTable Registro_RetornaItensVendaPedidoApp(XmlNodeList xProd, out decimal xValorTotal, out decimal xValorAcumulado, out int xIdVendedor)
        {
            clArquivo xArquivo = new clArquivo();
            DataTable xtbItens = xArquivo.Criar_dtFAITEPAP();
            xValorTotal = 0;
            xValorAcumulado = 0;
            xIdVendedor = 0;
            try
            {
                foreach (XmlNode xNode in xProd)
                {
                    string xClassi;
                    string xCodigo;
                    string xGrade;
                    string xCBarra;
                    string xDescri;

                    // Every product node must carry an idVendedor attribute. Without it the method
                    // throws and returns null.
                    xIdVendedor = Converte.CInt(xNode.Attributes["idVendedor"].Value);

                    clEstoque xEstoque = new clEstoque();
                    string xCProd = xNode["cProd"].InnerText;
                    // Resolves the product code into class, code, size grid and description. A
                    // stock lookup error stops the loop with null.
                    xEstoque.Registro_ConsultaProdutoEstoque(xCProd, out xClassi, out xCodigo, out xGrade, out xDescri);
                    if (xEstoque.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = xEstoque.RetTexto;
                        return null;
                    }
                    DataRow xItens = xtbItens.NewRow();
                    xItens["ITPEDIDO"] = string.Empty;
                    xItens["ITCLASSI"] = xClassi;
                    xItens["ITCODIGO"] = xCodigo;
                    xItens["ITGRADE"] = xGrade;
                    xItens["ITUNIDAD"] = Converte.CString(xNode["uCom"].InnerText, 2);
                    xItens["ITDESCRI"] = xDescri;
                    xItens["ITQTDPED"] = Converte.CDecimal(xNode["qCom"].InnerText.Replace(".", ","), 3);
                    xItens["ITVALUNI"] = Converte.CDecimal(xNode["vUnCom"].InnerText.Replace(".", ","), 2);
                    xItens["ITSTATUS"] = 0;
                    xItens["ITQTDFAT"] = 0;
                    xItens["ITDATALT"] = string.Empty;
                    // Every item must have vOutro, vDesc and vProd elements; a missing one throws.
                    // Charges take priority: an item with both vOutro and vDesc above zero is
                    // recorded only as a surcharge.
                    if (Converte.CDecimal(xNode["vOutro"].InnerText.Replace(".", ","), 2) > 0)
                    {
                        // Surcharge is turned into a percentage of vProd. For example, vOutro 2.00
                        // on vProd 20.00 gives 10. With vUnCom 10 and qCom 2, ITTOTAL becomes 10 ×
                        // 1.10 × 2 = 22.
                        decimal xPerAc = Converte.CDecimal((Converte.CDecimal(xNode["vOutro"].InnerText.Replace(".", ","), 2) * 100) / Converte.CDecimal(xNode["vProd"].InnerText.Replace(".", ","), 2), 2);
                        xItens["ITCONDIC"] = "A";
                        xItens["ITBASALI"] = xPerAc;
                        xItens["ITTOTAL"] = (Converte.CDecimal(xNode["vUnCom"].InnerText.Replace(".", ","), 2) * (1 + (xPerAc / 100))) * Converte.CDecimal(xNode["qCom"].InnerText.Replace(".", ","), 3);
                    }
                    else if (Converte.CDecimal(xNode["vDesc"].InnerText.Replace(".", ","), 2) > 0)
                    {
                        // Discount follows the same rule. For example, vDesc 3.00 on vProd 30.00
                        // gives 10 percent, and ITTOTAL is the unit price × 0.90 × quantity.
                        decimal xPerDesc = Converte.CDecimal((Converte.CDecimal(xNode["vDesc"].InnerText.Replace(".", ","), 2) * 100) / Converte.CDecimal(xNode["vProd"].InnerText.Replace(".", ","), 2), 2);
                        xItens["ITCONDIC"] = "D";
                        xItens["ITBASALI"] = xPerDesc;
                        xItens["ITTOTAL"] = (Converte.CDecimal(xNode["vUnCom"].InnerText.Replace(".", ","), 2) * (1 - (xPerDesc / 100))) * Converte.CDecimal(xNode["qCom"].InnerText.Replace(".", ","), 3);
                    }
                    else
                    {
                        // With neither surcharge nor discount, the condition is N and the total is
                        // vProd as given.
                        xItens["ITCONDIC"] = "N";
                        xItens["ITBASALI"] = 0;
                        xItens["ITTOTAL"] = Converte.CDecimal(xNode["vProd"].InnerText.Replace(".", ","), 2);
                    }
                    xItens["ITQTDENT"] = 0;
                    xItens["ITQTDPEN"] = 0;
                    xItens["ITSTAENT"] = 0;
                    xItens["ITCODBAR"] = xCProd;
                    xItens["ITREPRES"] = xIdVendedor;
                    xtbItens.Rows.Add(xItens);
                    // Unit price is rounded to two places in both totals. Quantity is rounded to
                    // three.
                    xValorTotal += Converte.CDecimal(xNode["qCom"].InnerText.Replace(".", ","), 3) * Converte.CDecimal(xNode["vUnCom"].InnerText.Replace(".", ","), 2);
                    xValorAcumulado += (Converte.CDecimal(xNode["qCom"].InnerText.Replace(".", ","), 3) * Converte.CDecimal(xNode["vUnCom"].InnerText.Replace(".", ","), 2)) - Converte.CDecimal(xNode["vDesc"].InnerText.Replace(".", ","), 2) + Converte.CDecimal(xNode["vOutro"].InnerText.Replace(".", ","), 2);
                }
                return xtbItens;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception ItensPedidoApp : " + Ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Takes the per-order counts from Registro_RetornaItensVenda. It closes an order only when
        /// the count of items sold in this sale equals the order's item total from
        /// Registro_ConsultaQntdItens. Orders partly sold are left untouched.
        /// </summary>
        public void Registro_TrataItensPedidoProsuper(DataTable dtPedidoItens, int xNumCaixa, int xCupom, int xMod)
        {
            try
            {

                foreach (DataRow xLinha in dtPedidoItens.Rows)
                {
                    clPedidos xPedidos = new clPedidos();
                    if (xPedidos.Registro_ConsultaQntdItens(Converte.CInt(xLinha["pedido"])) == Converte.CInt(xLinha["itens"]))
                    {
                        // The three steps must run in this order. The first updates the order item
                        // table with register and coupon. The second reads the order number from
                        // that same table. The third uses that number to update the order header.
                        xPedidos.Registro_UpdateFaordite(xNumCaixa, xCupom, Converte.CInt(xLinha["pedido"]));
                        if (xPedidos.RetNumero == 1)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "Update_ProsuperFaordite() : " + xPedidos.RetTexto;
                            // Processing stops at the first failing order. Orders handled earlier
                            // in the loop stay updated.
                            return;
                        }
                        int xNrOrdem = xPedidos.Registro_ConsultaNroOrdemFaordite(Converte.CInt(xLinha["pedido"]));
                        if (xPedidos.RetNumero == 1)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "Consulta_NumeroOrdemFaordite() : " + xPedidos.RetTexto;
                            return;
                        }
                        xPedidos.Registro_UpdateFaordped(xNrOrdem, xNumCaixa, xCupom);
                        if (xPedidos.RetNumero == 1)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "Update_ProsuperFaordped() : " + xPedidos.RetTexto;
                            return;
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception TrataItensPedidoProsuper : " + Ex.Message;
            }
        }

        /// <summary>
        /// Returns the customer code for a sale from the first dest node, and puts its CPF or CNPJ
        /// into xDoc. An empty list gives an empty code and empty document. A lookup error returns
        /// null, while an exception returns an empty string.
        /// </summary>
        public string Registro_RetornaClienteVenda(XmlNodeList xDest, out string xDoc)
        {
            xDoc = string.Empty;
            try
            {
                string xIdCadastro;
                if (xDest.Count == 0 || xDest.Count < 0)
                    return string.Empty;

                xIdCadastro = xDest[0].Attributes["idCadastro"].Value;

                // A customer equal to the configured IdCliente is reported as no customer, but its
                // document is still read below.
                if (Converte.CInt(xIdCadastro) == clDatabase.IdCliente)
                {
                    xIdCadastro = string.Empty;
                }
                else if (clDatabase.VersaoProsuper > 0)
                {
                    clDatabase xDatabase = new clDatabase();
                    xIdCadastro = Converte.CString(xDatabase.Consulta_CodigoCliente(Converte.CInt(xIdCadastro)));
                    if (xDatabase.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = xDatabase.RetTexto;
                        return null;
                    }
                }

                // CPF is preferred. CNPJ is read only when there is no CPF element.
                if (xDest[0]["CPF"] != null)
                {
                    xDoc = xDest[0]["CPF"].InnerText;
                }
                else if (xDest[0]["CNPJ"] != null)
                {
                    xDoc = xDest[0]["CNPJ"].InnerText;
                }
                
                return xIdCadastro;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaClienteVenda " + Ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Finds the customer code by document instead of by XML id. It returns empty for an empty
        /// list, for the IdCliente customer, or when neither CPF nor CNPJ has text.
        /// </summary>
        public string Registro_RetornaClienteVendaDocumento(XmlNodeList xDest, out string xDoc)
        {
            xDoc = string.Empty;
            try
            {
                if (xDest.Count == 0 || xDest.Count < 0)
                    return string.Empty;

                clDatabase xDatabase = new clDatabase();
                string xIdCadastro;

                xIdCadastro = xDest[0].Attributes["idCadastro"].Value;

                if (Converte.CInt(xIdCadastro) == clDatabase.IdCliente)
                    return string.Empty;

                if (xDest[0]["CPF"] != null)
                {
                    xDoc = xDest[0]["CPF"].InnerText;
                }
                else if (xDest[0]["CNPJ"] != null)
                {
                    xDoc = xDest[0]["CNPJ"].InnerText;
                }

                if (string.IsNullOrEmpty(xDoc))
                    return string.Empty;


                xIdCadastro = Converte.CString(xDatabase.Consulta_CodigoClienteDocumento(xDoc));
                // A failed document lookup is only logged. xDoc and the result are cleared, and
                // RetNumero is not set, so the sale carries on with no customer.
                if (xDatabase.RetNumero == 1)
                {
                    Log.SalvarLogDia("Erro", $"Consulta_CodigoClienteDocumento: " + xDoc);
                    xDoc = string.Empty;
                    return string.Empty;
                }

                return xIdCadastro;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaClienteVenda " + Ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Pulls free-text notes, driver, plate and odometer out of the complementary information
        /// text. It returns null when the text is null or empty.
        /// </summary>
        public Models.InfCplModel Registro_RetornaInfCplVenda(string infCpl)
        {

            if (string.IsNullOrEmpty(infCpl))
                return null;

            // Substitui todas as variações de quebras de linha por '\n'
            string txt = infCpl
                .Replace("\r\n", "\n")
                .Replace("\r", "\n")
                .Replace("\\n", "\n")
                .Trim();
            var modelo = new Models.InfCplModel();
            // Divide em linhas e remove vazias
            var linhas = txt.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // The first line becomes Observacao only when it does not start with one of these
            // field labels. A leading "Tributos:" line is therefore not taken as a note, even
            // though tributes are not extracted.
            var regexInicioCampo = new System.Text.RegularExpressions.Regex(
                @"^\s*(Motorista|Placa|Od[oô]metro|Tributos)\s*:",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);


            if (linhas.Length > 0 && !regexInicioCampo.IsMatch(linhas[0].Trim()))
            {
                modelo.Observacao = linhas[0].Trim();
            }

            // With (?m) each pattern matches at any line start. Because . does not match the
            // newline, the value runs to the end of its line. Only the first match of each label
            // is used.
            var regexMotorista = new System.Text.RegularExpressions.Regex(@"(?m)^\s*Motorista:\s*(.+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var regexPlaca = new System.Text.RegularExpressions.Regex(@"(?m)^\s*Placa:\s*(.+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var regexOdometro = new System.Text.RegularExpressions.Regex(@"(?m)^\s*Od[oô]metro:\s*(.+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);


            // Fields not found stay unset in the model, so an absent odometer leaves Odometro at
            // its default.
            var m = regexMotorista.Match(txt);
            if (m.Success) modelo.Motorista = m.Groups[1].Value.Trim();

            m = regexPlaca.Match(txt);
            if (m.Success) modelo.Placa = m.Groups[1].Value.Trim();

            m = regexOdometro.Match(txt);
            if (m.Success) modelo.Odometro = m.Groups[1].Value.Trim();

            return modelo;
        }

        /// <summary>
        /// Works like Registro_RetornaClienteVenda for orders, but does not check for an empty list
        /// and does not blank the IdCliente customer. An empty list throws and returns an empty
        /// string with RetNumero 1.
        /// </summary>
        public string Registro_RetornaClientePedido(XmlNodeList xDest, out string xDoc)
        {
            xDoc = string.Empty;
            try
            {
                string xIdCadastro = xDest[0].Attributes["idCadastro"].Value;


                // The id is translated into the store's customer code only when VersaoProsuper is
                // above zero. A lookup error returns null.
                if (clDatabase.VersaoProsuper > 0)
                {
                    clDatabase xDatabase = new clDatabase();
                    xIdCadastro = Converte.CString(xDatabase.Consulta_CodigoCliente(Converte.CInt(xIdCadastro)));
                    if (xDatabase.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = xDatabase.RetTexto;
                        return null;
                    }
                }
                if (xDest[0]["CPF"] != null)
                {
                    xDoc = xDest[0]["CPF"].InnerText;
                }
                else if (xDest[0]["CNPJ"] != null)
                {
                    xDoc = xDest[0]["CNPJ"].InnerText;
                }
                return xIdCadastro;
            }
            catch (Exception Ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Exception RetornaClientePedido " + Ex.Message;
                return string.Empty;
            }
        }

        #endregion
    }
}
