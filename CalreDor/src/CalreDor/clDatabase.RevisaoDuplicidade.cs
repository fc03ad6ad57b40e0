/*
 * Checks and writes Visual FoxPro tables through the VFP OLE DB provider, mostly to tell whether a
 * sale, collection, item, payment, TEF transaction, app order or station record is already present
 * before it is imported. Each database method builds its own ConexaoOle. It points the connection
 * at a folder under LetraRaiz:\Zenlenex or at a shared connection property, opens it, and tests
 * conex.RetNumero == 1 after each step. Most methods copy a failure into the inherited RetNumero
 * and RetTexto. Store folders use two digits below 100 and three from 100 up, and tills always use
 * three. The meaning of the result differs by method: some return true for "not yet present", one
 * returns true for "present", one signals presence with RetNumero 2, and one throws.
 */
using System;
using System.ServiceProcess;
using System.Text;
using Zenlenex_Framework.Util;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        /// <summary>
        /// Lets a C# string sit between single quotes in VFP SQL by turning each ' into ' + CHR(39)
        /// + '. The literal closes, concatenates a quote character and reopens. For example,
        /// D'Avila inside '...' becomes 'D' + CHR(39) + 'Avila', which VFP evaluates back to
        /// D'Avila. A null input returns null, which string interpolation writes as nothing, giving
        /// ''.
        /// </summary>
        private static string TextoVfp(string xTexto)
        {
            return xTexto?.Replace("'", "' + CHR(39) + '");
        }

        /// <summary>
        /// Adds one MOVRECEP row in the Databases folder, always with INDSTATUS 0 and an empty
        /// MOTREVIS. RetNumero is set to 1 only when opening the connection or running the insert
        /// reports a failure. An exception sets RetNumero to 1 and puts the message in RetTexto.
        /// </summary>
        public void Inserir_MovRevisao(string xChave, Guid? xId, int xTpLanc, int xTpArqXml, string xArqXml)
        {
            // The success values are set first, so any path that does not overwrite them reports
            // success. Both failure checks and the catch replace them.
            RetNumero = 0;
            RetTexto = "Inserido na tabela de Movimentacao com sucesso";
            try
            {
                var conex = new ConexaoOle();
                // The data source is the Databases folder itself, so MOVRECEP is named without a
                // path.
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Databases;Exclusive=NO;Collating Sequence=machine;";
                var sqlC = new StringBuilder();
                sqlC.AppendLine("INSERT INTO MOVRECEP ");
                sqlC.AppendLine("(IDRECEP, MOVCHA, TPLANC, TPARQXML, ARQXML, INDSTATUS, MOTREVIS, DATA) VALUES ");
                // The key and XML text go through TextoVfp because they are free text, while the
                // Guid text carries no quotes. A null xId is written as ''. TPLANC and TPARQXML go
                // in unquoted as numbers. DATA is the local clock formatted yyyy-MM-dd HH:mm:ss
                // inside quotes.
                sqlC.AppendLine($@"('{xId.ToString()}', '{TextoVfp(xChave)}', {xTpLanc.ToString()}, {xTpArqXml}, '{TextoVfp(xArqXml)}', 0, '', '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}')");
                // The statement is complete before the connection is opened, so a failed open
                // returns without it ever being sent.
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
                // Reached only after a successful open. A failure here copies the connection's own
                // message.
                conex.ExecutaSqlOledb(sqlC.ToString());
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ex.Message;
                return;
            }
        }
        /// <summary>
        /// Deletes every CXFECVEN row with the given NUMCUP in one till's folder. RetNumero stays 0
        /// with the success text unless the open or the delete reports failure or something throws;
        /// those cases set 1 and copy the message.
        /// </summary>
        public void Excluir_Vendas(int xIdLoja, int xIdCaixa, int xNumCup)
        {
            RetNumero = 0;
            RetTexto = "Excluido com sucesso";
            try
            {
                var conex = new ConexaoOle();
                // The folder is Lojas\<store>\caixa<till>. Store 7 gives "07" and store 123 gives
                // "123"; the "000" format only pads, so 1234 stays "1234". Till 5 gives "005".
                // Because the data source is the till folder, the table needs no path.
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Lojas\\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\\caixa{xIdCaixa.ToString("000")};Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
                // NUMCUP is matched as an unquoted number. Only this till's table is touched,
                // because the connection fixes the folder.
                conex.ExecutaSqlOledb($@"DELETE FROM CXFECVEN WHERE NUMCUP = {xNumCup.ToString()}");
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ex.Message;
                return;
            }
        }
        /// <summary>
        /// Reports through RetNumero instead of a return value: 0 when the sale id is absent from
        /// the till's CXFECVEN, 2 when it is present, and 1 on any failure. Callers must test for
        /// 2, not just non-zero, to tell an existing sale from an error.
        /// </summary>
        public void Registro_ConsultaIdVenda(Guid? xIdVenda, int xIdLoja, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                // The data source is the Zenlenex root, so the query names the table with a path
                // relative to it.
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    // A fixed text is stored here instead of conex.RetTexto, so the provider's
                    // reason for the failed open is not passed on.
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Venda Existente";
                    return;
                }
                var sqlC = new StringBuilder();
                // VFP requires ORDER BY whenever TOP is used, hence the ORDER BY below. The
                // constant 1 matters only as a row count.
                sqlC.AppendLine("SELECT TOP 1 1 ");
                // This path is relative to the \Zenlenex\ root of the connection, so store 7, till 5
                // reads \Zenlenex\LOJAS\07\caixa005\CXFECVEN.
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\caixa{xIdCaixa.ToString("000")}\CXFECVEN ");
                // ALLTRIM strips the padding of the character column before it is compared with
                // the Guid text. A null xIdVenda is written as ''.
                sqlC.AppendLine($@"WHERE ALLTRIM(IDVENDA) = '{xIdVenda.ToString()}'");
                sqlC.AppendLine("ORDER BY IDVENDA");
                // The stopwatch times only OleDataTable. The elapsed seconds go to the daily
                // "Consultas" log whether or not a table came back.
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} Caixa: {xIdCaixa.ToString("000")} ConsultaIdVenda: {sw.Elapsed.TotalSeconds} segundos");
                // A null table is how OleDataTable reports failure here, and its RetTexto is
                // copied through.
                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
                // When nothing is found, the values set at entry stay as they are; this block
                // writes them again.
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 0;
                    RetTexto = string.Empty;

                }
                if (dt.Rows.Count > 0)
                {
                    // 2 means "already imported", so it stays distinct from the error value 1.
                    RetNumero = 2;
                    RetTexto = $"Venda importada: {xIdVenda}";
                }
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                // An exception's message gets a prefix naming this check.
                this.RetTexto = $"Consulta Venda Existente : {ex.Message}";
                return;
            }
        }
        /// <summary>
        /// Returns true only when the collection is already in ETCOLETA, and then sets RetNumero to
        /// 1. Every failure, including a failed open, returns false with RetNumero 1; not found is
        /// false with RetNumero 0.
        /// </summary>
        public bool Registro_ConsultaIdColeta(Guid? xIdColeta, int xIdLoja)
        {
            // Reset on entry so a result left by an earlier call on the same object never leaks
            // into this one.
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Coleta Existente";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                // ETCOLETA lives at store level with no till folder, so store 7 reads
                // \LOJAS\07\ETCOLETA.
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\ETCOLETA ");
                sqlC.AppendLine($@"WHERE ALLTRIM(ID) = '{xIdColeta.ToString()}'");
                sqlC.AppendLine("ORDER BY ID");
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} ConsultaIdColeta: {sw.Elapsed.TotalSeconds} segundos");
                if (dt == null)
                {
                    // Throwing sends a null table through the catch. RetTexto then becomes
                    // "Consulta Coleta Existente : Erro ao consultar coleta", and conex.RetTexto
                    // is dropped.
                    throw new Exception("Erro ao consultar coleta");
                }
                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = $"Coleta importada: {xIdColeta}";
                    return true;
                }
                // Not found leaves RetNumero at the 0 set on entry.
                return false;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = $"Consulta Coleta Existente : {ex.Message}";
                return false;
            }
        }
        /// <summary>
        /// Returns true only when no COTEFTRAN row has this IDTEF, meaning the transaction is new.
        /// False covers both "already present" and every failure, each with RetNumero 1, so only
        /// RetTexto tells them apart.
        /// </summary>
        public bool Registro_ConsultaTransacaoTef(Guid? xIdTef)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                // The same Databases folder Registro_InserirConsiliacaoTef writes COTEFTRAN to.
                conex.StringConexao = StringConexaoDatabases;
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Transacao";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                sqlC.AppendLine($@"FROM COTEFTRAN ");
                // The id becomes text through Converte.CString here, not ToString as in the
                // store-folder queries.
                sqlC.AppendLine($@"WHERE ALLTRIM(IDTEF) = '{Converte.CString(xIdTef)}'");
                sqlC.AppendLine("ORDER BY IDTEF");

                var sw = new System.Diagnostics.Stopwatch();              
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());               
                sw.Stop();
                // The TEF id is logged with the timing so a slow lookup can be matched to its
                // transaction.
                Log.SalvarLogDia("Consultas", $"ConsultaTransacaoTef: {sw.Elapsed.TotalSeconds} segundos IDTef: {Converte.CString(xIdTef)}");


                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Tef Transacao : " + conex.RetTexto;
                    return false;
                }


                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Tef Transacao : Transacao já incluida " + xIdTef.ToString();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta Tef Transacao : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns true when FAPEDAPP has no row with this PEID. It returns false with RetNumero 1
        /// when the order exists or on any failure.
        /// </summary>
        public bool Registro_ConsultaIdPedidoApp(Guid? xGuid)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            // Every call blocks the calling thread for 50 ms before connecting, so a loop of these
            // checks costs at least 50 ms per item.
            System.Threading.Thread.Sleep(50);
            try
            {
                var conex = new ConexaoOle();
                // Uses the shared StringConexao property instead of a path built from LetraRaiz,
                // so the table carries no folder prefix.
                conex.StringConexao = StringConexao;
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Pedido App Existente";
                    return false;
                }
                var sqlC = new StringBuilder();
                // Without TOP no ORDER BY is needed. All matching rows come back, but only whether
                // there is at least one is used, and this query is not timed or logged.
                sqlC.AppendLine("SELECT PEID ");
                sqlC.AppendLine($@"FROM FAPEDAPP ");
                sqlC.AppendLine($@"WHERE ALLTRIM(PEID) = '{Converte.CString(xGuid)}'");

                var dt = conex.OleDataTable(sqlC.ToString());

                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Pedido App Existente : " + conex.RetTexto;
                    return false;
                }


                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Pedido App Existente : Pedido já importado " + xGuid.ToString();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta Pedido App Existente : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns true when no CXVENDA row in the till folder has this IDPROD, meaning the item
        /// line is new. It returns false with RetNumero 1 when the line exists or on any failure.
        /// </summary>
        public bool Registro_ConsultaIdProd(Guid? xIdProd, int xIdLoja, int xIdCaixa)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Venda Existente";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                // Store 123 and till 12 give \LOJAS\123\caixa012\CXVENDA.
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000")) }\caixa{xIdCaixa.ToString("000")}\CXVENDA ");
                sqlC.AppendLine($@"WHERE ALLTRIM(IDPROD) = '{xIdProd.ToString()}'");
                sqlC.AppendLine("ORDER BY IDPROD");
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} Caixa: {xIdCaixa.ToString("000")} ConsultaIdProd: {sw.Elapsed.TotalSeconds} segundos");
                if (dt == null)
                {
                    this.RetNumero = 1;
                    // The failure text adds the store and till numbers unpadded, for example
                    // "Loja: 7 Caixa: 5".
                    this.RetTexto = $"Consulta Itens Existente : {conex.RetTexto}. Loja: {xIdLoja} Caixa: {xIdCaixa}";
                    return false;
                }
                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Itens Existentes : Item já importado " + xIdProd.ToString();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta Itens Existente : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns true when ETITECOL has no row for this item within this collection. It returns
        /// false with RetNumero 1 when the row exists or on any failure.
        /// </summary>
        public bool Registro_ConsultaIdProdColeta(Guid? xIdProd, int xIdLoja, Guid? xId)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Venda Existente";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                // ETITECOL, like ETCOLETA, sits at store level with no till folder.
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\ETITECOL ");
                // Both ids must match, so the same IDPROD under a different IDCOLETA still counts
                // as new.
                sqlC.AppendLine($@"WHERE ALLTRIM(IDCOLETA) = '{xId.ToString()}' AND ALLTRIM(IDPROD) = '{xIdProd.ToString()}'");
                sqlC.AppendLine("ORDER BY IDPROD");
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} ConsultaIdProd: {sw.Elapsed.TotalSeconds} segundos");
                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = $"Consulta Itens Existente : {conex.RetTexto}. Loja: {xIdLoja}";
                    return false;
                }
                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Itens Existentes : Item já importado " + xIdProd.ToString();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta Itens Existente : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns true when the till's CXFECVEN has no row with both this sale id and this payment
        /// id. It returns false with RetNumero 1 when such a row exists or on any failure.
        /// </summary>
        public bool Registro_ConsultaIdPagamento(Guid? xIdPag, Guid? xIdVenda, int xIdLoja, int xIdCaixa)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            // Like the app-order check, each call pauses the thread for 50 ms first.
            System.Threading.Thread.Sleep(50);
            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta Venda Existente";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000")) }\caixa{xIdCaixa.ToString("000")}\CXFECVEN ");
                // A row matches only when both columns match, so a second payment of a sale
                // already seen, under a new IDPAG, is reported as new.
                sqlC.AppendLine($@"WHERE ALLTRIM(IDVENDA) = '{xIdVenda.ToString()}' AND ALLTRIM(IDPAG) = '{xIdPag.ToString()}'");
                sqlC.AppendLine("ORDER BY IDVENDA");
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                // Both ids are logged with the timing so a repeated or slow check can be traced to
                // one payment.
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} Caixa: {xIdCaixa.ToString("000")} ConsultaIdPagamento: {sw.Elapsed.TotalSeconds} segundos IDVenda: {xIdVenda.ToString()} IDPag: {xIdPag.ToString()}");
                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Pagamento Existente : " + conex.RetTexto;
                    return false;
                }
                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta Pagamento Existente : Pagamento já importado " + xIdPag.ToString();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta Pagamento Existente : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Marks a sale cancelled in the station tables by setting CANCEL = 1 in POSTOCXF and then
        /// in POSTOCXV. Start, each failure and completion are written to the daily logs.
        /// </summary>
        public void Registro_ProcessarCancelamentoPostoInf(int xIdLoja, int xNumCaixa, Guid? xIdmov)
        {
            RetNumero = 0;
            RetTexto = "Atualização das PostoInf realizada com sucesso";

            try
            {
                // Logged before anything can fail, so every attempt leaves a trace even when the
                // connection cannot be opened.
                Log.SalvarLogDia("InfoPosto", $"Update_PostoInf: Iniciando - IDLOJA={xIdLoja}, NUMCAIXA={xNumCaixa}, IDVENDA={xIdmov}");

                var conex = new ConexaoOle();
                conex.StringConexao = StringConexao;

                var sqlCXF = new StringBuilder();
                sqlCXF.AppendLine("UPDATE POSTOCXF");
                sqlCXF.AppendLine("SET CANCEL = 1");
                // POSTOCXF is narrowed by store as well as by sale id, while POSTOCXV below is
                // narrowed only by sale id. Both compare IDVENDA untrimmed, and a null xIdmov is
                // written as ''.
                sqlCXF.AppendLine($"WHERE IDVENDA = '{xIdmov}' AND IDLOJA = {xIdLoja}");

                var sqlCXV = new StringBuilder();
                sqlCXV.AppendLine("UPDATE POSTOCXV");
                sqlCXV.AppendLine("SET CANCEL = 1");
                sqlCXV.AppendLine($"WHERE IDVENDA = '{xIdmov}'");

                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    Log.SalvarLogDia("Erro", "Update_PostoInf: falha ao abrir conexão - " + conex.RetTexto);
                    return;
                }

                // The UPDATE runs through OleDataTable and the returned table is ignored. Success
                // is judged only by conex.RetNumero.
                conex.OleDataTable(sqlCXF.ToString());
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    Log.SalvarLogDia("Erro", "Update_PostoInf: erro ao executar UPDATE POSTOCXF - " + conex.RetTexto);
                    return;
                }

                // Runs only after POSTOCXF succeeded. If this step fails, the method does not undo
                // the POSTOCXF change, so POSTOCXF can show the cancellation while POSTOCXV does
                // not.
                conex.OleDataTable(sqlCXV.ToString());
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    Log.SalvarLogDia("Erro", "Update_PostoInf: erro ao executar UPDATE POSTOCXV - " + conex.RetTexto);
                    return;
                }

                Log.SalvarLogDia("InfoPosto", "Update_PostoInf: concluído com sucesso.");
                return;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                // The error log gets the whole exception, stack included, while RetTexto keeps
                // only the message.
                Log.SalvarLogDia("Erro", "Update_PostoInf: Exception - " + ex);
                return;
            }
        }


        /// <summary>
        /// Returns true when POSTOCXF has no row for this sale. It returns false with RetNumero 1
        /// when one exists or on any failure.
        /// </summary>
        public bool Registro_ConsultaInfPosto(Guid? xIdVenda)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = StringConexao;
                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não abriu conexão com o servidor - Consulta InfPosto";
                    return false;
                }
                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                sqlC.AppendLine($@"FROM POSTOCXF ");
                // The id is converted with Converte.CString and compared against the trimmed
                // column, as in the TEF check.
                sqlC.AppendLine($@"WHERE ALLTRIM(IDVENDA) = '{Converte.CString(xIdVenda)}'");
                sqlC.AppendLine("ORDER BY IDVENDA");

                var dt = conex.OleDataTable(sqlC.ToString());

                if (dt == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta InfPosto : " + conex.RetTexto;
                    return false;
                }


                if (dt.Rows.Count > 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Consulta InfPosto : Venda já incluida " + xIdVenda.ToString();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Consulta InfPosto : " + ex.Message;
                return false;
            }


        }

        /// <summary>
        /// Works in the opposite sense to the other checks: true means POSTOCXV already holds a
        /// line with this sale and product. It never sets RetNumero or RetTexto, so values from an
        /// earlier call remain, and every failure simply returns false.
        /// </summary>
        public bool Registro_ConsultaInfProdPosto(Guid? xIdVenda, Guid? xIdProd)
        {
            try
            {
                // The ?? "" guards a null from Converte.CString, and Trim makes an all-blank id
                // count as empty.
                string vendaSafe = (Converte.CString(xIdVenda) ?? "").Trim();
                string prodSafe = (Converte.CString(xIdProd) ?? "").Trim();


                // If either id is empty, the method returns false without connecting and logs both
                // values.
                if (vendaSafe.Length == 0 || prodSafe.Length == 0)
                {
                    Log.SalvarLogDia("InfoPosto", $"Registro_ConsultaInfProdPosto: vazio -> IDVENDA='{vendaSafe}' IDPROD='{prodSafe}'");
                    return false;
                }


                string literalVenda = $"'{vendaSafe}'";
                string literalProd = $"'{prodSafe}'";

                var sql = new StringBuilder();
                // COUNT(*) yields one row, so QTDE is read from row 0. Two matching lines give
                // QTDE 2 and true; none gives 0 and false.
                sql.AppendLine("SELECT COUNT(*) AS QTDE");
                sql.AppendLine("FROM POSTOCXV");
                // The columns are compared with VFP's exact-equality operator == and no ALLTRIM,
                // unlike the other queries. NOT EMPTY keeps rows with a blank IDVENDA or IDPROD
                // from ever counting.
                sql.AppendLine("WHERE IDVENDA == " + literalVenda + " AND IDPROD == " + literalProd);
                sql.AppendLine("AND NOT EMPTY(IDVENDA) AND NOT EMPTY(IDPROD)");

                var conex = new ConexaoOle();
                // The data source comes from the static CaminhoServidor, not from LetraRaiz.
                conex.StringConexao =
                    $"Provider=VFPOLEDB.1;Data Source={clDatabase.CaminhoServidor};Exclusive=NO;Collating Sequence=machine;";

                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                    return false;

                var dt = conex.OleDataTable(sql.ToString());
                // Failure is judged by conex.RetNumero here, and dt is still checked for null in
                // the return below.
                if (conex.RetNumero == 1)
                    return false;

                return (dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["QTDE"]) > 0);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Erro", "Exception Registro_ConsultaInfProdPosto: " + ex);
                return false;
            }
        }



        /// <summary>
        /// Performs the same CXFECVEN lookup as Registro_ConsultaIdVenda but returns true or false
        /// and signals every failure by throwing. RetNumero and RetTexto are reset on entry and
        /// never set afterward.
        /// </summary>
        public bool ObterVendaExistePorId(Guid? xIdVenda, int xIdLoja, int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            // The same 50 ms pause as the app-order and payment checks.
            System.Threading.Thread.Sleep(50);

            try
            {
                var conex = new ConexaoOle();
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\;Exclusive=NO;Collating Sequence=machine;";
                conex.AbreConexaoOledb();

                if (conex.RetNumero == 1)
                {
                    // A failed open becomes an exception, so callers must catch it rather than
                    // test RetNumero.
                    throw new Exception("Erro ao consultar venda");
                }

                var sqlC = new StringBuilder();
                sqlC.AppendLine("SELECT TOP 1 1 ");
                sqlC.AppendLine($@"FROM \LOJAS\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\caixa{xIdCaixa.ToString("000")}\CXFECVEN ");
                sqlC.AppendLine($@"WHERE ALLTRIM(IDVENDA) = '{xIdVenda.ToString()}'");
                sqlC.AppendLine("ORDER BY IDVENDA");

                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                var dt = conex.OleDataTable(sqlC.ToString());
                sw.Stop();
                Log.SalvarLogDia("Consultas", $"Loja: {xIdLoja.ToString("000")} Caixa: {xIdCaixa.ToString("000")} ObterVendaExistePorId: {sw.Elapsed.TotalSeconds} segundos");

                if (dt == null)
                {
                    throw new Exception("Erro ao consultar venda");
                }

                if (dt.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // Replaces any exception, including the two thrown above, with a new one that has
                // the same fixed message and no inner exception. The original reason does not
                // reach the caller.
                throw new Exception("Erro ao consultar venda");
            }
        }
        /// <summary>
        /// Writes the fiscal key into IDSAT of every CXFECVEN row in the till folder that has the
        /// given IDVENDA. RetNumero stays 0 unless the open or the update fails or throws.
        /// </summary>
        public void AtualizarChaveFiscal(Guid? xIdVenda, int xIdLoja, int xIdCaixa, string xChave)
        {
            RetNumero = 0;
            RetTexto = "Atualização das vendas realizada com sucesso";
            try
            {
                var conex = new ConexaoOle();
                // Uses the same Lojas\<store>\caixa<till> folder layout as Excluir_Vendas, so
                // CXFECVEN needs no path.
                conex.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Lojas\\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\\caixa{xIdCaixa.ToString("000")};Exclusive=NO;Collating Sequence=machine;";
                var sql = new StringBuilder();
                // The key goes through TextoVfp, while IDVENDA is compared untrimmed and a null
                // sale id is written as ''. A sale spread over several rows gets the key on each
                // one.
                sql.AppendLine($@"UPDATE CXFECVEN SET IDSAT = '{TextoVfp(xChave)}' WHERE IDVENDA = '{xIdVenda}'");

                conex.AbreConexaoOledb();
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }
                conex.ExecutaSqlOledb(sql.ToString());
                if (conex.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conex.RetTexto;
                    return;
                }

                return;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return;
            }
        }
    }
}
