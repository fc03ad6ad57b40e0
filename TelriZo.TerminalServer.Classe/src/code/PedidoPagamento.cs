/*
 * Keeps one payment record linked to an order and moves it between the properties and the
 * database. Saving and cancelling go through the stored procedure wrapper on the LINQ data
 * context. Loading by id uses a LINQ query, listing builds a raw SQL string run through Conexao,
 * and printing builds a marked-up receipt text per configured printer. Every method reports its
 * outcome through the inherited RetNumero/RetTexto pair, with 1 meaning failure. Printing needs
 * IdPagamento set first, because it reloads the record with Registro_LocalizarID before
 * formatting.
 */
using Zenlenex_Framework.Util;
using System;
using System.Data;
using System.Text;
using TelriZo.TerminalServer.Classe.linq;
using System.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoPagamento : clPropriedades
    {
        #region Variaveis Locais

        /// <summary>
        /// Backing fields; every property reads and writes them through Converte, so values are
        /// normalized on both set and get.
        /// </summary>
        private Int32 idpagamento;
        private Int32 idpedido;
        private Int32 idpag;
        private string descpag;
        private string xnome;
        private string uinsert;
        private string uupdate;
        private DateTime dinsert;
        private DateTime dupdate;
        private Decimal vpag;
        private int indstatus;
        #endregion

        #region Propriedades da Classe

        public Int32 IdPagamento
        {
            get { return Converte.CInt(idpagamento); }
            set { idpagamento = Converte.CInt(value); }
        }

        public int IdPedido
        {
            get { return Converte.CInt(idpedido); }
            set { idpedido = Converte.CInt(value); }
        }

        public int IdPag
        {
            get { return Converte.CInt(idpag); }
            set { idpag = Converte.CInt(value); }
        }

        /// <summary>
        /// Text fields pass through Converte.CString with a length of 60 here, and with 120 for the
        /// user fields.
        /// </summary>
        public string DescPag
        {
            get { return Converte.CString(descpag, 60); }
            set { descpag = Converte.CString(value, 60); }
        }

        public string XNome
        {
            get { return Converte.CString(xnome, 60); }
            set { xnome = Converte.CString(value, 60); }
        }

        /// <summary>
        /// Amount goes through Converte.CDecimal with 2 decimals on both set and get.
        /// </summary>
        public Decimal VPag
        {
            get { return Converte.CDecimal(vpag, 2); }
            set { vpag = Converte.CDecimal(value, 2); }
        }
        
        public string UInsert
        {
            get { return Converte.CString(uinsert, 120); }
            set { uinsert = Converte.CString(value, 120); }
        }

        public string UUpdate
        {
            get { return Converte.CString(uupdate, 120); }
            set { uupdate = Converte.CString(value, 120); }
        }

        public DateTime DInsert
        {
            get { return Converte.CDate(dinsert); }
            set { dinsert = Converte.CDate(value); }
        }

        public DateTime DUpdate
        {
            get { return Converte.CDate(dupdate); }
            set { dupdate = Converte.CDate(value); }
        }

        /// <summary>
        /// When this is 1, the receipt prints the cancelled block with UUpdate and DUpdate.
        /// </summary>
        public int IndStatus
        {
            get { return Converte.CInt(indstatus); }
            set { indstatus = Converte.CInt(value); }
        }
        #endregion

        #region Metodos da Classe

        /// <summary>
        ///  Metodo que realizar o registro
        /// </summary>
        public void Registro_Procedure(Char? xTipo)
        {
            // Locals for the procedure's ref outputs; they are copied to the properties only after
            // the call returns.
            Int32? _RetNumero; 
            string _RetTexto; 
                
            RetNumero = 0;
            RetTexto = string.Empty;

            linq.dbsaurusDataContext xContexto = new linq.dbsaurusDataContext(StringConexao);
            try
            {
                _RetTexto = string.Empty;
                _RetNumero = null;
                
                // Only the editable fields and UUpdate are passed; IndStatus, DInsert and UInsert
                // are not sent, so the procedure fills them.
                xContexto.sp_tbPedidoPagamentos(xTipo, IdPagamento
                    , IdPedido
                    , IdPag
                    , DescPag
                    , XNome
                    , VPag              
                    , UUpdate
                    , ref _RetTexto
                    , ref _RetNumero);

                RetTexto = _RetTexto;
                // A returned number of 0 is treated as failure, and RetTexto then carries the
                // procedure's message.
                if (_RetNumero == 0)
                {
                    RetNumero = 1;
                }
                // The returned number becomes the record id, so after a successful save
                // IdPagamento holds the id the procedure reports; on failure it becomes 0.
                IdPagamento = Converte.CInt(_RetNumero);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only SqlException is caught here; any other exception reaches the caller of
                // Registro_Salvar or Registro_Cancelar.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        public void Registro_Salvar()
        {
            // 'S' is the operation code this class passes to the procedure for saving.
            Registro_Procedure('S');
        }

        public void Registro_Cancelar()
        {
            // 'D' is the operation code passed for cancellation; the record is then reloaded with
            // IndStatus to show the cancelled state.
            Registro_Procedure('D');
        }

        /// <summary>
        /// Localiza um registro retornando os dados para as propriedades.
        /// </summary>
        public void Registro_LocalizarID()
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            linq.dbsaurusDataContext xContexto = new linq.dbsaurusDataContext(StringConexao);
            try
            {
                
                // Looks up by primary key; FirstOrDefault yields null when no row matches.
                var tb = (from _tb in xContexto.tbPedidoPagamentos
                          where _tb.ped_idPagamento == (Converte.CInt(IdPagamento))
                          select _tb).FirstOrDefault();

                // A missing row is reported as failure and leaves the current property values
                // unchanged.
                if (tb == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;                    
                }         
                
                // Copies every column, including the audit fields the save does not send, so the
                // object mirrors the stored row.
                this.IdPagamento = Converte.CInt(tb.ped_idPagamento);
                this.IdPedido = Converte.CInt(tb.ped_idPedido);
                this.IdPag = Converte.CInt(tb.ped_idPag);
                this.DescPag = Converte.CString(tb.ped_descPag, 60);
                this.XNome = Converte.CString(tb.ped_xNome, 60);
                this.VPag = Converte.CDecimal(tb.ped_vPag,2);                
                this.IndStatus = Converte.CInt(tb.ped_indStatus);
                this.DInsert = Converte.CDate(tb.sys_dInsert);
                this.DUpdate = Converte.CDate(tb.sys_dUpdate);
                this.UInsert = Converte.CString(tb.sys_uInsert, 120);
                this.UUpdate = Converte.CString(tb.sys_uUpdate, 120);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
            }
        }

        /// <summary>
        /// Returns all columns of the table, or null with RetNumero 1 when the connection or query
        /// fails.
        /// </summary>
        public System.Data.DataTable Registro_Consulta(string xWhere = "", String xOrderby = "", int xTopRegistros = 0)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            
            Conexao xObjCnn = new Conexao();
            try
            {
                xObjCnn.StringConexao = StringConexao;
                xObjCnn.AbreConexao();
                // Conexao signals its own failures through RetNumero rather than exceptions, so it
                // is checked after each call.
                if (xObjCnn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xObjCnn.RetTexto;
                    return null;
                }

                string strSql = string.Empty;
                strSql = " SELECT ";

                // A positive count limits rows, e.g. 10 gives " SELECT TOP 10  * FROM ..."; 0 or
                // less returns every row.
                if (xTopRegistros > 0)
                {
                    strSql += "TOP " + xTopRegistros.ToString() + " ";
                }

                strSql += " * FROM [tbPedidoPagamentos] ";

                // The first four characters of the filter are dropped, so callers pass it with a
                // leading connector: " AND ped_idPedido = 5" becomes " WHERE  ped_idPedido = 5".
                // An empty filter adds no WHERE.
                if (xWhere.Length > 0)
                {
                    xWhere = " WHERE " + xWhere.Substring(4);
                }

                strSql += xWhere;

                if (xOrderby.Length > 0)
                {
                    strSql += " ORDER BY " + xOrderby;
                }
                
                System.Data.DataTable vTable = xObjCnn.MDataTable(strSql);
                if (xObjCnn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xObjCnn.RetTexto;
                    return null;
                }

                RetTexto = "Busca Efetuada com Sucesso";
                return vTable;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                return null;
            }
            finally
            {
                // Runs on every path, including the early null returns, so the connection is
                // always closed once opened.
                xObjCnn.FecharConexao();
            }
        }

        /// <summary>
        /// Imprimir o comprovante
        /// </summary>
        /// <param name="xCaminhoImpressora">o caminho da impressora em formato string.</param>
        /// <returns></returns>        
        public Boolean Registro_ImprimirComprovante(string xCaminhoImpressora)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
                       
            // Id 0 means no payment was chosen, so nothing is looked up or printed.
            if (this.IdPagamento == 0)
            {
                RetNumero = 1;
                RetTexto = "Informe um Pagamento para a Impressão";
                return false;
            }
                
            // Reloads the stored row so the receipt shows current values, including cancellation
            // status and audit fields.
            Registro_LocalizarID();
            if (RetNumero == 1)
            {
                return false;
            }

            try
            {
                // One receipt is built and sent for each printer configuration returned for the
                // given path.
                foreach (DBTerminal.ConfigImpressora impr in DBTerminal.RetornaConfigImpressora(xCaminhoImpressora))
                {
                    // Tags such as <centro>, <cond> and <expandido> are embedded in the text and
                    // passed to ImprimirPorta along with it.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<centro>");

                    // Header and its separator are printed only when a non-blank header is
                    // configured.
                    if (!String.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCabecalhoImpressao))
                    {
                        sb.Append("<expandido>");
                        sb.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                        sb.Append("</expandido>");

                        sb.Append("<centro>");
                        sb.Append("<cond>");
                        sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));
                    }
                    sb.Append("<cond>");

                    // Loads the parent order with this object's connection and store identifiers
                    // to get its number, emission date and table card number.
                    PedidoDados xPed = new PedidoDados();
                    xPed.StringConexao = this.StringConexao;
                    xPed.Id_LojaMaster = this.Id_LojaMaster;
                    xPed.Id_Master = this.Id_Master;
                    xPed.IdPedido = this.IdPedido;
                    xPed.Registro_LocalizarID();

                    sb.Append("<n>");
                    // Date goes to the right edge: with 48 columns and the 16-character
                    // "dd/MM/yyyy HH:mm", the order label is padded to 32 and the date appended.
                    string xRight = (Converte.CDate(xPed.DhEmi)).ToString("dd/MM/yyyy HH:mm");
                    sb.AppendLine(Alinhamento.AlinhaEsquerda("Numero do Pedido: " + xPed.IdPedido.ToString(), " ", impr.QtdColunas - xRight.Length) + xRight);
                    sb.Append("</n>");

                    sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));

                    // The table card line is printed only when the order has one.
                    if (xPed.NroComanda.Length > 0)
                    {
                        sb.Append("<expandido>");
                        sb.AppendLine("<n>Comanda: " + xPed.NroComanda + "</n>");
                        sb.Append("</expandido>");

                        sb.Append("<cond>");
                        sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));
                    }

                    sb.Append("<grande>");
                    sb.AppendLine("Pagamento Antecipado Nro " + this.IdPagamento.ToString());
                    sb.Append("</grande>");

                    sb.AppendLine();
                    sb.Append("<expandido>");
                    sb.AppendLine("R$ " + this.VPag.ToString("F2"));
                    sb.Append("</expandido>");

                    sb.Append("<cond>");
                    sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));

                    sb.Append("<cond>");
                    sb.Append("</n>");
                    sb.AppendLine(Alinhamento.AlinhaEsquerda("Data/Hora: " + this.DInsert.ToString("dd/MM/yyyy HH:mm"), " ", impr.QtdColunas));
                    sb.AppendLine(Alinhamento.AlinhaEsquerda("Usuario: " + this.UInsert, " ", impr.QtdColunas));
                    if(this.XNome.Length > 0)
                        sb.AppendLine(Alinhamento.AlinhaEsquerda("Cliente: " + this.XNome, " ", impr.QtdColunas));
                    sb.AppendLine(Alinhamento.AlinhaEsquerda("Forma de Pagamento: " + this.DescPag, " ", impr.QtdColunas));
                    sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));

                    // Cancelled payments get a banner plus the user and time from the last update.
                    if (this.IndStatus == 1)
                    {
                        sb.Append("<grande>");
                        sb.AppendLine("***** CANCELADO *****");
                        sb.Append("</grande>");

                        sb.Append("<cond>");
                        sb.AppendLine(Alinhamento.AlinhaCentro("Usuario: " + this.UUpdate + " as " + this.DUpdate.ToString("dd/MM/yyyy HH:mm"), " ", impr.QtdColunas));
                        sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));
                    }

                    
                    sb.Append("<cond>");
                    sb.Append("</n>");
                    sb.AppendLine(Alinhamento.AlinhaDireita("Data da Impressao: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", impr.QtdColunas));

                    // Footer is added only when a non-blank footer is configured.
                    if (!String.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgRodapeImpressao))
                    {
                        sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", impr.QtdColunas));
                        sb.AppendLine(Configuracoes.CfgTerminal.CfgRodapeImpressao);
                    }

                    sb.Append("</n>");
                    sb.Append("<guilhotina>");
                    
                    // The "½" character is replaced by "1/2" before sending; the configured number
                    // of copies is passed along.
                    Zenlenex_Framework.Util.Impressao.ImprimirPorta(impr.TpImpressora, sb.ToString().Replace("½", "1/2"), impr.Caminho, impr.Vias);
                }

                RetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during building or sending stops the loop, so later printers in
                // the list receive nothing.
                RetNumero = 1;
                RetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return false;
            }
        }

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public PedidoPagamento()
        {
        }

        #endregion
    }
}
