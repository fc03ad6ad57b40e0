/*
 * Turns scanned terminal input into order actions and prints pending item tickets for each sector.
 * Registro_TrataDados sends text that starts with the configured prefix to the tab handling of the
 * order layer, and sends any other text to the product handling. Registro_ImprimiSetor loads
 * pending items and passes them to Registro_ImprimirSetor. That method picks a layout from the
 * CfgImpSetor mode, prints through the ticket builders below, can write a text and CSV backup, and
 * reports each item's new status through the AlterarStatus callback. Two static flags are shared
 * by all calls: a call that finds a run in progress only asks that run for one more pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Zenlenex_Framework.Util;
using System.IO;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Holds both the input dispatch for a terminal and the static sector printing routines. Every
    /// printing member is static, so print state is shared across all instances.
    /// </summary>
    public class MicroTerminal : clPropriedades
    {
        #region Tratar Item Pedido

        /// <summary>
        /// Returns the result code of the order or item layer. The message goes out in xRetTexto.
        /// Returns 0 with a message when the input is empty or the tab number is rejected. xPGarcon
        /// and xVCouvert are used only on the tab path, and xIdPedido is used only on the product
        /// path.
        /// </summary>
        public int Registro_TrataDados(string xUsuario, string xTexto, int xIdPedido, decimal xPGarcon, decimal xVCouvert, out string xRetTexto)
        {
            xRetTexto = string.Empty;

            // Both null and "" stop here before any prefix test, so the Substring calls below
            // never see an empty string.
            if (string.IsNullOrEmpty(xTexto))
            {
                xRetTexto = "Passe a comanda ou Produto.";
                return 0;
            }

            // The length must be strictly greater than the prefix, so a scan made of the prefix
            // alone, such as "C" with prefix "C", falls to the product path. When no prefix is
            // configured, every input is treated as a product.
            if (!string.IsNullOrEmpty(CfgTerminal.CfgPrefixo) &&
                (xTexto.Length > CfgTerminal.CfgPrefixo.Length) &&
                (xTexto.Substring(0, CfgTerminal.CfgPrefixo.Length).ToUpper().Equals(CfgTerminal.CfgPrefixo.ToUpper())))
            {
                // Removes the prefix by its length, in whatever case it was scanned. Example: "C12"
                // with prefix "C" becomes "012".
                string xComanda = xTexto.Substring(CfgTerminal.CfgPrefixo.Length).ToUlong().ToString("000").ToUpper();

                // A suffix that converts to zero, such as "C000" becoming "000", is rejected
                // before the range check.
                if (xComanda.ToUlong() <= 0)
                {
                    xRetTexto = "Comanda com números inválidos.";
                    return 0;
                }

                // The tab number must fall within the configured range, both ends included.
                if (!xComanda.ToUlong().Between(CfgTerminal.CfgComandaMin, CfgTerminal.CfgComandaMax))
                {
                    xRetTexto = "Comanda Inválida (" + CfgTerminal.CfgComandaMin + "-" + CfgTerminal.CfgComandaMax + ")";
                    return 0;
                }
                var xDBPedido = new PedidoDados.Funcoes { StringConexao = CfgTerminal.StringConexaoLocal };
                // The order layer's result code and RetTexto are passed straight back to the
                // caller.
                int xRet = xDBPedido.Registro_TrataComanda(xUsuario, PedidoDados.Registro_RetornaFormatadaComanda(xTexto), xPGarcon, xVCouvert);
                xRetTexto = xDBPedido.RetTexto;
                return xRet;
            }
            else
            {
                // Any input that is not a prefixed tab is looked up as a product and attached to
                // the order given by xIdPedido.
                var xDBItem = new PedidoItens.Funcoes { StringConexao = CfgTerminal.StringConexaoLocal };
                int xRet = xDBItem.Registro_TrataProduto(xUsuario, xTexto, xIdPedido);
                xRetTexto = xDBItem.RetTexto;
                return xRet;
            }
        }
        #endregion

        #region Impressao 
        /// <summary>
        /// True while a print pass is running. A call that sees it set does not print and only
        /// raises xReimprimir.
        /// </summary>
        private static bool xImpressaoExecutando = false;
        /// <summary>
        /// Set by a call that arrives while a pass is running. The running pass checks it after
        /// printing and, if set, clears it and loads pending items again.
        /// </summary>
        private static bool xReimprimir = false;
        /// <summary>
        /// Callback that receives the row id and the new status of a printed item. The item data
        /// object is passed as an object, and the callback casts it back.
        /// </summary>
        public delegate void AlterarStatus(object xpi, object xId, int xIndStatus, out int xRetNumero, out string xRetTexto);

        /// <summary>
        /// Returns false only when an exception escapes the load or the print pass. In that case
        /// xRetNumero is 1 and xRetTexto holds the exception message. Each loop turn reloads the
        /// pending items, so items added during a pass are printed on the following turn.
        /// </summary>
        public static bool Registro_ImprimiSetor(out string xRetTexto, out int xRetNumero)
        {
            while (true)
            {
                // An overlapping call returns true at once with a message and does not wait for
                // the running pass.
                if (xImpressaoExecutando)
                {
                    xReimprimir = true;
                    xRetTexto = "Comando de Impressão será Processado";
                    xRetNumero = 0;
                    return true;
                }

                xRetTexto = string.Empty;
                xRetNumero = 0;

                try
                {
                    // The flag is set inside the try so that the finally block below clears it on
                    // every exit path.
                    xImpressaoExecutando = true;

                    PedidoItens dbItem = new PedidoItens();
                    dbItem.StringConexao = CfgTerminal.StringConexaoLocal;
                    DataTable dt = dbItem.Registro_PendentesImprimirSetor();

                    // A null table ends the run with an empty message. An empty table ends it with
                    // a "no pending records" message.
                    if (dt == null)
                    {
                        xImpressaoExecutando = false;
                        return true;
                    }

                    if (dt.Rows.Count <= 0)
                    {
                        xRetTexto = "Nenhum registro pendente.";
                        xImpressaoExecutando = false;
                        return true;
                    }

                    // Logging is switched off here, so the pending-item lines below are not written
                    // (SalvarLogDia writes only while Log.HabilitarLog is true).
                    Log.HabilitarLog = false;
                    Log.SalvarLogDia("-ImpressaoSetor", "-----------------------Item Pendente-----------------------");
                    foreach (DataRow dr in dt.Rows)
                    {
                        Log.SalvarLogDia("-ImpressaoSetor", "Pendente: " + dr["ped_idItem"].CString() + "|" + dr["ped_idPedido"].CString() + "|" + dr["ped_codProduto"].CString() + "|" + dr["ped_descProduto"].CString() + "|" + dr["ped_qCom"].CString() + "|" + dr["ped_indStatus"].CString() + "|" + dr["ped_indProc"].CString());
                    }

                    // Uses the configured printing mode, backup folder, header, footer and beep
                    // type. OnAlterouStatus records each printed item's new status.
                    Registro_ImprimirSetor(dt, dbItem, new AlterarStatus(OnAlterouStatus), CfgTerminal.CfgPrefixo, CfgTerminal.CfgImpSetor, CfgTerminal.CfgLocalBackup, CfgTerminal.CfgCabecalhoSetor, CfgTerminal.CfgRodapeSetor, CfgTerminal.CfgTpBeepSetor, out xRetTexto, out xRetNumero);

                    // The finally block clears the running flag before continue, and the next turn
                    // sets it again before reloading.
                    if (xReimprimir)
                    {
                        Log.SalvarLogDia("-ImpressaoSetor", "Reimpressao");
                        xReimprimir = false;
                        continue;
                    }
                    else
                    {
                        Log.SalvarLogDia("-ImpressaoSetor", "-----------------------Fim-----------------------");
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Error result: number 1 and the exception message.
                    xRetNumero = 1;
                    xRetTexto = ex.Message;
                    xImpressaoExecutando = false;
                    return false;
                }
                finally
                {
                    // Runs on return and on continue alike, so the running flag never stays set
                    // after this method leaves the loop body.
                    xImpressaoExecutando = false;
                }
            }
        }

        /// <summary>
        /// Adapts AlterarStatus to PedidoItens.Registro_Status. Only the id and the status are
        /// passed. The other arguments are null.
        /// </summary>
        private static void OnAlterouStatus(object xpiObject, object xId, int xIndStatus, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = "";

            PedidoItens xpi = xpiObject as PedidoItens;

            // If the object is not a PedidoItens, nothing is updated and the outputs stay 0 and
            // empty. The print loop then goes on to the next row.
            if (xpi == null)
                return;

            // The id comes in as the string of the row's first column and is turned into an int
            // here.
            xpi.Registro_Status(xId.CInt(), null, xIndStatus, null, null);

            // The result number is copied back, and 1 from the item layer stops the print loop in
            // Registro_ImprimirSetor.
            xRetNumero = xpi.RetNumero;
            xRetTexto = xpi.RetTexto;
        }

        /// <summary>
        /// Prints every row of dt in one of four modes. Modes 1 and 3 print one full ticket per
        /// item, simple or detailed. Modes 2 and 4 group consecutive rows that share an order and a
        /// sector under one header and one footer. After each successful row it writes the backup
        /// and calls xOutStatus. It ends with a summary text such as "Total:5 -Impressos:4
        /// -Erros:1".
        /// </summary>
        public static void Registro_ImprimirSetor(DataTable dt, object pi, AlterarStatus xOutStatus, string xPrefixoComanda, int xImpSetor, string xLocalBackup, string xCabecalhoSetor, string xRodapeSetor, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = "";

            // xQTotal counts all rows. Rows with an item id of 0 or less are skipped, so they
            // count neither as printed nor as errors.
            int xQTotal = dt.Rows.Count;
            int xQImp = 0;
            int xQErro = 0;
            int xIdItem = 0;
            int xIdPedido = 0;
            string xNroComanda = string.Empty;
            string xNroMesa = string.Empty;
            string xCodProd = string.Empty;
            string xDescProduto = string.Empty;
            string xDescOpcoes = string.Empty;
            decimal xVunCom = 0;
            decimal xQCom = 0;
            string xSetor = string.Empty;
            string xCodVend = string.Empty;
            string xInfAdic = string.Empty;
            int xIndStatus = 0;
            int xIndProc = 0;
            string xDInsert = string.Empty;
            bool xImp = false;
            // The group state for modes 2 and 4 is the order id and sector of the open group, plus
            // whether that group still needs its footer.
            int xIdPedidoOld = 0;
            string xSetorOld = string.Empty;
            bool xImprimeFinalPed = false;

            foreach (DataRow dr in dt.Rows)
            {
                // The sector text is also used as the printer path in every print call below.
                xIdItem = dr["ped_iditem"].CInt();
                xIdPedido = dr["ped_idpedido"].CInt();
                xNroComanda = dr["ped_nrocomanda"].CString(60);
                xNroMesa = dr["ped_nroMesa"].CString(60);
                xCodProd = dr["ped_codProduto"].CString(60);
                xDescProduto = dr["ped_descproduto"].CString(60);
                xDescOpcoes = dr["ped_descOpcoes"].CString();
                xVunCom = dr["ped_vuncom"].CDecimal(CfgTerminal.CfgCasasValor);
                xQCom = dr["ped_qCom"].CDecimal(CfgTerminal.CfgCasasQtde);
                dr["ped_vProd"].CDecimal(CfgTerminal.CfgCasasValor);
                xCodVend = dr["ped_codVendedor"].CString(0);
                xSetor = dr["ped_descsetor"].CString(0);
                // If reading ped_infAdic throws, the note is set to empty and the row is still
                // printed.
                try { xInfAdic = dr["ped_infAdic"].CString(0); } catch { xInfAdic = ""; }
                xIndStatus = dr["ped_indstatus"].CInt();
                dr["ped_indenvio"].CInt();
                xIndProc = dr["ped_indproc"].CInt();
                xDInsert = dr["sys_dinsert"].CString(0);

                // With prefix "Z", every "Z" in the tab number is removed, not only a leading one.
                // For example, "Z005" becomes "005". If nothing is left, the tab becomes "99" plus
                // the order id, so order 42 gives "9942".
                if (xPrefixoComanda.ToUpper() == "Z")
                {
                    xNroComanda = xNroComanda.ToUpper().Replace(xPrefixoComanda.ToUpper(), string.Empty);

                    if (string.IsNullOrEmpty(xNroComanda))
                        xNroComanda = "99" + xIdPedido.ToString();
                }

                if (xIdItem > 0)
                {
                    // No ticket is printed for a row inserted more than one hour ago, for a sector
                    // containing neither a backslash nor "COM", or for a mode outside 1 to 4. The
                    // row is still counted as printed, backed up and given its new status.
                    if (xDInsert.CDate(false) < DateTime.Now.AddHours(-1) || (!xSetor.Contains(@"\") && !xSetor.Contains("COM")) || !(new[] { 1, 2, 3, 4 }).Contains(xImpSetor))
                    {
                        xImp = true;
                    }
                    else if (xImpSetor == 1)
                    {
                        // Mode 1 prints one complete ticket per item, with header and footer,
                        // through Registro_Imprimir.
                        xImp = Registro_Imprimir(xIdPedido, xNroComanda, xNroMesa, xIdItem, xCodProd, xDescProduto, xDescOpcoes, xVunCom, xQCom, xCodVend, xSetor, xIndStatus, xDInsert.CDate(false).ToString("dd/MM/yyyy HH:mm"), xSetor, xCabecalhoSetor, xRodapeSetor, xTpBeepSetor, out xRetTexto, out xRetNumero);
                    }
                    else if (xImpSetor == 3)
                    {
                        // Mode 3 prints the same full ticket in the detailed layout, with the
                        // item's note.
                        xImp = Registro_ImprimirDetalhado(xIdPedido, xNroComanda, xNroMesa, xIdItem, xCodProd, xDescProduto, xDescOpcoes, xVunCom, xQCom, xCodVend, xSetor, xIndStatus, xDInsert.CDate(false).ToString("dd/MM/yyyy HH:mm"), xSetor, xCabecalhoSetor, xRodapeSetor, xInfAdic, xTpBeepSetor, out xRetTexto, out xRetNumero);
                    }
                    else if (xImpSetor == 2)
                    {
                        // A change of order or sector closes the open group with its footer on the
                        // old sector, then opens the new group with a header. Rows are grouped
                        // only while they stay consecutive. A row that returns to an earlier order
                        // and sector pair opens a new group.
                        if (xIdPedidoOld != xIdPedido || xSetorOld != xSetor)
                        {
                            if (xImprimeFinalPed)
                            {
                                xImp = Registro_ImprimirFinalPedido(xSetorOld, DateTime.Now.ToString("dd/MM/yyyy HH:mm"), xRodapeSetor, xTpBeepSetor, out xRetTexto, out xRetNumero);
                                xImprimeFinalPed = false;
                            }
                            xIdPedidoOld = xIdPedido;
                            xSetorOld = xSetor;
                            xImp = Registro_ImprimirInicioPedido(xIdPedido, xNroComanda, xNroMesa, xCodVend, xDInsert.CDate(false).ToString("dd/MM/yyyy HH:mm"), xSetor, xCabecalhoSetor, out xRetTexto, out xRetNumero);
                        }
                        // This assignment overwrites the header's result, so a row's success
                        // depends only on the item print.
                        xImp = Registro_ImprimirItem(xIdItem, xCodProd, xDescProduto, xDescOpcoes, xVunCom, xQCom, xCodVend, xIndStatus, xSetor, out xRetTexto, out xRetNumero);
                        xImprimeFinalPed = true;
                    }
                    else if (xImpSetor == 4)
                    {
                        // Mode 4 follows the same grouping as mode 2, using the detailed header
                        // and item layouts.
                        if (xIdPedidoOld != xIdPedido || xSetorOld != xSetor)
                        {
                            if (xImprimeFinalPed)
                            {
                                xImp = Registro_ImprimirFinalPedido(xSetorOld, DateTime.Now.ToString("dd/MM/yyyy HH:mm"), xRodapeSetor, xTpBeepSetor, out xRetTexto, out xRetNumero);
                                xImprimeFinalPed = false;
                            }
                            xIdPedidoOld = xIdPedido;
                            xSetorOld = xSetor;
                            xImp = Registro_ImprimirInicioPedidoDetalhado(xIdPedido, xNroComanda, xNroMesa, xCodVend, xDInsert.CDate(false).ToString("dd/MM/yyyy HH:mm"), xSetor, xCabecalhoSetor, xInfAdic, out xRetTexto, out xRetNumero);
                        }
                        xImp = Registro_ImprimirItemDetalhado(xIdItem, xCodProd, xDescProduto, xDescOpcoes, xVunCom, xQCom, xCodVend, xIndStatus, xSetor, out xRetTexto, out xRetNumero);
                        xImprimeFinalPed = true;
                    }

                    // The backup, the printed count and the status update all happen only after a
                    // successful or skipped print.
                    if (xImp) //Impressao Realizada com Sucesso
                    {
                        try
                        {
                            // An empty backup path turns the backup off. Folders are created as
                            // needed: a folder for the current day, named yyyyMMdd, and an
                            // Impressos folder inside it.
                            if (xLocalBackup.Length > 0)
                            {
                                if (!Directory.Exists(xLocalBackup))
                                {
                                    Directory.CreateDirectory(xLocalBackup);
                                }
                                if (!Directory.Exists(xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd")))
                                {
                                    Directory.CreateDirectory(xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd"));
                                }
                                if (!Directory.Exists(xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\Impressos"))
                                {
                                    Directory.CreateDirectory(xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\Impressos");
                                }

                                // For order 42 and item 7 the name is
                                // "ImpPed00000042-Item00000007-Unique-" followed by a new GUID and
                                // ".txt". The GUID keeps a reprinted item from overwriting an
                                // earlier file.
                                string xCaminho = xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\Impressos\\ImpPed" + xIdPedido.ToString("00000000") + "-Item" + xIdItem.ToString("00000000") + "-Unique-" + Guid.NewGuid().ToString() + ".txt";
                                // Gives one CSV per order per day. Order 42 with tab "005" gives
                                // "ImpPed00000042-Comanda005.csv", and an order without a tab uses
                                // "Avulso".
                                string xArquCSV = xLocalBackup + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\ImpPed" + xIdPedido.ToString("00000000") + "-" + (string.IsNullOrEmpty(xNroComanda) ? "Avulso" : "Comanda" + xNroComanda) + ".csv";
                                string xBackupItem = string.Empty;

                                // Passes the backup file path where a printer path normally goes,
                                // so the simple ticket layout is written with beep type 0. Its
                                // outputs overwrite xRetTexto and xRetNumero.
                                Registro_Imprimir(xIdPedido, xNroComanda, xNroMesa, xIdItem, xCodProd, xDescProduto, xDescOpcoes, xVunCom, xQCom, xCodVend, xSetor, xIndStatus, xDInsert.CDate(false).ToString("dd/MM/yyyy HH:mm"), xCaminho, xCabecalhoSetor, xRodapeSetor, 0, out xRetTexto, out xRetNumero);

                                // The column header is added only when the file is first created,
                                // so later rows of the same order append data lines only.
                                if (!File.Exists(xArquCSV))
                                {
                                    File.Create(xArquCSV).Close();
                                    xBackupItem = "PEDIDO;COMANDA;ITEM;CODIGO;DESCRICAO;ACOMP;VALOR_UNIT;QTDE;VENDEDOR;SETOR;SITUACAO;DATA" + Environment.NewLine;
                                }
                                // The status column reads "ABERTO" for status 0 and "VERIFICAR"
                                // for any other status.
                                xBackupItem += xIdPedido + ";" + xNroComanda + ";" + xIdItem + ";" + xCodProd + ";" + xDescProduto + ";" + xDescOpcoes + ";" + xVunCom + ";" + xQCom + ";" + xCodVend + ";" + xSetor + ";" + (xIndStatus == 0 ? "ABERTO" : "VERIFICAR") + ";" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine;
                                File.AppendAllText(xArquCSV, xBackupItem);
                            }
                        }
                        catch { }

                        xQImp++;
                        if (xOutStatus != null)
                        {
                            // The new status is -1 for a cancelled item (status 3) whose
                            // ped_indProc is above 1, and 2 otherwise. For example, status 3 with
                            // proc 2 gives -1, and status 3 with proc 1 gives 2.
                            xOutStatus(pi, dr[0].CString(), (xIndStatus == 3 && xIndProc > 1 ? -1 : 2), out xRetNumero, out xRetTexto);
                        }
                        // A result of 1 stops the whole run, and later rows stay pending. When no
                        // callback is given, this checks the result left by the last print call
                        // instead.
                        if (xRetNumero == 1)
                        {
                            xImpressaoExecutando = false;
                            return;
                        }
                    }
                    else
                    {
                        // A failed print leaves the row's status untouched, so it stays pending
                        // for the next pass.
                        xQErro++;
                    }
                }
            }

            // The last group has no following row to close it, so its footer is printed here. The
            // footer goes to xSetorOld, which holds the sector of the open group.
            if (xImprimeFinalPed)
            {
                xImp = Registro_ImprimirFinalPedido(xSetorOld, DateTime.Now.ToString("dd/MM/yyyy HH:mm"), xRodapeSetor, xTpBeepSetor, out xRetTexto, out xRetNumero);
                xImprimeFinalPed = false;
            }

            // The summary replaces any text from the last per-row call, and xRetNumero is reset to
            // 0 even if some rows failed.
            xRetNumero = 0;
            xRetTexto = "Total:" + xQTotal.ToString() + " -Impressos:" + xQImp.ToString() + " -Erros:" + xQErro.ToString();
            xImpressaoExecutando = false;
        }

        /// <summary>
        /// Builds and sends one complete item ticket to every printer that RetornaConfigImpressora
        /// returns for xCaminhoImpressora. Returns true when all sends finish, even if the list is
        /// empty. Returns false with xRetNumero 1 for order id 0 or for any exception.
        /// </summary>
        public static Boolean Registro_Imprimir(int xIdPedido, string xNroComanda, string xNroMesa, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento, decimal xVunCom, decimal xQcom, string xCodVen, string xSetor, int xIndStatus, string xDInsert, string xCaminhoImpressora, string xCabecalhoSetor, string xRodapeSetor, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            if (xIdPedido == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                // Each entry supplies its own column count, port path, printer type and copy count
                // (Vias).
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {
                    // The buffer is rebuilt for each printer because every aligned line depends on
                    // that printer's QtdColunas.
                    xBufferWrited.Clear();

                    if (!string.IsNullOrWhiteSpace(xCabecalhoSetor))
                    {
                        xBufferWrited.AppendLine(xCabecalhoSetor);
                    }

                    xBufferWrited.Append("<cond>");
                    // Status 3 prints a cancellation banner, and any other status prints a
                    // new-item banner.
                    if (xIndStatus == 3)
                    {
                        xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" C A N C E L A M E N T O ", "-", xImp.QtdColunas) + "</n>");
                    }
                    else
                    {
                        xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("--", "-", xImp.QtdColunas));
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" N O V O   I T E M ", "-", xImp.QtdColunas) + "</n>");
                    }
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    // The date is right-aligned by padding the left part to the width minus the
                    // date's length. With 48 columns and a 16-character date, "PEDIDO 42" is
                    // padded to 32 characters.
                    xBufferWrited.AppendLine(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido, " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.Append("<n><expandido>");

                    // The ticket shows "Comanda:" when a tab number exists, and otherwise repeats
                    // the order id as "Pedido:".
                    if (xNroComanda.Length > 0)
                    {
                        xBufferWrited.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        xBufferWrited.AppendLine("Pedido: " + xIdPedido);
                    }

                    // The table line appears only when the table text converts to a positive
                    // number.
                    if (xNroMesa.CInt() > 0)
                    {
                        xBufferWrited.AppendLine("Mesa: " + xNroMesa);
                    }

                    xBufferWrited.AppendLine("Vendedor: " + xCodVen);
                    xBufferWrited.Append("</expandido></n>");
                    xBufferWrited.Append("<cond>");

                    xBufferWrited.AppendLine();
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro(" ITEM " + xIdItem + " ", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.AppendLine("<n><expandido>" + xQcom.ToDecimal(CfgTerminal.CfgCasasQtde) + " X " + xCodProd + "</expandido></n>");
                    xBufferWrited.AppendLine("<grande>" + xDescProduto + "</grande>");

                    // Accompaniments are a ';'-separated list, rendered one per line by
                    // Registro_GerarAcompanhamentos.
                    if (xAcompanhamento.Length > 0)
                    {
                        xBufferWrited.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';', new string[] { "n", "expandido" }));
                    }
                    xBufferWrited.Append("<cond>");
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaDireita(DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xImp.QtdColunas));
                    xBufferWrited.Append("</cond>");

                    if (!string.IsNullOrWhiteSpace(xRodapeSetor))
                    {
                        xBufferWrited.AppendLine(xRodapeSetor);
                    }

                    // This tag closes the ticket, so each call is a finished ticket on its own.
                    xBufferWrited.AppendLine("<guilhotina>");

                    // Beep type 2 sounds once per item ticket, sent straight to the printer before
                    // the print job.
                    if (xTpBeepSetor == 2)
                        Impressao.AvisoSonoroDireto(xImp.TpImpressora, xImp.Caminho, 1, 50);

                    // "½" is spelled out as "1/2" before sending. An exception from one printer
                    // skips the printers after it.
                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString().Replace("½", "1/2"), xImp.Caminho, xImp.Vias);
                }

                // Reached after every printer in the list has been sent its ticket.
                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the printer list or from sending ends with result 1 and the
                // message added to the text.
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe:" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Same flow and results as Registro_Imprimir. Differences: the header also shows the
        /// item's note as "Obs:", and the description uses the expandido tag instead of grande.
        /// </summary>
        public static bool Registro_ImprimirDetalhado(int xIdPedido, string xNroComanda, string xNroMesa, int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento, decimal xVunCom, decimal xQcom, string xCodVen, string xSetor, int xIndStatus, string xDInsert, string xCaminhoImpressora, string xCabecalhoSetor, string xRodapeSetor, string xInfAdic, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            if (xIdPedido == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {
                    xBufferWrited.Clear();

                    if (!string.IsNullOrWhiteSpace(xCabecalhoSetor))
                    {
                        xBufferWrited.AppendLine(xCabecalhoSetor);
                    }

                    xBufferWrited.Append("<cond>");
                    if (xIndStatus == 3) //3 = Cancelado
                    {
                        xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" C A N C E L A M E N T O ", "-", xImp.QtdColunas) + "</n>");
                    }
                    else
                    {
                        xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("--", "-", xImp.QtdColunas));
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" N O V O   I T E M ", "-", xImp.QtdColunas) + "</n>");
                    }
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");

                    xBufferWrited.AppendLine(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido, " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.Append("<n><expandido>");

                    if (xNroComanda.Length > 0)
                    {
                        xBufferWrited.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        xBufferWrited.AppendLine("Pedido: " + xIdPedido);
                    }

                    if (xNroMesa.CInt() > 0)
                    {
                        xBufferWrited.AppendLine("Mesa: " + xNroMesa);
                    }

                    xBufferWrited.AppendLine("Vendedor: " + xCodVen);

                    // The Obs line is added only for a non-empty note.
                    if (xInfAdic.Length > 0)
                        xBufferWrited.AppendLine("Obs: " + xInfAdic);

                    xBufferWrited.Append("</expandido></n>");
                    xBufferWrited.Append("<cond>");

                    xBufferWrited.AppendLine();
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro(" ITEM " + xIdItem + " ", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.AppendLine("<n><expandido>" + xQcom.ToDecimal(CfgTerminal.CfgCasasQtde) + " X " + xCodProd + "</expandido></n>");
                    // The description uses the expandido tag, unlike the grande tag of the simple
                    // ticket.
                    xBufferWrited.AppendLine("<expandido>" + xDescProduto + "</expandido>");

                    if (xAcompanhamento.Length > 0)
                    {
                        xBufferWrited.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';', new string[] { "n", "expandido" }));
                    }
                    xBufferWrited.Append("<cond>");
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaDireita(DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xImp.QtdColunas));
                    xBufferWrited.Append("</cond>");

                    if (!string.IsNullOrWhiteSpace(xRodapeSetor))
                    {
                        xBufferWrited.AppendLine(xRodapeSetor);
                    }

                    xBufferWrited.AppendLine("<guilhotina>");

                    if (xTpBeepSetor == 2)
                        Impressao.AvisoSonoroDireto(xImp.TpImpressora, xImp.Caminho, 1, 50);

                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString().Replace("½", "1/2"), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe:" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Prints only the opening part of a grouped mode 2 ticket: sector header, order line with
        /// date, tab or order, table and seller. It is meant to be followed by
        /// Registro_ImprimirItem calls and closed by Registro_ImprimirFinalPedido on the same
        /// sector.
        /// </summary>
        public static Boolean Registro_ImprimirInicioPedido(int xIdPedido, string xNroComanda, string xNroMesa, string xCodVen, string xDInsert, string xCaminhoImpressora, string xCabecSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            if (xIdPedido == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {

                    xBufferWrited.Clear();

                    if (!string.IsNullOrWhiteSpace(xCabecSetor))
                    {
                        xBufferWrited.AppendLine(xCabecSetor);
                    }

                    xBufferWrited.Append("<cond>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido, " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));
                    xBufferWrited.Append("<n><expandido>");

                    if (xNroComanda.Length > 0)
                    {
                        xBufferWrited.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        xBufferWrited.AppendLine("Pedido: " + xIdPedido);
                    }

                    if (xNroMesa.CInt() > 0)
                    {
                        xBufferWrited.AppendLine("Mesa: " + xNroMesa);
                    }

                    xBufferWrited.AppendLine("Vendedor: " + xCodVen);
                    xBufferWrited.Append("</expandido></n>");

                    // No closing tag is sent and "½" is not replaced here. The ticket stays open
                    // until the footer job is sent.
                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString(), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Mode 4 opening part. It is the same as Registro_ImprimirInicioPedido plus the "Obs:"
        /// note line. It is followed by detailed item parts and a footer.
        /// </summary>
        public static Boolean Registro_ImprimirInicioPedidoDetalhado(int xIdPedido, string xNroComanda, string xNroMesa, string xCodVen, string xDInsert, string xCaminhoImpressora, string xCabecSetor, string xInfAdic, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            if (xIdPedido == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {

                    xBufferWrited.Clear();

                    if (!string.IsNullOrWhiteSpace(xCabecSetor))
                    {
                        xBufferWrited.AppendLine(xCabecSetor);
                    }

                    xBufferWrited.Append("<cond>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));

                    xBufferWrited.AppendLine(Alinhamento.AlinhaEsquerda("PEDIDO " + xIdPedido, " ", xImp.QtdColunas - xDInsert.Length) + xDInsert + "</n>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas));
                    xBufferWrited.Append("</n>");
                    xBufferWrited.Append("<n><expandido>");

                    if (xNroComanda.Length > 0)
                    {
                        xBufferWrited.AppendLine("Comanda: " + xNroComanda);
                    }
                    else
                    {
                        xBufferWrited.AppendLine("Pedido: " + xIdPedido);
                    }

                    if (xNroMesa.CInt() > 0)
                    {
                        xBufferWrited.AppendLine("Mesa: " + xNroMesa);
                    }

                    xBufferWrited.AppendLine("Vendedor: " + xCodVen);

                    if (xInfAdic.Length > 0)
                        xBufferWrited.AppendLine("Obs: " + xInfAdic);

                    xBufferWrited.Append("</expandido></n>");

                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString(), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Prints the body of one item inside an open grouped ticket, with no header, footer, beep
        /// or closing tag. The result rules match the other builders, except that the id checked is
        /// the item's.
        /// </summary>
        public static Boolean Registro_ImprimirItem(int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento, decimal xVunCom, decimal xQcom, string xCodVen, int xIndStatus, string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            // Zero is rejected with the same message the order checks use.
            if (xIdItem == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {

                    xBufferWrited.Clear();

                    xBufferWrited.Append("<cond>");

                    // A cancelled item is marked with a large CANCELADO line instead of the item
                    // number banner.
                    if (xIndStatus == 3) //3 = Cancelado
                    {
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                        xBufferWrited.AppendLine("<gigante>CANCELADO</gigante><cond>");
                    }
                    else
                    {
                        xBufferWrited.Append("<n>");
                        xBufferWrited.AppendLine();
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem + " ", "-", xImp.QtdColunas) + "</n>");
                        xBufferWrited.Append("</n>");
                    }
                    xBufferWrited.AppendLine("<n><expandido>" + xQcom.ToDecimal(CfgTerminal.CfgCasasQtde) + " X " + xCodProd + "</expandido></n>");
                    xBufferWrited.AppendLine("<grande>" + xDescProduto + "</grande>");

                    if (xAcompanhamento.Length > 0)
                    {
                        xBufferWrited.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';', new string[] { "n", "expandido" }));
                    }

                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString().Replace("½", "1/2"), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Detailed item body for mode 4. It opens the expandido tag on the quantity line and
        /// closes it after the description and accompaniments, so the whole block shares it.
        /// </summary>
        public static bool Registro_ImprimirItemDetalhado(int xIdItem, string xCodProd, string xDescProduto, string xAcompanhamento, decimal xVunCom, decimal xQcom, string xCodVen, int xIndStatus, string xCaminhoImpressora, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            if (xIdItem == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return false;
            }

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {

                    xBufferWrited.Clear();
                    xBufferWrited.Append("<cond>");
                    if (xIndStatus == 3) //3 = Cancelado
                    {
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                        xBufferWrited.AppendLine("<gigante>CANCELADO</gigante><cond>");
                    }
                    else
                    {
                        xBufferWrited.Append("<n>");
                        xBufferWrited.AppendLine();
                        xBufferWrited.AppendLine(Alinhamento.AlinhaCentro(" ITEM " + xIdItem + " ", "-", xImp.QtdColunas) + "</n>");
                        xBufferWrited.Append("</n>");
                    }
                    xBufferWrited.AppendLine("<n><expandido>" + xQcom.ToDecimal(CfgTerminal.CfgCasasQtde) + " X " + xCodProd + "</n>");
                    xBufferWrited.AppendLine(xDescProduto);

                    if (xAcompanhamento.Length > 0)
                    {
                        xBufferWrited.Append(Registro_GerarAcompanhamentos(xAcompanhamento, ';', new string[] { "n" }));
                    }
                    xBufferWrited.Append("</expandido>");

                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString().Replace("½", "1/2"), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds the accompaniment lines. Each piece of the split list is wrapped in the given
        /// tags, opened in order and closed in reverse. For "Bacon;Ovo" with tags n and expandido,
        /// the result is "&lt;esquerda&gt;&lt;n&gt;&lt;expandido&gt;Acomp:
        /// Bacon&lt;/expandido&gt;&lt;/n&gt;\n&lt;n&gt;&lt;expandido&gt;
        /// Ovo&lt;/expandido&gt;&lt;/n&gt;\n".
        /// </summary>
        private static string Registro_GerarAcompanhamentos(string xStrAcompanhamentos, char xCharSplit, params string[] xTags)
        {
            string xAux = string.Empty;
            bool xPrimeiraLinha = true;
            var xListaAcompanhamentos = xStrAcompanhamentos.Split(xCharSplit);

            // Only the first piece is tested. ";Ovo" returns an empty string, while empty pieces
            // after a non-empty first one are still printed as blank indented lines.
            if (xListaAcompanhamentos.Length > 0 && !string.IsNullOrWhiteSpace(xListaAcompanhamentos[0].ParseString()))
            {
                xAux = "<esquerda>";

                foreach (var xAcompanhamento in xListaAcompanhamentos)
                {
                    string xAux2 = string.Empty;

                    // Only the first piece gets the "Acomp: " label.
                    if (xPrimeiraLinha)
                    {
                        foreach (var xTag in xTags)
                            xAux2 += "<" + xTag + ">";
                        xAux2 += "Acomp: " + xAcompanhamento;
                        foreach (var xTag in xTags.Reverse())
                            xAux2 += "</" + xTag + ">";
                        xPrimeiraLinha = false;
                    }
                    else
                    {
                        foreach (var xTag in xTags)
                            xAux2 += "<" + xTag + ">";
                        // Seven spaces match the width of "Acomp: ", so later items line up under
                        // the first.
                        xAux2 += "       " + xAcompanhamento;
                        foreach (var xTag in xTags.Reverse())
                            xAux2 += "</" + xTag + ">";
                    }

                    // Lines end with "\n" rather than Environment.NewLine, unlike the AppendLine
                    // calls in the callers.
                    xAux += xAux2 + "\n";
                }
            }
            return xAux;
        }

        /// <summary>
        /// Closes a grouped ticket on every printer for xCaminhoImpressora: a separator, the given
        /// time right-aligned, the sector footer and the closing tag. There is no id check, so it
        /// fails only on an exception.
        /// </summary>
        public static bool Registro_ImprimirFinalPedido(string xCaminhoImpressora, string xDataAtual, string xRodapeSetor, int xTpBeepSetor, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                List<DBTerminal.ConfigImpressora> xListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);
                StringBuilder xBufferWrited = new StringBuilder();

                foreach (DBTerminal.ConfigImpressora xImp in xListaImpressoras)
                {
                    xBufferWrited.Clear();

                    xBufferWrited.Append("<cond>");
                    xBufferWrited.AppendLine("<n>" + Alinhamento.AlinhaCentro("-", "-", xImp.QtdColunas) + "</n>");
                    xBufferWrited.AppendLine(Alinhamento.AlinhaDireita(xDataAtual, " ", xImp.QtdColunas));
                    xBufferWrited.Append("</cond>");

                    if (!string.IsNullOrWhiteSpace(xRodapeSetor))
                    {
                        xBufferWrited.AppendLine(xRodapeSetor);
                    }

                    xBufferWrited.AppendLine("<guilhotina>");

                    // Beep type 1 sounds once per grouped ticket, at its footer. Type 2 is handled
                    // by the per-item tickets instead.
                    if (xTpBeepSetor == 1)
                        Impressao.AvisoSonoroDireto(xImp.TpImpressora, xImp.Caminho, 1, 50);

                    Impressao.ImprimirPortaErro(xImp.TpImpressora, xBufferWrited.ToString(), xImp.Caminho, xImp.Vias);
                }

                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        #endregion
    }
}
