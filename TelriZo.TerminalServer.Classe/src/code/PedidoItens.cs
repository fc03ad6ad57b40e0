/*
 * Represents one order item and moves it between its fields and the database. Writes go through
 * stored procedures on a LINQ data context: save and delete share one procedure keyed by a type
 * code, and transfer, duplicate and status changes each have their own. Reads either load a single
 * matching row straight into the fields or build SQL text and return a DataTable. Every method
 * reports its outcome through the inherited RetNumero and RetTexto, and most reset them on entry.
 * The nested Funcoes class parses a typed product code, looks the product up, fills the fields and
 * saves them through the same save path.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using TelriZo.TerminalServer.Classe.linq;
using Zenlenex_Framework.Util;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Fields are filled either through the public setters, which pass each value through Converte
    /// with a per-field bound, or directly by the three Localizar methods, which copy database
    /// values into the backing fields without those conversions.
    /// </summary>
    public class PedidoItens : clPropriedades
    {
        #region propriedades privadas

        /// <summary>
        /// Backing fields. The Localizar methods assign these directly, so loaded text and decimals
        /// keep whatever length and scale the row had.
        /// </summary>
        private int iditem;
        private int idpedido;
        private string codvendedor;
        private string codproduto;
        private string ucom;
        private decimal vuncom;
        private decimal qcom;
        private decimal vorig;
        private decimal vprod;
        private string infadic;
        private string descproduto;
        private string desccategoria;
        private string descsubcategoria;
        private string descsetor;
        /// <summary>
        /// Both indicators are nullable so a loaded row can carry a null status or processing
        /// value.
        /// </summary>
        private int? indstatus;
        private int? indproc;
        #endregion

        #region propriedades públicas
        public int IdItem
        {
            get { return iditem; }
            // The integer setters route every value through Converte.CInt.
            set { iditem = Converte.CInt(value); }
        }

        public int IdPedido
        {
            get { return idpedido; }
            set { idpedido = Converte.CInt(value); }
        }

        public string CodVendedor
        {
            get { return codvendedor; }
            // Code fields use a bound of 30, descriptions 120 and InfAdic 250, as passed to
            // Converte.CString in each setter.
            set { codvendedor = Converte.CString(value, 30); }
        }

        public string CodProduto
        {
            get { return codproduto; }
            set { codproduto = Converte.CString(value, 30); }
        }

        public string uCom
        {
            // A null or empty unit reads back as "UN", so the save procedure always receives a
            // non-empty unit even when none was set.
            get { return string.IsNullOrEmpty(ucom) ? "UN" : ucom; }
            set { ucom = Converte.CString(value, 30); }
        }

        public decimal VunCom
        {
            get { return vuncom; }
            // Unit price, original value and product value are converted with 2 decimal places.
            // Quantity below uses 4.
            set { vuncom = Converte.CDecimal(value, 2); }
        }

        public decimal Qcom
        {
            get { return qcom; }
            // Quantity keeps 4 decimal places so fractional amounts such as weighed items survive
            // the setter.
            set { qcom = Converte.CDecimal(value, 4); }
        }

        public decimal Vorig
        {
            get { return vorig; }
            set { vorig = Converte.CDecimal(value, 2); }
        }

        public decimal Vprod
        {
            get { return vprod; }
            set { vprod = Converte.CDecimal(value, 2); }
        }

        public string InfAdic
        {
            get { return infadic; }
            set { infadic = Converte.CString(value, 250); }
        }

        public string DescProduto
        {
            get { return descproduto; }
            set { descproduto = Converte.CString(value, 120); }
        }

        public string DescCategoria
        {
            get { return desccategoria; }
            set { desccategoria = Converte.CString(value, 30); }
        }

        public string DescSubCategoria
        {
            get { return descsubcategoria; }
            set { descsubcategoria = Converte.CString(value, 30); }
        }

        public string DescSetor
        {
            get { return descsetor; }
            set { descsetor = Converte.CString(value, 120); }
        }

        public int? IndProc
        {
            get { return indproc; }
            // Although the property is int?, every assignment passes through Converte.CInt.
            set { indproc = Converte.CInt(value); }
        }

        public int? IndStatus
        {
            get { return indstatus; }
            set { indstatus = Converte.CInt(value); }
        }

        #endregion

        #region métodos de procedure
        /// <summary>
        /// Shared worker for Registro_Salvar ('S') and Registro_Deletar ('D'). It sends the type
        /// code and every field through the property getters to sp_tbPedidoItens and reads back a
        /// text and a number. A returned number of 0 marks failure. Any other number is stored in
        /// IdItem. For example, a return of 57 leaves RetNumero at 0 and IdItem at 57, while a
        /// return of 0 sets RetNumero to 1.
        /// </summary>
        private void Registro_Procedure(char? xTipo)
        {
            // Reset first so a result left over from an earlier call on the same object is not
            // reported again.
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                //variaveis de retorno
                string xRetTexto = string.Empty;
                // Filled by the procedure through ref. A null left here does not equal 0, so it
                // does not flag failure below.
                int? xRetNumero = null;

                //envia procedure
                data.sp_tbPedidoItens
                (
                    xTipo,
                    this.IdItem,
                    this.IdPedido,
                    this.CodVendedor,
                    this.CodProduto,
                    this.uCom,
                    this.VunCom,
                    this.Qcom,
                    this.Vorig,
                    this.Vprod,
                    this.InfAdic,
                    this.DescProduto,
                    this.DescCategoria,
                    this.DescSubCategoria,
                    this.DescSetor,
                    this.IndProc,
                    this.IndStatus,
                    ref xRetTexto,
                    ref xRetNumero
                );

                // The procedure's text is passed back as is. Only the numeric result decides
                // failure.
                this.RetTexto = xRetTexto;
                if (xRetNumero == 0) this.RetNumero = 1;

                // Funcoes relies on this assignment: after a save it checks iditem > 0 before
                // building its display text.
                this.IdItem = Converte.CInt(xRetNumero);
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here. ErrosXml.RetornaErro turns the SQL error
                // number and message into the text shown to the caller.
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }
        #endregion

        #region meétodos procedure públicos
        /// <summary>
        /// Moves an item to another comanda. It formats the destination with PedidoDados, checks
        /// the number against the configured range, then calls sp_tbPedidoItensDesvincular with the
        /// formatted comanda, a null second argument and the item id. The procedure's numeric
        /// result goes to IdPedido, not IdItem.
        /// </summary>
        public void Registro_TransferirItem(int xIdItemOrigem, string xComandaDestino)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            string txtComanda = PedidoDados.Registro_RetornaFormatadaComanda(xComandaDestino);
            try
            {
                // A null or empty formatted comanda skips the range check and goes straight to the
                // procedure.
                if (txtComanda != null && txtComanda.Length > 0)
                {
                    // The terminal prefix is removed and the rest is read as an unsigned number.
                    // For example, with a range of 1 to 500, a comanda whose digits read 750 stops
                    // here with the message "Comanda Inválida (1-500)". Any exception raised
                    // during this check is absorbed by the empty catch below, so the call
                    // continues to the procedure.
                    if (!Converte.Between(Converte.ToUlong(txtComanda.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "")), Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax))
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Comanda Inválida (" + Configuracoes.CfgTerminal.CfgComandaMin.ToString() + "-" + Configuracoes.CfgTerminal.CfgComandaMax.ToString() + ")";
                        return;
                    }
                }
            }
            catch { }

            dbsaurusDataContext data = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                //variaveis de retorno
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                //envia procedure
                data.sp_tbPedidoItensDesvincular
                (
                    txtComanda, null, xIdItemOrigem, ref xRetTexto, ref xRetNumero
                );

                this.RetTexto = xRetTexto;
                // As elsewhere, a returned 0 is failure. Any other value is taken as the order id
                // and kept in IdPedido.
                if (xRetNumero == 0) this.RetNumero = 1;

                this.IdPedido = Converte.CInt(xRetNumero);
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }

        /// <summary>
        /// Duplicar parcialmente o pedido para uma nova comanda
        /// </summary>
        /// <param name="xIdPedidoOrigem"></param>
        /// <param name="xIdPedidoDestino"></param>
        /// <param name="xCodVendedor"></param>
        public void Registro_Duplicar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            // The procedure receives the destination order before the origin, the reverse of this
            // method's parameter order. The seller code is passed through unchanged.
            dbsaurusDataContext data = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                //variaveis de retorno
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                //envia procedure
                data.sp_tbPedidoItensDuplicar
                (
                    xIdPedidoDestino,
                    xIdPedidoOrigem,
                    xCodVendedor,
                    ref xRetTexto,
                    ref xRetNumero
                );

                this.RetTexto = xRetTexto;
                if (xRetNumero == 0) this.RetNumero = 1;

                // The returned number, when not 0, becomes IdPedido.
                this.IdPedido = Converte.CInt(xRetNumero);
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }

        /// <summary>
        /// Sends all current field values with type 'S'. Funcoes sets IdItem to 0 before calling
        /// this and reads the id back from IdItem afterwards.
        /// </summary>
        public void Registro_Salvar()
        {
            this.Registro_Procedure('S');
        }

        /// <summary>
        /// Sends type 'D' together with the full field set, so IdItem should identify the record
        /// before calling.
        /// </summary>
        public void Registro_Deletar()
        {
            this.Registro_Procedure('D');
        }
        #endregion

        #region métodos de select

        /// <summary>
        /// Localiza Registro
        /// </summary>
        public void Registro_LocalizarUltimoProdutoCep(string xCEP)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(this.StringConexao);
            try
            {
                tbPedidoItens reg = (from tb in data.tbPedidoItens
                                     join tp in data.tbPedidoDados
                                     on tb.ped_idPedido equals tp.ped_idPedido
                                     where (tb.ped_codProduto == codproduto && tp.ped_cep == xCEP && tb.ped_indStatus == 0 && tp.ped_indStatus != 3)
                                     orderby tb.sys_dInsert descending
                                     select tb).FirstOrDefault<tbPedidoItens>();

                //testa a consulta
                if (reg == null)
                {
                    // When nothing matches, the fields keep their previous values. Callers must
                    // check RetNumero rather than the fields.
                    this.RetNumero = 1;
                    this.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                //recebe os valores
                this.iditem = reg.ped_idItem;
                // Only the order id goes through Converte.CInt. The other columns are copied
                // unchanged into the backing fields.
                this.idpedido = Converte.CInt(reg.ped_idPedido);
                this.codvendedor = reg.ped_codVendedor;
                this.codproduto = reg.ped_codProduto;
                this.ucom = reg.ped_uCom;
                this.vuncom = reg.ped_vUnCom;
                this.qcom = reg.ped_qCom;
                this.vorig = reg.ped_vOrig;
                this.vprod = reg.ped_vProd;
                this.infadic = reg.ped_infAdic;
                this.descproduto = reg.ped_descProduto;
                this.desccategoria = reg.ped_descCategoria;
                this.descsubcategoria = reg.ped_descSubCategoria;
                this.descsetor = reg.ped_descSetor;
                this.indstatus = reg.ped_indStatus;
                this.indproc = reg.ped_indProc;
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }

        /// <summary>
        /// Localiza Registro
        /// </summary>
        public void Registro_LocalizarProdutoPedido()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(this.StringConexao);
            try
            {
                // In query syntax, orderby before where still yields the filtered rows newest
                // first, so FirstOrDefault picks the latest insert.
                tbPedidoItens reg = (from tb in data.tbPedidoItens
                                     orderby tb.sys_dInsert descending
                                     where (tb.ped_codProduto == codproduto && tb.ped_idPedido == idpedido && tb.ped_indStatus != 3)
                                     select tb).FirstOrDefault<tbPedidoItens>();

                //testa a consulta
                if (reg == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                //recebe os valores
                this.iditem = reg.ped_idItem;
                this.idpedido = Converte.CInt(reg.ped_idPedido);
                this.codvendedor = reg.ped_codVendedor;
                this.codproduto = reg.ped_codProduto;
                this.ucom = reg.ped_uCom;
                this.vuncom = reg.ped_vUnCom;
                this.qcom = reg.ped_qCom;
                this.vorig = reg.ped_vOrig;
                this.vprod = reg.ped_vProd;
                this.infadic = reg.ped_infAdic;
                this.descproduto = reg.ped_descProduto;
                this.desccategoria = reg.ped_descCategoria;
                this.descsubcategoria = reg.ped_descSubCategoria;
                this.descsetor = reg.ped_descSetor;
                this.indstatus = reg.ped_indStatus;
                this.indproc = reg.ped_indProc;
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }

        /// <summary>
        /// Localiza Registro
        /// </summary>
        public void Registro_LocalizarID()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(this.StringConexao);
            try
            {
                tbPedidoItens reg = (from tb in data.tbPedidoItens
                                     where (tb.ped_idItem == this.IdItem)
                                     select tb).FirstOrDefault<tbPedidoItens>();

                //testa a consulta
                if (reg == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                //recebe os valores
                this.iditem = reg.ped_idItem;
                this.idpedido = Converte.CInt(reg.ped_idPedido);
                this.codvendedor = reg.ped_codVendedor;
                this.codproduto = reg.ped_codProduto;
                this.ucom = reg.ped_uCom;
                this.vuncom = reg.ped_vUnCom;
                this.qcom = reg.ped_qCom;
                this.vorig = reg.ped_vOrig;
                this.vprod = reg.ped_vProd;
                this.infadic = reg.ped_infAdic;
                this.descproduto = reg.ped_descProduto;
                this.desccategoria = reg.ped_descCategoria;
                this.descsubcategoria = reg.ped_descSubCategoria;
                this.descsetor = reg.ped_descSetor;
                this.indstatus = reg.ped_indStatus;
                this.indproc = reg.ped_indProc;
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }

        /// <summary>
        /// Builds "SELECT [TOP n] * FROM [tbPedidoItens] [WHERE ...] [ORDER BY ...]" from the
        /// arguments and runs it through Conexao.MDataTable. The connection is always closed in the
        /// finally block.
        /// </summary>
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            Conexao conn = new Conexao();
            try
            {
                //variaveis
                conn.StringConexao = this.StringConexao;
                conn.AbreConexao();
                string comandoSql = string.Empty;

                //cria comando sql personalizado
                comandoSql = " SELECT ";
                // Zero or a negative count omits TOP, so all matching rows are returned.
                if (xTopRegistros > 0)
                {
                    comandoSql += "TOP " + xTopRegistros.ToString() + " ";
                }
                comandoSql += " * FROM [tbPedidoItens] ";
                if (xWhere.Length > 0)
                {
                    // The first four characters of xWhere are dropped, so callers pass a clause
                    // that starts with a four-character connector. For example, "AND ped_idPedido
                    // = 10" becomes " WHERE ped_idPedido = 10".
                    xWhere = " WHERE " + xWhere.Substring(4);
                }
                comandoSql += xWhere;

                if (xOrderby.Length > 0)
                {
                    comandoSql += " ORDER BY " + xOrderby;
                }

                //faz a consulta no banco de dados
                DataTable dt = null;
                dt = conn.MDataTable(comandoSql);
                // On a Conexao failure this method returns null with the connection's message.
                // RetNumero is left at 0 on this path, so the null return is the failure signal.
                if (conn.RetNumero == 1)
                {
                    this.RetTexto = conn.RetTexto;
                    return null;
                }
                this.RetTexto = "Busca Efetuada com Sucesso";

                return dt;
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
                return null;
            }
            finally
            {
                conn.FecharConexao();
            }
        }

        /// <summary>
        /// Same builder as Registro_Consulta, but over vwPedidoItens. A non-empty Group switches to
        /// an aggregated column list and appends it as the GROUP BY clause. Clauses are added in
        /// the order WHERE, GROUP BY, ORDER BY.
        /// </summary>
        public DataTable Registro_ConsultaView(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string Group = "")
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            Conexao conn = new Conexao();
            try
            {
                //variaveis
                conn.StringConexao = this.StringConexao;
                conn.AbreConexao();
                string comandoSql = string.Empty;

                //cria comando sql personalizado
                comandoSql = " SELECT ";
                if (xTopRegistros > 0)
                {
                    comandoSql += "TOP " + xTopRegistros.ToString() + " ";
                }

                if (Group.Length > 0)
                {
                    // In grouped mode, ped_idItem is the count of items and ped_qCom and ped_vProd
                    // are sums. The Group text must list every other selected column, as SQL
                    // Server requires for non-aggregated columns.
                    comandoSql += " count(ped_idItem) ped_idItem, ped_idPedido,ped_codProduto, ped_codVendedor, ped_uCom, ped_vOrig,"
                               + "ped_vUnCom, sum(ped_qCom) ped_qCom, sum(ped_vProd) ped_vProd, ped_descProduto,ped_descSetor,ped_descOpcoes FROM [vwPedidoItens] ";
                }
                else {
                    comandoSql += " * FROM [vwPedidoItens] ";

                }
                if (xWhere.Length > 0)
                {
                    // The same four-character trim as in Registro_Consulta applies.
                    xWhere = " WHERE " + xWhere.Substring(4);
                }
                comandoSql += xWhere;

                if (Group.Length > 0)
                {
                    comandoSql += " GROUP BY " + Group;
                }
                if (xOrderby.Length > 0)
                {
                    comandoSql += " ORDER BY " + xOrderby;
                }

                //faz a consulta no banco de dados
                DataTable dt = null;
                dt = conn.MDataTable(comandoSql);
                if (conn.RetNumero == 1)
                {
                    this.RetTexto = conn.RetTexto;
                    return null;
                }
                this.RetTexto = "Busca Efetuada com Sucesso";

                return dt;
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
                return null;
            }
            finally
            {
                conn.FecharConexao();
            }
        }
        #endregion

        #region - X -

        /// <summary>
        /// Passes the given item, status, processing flag, order and permission value to
        /// sp_evPedidoItensStatus. The returned number is stored in IdItem, here through
        /// Converte.ToInt. Afterwards sector printing is triggered.
        /// </summary>
        public void Registro_Status(int xIdItem, int? xIndStatus, int? xIndProc, int? xIdPedido, int? xPermCancelamentoItem)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(this.StringConexao.ToString());

            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                //envia procedure
                data.sp_evPedidoItensStatus
                (
                    xIdItem,
                    xIndStatus,
                    xIndProc,
                    xIdPedido,
                    xPermCancelamentoItem,
                    ref xRetTexto,
                    ref xRetNumero
                );

                this.RetTexto = xRetTexto;
                // A returned 0 sets RetNumero to 1, but execution continues to the print call
                // below.
                if (xRetNumero == 0) this.RetNumero = 1;

                this.IdItem = Converte.ToInt(xRetNumero);

                string xRetMsgImp;
                int xRetNumImp;

                // The print step runs after every procedure call that does not throw SqlException.
                // Its out message and number are ignored, so print problems never change RetNumero
                // or RetTexto.
                MicroTerminal.Registro_ImprimiSetor(out xRetMsgImp, out xRetNumImp);
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }
        #endregion

        #region - Status Automatico -
        /// <summary>
        /// Asks sp_evPedidoItensStatusAutomatico to update item status based on the minute count,
        /// then triggers sector printing.
        /// </summary>
        public void Registro_StatusAutomatico(int xMinutos)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbsaurusDataContext data = new dbsaurusDataContext(this.StringConexao.ToString());

            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                // With zero or negative minutes the procedure is skipped and RetNumero stays 0
                // with empty text. The print call below still runs.
                if (xMinutos > 0)
                {
                    //envia procedure
                    data.sp_evPedidoItensStatusAutomatico
                    (
                        xMinutos,
                        ref xRetTexto,
                        ref xRetNumero
                    );

                    this.RetTexto = xRetTexto;

                    if (xRetNumero == 0) this.RetNumero = 1;

                    this.IdItem = Converte.CInt(xRetNumero);

                }

                string xRetMsgImp;
                int xRetNumImp;
                MicroTerminal.Registro_ImprimiSetor(out xRetMsgImp, out xRetNumImp);
            }
            catch (SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message);
            }
        }
        #endregion

        #region - IndProc -
        /// <summary>
        /// Returns items from vwPedidoItensCompleto with the given processing indicator, optionally
        /// limited to a set of sectors, ordered by item id. It connects with the terminal's local
        /// connection string rather than this object's StringConexao.
        /// </summary>
        public DataTable Registro_IndProcesso(int xIndProc, string xSetores, int xTopRegistros = 0)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            Conexao conn = new Conexao();
            try
            {
                //variaveis
                conn.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                conn.AbreConexao();

                //testa
                if (conn.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conn.RetTexto;
                    return null;
                }
                string comandoSql = string.Empty;

                //cria comando sql personalizado
                comandoSql = " SELECT ";
                if (xTopRegistros > 0)
                {
                    comandoSql += "TOP " + xTopRegistros.ToString() + " ";
                }

                comandoSql += " * FROM [vwPedidoItensCompleto]";
                comandoSql += " WHERE ped_indProc = " + xIndProc.ToString();

                // Sectors are separated by ';' and empty entries are dropped, so "BAR;;COZINHA"
                // yields two sectors. An empty string adds no sector filter.
                string[] Setor = xSetores.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (Setor.Length > 0)
                {
                    bool PrimeiroItem = true;

                    foreach (string Setor1 in Setor)
                    {
                        if (PrimeiroItem)
                        {
                            // Each sector matches a ped_descSetor that ends in "|SECTOR", or that
                            // equals SECTOR and contains no '|'. Matching is case-insensitive
                            // because both sides are uppercased. Single quotes are doubled so they
                            // stay inside the SQL literal. For example, COZINHA matches
                            // "X|COZINHA" and "COZINHA", but not "COZINHA|X".
                            comandoSql += "and (UPPER(ped_descsetor) LIKE '%|" + Setor1.ToUpper().Replace("'", "''") + "'" +
                                          " OR ( UPPER(ped_descSetor) LIKE '" + Setor1.ToUpper().Replace("'", "''") + "'" +
                                          " AND CHARINDEX('|',ped_descSetor) = 0)";
                            PrimeiroItem = false;
                        }
                        else
                        {
                            // Later sectors are OR-ed inside the same outer parenthesis that the
                            // first one opened. The ")" after the loop closes it.
                            comandoSql += " or (UPPER(ped_descsetor) LIKE '%|" + Setor1.ToUpper().Replace("'", "''") + "'" +
                                          " OR ( UPPER(ped_descSetor) LIKE '" + Setor1.ToUpper().Replace("'", "''") + "'" +
                                          " AND CHARINDEX('|',ped_descSetor) = 0)) ";
                        }
                    }

                    comandoSql += ")";
                }
                comandoSql += " ORDER BY ped_idItem asc ";
                //faz a consulta no banco de dados
                DataTable dt = null;

                dt = conn.MDataTable(comandoSql);

                if (conn.RetNumero == 1)
                {
                    this.RetTexto = conn.RetTexto;
                    return null;
                }
                this.RetTexto = "Busca Efetuada com Sucesso";

                return dt;
            }
            catch (Exception ex)
            {
                // Every exception type is caught here, unlike the SqlException-only handlers
                // above. The message goes through ErrosXml with error number 0.
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return null;
            }
            finally
            {
                conn.FecharConexao();
            }
        }
        #endregion

        #region - 2 Impressão de Setor -
        /// <summary>
        /// Lists the items pending sector printing from vwPedidoItensPendentesSetor on the local
        /// database, grouped for printing by sector, then order, then insert time.
        /// </summary>
        public DataTable Registro_PendentesImprimirSetor()
        {
            System.Text.StringBuilder sb;
            Conexao conn = new Conexao();

            // RetNumero and RetTexto are not reset on entry. They change only when the connection
            // fails or an exception is thrown.
            conn.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

            try
            {
                conn.AbreConexao();
                //testa a conexao
                if (conn.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = conn.RetTexto;
                    return null;
                }

                //recupera os registros
                sb = new System.Text.StringBuilder();
                sb.Append("SELECT * FROM vwPedidoItensPendentesSetor ORDER BY [ped_descsetor], [ped_idPedido], [sys_dInsert] ");


                // The table is returned as MDataTable gives it, without checking conn.RetNumero
                // afterwards.
                return conn.MDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "TrataPendentesImpressao: " + ex.Message;
                return null;
            }
            finally
            {
                conn.FecharConexao();
            }
        }

        #endregion

        #region =================== CLASSES PARA USO DE LÓGICAS
        /// <summary>
        /// Inherits every field and method of PedidoItens, so a Funcoes instance is itself the item
        /// it fills and saves.
        /// </summary>
        public class Funcoes : PedidoItens
        {
            /// <summary>
            /// Turns typed input into a saved item. Returns xIdPedido on success and 0 on any
            /// failure, with the reason in RetTexto. Accepted forms include a plain code,
            /// "quantity*code" or "quantityXcode", a negative quantity with a leading '-', a
            /// 13-digit scale barcode starting with "2", and several '#'-prefixed codes in one
            /// string.
            /// </summary>
            public int Registro_TrataProduto(string xUsuario, string xCodigo, int xIdPedido)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;
                int iDpedidoRet;

                string CODIGOORIGINAL = xCodigo;
                string[] codigos;
                



                // With more than one '#' part, each part is processed by a recursive call as
                // "#part". For example, "#12#34" runs "#12" and then "#34". The loop stops at the
                // first call that returns 0. Items saved before that failure stay saved, and
                // RetNumero and RetTexto reflect the last call made.
                if (xCodigo.IndexOf("#") >= 0)
                    {
                    string[] xPartesCodigo = xCodigo.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

                    if (xPartesCodigo.GetLength(0) > 1)
                    {
                        iDpedidoRet = 0;

                        codigos = xCodigo.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string codigounico in codigos)
                        {
                            iDpedidoRet = Registro_TrataProduto(xUsuario, "#" + codigounico, xIdPedido);
                            if (iDpedidoRet == 0)
                            {
                                return iDpedidoRet;
                            }
                        }
                        return iDpedidoRet;
                    }

                    // Input made only of '#' characters leaves no parts and is rejected.
                    if (xPartesCodigo.Length == 0)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O Produto informado não é valido.";
                        return 0;
                    }
                    // A single '#' part, such as "#12", continues as "12". CODIGOORIGINAL still
                    // holds "#12".
                    xCodigo = xPartesCodigo[0];
                }

                
                try
                {
                    int pontoasterisco;

                    //VARIAVEIS DE CODIGO
                    string codigopri;

                    //VARIAVEIS DE QUANTIDADE
                    decimal quantidade_1;

                    //VARIAVEIS DE VALOR
                    decimal valor_1;

                    // '*' is the preferred separator. If it is absent or is the first character,
                    // an 'X' or 'x' is searched instead. A leading '*' with no X leaves the whole
                    // input as the code.
                    pontoasterisco = xCodigo.IndexOf("*");
                    if (pontoasterisco <= 0)
                    {
                        pontoasterisco = xCodigo.ToUpper().IndexOf("X");
                    }

                    codigopri = string.Empty;
                    quantidade_1 = 1;

                    //se exixtir o caracter de divisão
                    if (pontoasterisco >= 0)
                    {
                        //calcula o código de entrada
                        if (pontoasterisco > 0)
                        {
                            if (xCodigo.Substring(0, 1) == "-") 
                            {
                                // The leading '-' is skipped and the quantity negated. For
                                // example, "-2*100" gives separator index 2, reads "2" and sets
                                // the quantity to -2 for code "100".
                                quantidade_1 = Converte.CDecimal(xCodigo.Substring(1, pontoasterisco - 1), 4) * -1;
                            }
                            else
                            {

                                // For example, "3*100" reads quantity 3 and code "100", and "2x55"
                                // reads quantity 2 and code "55".
                                quantidade_1 = Converte.CDecimal(xCodigo.Substring(0, pontoasterisco), 4);
                            }
                        }
                        else
                        {
                            // Reached when the separator is at index 0, for example "X55", which
                            // means one unit of "55".
                            quantidade_1 = 1;
                        }


                        //calcula o código de saida
                        if (xCodigo.Length >= (pontoasterisco + 1))
                        {
                            // Everything after the separator, trimmed, is the product code. "3*"
                            // yields an empty code, which then fails the product lookup.
                            codigopri = xCodigo.Substring(pontoasterisco + 1).Trim();
                        }
                        else
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "O Produto informado não é valido.";
                            return 0;
                        }
                    }
                    else
                    {
                        codigopri = xCodigo;
                    }


                    valor_1 = 0;
                    //testa se o código de entrada, é na verdade um codigo de barras
                    if (codigopri.Length == 13 && codigopri.Substring(0, 1) == "2")
                    {
                        //retorna os valores contidos no código de barras e converte conforme padrão de balança
                        valor_1 = Converte.CDecimal((Converte.CInt(codigopri.Substring(7, 5)) * 0.01), 2);

                        //retorna o código real do produtos
                        if (Configuracoes.CfgTerminal.CfgCodBal <= 0) Configuracoes.CfgTerminal.CfgCodBal = 5;
                        // A missing or non-positive code length is set to 5 in the shared terminal
                        // configuration, so later calls also see 5.
                        codigopri = Converte.CInt(codigopri.Substring(1, Configuracoes.CfgTerminal.CfgCodBal)).ToString();

                    }

                    //tenta localizar o produto e atribuir na propriedade física
                    DataTable dt = DBCliente.Registro_RetornaProduto(codigopri, string.Empty, string.Empty, string.Empty);
                    if (dt == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Produto não encontrado.";
                        return 0;
                    }

                    if (dt.Rows.Count <= 0)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Produto não encontrado.";
                        return 0;
                    }

                    //inicia atribuições ao atributo fisico
                    this.IdItem = 0;
                    this.IdPedido = xIdPedido;
                    this.CodVendedor = xUsuario;

                    // Codes that arrived with '#' are stored with their original text, not the
                    // catalog code.
                    if (CODIGOORIGINAL.IndexOf("#") >= 0)
                    {
                        this.CodProduto = CODIGOORIGINAL;
                    }
                    else 
                    {
                        this.CodProduto = Converte.CString(dt.Rows[0]["pro_codProduto"], 60);
                    }
                    // The unit price and the original value both come from pro_vUnCom.
                    this.VunCom = Converte.CDecimal(dt.Rows[0]["pro_vUnCom"], 2);
                    this.Vorig = Converte.CDecimal(dt.Rows[0]["pro_vUnCom"], 2);

                    if (valor_1 > 0)
                    {
                        // For a barcode value, the quantity is derived from the price. For
                        // example, 12.50 at a unit price of 25.00 gives 0.500. A unit price of 0
                        // throws here and ends in the catch below.
                        this.Qcom = Converte.CDecimal(valor_1 / this.VunCom, 3);
                    }
                    else
                    {
                        this.Qcom = quantidade_1;
                    }
                    if (valor_1 > 0)
                    {
                        this.Vprod = valor_1;
                    }
                    else
                    {
                        // Otherwise the item value is price times quantity. For example, 3 × 4.50
                        // gives 13.50.
                        this.Vprod = Converte.CDecimal(this.VunCom * this.Qcom, 2);
                    }



                    this.InfAdic = string.Empty;
                    this.DescProduto = Converte.CString(dt.Rows[0]["pro_descProduto"], 60);
                    this.DescCategoria = Converte.CString(dt.Rows[0]["pro_descCategoria"], 60);
                    this.DescSubCategoria = Converte.CString(dt.Rows[0]["pro_descSubcategoria"], 60);
                    // The description is kept in its own variable for the confirmation text built
                    // after the save.
                    string descricao = Converte.CString(dt.Rows[0]["pro_descProduto"], 60);
                    this.DescSetor = Converte.CString(dt.Rows[0]["pro_descSetor"], 120);
                    this.IndStatus = 0;
                    this.IndProc = 0;

                    this.Registro_Salvar();

                    // A failed save leaves the procedure's text in RetTexto and returns 0.
                    if (this.RetNumero == 1)
                    {
                        return 0;
                    }

                    // On success RetTexto is replaced by a display line. For quantity 1, the
                    // description is cut to 40 characters and padded to 40, then " R$ " and the
                    // value, for example "Suco" followed by padding and " R$ 4.50". For other
                    // quantities, the quantity in "0.000" form is padded to 7, then " x " and the
                    // description cut and padded to 30. For example, 0.5 gives "0.500   x ".
                    if (this.iditem > 0)
                    {
                        int retmax = 30;
                        if (Qcom == 1)
                        {
                            retmax = 40;
                            if (descricao.Length < 40) { retmax = descricao.Length; }
                           this.RetTexto = descricao.Substring(0, retmax).PadRight(40, ' ') + " R$ " + Converte.CDecimal(this.Vprod, 2).ToString("0.00");
                        }
                        else
                        {
                            if (descricao.Length < 30) { retmax = descricao.Length; }
                    this.RetTexto = Converte.CDecimal(this.Qcom, 4).ToString("0.000").PadRight(7, ' ') + " x " + descricao.Substring(0, retmax).PadRight(30, ' ') + " R$ " + Converte.CDecimal(this.Vprod, 2).ToString("0.00");
                        }
                    }
                    // The order id passed in is returned even when the saved id was not positive,
                    // as long as the save did not flag failure.
                    return xIdPedido;
                }
                catch (Exception ex)
                {
                    // Any exception during parsing, lookup or saving is reported with the
                    // "TrataProduto : " prefix and a return of 0.
                    this.RetNumero = 1;
                    this.RetTexto = "TrataProduto : " + ex.Message;
                    return 0;
                }
            }
        }
        #endregion



    }
}
