/*
 * Holds one order record (comanda, table, clients, service percentage, cover charge, seller,
 * delivery person, customer and address, status and identifiers) and moves it between memory and
 * the database. It does this through LINQ-to-SQL stored-procedure calls and through SQL text run
 * by Conexao. Most methods first reset the inherited RetNumero/RetTexto pair and then report
 * through it, with RetNumero 1 meaning failure. Where a procedure answers through ref arguments, a
 * returned number of 0 is read as failure, and the number is copied into IdPedido. The usual
 * sequence is to set StringConexao, fill the properties, call Registro_Salvar or
 * Registro_LocalizarID, and then check RetNumero. The nested Funcoes class builds on the same
 * record to render tagged receipt text, open orders by comanda and run fixed report queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Zenlenex_Framework.Util;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Classe.linq;
using System.Xml.Linq;
using System.Data.SqlClient;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Takes StringConexao, RetNumero, RetTexto, Id_LojaMaster and Id_Master from clPropriedades.
    /// An instance is both the data holder and the handle for the database calls, so each call
    /// overwrites its result fields and, for procedure calls, IdPedido.
    /// </summary>
    public class PedidoDados : clPropriedades
    {
        #region Properties
        private int idpedido;
        /// <summary>
        /// Key of the order. It is also the output slot of the procedure-based methods, which
        /// overwrite it with the number their procedure returns.
        /// </summary>
        public int IdPedido
        {
            get
            {
                return idpedido;
            }
            set
            {
                this.idpedido = Converte.CInt(value);
            }
        }

        private string nrocomanda;
        /// <summary>
        /// Normalised on both set and get. With C as the configured prefix, C7 is stored and
        /// returned as C007, and formatting an already formatted value gives the same text back.
        /// </summary>
        public string NroComanda
        {
            get { return Registro_RetornaFormatadaComanda(this.nrocomanda); }
            set { this.nrocomanda = Registro_RetornaFormatadaComanda(value); }
        }

        /// <summary>
        /// Pads the numeric part of a prefixed comanda to at least three digits. Null comes back as
        /// null, and text that does not contain CfgPrefixo comes back unchanged. Every occurrence
        /// of the prefix is removed before parsing, and the prefix is then put back once at the
        /// front.
        /// </summary>
        public static string Registro_RetornaFormatadaComanda(string xComanda)
        {
            if (xComanda == null)
                return xComanda;

            string ret = xComanda;
            // Any exception thrown while formatting is swallowed. ret then keeps whatever it held
            // at that moment, which after the Replace is the text without its prefix.
            try
            {
                if (ret.Contains(Configuracoes.CfgTerminal.CfgPrefixo))
                {
                    ret = ret.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "");
                    // Example: with prefix C, C12 becomes 12, converts to 12 and is written as
                    // C012. C1234 stays C1234, since the 000 format only sets a minimum width.
                    ret = Configuracoes.CfgTerminal.CfgPrefixo + Converte.ToUlong(ret).ToString("000").ToUpper();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Table number. The layout prints it only when it is greater than zero.
        /// </summary>
        private int? nromesa;
        public int? NroMesa
        {
            get { return this.nromesa; }
            set { this.nromesa = value; }
        }

        /// <summary>
        /// Client count. The layout treats values that Converte.CInt turns into zero or less as 1,
        /// both for the cover charge and for splitting the total per client.
        /// </summary>
        private int? nroclientes;
        public int? NroClientes
        {
            get { return this.nroclientes; }
            set { this.nroclientes = value; }
        }

        /// <summary>
        /// Service percentage. The layout applies it to the item total as nTPedido / 100 times this
        /// value. It is loaded with 3 as the Converte.CDecimal precision argument.
        /// </summary>
        private decimal? percgarcon;
        public decimal? PercGarcon
        {
            get { return this.percgarcon; }
            set { this.percgarcon = value; }
        }

        /// <summary>
        /// Cover charge per client, loaded with 2 as the precision argument. The layout multiplies
        /// it by NroClientes.
        /// </summary>
        private decimal? vcouvert;
        public decimal? VCouvert
        {
            get { return this.vcouvert; }
            set { this.vcouvert = value; }
        }

        /// <summary>
        /// Operator code of the order. The layout compares it, trimmed, with the seller codes found
        /// on the items to choose how the seller line reads.
        /// </summary>
        private string codvendedor;
        public string CodVendedor
        {
            get { return this.codvendedor; }
            set { this.codvendedor = value; }
        }

        /// <summary>
        /// Printed as an Entregador line when non-empty, and also decides whether the separator
        /// after the comanda/table block is printed.
        /// </summary>
        private string codentregador;
        public string CodEntregador
        {
            get { return this.codentregador; }
            set { this.codentregador = value; }
        }

        /// <summary>
        /// When present, printed through FormataDocumento before the customer name.
        /// </summary>
        private string doccliente;
        public string DocCliente
        {
            get { return this.doccliente; }
            set { this.doccliente = value; }
        }

        /// <summary>
        /// Printed on the customer line; when empty, the word Consumidor is printed in its place.
        /// </summary>
        private string nomecliente;
        public string NomeCliente
        {
            get { return this.nomecliente; }
            set { this.nomecliente = value; }
        }

        private string tel;
        public string Tel
        {
            get { return this.tel; }
            set { this.tel = value; }
        }

        /// <summary>
        /// Converted with Converte.CInt and printed with the 00000-000 mask when non-empty.
        /// </summary>
        private string cep;
        public string Cep
        {
            get { return this.cep; }
            set { this.cep = value; }
        }

        /// <summary>
        /// Street. Together with Nro it gates the whole printed address: both must be non-empty
        /// before any address part is shown.
        /// </summary>
        private string xlgr;
        public string Xlgr
        {
            get { return this.xlgr; }
            set { this.xlgr = value; }
        }

        /// <summary>
        /// Street number. The layout reads the private field nro directly when composing the
        /// address line.
        /// </summary>
        private string nro;
        public string Nro
        {
            get { return this.nro; }
            set { this.nro = value; }
        }

        private string xcpl;
        public string xCpl
        {
            get { return this.xcpl; }
            set { this.xcpl = value; }
        }

        private string xbairro;
        public string xBairro
        {
            get { return this.xbairro; }
            set { this.xbairro = value; }
        }

        private int? cmun;
        public int? Cmun
        {
            get { return this.cmun; }
            set { this.cmun = value; }
        }

        private string xmun;
        public string xMun
        {
            get { return this.xmun; }
            set { this.xmun = value; }
        }

        /// <summary>
        /// Last part of the printed address line, added with a leading dash when non-empty.
        /// </summary>
        private string uf;
        public string Uf
        {
            get { return this.uf; }
            set { this.uf = value; }
        }

        /// <summary>
        /// Free text. Before printing, the layout turns null characters into line breaks and splits
        /// the text on line breaks and &lt;br&gt;.
        /// </summary>
        private string infadic;
        public string InfAdic
        {
            get { return this.infadic; }
            set { this.infadic = value; }
        }

        /// <summary>
        /// Status code. The layout maps 1 ENVIADO, 2 FECHAMENTO, 3 CANCELADO and 4 FINALIZADO, and
        /// any other value, including null, prints as ABERTO. Status 3 drops the whole totals
        /// section. Unlike most nullable fields here, assignments go through Converte.CInt.
        /// </summary>
        private int? indstatus;
        public int? IndStatus
        {
            get { return this.indstatus; }
            set { this.indstatus = Converte.CInt(value); }
        }

        /// <summary>
        /// Filled from sys_dInsert on load and not passed to the save procedure. The layout uses it
        /// for the printed date and for the time elapsed since opening.
        /// </summary>
        private DateTime? dhemi;
        public DateTime? DhEmi
        {
            get { return this.dhemi; }
            set { this.dhemi = Converte.CDate(value); }
        }

        /// <summary>
        /// Passed to the save procedure and loaded from the table as they are. Assignments to SID
        /// and SIDC go through Converte.CGuid.
        /// </summary>
        private Guid? sid;
        public Guid? SID
        {
            get { return sid; }
            set { sid = Converte.CGuid(value); }
        }

        private Guid? sidc;
        public Guid? SIDC
        {
            get { return sidc; }
            set { sidc = Converte.CGuid(value); }
        }
        #endregion

        #region Manipulação do Banco de Dados

        #region Registro_LimpezaAutomatica
        /// <summary>
        /// Realizar a limpeza automatica dos Pedidos
        /// </summary>
        /// <param name="xMinutos">Minutos decorrido entre o ultima edição</param>
        public void Registro_LimpezaAutomatica(int xMinutos, int xLimpar)
        {
            // Reset before any work, so a caller never reads the outcome of a previous call on the
            // same instance.
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            // A new data context is built per call from the instance's connection string. The same
            // pattern repeats in every procedure-based method below.
            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                // With xMinutos zero or less no cleanup procedure runs and RetNumero stays 0, but
                // the sector printing step below still runs. xLimpar is forwarded to the procedure
                // unchanged.
                if (xMinutos > 0)
                {
                    // The procedure answers through its ref arguments. Its text is copied to
                    // RetTexto, and only a returned number of exactly 0 flags failure; a null or
                    // any other number leaves RetNumero at 0.
                    dc.sp_evLimparPedidos(xMinutos, xLimpar, ref xRetTexto, ref xRetNumero);

                    base.RetTexto = xRetTexto;
                    if (xRetNumero == 0)
                        base.RetNumero = 1;
                }

                int xRetNumImp;
                string xRetMsgImp;
                // Sector printing runs after the cleanup whatever the procedure reported. Its out
                // message and number are discarded, so its outcome never reaches RetNumero or
                // RetTexto.
                MicroTerminal.Registro_ImprimiSetor(out xRetMsgImp, out xRetNumImp);
            }
            catch (SqlException sqle)
            {
                // Only SqlException is caught here. The server error number and message are turned
                // into RetTexto by ErrosXml.RetornaErro, and other exception types leave the
                // method.
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_Procedure
        /// <summary>
        /// Shared writer behind save and delete. xTipo selects the action: 'S' comes from
        /// Registro_Salvar and 'D' from Registro_Deletar. Every property except DhEmi goes to
        /// sp_tbPedidoDados positionally, so this argument order has to stay aligned with the
        /// generated method's parameter list.
        /// </summary>
        private void Registro_Procedure(char? xTipo)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                // NroComanda is read through its getter, so the formatted comanda is what gets
                // sent.
                dc.sp_tbPedidoDados(xTipo
                                , this.IdPedido
                                , this.NroComanda
                                , this.NroMesa
                                , this.NroClientes
                                , this.PercGarcon
                                , this.VCouvert
                                , this.CodVendedor
                                , this.CodEntregador
                                , this.DocCliente
                                , this.NomeCliente
                                , this.Tel
                                , this.Cep
                                , this.Xlgr
                                , this.Nro
                                , this.xCpl
                                , this.xBairro
                                , this.Cmun
                                , this.xMun
                                , this.Uf
                                , this.InfAdic
                                , this.IndStatus
                                , this.SID
                                , this.SIDC
                                , ref xRetTexto
                                , ref xRetNumero);

                base.RetTexto = xRetTexto;
                if (xRetNumero == 0)
                    base.RetNumero = 1;

                // IdPedido is overwritten with the converted returned number, so after a save the
                // caller reads the order key here. On the failure reply of 0, it is overwritten
                // with that converted 0 as well.
                IdPedido = Converte.CInt(xRetNumero);
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_Salvar
        /// <summary>
        /// Validates the comanda range before delegating to Registro_Procedure. A null or empty
        /// NroComanda skips the check entirely.
        /// </summary>
        public void Registro_Salvar()
        {
            // Any exception raised inside the range check is swallowed, and the save goes ahead as
            // if the check had passed.
            try
            {
                // Example with prefix C and range 1 to 500: C007 strips to 7 and passes. C900
                // gives 900 and fails, so the method returns RetNumero 1 and the text Comanda
                // Inválida (1-500) without calling the procedure.
                if (this.NroComanda != null
                    && this.NroComanda.Length > 0
                    && !Converte.Between(Converte.ToUlong(this.NroComanda.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "")), Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Comanda Inválida (" + Configuracoes.CfgTerminal.CfgComandaMin + "-" + Configuracoes.CfgTerminal.CfgComandaMax + ")";
                    return;
                }
            }
            catch
            { }

            // Reached when the check passes, is skipped or throws. Registro_Procedure resets
            // RetNumero and RetTexto itself.
            this.Registro_Procedure('S'); // SALVAR
        }
        #endregion

        #region Registro_Deletar
        public void Registro_Deletar()
        {
            // Sends the current property values with action 'D'. The returned number lands in
            // IdPedido, exactly as in a save.
            this.Registro_Procedure('D'); // DELETAR
        }
        #endregion

        #region Registro_LocalizarID
        /// <summary>
        /// Loads the row whose ped_idPedido equals the current IdPedido into this instance, so
        /// IdPedido must be set beforehand.
        /// </summary>
        public void Registro_LocalizarID()
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao);
            try
            {
                // The LINQ query takes the first matching row, or null when none matches.
                tbPedidoDados record = dc.tbPedidoDados.Where(tb => tb.ped_idPedido == this.IdPedido).FirstOrDefault();
                // With no match the properties keep their previous values, and the caller sees
                // RetNumero 1 with a not-found message.
                if (record == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                this.IdPedido = record.ped_idPedido;
                // Assigning through the property reformats the stored comanda on the way in.
                this.NroComanda = record.ped_nroComanda;
                this.NroMesa = Converte.CInt(record.ped_nroMesa);
                this.NroClientes = Converte.CInt(record.ped_nroClientes);
                // The service percentage is converted with 3 and the cover charge with 2 as the
                // precision argument.
                this.PercGarcon = Converte.CDecimal(record.ped_percGarcon, 3);
                this.VCouvert = Converte.CDecimal(record.ped_vCouvert, 2);
                this.CodVendedor = record.ped_codVendedor;
                this.CodEntregador = record.ped_codEntregador;
                this.DocCliente = record.ped_docCliente;
                this.NomeCliente = record.ped_xNomeCliente;
                this.Tel = record.ped_tel;
                this.Cep = record.ped_cep;
                this.Xlgr = record.ped_xLgr;
                this.Nro = record.ped_nro;
                this.xCpl = record.ped_xCpl;
                this.xBairro = record.ped_xBairro;
                this.Cmun = Converte.CInt(record.ped_cMun);
                this.xMun = record.ped_xMun;
                this.Uf = record.ped_uf;
                this.InfAdic = record.ped_infAdic;
                this.IndStatus = record.ped_indStatus;
                // The emission time is taken from the row's insert timestamp.
                this.DhEmi = Converte.CDate(record.sys_dInsert);
                this.SID = record.SID;
                this.SIDC = record.SIDC;
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_Consulta
        /// <summary>
        /// Runs a SELECT on vwPedidoDados through Conexao and returns the rows, or null on failure.
        /// xWhere is expected to start with a four-character connector such as ' AND', which is cut
        /// off and replaced by WHERE. An xTopRegistros of 0 or less adds no TOP clause.
        /// </summary>
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            Conexao qlBanco = new Conexao();
            try
            {
                // The connection is opened explicitly and closed in the finally block. That block
                // runs on every return path, including the early ones.
                qlBanco.StringConexao = base.StringConexao;
                qlBanco.AbreConexao();
                // Conexao reports through its own RetNumero/RetTexto pair, which is copied here
                // when opening fails.
                if (qlBanco.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }

                string cSQL = string.Empty;
                cSQL = " SELECT ";
                if (xTopRegistros > 0)
                {
                    cSQL += "TOP " + xTopRegistros.ToString() + " ";
                }
                cSQL += " * FROM [vwPedidoDados] ";
                
                if (xWhere.Length > 0)
                {
                    // Example: xWhere ' AND ped_idPedido = 5', xTopRegistros 10 and xOrderby
                    // 'sys_dInsert' give ' SELECT TOP 10  * FROM [vwPedidoDados]  WHERE
                    // ped_idPedido = 5 ORDER BY sys_dInsert'. Both clauses are inserted as given.
                    xWhere = " WHERE " + xWhere.Substring(4);
                }
                cSQL += xWhere;
                if (xOrderby.Length > 0)
                {
                    cSQL += " ORDER BY " + xOrderby;
                }
                DataTable dtRetorno = qlBanco.MDataTable(cSQL);
                // On a query failure the method returns null, and only Conexao's text is copied in
                // this branch.
                if (qlBanco.RetNumero == 1)
                {
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }
                base.RetTexto = "Busca Efetuada com Sucesso";
                return dtRetorno;
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                return null;
            }
            finally
            {
                qlBanco.FecharConexao();
            }
        }
        #endregion

        #region Registro_ConsultaClientes
        /// <summary>
        /// Calls the table-valued function fc_retClientes with four positional arguments (document,
        /// name, address, phone) and returns its six listed columns. Filtering is left to the
        /// function, and empty or null filters become SQL NULL.
        /// </summary>
        public DataTable Registro_ConsultaClientes(string xDoc = "",string xNome = "", string xEndereco = "", string xTel = "", string xOrderby = "", int xTopRegistros = 0)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            Conexao qlBanco = new Conexao();
            try
            {
                qlBanco.StringConexao = base.StringConexao;
                qlBanco.AbreConexao();
                if (qlBanco.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }

                string cSQL = string.Empty;
                cSQL = " SELECT ";
                if (xTopRegistros > 0)
                {
                    cSQL += "TOP " + xTopRegistros.ToString() + " ";
                }
                cSQL += " [cli_doc],[cli_xnome],[cli_maisInfo],[cli_telefone],[cli_endereco],[cli_enderecoFormatado] FROM [dbo].[fc_retClientes] ";
                cSQL += " (";
                // Each supplied value is wrapped in single quotes with embedded quotes doubled, so
                // x'y becomes 'x''y'. Every argument except the last carries a trailing comma.
                // With only xNome set to abc, the call reads (NULL,'abc',NULL,NULL).
                if (!String.IsNullOrEmpty(xDoc))
                {
                    cSQL += "'" + xDoc.Replace("'", "''") + "',";
                }
                else
                {
                    cSQL += "NULL,";
                }
                if (!String.IsNullOrEmpty(xNome))
                {
                    cSQL += "'" + xNome.Replace("'", "''") + "',";
                }
                else
                {
                    cSQL += "NULL,";
                }
                if (!String.IsNullOrEmpty(xEndereco))
                {
                    cSQL += "'" + xEndereco.Replace("'", "''") + "',";
                }
                else
                {
                    cSQL += "NULL,";
                }
                if (!String.IsNullOrEmpty(xTel))
                {
                    cSQL += "'" + xTel.Replace("'", "''") + "'";
                }
                else
                {
                    cSQL += "NULL";
                }
                
                cSQL += ")";

                // The ORDER BY text is appended as given, after the function call.
                if (xOrderby.Length > 0)
                {
                    cSQL += " ORDER BY " + xOrderby;
                }
                DataTable dtRetorno = qlBanco.MDataTable(cSQL);
                if (qlBanco.RetNumero == 1)
                {
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }
                base.RetTexto = "Busca Efetuada com Sucesso";
                return dtRetorno;
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                return null;
            }
            finally
            {
                qlBanco.FecharConexao();
            }
        }
        #endregion


        #region Registro_ConsultaTable
        /// <summary>
        /// Same query construction as Registro_Consulta, against vwPedidoDadosCompleto, with the
        /// same four-character prefix rule for xWhere and the same null-on-failure result.
        /// </summary>
        public DataTable Registro_ConsultaTable(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            Conexao qlBanco = new Conexao();
            try
            {
                qlBanco.StringConexao = base.StringConexao;
                qlBanco.AbreConexao();
                if (qlBanco.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }

                string cSQL = string.Empty;
                cSQL = " SELECT ";
                if (xTopRegistros > 0)
                {
                    cSQL += "TOP " + xTopRegistros.ToString() + " ";
                }
                cSQL += " * FROM [vwPedidoDadosCompleto] ";

                if (xWhere.Length > 0)
                {
                    xWhere = " WHERE " + xWhere.Substring(4);
                }
                cSQL += xWhere;
                if (xOrderby.Length > 0)
                {
                    cSQL += " ORDER BY " + xOrderby;
                }
                DataTable dtRetorno = qlBanco.MDataTable(cSQL);
                if (qlBanco.RetNumero == 1)
                {
                    base.RetTexto = qlBanco.RetTexto;
                    return null;
                }
                base.RetTexto = "Busca Efetuada com Sucesso";
                return dtRetorno;
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                return null;
            }
            finally
            {
                qlBanco.FecharConexao();
            }
        }
        #endregion

        #region Registro_LocalizarPedido
        /// <summary>
        /// Calls sp_evPedidoDados with an order id, a comanda, charges, a seller and the
        /// xApenasLocalizar flag, which is forwarded as is. The procedure's text goes to RetTexto
        /// and its number to IdPedido. Registro_TrataComanda calls the same procedure with id 0 and
        /// flag 0.
        /// </summary>
        public void Registro_LocalizarPedido(int xIdPedido,
                                                string xNroComanda,
                                                string xCodVendedor,
                                                decimal xPGarcon,
                                                decimal xVCouvert,
                                                int xApenasLocalizar = 0)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;
 
                // The argument order differs from this method's parameters: the seller code goes
                // after the service percentage and cover charge.
                dc.sp_evPedidoDados(xIdPedido, xNroComanda, xPGarcon, xVCouvert, xCodVendedor, xApenasLocalizar, ref xRetTexto, ref xRetNumero);

                base.RetTexto = xRetTexto;
                if (xRetNumero == 0)
                    base.RetNumero = 1;

                IdPedido = Converte.CInt(xRetNumero);
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_TransferirPedido
        public void Registro_TransferirPedido(int xIdPedidoOrigem, string xComandaDestino)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            // Formatting happens before the range check, so C7 and C007 are validated and sent
            // alike.
            string nroComanda = Registro_RetornaFormatadaComanda(xComandaDestino);

            try
            {
                // Same range check as Registro_Salvar. A failure returns RetNumero 1 before any
                // database call, and exceptions inside the check are swallowed.
                if (nroComanda != null
                    && nroComanda.Length > 0
                    && !Converte.Between(Converte.ToUlong(nroComanda.Replace(Configuracoes.CfgTerminal.CfgPrefixo, "")), Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax))
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Comanda Inválida (" + Configuracoes.CfgTerminal.CfgComandaMin + "-" + Configuracoes.CfgTerminal.CfgComandaMax + ")";
                    return;
                }
            }
            catch
            { }

            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                // Passes the formatted destination comanda, the source order id and null as the
                // third argument. The returned number is copied into IdPedido as in the other
                // procedure calls.
                dc.sp_tbPedidoItensDesvincular(nroComanda, xIdPedidoOrigem, null, ref xRetTexto, ref xRetNumero);

                base.RetTexto = xRetTexto;
                if (xRetNumero == 0)
                    base.RetNumero = 1;

                IdPedido = Converte.CInt(xRetNumero);
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_Status
        /// <summary>
        /// Sends a new status for an order identified by id and comanda through
        /// sp_evPedidoDadosStatus, then triggers sector printing. The printing runs even when the
        /// procedure replied 0, and its results are discarded.
        /// </summary>
        public void Registro_Status(int xIdPedido, string xNroComanda, int xIndStatus)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xRetTexto = string.Empty;
                int? xRetNumero = null;

                dc.sp_evPedidoDadosStatus(xIdPedido, xNroComanda, xIndStatus, ref xRetTexto, ref xRetNumero);

                base.RetTexto = xRetTexto;
                if (xRetNumero == 0)
                    base.RetNumero = 1;

                IdPedido = Converte.CInt(xRetNumero);

                int xRetNumImp;
                string xRetMsgImp;
                MicroTerminal.Registro_ImprimiSetor(out xRetMsgImp, out xRetNumImp);

            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
            }
        }
        #endregion

        #region Registro_RetXmlImportacao
        /// <summary>
        /// Fetches an XML document for the order through an XElement ref argument and returns it as
        /// text via Converte.CString. RetNumero changes only on a SqlException, in which case an
        /// empty string is returned.
        /// </summary>
        public string Registro_RetXmlImportacao(int xIdPedido)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                XElement xXml = null;

                dc.sp_evPedidoXml(xIdPedido, ref xXml);

                return Converte.CString(xXml);
            }
            catch (SqlException sqle)
            {
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                return string.Empty;
            }
        }
        #endregion
        #endregion

        #region classe de Funções

        /// <summary>
        /// Nested subclass of PedidoDados. Because it is nested, it can read the private fields of
        /// the PedidoDados instances it creates, as the layout does with nro and tel. The printing
        /// methods load their own PedidoDados on CfgTerminal.StringConexaoLocal.
        /// Registro_TrataComanda and Registro_RelatorioDados use this instance's StringConexao.
        /// </summary>
        public class Funcoes : PedidoDados
        {
            #region Registro_ImprimirPedido
            /// <summary>
            /// Prints an order to every printer configured at xCaminhoImpressora. Each printer gets
            /// a separate layout built for its column count and is sent with its copy count.
            /// Results come back through the out parameters instead of RetNumero, and an empty
            /// printer list still returns true.
            /// </summary>
            public bool Registro_ImprimirPedido(int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;
                // An order id of 0 is rejected before any configuration or database work.
                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return false;
                }

                try
                {
                    // The printer list is read before the order, so an error in that configuration
                    // reaches the catch below as an exception message.
                    List<DBTerminal.ConfigImpressora> lstListaImpressoras = DBTerminal.RetornaConfigImpressora(xCaminhoImpressora);

                    // Loading the order first makes a missing order fail with the lookup's message
                    // before any printer is touched. The layout method then loads the order again
                    // by itself.
                    PedidoDados rPedido = new PedidoDados();
                    rPedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                    rPedido.IdPedido = xIdPedido;
                    rPedido.Registro_LocalizarID();

                    if (rPedido.RetNumero == 1)
                    {
                        xRetNumero = 1;
                        xRetTexto = rPedido.RetTexto;
                        return false;
                    }

                    foreach (DBTerminal.ConfigImpressora item in lstListaImpressoras)
                    {
                        // A layout failure returns false at once. Printers earlier in the list
                        // have already printed, and later ones are skipped.
                        string cImpressao = this.Registro_RetornarLayoutImpressaoPedido(xIdPedido, item.QtdColunas, xCobrarCouvertGarcon, out xRetTexto, out xRetNumero);
                        if (xRetNumero == 1)
                        {
                            return false;
                        }

                        // The half character is replaced with 1/2 before the text is sent to the
                        // port.
                        Impressao.ImprimirPorta(item.TpImpressora, cImpressao.Replace("½", "1/2"), item.Caminho, item.Vias);
                    }

                    xRetTexto = "Impressão realizada com Sucesso";
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception, from the configuration read, the layout or the port, is
                    // turned into a failure text with its message.
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return false;
                }
            }
            #endregion

            #region Registro_RetornarLayoutImpressaoPedido
            /// <summary>
            /// Builds the receipt text for one order at a given width. The order is: header, order
            /// number, seller, comanda and table, customer and address, items, totals with optional
            /// charges, advance payments, additional information, barcode and footer. Inline tags
            /// such as &lt;centro&gt;, &lt;cond&gt;, &lt;n&gt;, &lt;expandido&gt;, &lt;grande&gt;,
            /// &lt;barcode&gt; and &lt;guilhotina&gt; are written into the text for the printing
            /// layer. Any failure returns an empty string with xRetNumero 1.
            /// </summary>
            public string Registro_RetornarLayoutImpressaoPedido(int xIdPedido, int xQtdColunas, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero)
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;
                if (xIdPedido == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe um Pedido para a Impressão";
                    return "";
                }

                try
                {
                    PedidoDados rPedido = new PedidoDados();
                    rPedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                    rPedido.IdPedido = xIdPedido;
                    rPedido.Registro_LocalizarID();

                    if (rPedido.RetNumero == 1)
                    {
                        xRetNumero = 1;
                        xRetTexto = rPedido.RetTexto;
                        return "";
                    }
                    // A null comanda or additional info becomes an empty string, so the many
                    // Length checks below operate on a string.
                    rPedido.NroComanda = rPedido.NroComanda ?? "";
                    rPedido.InfAdic = rPedido.InfAdic ?? "";

                    string cStatus = "ABERTO";
                    // Status text for the title. Null and unlisted codes keep the ABERTO default.
                    switch (rPedido.IndStatus)
                    {
                        case 1: cStatus = "ENVIADO"; break;
                        case 2: cStatus = "FECHAMENTO"; break;
                        case 3: cStatus = "CANCELADO"; break;
                        case 4: cStatus = "FINALIZADO"; break;
                    }

                    PedidoItens rPedidoItem = new PedidoItens();
                    rPedidoItem.StringConexao = rPedido.StringConexao;
                    DataTable dtDados; ;
                    // Item rows with ped_indStatus 3 are left out in both branches. When
                    // CfgAgrupaItens is nonzero, the view query also receives a fourth argument
                    // listing the product, seller, unit, price, description, sector and option
                    // columns.
                    if (Configuracoes.CfgTerminal.CfgAgrupaItens == 0)
                        dtDados = rPedidoItem.Registro_ConsultaView(" AND ped_idPedido = " + rPedido.IdPedido + " AND ped_indStatus <> 3 ");
                    else
                        dtDados = rPedidoItem.Registro_ConsultaView(String.Format(" AND ped_idPedido = {0} AND ped_indStatus <> {1} ", rPedido.IdPedido, 3)
                                                                   ,""
                                                                   ,0
                                                                   ,"ped_idPedido,ped_codProduto, ped_codVendedor, ped_uCom, ped_vOrig,ped_vUnCom, ped_descProduto,ped_descSetor,ped_descOpcoes");

                    StringBuilder cImpressao = new StringBuilder();

                    cImpressao.Append(@"<centro>");

                    // The configured header prints expanded and followed by a dashed line, only
                    // when it has visible text.
                    if (!string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCabecalhoImpressao))
                    {
                        cImpressao.Append(@"<centro>");
                        cImpressao.Append(@"<expandido>");
                        cImpressao.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                        cImpressao.Append(@"</expandido>");
                        cImpressao.Append(@"<centro>");
                        cImpressao.Append(@"<cond>");
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                    }

                    cImpressao.Append(@"<cond>");
                    cImpressao.Append(@"<n>");
                    // On printers wider than 40 columns the title is spaced out letter by letter.
                    // ORCAMENTO - ABERTO becomes O R C A M E N T O   -   A B E R T O with a
                    // trailing space, centred in xQtdColunas + 9 columns.
                    if (xQtdColunas > 40)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro(("ORCAMENTO - " + cStatus).ToList().Aggregate("",
                           (c, i) => { return c + i + " "; }), " ", xQtdColunas + 9));
                    }
                    else
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("ORCAMENTO - " + cStatus, " ", xQtdColunas));
                    }

                    // With a comanda only the order id is shown here, since the comanda is printed
                    // further down. Without one, the id is followed by the emission date and time.
                    if (rPedido.NroComanda.Length > 0)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("Numero do Pedido: " + rPedido.IdPedido, " ", xQtdColunas));
                    }
                    else
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("Numero: " + rPedido.IdPedido + "     " + Converte.CDate(rPedido.DhEmi).ToString("dd/MM/yyyy HH:mm"), " ", xQtdColunas));
                    }
                    cImpressao.Append(@"</n>");

                    #region Produtos
                    // lstCodVendedor collects the distinct seller codes of the items in first-seen
                    // order. It drives the seller line, which is printed before the items.
                    List<string> lstCodVendedor = new List<string>();
                    StringBuilder cProdutos = new StringBuilder();
                    decimal nTPedido = 0; int nQtdItens = 0; decimal nQtdProdutos = 0;
                    // Item lines are built into cProdutos first, so the counts and totals they
                    // accumulate can appear in the product header printed before them.
                    if (dtDados.Rows.Count == 0)
                    {
                        cProdutos.AppendLine(Alinhamento.AlinhaCentro("Nenhum Produto lançado ao Pedido", " ", xQtdColunas));
                    }
                    else
                    {
                        foreach (DataRow item in dtDados.Rows)
                        {
                            // First line of each item: product code and description, left-aligned
                            // to the full width.
                            cProdutos.AppendLine(Alinhamento.AlinhaEsquerda(item["ped_codProduto"].ToString() + " - " + item["ped_descProduto"]?.ToString(), " ", xQtdColunas));

                            if (!lstCodVendedor.Contains(Converte.CString(item["ped_codVendedor"])))
                                lstCodVendedor.Add(Converte.CString(item["ped_codVendedor"]));

                            decimal qCom = Converte.CDecimal(item["ped_qCom"].ToString());
                            decimal vProd = Converte.CDecimal(item["ped_vProd"].ToString());
                            decimal vOrig = Converte.CDecimal(item["ped_vOrig"].ToString());

                            // Options are separated by ';'. The first is prefixed with Acomp: and
                            // the rest are indented with seven spaces, the length of that prefix,
                            // so they line up under it.
                            if (Converte.CString(item["ped_descOpcoes"]).Length > 0)
                            {
                                bool lFirst = true;
                                foreach (string cOpcoes in Converte.ParseString(item["ped_descOpcoes"]).Split(';'))
                                {
                                    if (lFirst)
                                    {
                                        cProdutos.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Esquerda, @"Acomp: <n>" + Converte.ParseString(cOpcoes) + @"</n>", xQtdColunas, " "));
                                        lFirst = false;
                                    }
                                    else
                                    {
                                        cProdutos.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Esquerda, @"       <n>" + Converte.ParseString(cOpcoes) + @"</n>", xQtdColunas, " "));
                                    }
                                }
                            }

                            // The discount form is used only for orders without a comanda, and
                            // only when the original unit price times the quantity exceeds the
                            // charged total. Example: qCom 2, vOrig 10 and vProd 18 print an
                            // original line totalling 20 and a discount line of - 2.
                            if ((((vOrig * qCom) > vProd)) && rPedido.NroComanda.Length == 0)
                            {
                                // The description part takes xQtdColunas - 12 columns, and the
                                // amount is right-aligned in the last 12.
                                cProdutos.AppendLine(Alinhamento.AlinhaEsquerda(" " + Converte.ToDecimal(qCom, Configuracoes.CfgTerminal.CfgCasasQtde) + item["ped_uCom"]?.ToString() + " x R$ " + Converte.ToDecimal(vOrig, Configuracoes.CfgTerminal.CfgCasasValor) + " =", " ", (xQtdColunas - 12))
                                    + Alinhamento.AlinhaDireita(" R$ " + Converte.ToDecimal((vOrig * qCom), Configuracoes.CfgTerminal.CfgCasasValor), " ", 12));

                                String cDescAplicado = "  Desconto aplicado ao item: ";
                                cProdutos.AppendLine(cDescAplicado
                                    + Alinhamento.AlinhaDireita("- " + Converte.ToDecimal(((vOrig * qCom) - vProd), Configuracoes.CfgTerminal.CfgCasasValor), " ", (xQtdColunas - cDescAplicado.Length)));
                            }
                            else
                            {
                                // Otherwise the line shows quantity, unit, the charged unit price
                                // and the charged total vProd.
                                cProdutos.AppendLine(Alinhamento.AlinhaEsquerda(" " + Converte.ToDecimal(qCom, Configuracoes.CfgTerminal.CfgCasasQtde) + item["ped_uCom"]?.ToString() + " x R$ " + Converte.ToDecimal(Converte.CDecimal((item["ped_vUnCom"].ToString()), 10), Configuracoes.CfgTerminal.CfgCasasValor) + " =", " ", xQtdColunas - 12)
                                                       + Alinhamento.AlinhaDireita(" R$ " + Converte.ToDecimal(vProd, Configuracoes.CfgTerminal.CfgCasasValor), " ", 12));
                            }
                            // nTPedido sums charged values, nQtdProdutos sums quantities and
                            // nQtdItens counts rows. These feed the product header and the totals
                            // section.
                            nTPedido = nTPedido + Converte.CDecimal(item["ped_vProd"], Configuracoes.CfgTerminal.CfgCasasValor);
                            nQtdProdutos = nQtdProdutos + Converte.CDecimal(item["ped_qCom"], Configuracoes.CfgTerminal.CfgCasasValor);
                            nQtdItens += 1;
                        }
                    }
                    #endregion

                    // One distinct item seller: print only the operator when it equals the order's
                    // CodVendedor after trimming, otherwise both. Several sellers: the operator
                    // line, if set, then all item sellers joined with ' / '. No items: the
                    // operator line only.
                    if (lstCodVendedor.Count == 1)
                    {
                        if (rPedido.CodVendedor.Length > 0)
                        {
                            if (rPedido.CodVendedor.Trim().Equals(lstCodVendedor[0].Trim()))
                            {
                                cImpressao.AppendLine(Alinhamento.AlinhaCentro("Operador: " + rPedido.CodVendedor, " ", xQtdColunas));
                            }
                            else
                            {
                                cImpressao.AppendLine(Alinhamento.AlinhaCentro("Operador: " + rPedido.CodVendedor + " / Vendedor: " + lstCodVendedor[0], " ", xQtdColunas));
                            }
                        }
                    }
                    else if (lstCodVendedor.Count > 1)
                    {
                        if (rPedido.CodVendedor.Length > 0)
                        {
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro("Operador: " + rPedido.CodVendedor, " ", xQtdColunas));
                        }
                        string xVendedores = String.Join(" / ", lstCodVendedor);
                        cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Vendedores: " + xVendedores, xQtdColunas, " "));
                    }
                    else if (rPedido.CodVendedor.Length > 0)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("Operador: " + rPedido.CodVendedor, " ", xQtdColunas));
                    }

                    cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));

                    // Comanda and table number print expanded and bold. The closing tag after both
                    // ends expanded mode and selects condensed again.
                    if (rPedido.NroComanda.Length > 0)
                    {
                        cImpressao.Append(@"<expandido>");
                        cImpressao.AppendLine(@"<n>Comanda: " + rPedido.NroComanda + @"</n>");
                    }

                    if (rPedido.NroMesa > 0)
                    {
                        cImpressao.Append(@"<expandido>");
                        if (Converte.CInt(rPedido.NroMesa.ToString()) > 0)
                            cImpressao.AppendLine(@"<n>Mesa: " + rPedido.NroMesa + @"</n>");
                    }
                    cImpressao.Append(@"</expandido><cond>");

                    if (! String.IsNullOrEmpty(rPedido.CodEntregador))
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaEsquerda("Entregador: " + rPedido.CodEntregador, " ", xQtdColunas));
                    }

                    // The separator after this block is printed only if at least one of comanda,
                    // table or delivery person was printed.
                    if (((rPedido.NroComanda.Length > 0) || (rPedido.NroMesa.GetValueOrDefault() > 0) || (!string.IsNullOrEmpty(rPedido.CodEntregador))))
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                    }

                    cImpressao.Append(@"<cond>");
                    // Customer line: the formatted document and a dash, then the name, or
                    // Consumidor when there is no name.
                    string cCliente = "Cliente: " + (!string.IsNullOrEmpty(rPedido.DocCliente) ? Zenlenex_Framework.Util.Funcoes.FormataDocumento(rPedido.DocCliente) + " - " : "") + (string.IsNullOrEmpty(rPedido.NomeCliente) ? "Consumidor" : rPedido.NomeCliente);
                    cImpressao.Append(@"<n>");
                    cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, cCliente, xQtdColunas, " "));
                    cImpressao.Append(@"</n>");

                    string cEndereco = string.Empty;
                    // The address is printed only when both street and number are non-empty. The
                    // complement, CEP, district, city and state are appended only when each is
                    // non-empty.
                    if (rPedido.Xlgr != null
                        && rPedido.Nro != null
                        && rPedido.Xlgr.Length > 0
                        && rPedido.Nro.Length > 0)
                    {
                        // The CEP text is converted to an integer and masked, so 1234567 prints as
                        // 01234-567.
                        cEndereco = "Endereco: " + rPedido.Xlgr + ", " + rPedido.nro + (!string.IsNullOrEmpty(rPedido.xCpl) ? " - " + rPedido.xCpl : "") + (!string.IsNullOrEmpty(rPedido.Cep) ? " (CEP: " + Converte.CInt(rPedido.Cep).ToString("00000-000") + ")" : "") + (!string.IsNullOrEmpty(rPedido.xBairro) ? " - " + rPedido.xBairro : "") + (!string.IsNullOrEmpty(rPedido.xMun) ? " - " + rPedido.xMun : "") + (!string.IsNullOrEmpty(rPedido.Uf) ? " - " + rPedido.Uf : "");
                    }
                    if (cEndereco.Length > 0)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                        cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, cEndereco, xQtdColunas, " "));
                    }
                    if (rPedido.tel != null
                        && rPedido.tel.Length > 0)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Telefone: " + rPedido.Tel, xQtdColunas, " "));
                    }

                    // Cancelled orders (status 3) skip the product list, totals, payments and
                    // additional information. The barcode and footer below are still printed.
                    if (rPedido.IndStatus != 3)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                        // Product header: the word Produtos, then the item count and total
                        // quantity right-aligned in the remaining xQtdColunas - 8 columns, eight
                        // being the length of that word.
                        cImpressao.AppendLine("Produtos" + Alinhamento.AlinhaDireita("Itens: " + nQtdItens.ToString("F0") + " - Quantidade: " + Converte.ToDecimal(nQtdProdutos, Configuracoes.CfgTerminal.CfgCasasQtde), " ", xQtdColunas - 8));
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                        cImpressao.Append(cProdutos);
                        // The subtotal line appears only when charges are enabled and there is a
                        // service percentage or cover charge to add.
                        if (xCobrarCouvertGarcon)
                        {
                            if ((rPedido.PercGarcon > 0) || (Converte.CDecimal(rPedido.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0))
                            {
                                cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                cImpressao.AppendLine(Alinhamento.AlinhaDireita("Valor SubTotal: R$ " + Converte.ToDecimal(nTPedido, Configuracoes.CfgTerminal.CfgCasasValor), " ", xQtdColunas));
                            }
                        }
                        if (xCobrarCouvertGarcon)
                        {
                            if (rPedido.PercGarcon > 0)
                            {
                                // The service charge is nTPedido / 100 times the percentage, and
                                // it is added into nTPedido. Example: items of 100.00 at 10
                                // percent print 10.00 and raise the total to 110.00.
                                cImpressao.AppendLine(Alinhamento.AlinhaDireita("Servicos : R$ " + Converte.ToDecimal(((nTPedido / 100) * Converte.CDecimal(rPedido.PercGarcon, 3)), Configuracoes.CfgTerminal.CfgCasasValor), " ", xQtdColunas));
                                nTPedido = nTPedido + ((nTPedido / 100) * Converte.CDecimal(rPedido.PercGarcon, 3));
                            }
                        }
                        // From here on, client counts that convert to zero or less are set to 1 on
                        // the loaded record, for the cover charge and the per-client split.
                        if (Converte.CInt(rPedido.NroClientes) <= 0)
                        {
                            rPedido.NroClientes = 1;
                        }
                        // Cover is VCouvert times NroClientes and is added to the total. Example:
                        // 5.00 per client with 3 clients adds 15.00, taking 110.00 to 125.00.
                        if ((xCobrarCouvertGarcon) && (Converte.CDecimal(rPedido.VCouvert, Configuracoes.CfgTerminal.CfgCasasValor) > 0))
                        {
                            nTPedido = nTPedido + Converte.CDecimal((rPedido.VCouvert * rPedido.NroClientes), Configuracoes.CfgTerminal.CfgCasasValor);
                            cImpressao.AppendLine(Alinhamento.AlinhaDireita("Couvert : R$ " + Converte.ToDecimal(Converte.CDecimal((rPedido.VCouvert * rPedido.NroClientes), Configuracoes.CfgTerminal.CfgCasasValor), Configuracoes.CfgTerminal.CfgCasasValor), " ", xQtdColunas));
                        }

                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));

                        // Advance payments for this order are read through PedidoPagamento,
                        // limited to rows with ped_indStatus 0 and ordered by insert time. A
                        // failed or null read is treated as having no payments.
                        PedidoPagamento rPagamento = new PedidoPagamento();
                        rPagamento.Id_LojaMaster = rPedido.Id_LojaMaster;
                        rPagamento.Id_Master = rPedido.Id_Master;
                        rPagamento.StringConexao = rPedido.StringConexao;
                        DataTable dtPagtos = rPagamento.Registro_Consulta(" AND ped_indStatus = 0 AND ped_idPedido = " + rPedido.IdPedido, " sys_dInsert");

                        bool lValeCredito = false;

                        if (rPagamento.RetNumero == 1 || dtPagtos == null)
                            dtPagtos = new DataTable();

                        decimal nRecebido = 0;
                        if (dtPagtos.Rows.Count > 0)
                        {
                            cImpressao.AppendLine();
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro(" ADIANTAMENTOS EFETUADOS ", "-", xQtdColunas));
                        }

                        foreach (DataRow item in dtPagtos.Rows)
                        {
                            // Each payment line shows the insert time, then the payer name or,
                            // when that is empty, the payment description. The amount is
                            // right-aligned in the width left after the text.
                            string cTexto = " " + Converte.CDate(item["sys_dInsert"]).ToString("HH:mm");
                            string ped_xNome = Converte.CString(item["ped_xNome"]);
                            string ped_descPag = Converte.CString(item["ped_descPag"]);
                            decimal ped_vPag = Converte.CDecimal(item["ped_vPag"], Configuracoes.CfgTerminal.CfgCasasValor);
                            string cValor = " R$ " + Converte.ToDecimal(ped_vPag, Configuracoes.CfgTerminal.CfgCasasValor);

                            if (ped_xNome.Length > 0)
                            {
                                cTexto += " " + ped_xNome;
                            }
                            else
                            {
                                cTexto += " " + ped_descPag;
                            }

                            cImpressao.AppendLine(Alinhamento.AlinhaEsquerda(cTexto, " ", xQtdColunas - cValor.Length) + cValor);
                            nRecebido += ped_vPag;
                        }

                        // With advances, the remaining balance is printed when positive, and
                        // otherwise the excess is printed as a credit. Example: a total of 125.00
                        // with advances of 150.00 prints a credit of 25.00.
                        if (nRecebido > 0)
                        {
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                            cImpressao.AppendLine((Alinhamento.AlinhaDireita(("Total do Adiantamento: R$ " + Converte.ToDecimal(nRecebido, Configuracoes.CfgTerminal.CfgCasasValor)), " ", xQtdColunas)));
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                            if ((nTPedido - nRecebido) > 0)
                            {
                                cImpressao.AppendLine("<grande>Valor Total: R$ " + Converte.ToDecimal(nTPedido - nRecebido, Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                            }
                            else
                            {
                                cImpressao.AppendLine("<grande>Valor do Credito: R$ " + Converte.ToDecimal(nRecebido - nTPedido, Configuracoes.CfgTerminal.CfgCasasValor) + "</grande>");
                                lValeCredito = true;
                            }
                            // A positive balance split among more than one client is printed here.
                            // lValeCredito is set so the full-total split below is not printed
                            // too. Example: 125.00 minus 50.00 with 2 clients prints 75.00 and
                            // 37.50 per client.
                            if ((rPedido.NroClientes > 1) && ((nTPedido - nRecebido) > 0))
                            {
                                // The split lines close condensed mode and centre the text, and
                                // the second line reopens condensed mode at its end.
                                cImpressao.AppendLine("</cond><centro>Total de Clientes: " + rPedido.NroClientes);
                                cImpressao.AppendLine("Total por Cliente: R$ " + Converte.CStringDecimal((nTPedido - nRecebido) / rPedido.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor) + "<cond>");

                                lValeCredito = true;
                            }
                        }
                        else
                        {
                            // Without advances the full total is printed, after any service and
                            // cover charges.
                            cImpressao.AppendLine("<grande>Valor Total: R$ " + Converte.ToDecimal(nTPedido, Configuracoes.CfgTerminal.CfgCasasValor)+"</grande>");
                        }

                        // Traced through the branches above, this split prints only when there
                        // were no advances and more than one client. Every other path has either
                        // set lValeCredito or has a single client.
                        if (!lValeCredito)
                        {
                            if (rPedido.NroClientes > 1)
                            {
                                cImpressao.AppendLine("</cond><centro>Total de Clientes: " + rPedido.NroClientes);
                                cImpressao.AppendLine("Total por Cliente: R$ " + Converte.CStringDecimal(nTPedido / rPedido.NroClientes, Configuracoes.CfgTerminal.CfgCasasValor) + "<cond>");
                                lValeCredito = true;
                            }
                        }


                        #region Informações Adicionais
                        cImpressao.Append(@"<cond>");
                        // The additional-information block appears when there is free text, or
                        // when the order has a comanda and a status of 0 or 2.
                        if ((rPedido.InfAdic.Length > 0) || (rPedido.NroComanda.Length > 0 && (rPedido.IndStatus == 0 || rPedido.IndStatus == 2)))
                        {
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                            cImpressao.Append(@"<n>");
                            cImpressao.AppendLine(Alinhamento.AlinhaCentro("Informacoes Adicionais", " ", xQtdColunas));
                            cImpressao.Append(@"</n>");

                            #region Informações da Comanda
                            if (rPedido.NroComanda.Length > 0)
                            {
                                if (rPedido.IndStatus == 0 || rPedido.IndStatus == 2)
                                {
                                    cImpressao.AppendLine(Alinhamento.AlinhaEsquerda("Abertura da Comanda: " + Converte.CDate(rPedido.DhEmi).ToString("dd/MM/yyyy HH:mm"), " ", xQtdColunas));

                                    // Time since opening is shown as days, hours and minutes, with
                                    // the day part omitted under a day. Example: opened 26 h 5 min
                                    // ago prints 1d2h5m.
                                    DateTime dNow = DateTime.Now;
                                    TimeSpan dtDiff = dNow.Subtract(Converte.CDate(rPedido.DhEmi));
                                    if (dtDiff.Days > 0)
                                    {
                                        cImpressao.AppendLine(Alinhamento.AlinhaEsquerda(("Tempo de Permanência: " + dtDiff.Days + "d" + dtDiff.Hours + "h" + dtDiff.Minutes + "m"), " ", xQtdColunas));
                                    }
                                    else
                                    {
                                        cImpressao.AppendLine(Alinhamento.AlinhaEsquerda(("Tempo de Permanência: " + dtDiff.Hours + "h" + dtDiff.Minutes + "m"), " ", xQtdColunas));
                                    }
                                }
                            }
                            #endregion

                            #region Informações Adicionais do Pedido
                            if (rPedido.InfAdic.Length > 0)
                            {
                                string pInfAdic = "Nenhuma Informação Adicional";
                                // Null characters become line breaks, and the text ' - Troco Para
                                // R$ 0,00' is removed before splitting on line breaks and <br>.
                                pInfAdic = rPedido.InfAdic.Replace('\0'.ToString(), Environment.NewLine).Replace(" - Troco Para R$ 0,00", "");

                                try
                                {
                                    foreach (string txt in pInfAdic.Split(new string[] { Environment.NewLine, "<br>" }, StringSplitOptions.None))
                                    {
                                        // A piece that Impressao.RetornaImpressao returns
                                        // unchanged for a text printer is aligned and wrapped. Any
                                        // other piece is appended as it is.
                                        if (Impressao.RetornaImpressao(Impressao.TipoImpressora.Text, txt).Equals(txt))
                                        {
                                            cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, txt, xQtdColunas, " "));
                                        }
                                        else
                                        {
                                            cImpressao.AppendLine(txt);
                                        }
                                    }
                                }
                                catch (Exception )
                                {
                                    // If anything in the loop throws, the whole text is printed
                                    // again as one block, after whatever pieces were already
                                    // appended.
                                    cImpressao.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, pInfAdic, xQtdColunas, " "));
                                }
                            }
                            #endregion
                        }
                        #endregion

                    }

                    // With CfgPrefixoPedido set, a separator and a barcode tag carrying K followed
                    // by the order id are printed, for cancelled orders too.
                    if (Configuracoes.CfgTerminal.CfgPrefixoPedido)
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                        cImpressao.AppendLine(string.Format(@"<barcode altura=""25"" largura=""0"" legenda=""0"" orientacao=""0"">K{0}</barcode>", rPedido.IdPedido));
                    }

                    // The configured footer is printed as given after a dashed line, only when it
                    // has visible text.
                    if (!string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgRodapeImpressao))
                    {
                        cImpressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                        cImpressao.AppendLine(Configuracoes.CfgTerminal.CfgRodapeImpressao);
                    }

                    // The text always ends by closing condensed mode and adding the cut tag.
                    cImpressao.AppendLine(@"</cond>");
                    cImpressao.AppendLine("<guilhotina>");

                    xRetTexto = "Gerado com Sucesso Layout Impressão";
                    return cImpressao.ToString();
                }
                catch (Exception ex)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                    return "";
                }
            }
            #endregion

            #region Registro_TrataComanda
            /// <summary>
            /// Opens or reuses the order of a comanda by calling sp_evPedidoDados with id 0 and
            /// flag 0, then returns the resulting IdPedido. xComanda is passed as given, without
            /// Registro_RetornaFormatadaComanda.
            /// </summary>
            public int Registro_TrataComanda(string xUsuario, string xComanda, decimal xPGarcon, decimal xVCouvert)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                #region Abrir / Reaproveitar Pedido
                dbsaurusDataContext dc = new dbsaurusDataContext(base.StringConexao.ToString());
                try
                {
                    string xRetTexto = string.Empty;
                    int? xRetNumero = null;

                    dc.sp_evPedidoDados(0 // IdPedido
                                        , xComanda // NroComanda
                                        , xPGarcon // PGarcon
                                        , xVCouvert // VCouvert
                                        , xUsuario // CodVendedor
                                        , 0 //xApenasLocalizar
                                        , ref xRetTexto
                                        , ref xRetNumero);

                    base.RetTexto = xRetTexto;
                    // A procedure reply of 0 sets RetNumero 1, and that converted 0 is what
                    // IdPedido and the return value receive.
                    if (xRetNumero == 0)
                        base.RetNumero = 1;

                    IdPedido = Converte.CInt(xRetNumero);

                    return IdPedido;
                }
                catch (SqlException sqle)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                    // A SqlException also yields 0, with the server message in RetTexto.
                    return 0;
                }
                #endregion
            }
            #endregion

            #region Registro_RelatorioDados
            /// <summary>
            /// Runs one of the fixed report queries selected by xTpRelatorio (0, 1, 2, 3, 4, 31 or
            /// 41) and returns the rows, or null on failure. xWhere is expected to begin with a
            /// four-character connector that is replaced by WHERE. Any other report number leaves
            /// the command text empty.
            /// </summary>
            public DataTable Registro_RelatorioDados(int xTpRelatorio, string xWhere)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                Conexao qlBanco = new Conexao();
                try
                {
                    qlBanco.StringConexao = base.StringConexao;
                    qlBanco.AbreConexao();
                    if (qlBanco.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = qlBanco.RetTexto;
                        return null;
                    }

                    StringBuilder cSQL = new StringBuilder();
                    switch (xTpRelatorio)
                    {
                        case 0:
                            #region ResumoTerminal
                            // Report 0: the inner query totals quantity and value per order, and
                            // the outer query counts orders and sums those totals per status and
                            // seller.
                            cSQL.AppendLine("");
                            cSQL.AppendLine("SELECT ");
                            cSQL.AppendLine("    ped_indStatus,");
                            cSQL.AppendLine("    ped_codVendedor,");
                            cSQL.AppendLine("    COUNT(ped_idPedido) AS ped_qPedido,");
                            cSQL.AppendLine("    SUM(ped_qItemPedido) AS ped_qItemPedido,");
                            cSQL.AppendLine("    SUM(ped_tPedido) AS ped_tPedido");
                            cSQL.AppendLine("FROM (");
                            cSQL.AppendLine("\tSELECT ");
                            cSQL.AppendLine("\t    pd.ped_indStatus,");
                            cSQL.AppendLine("\t    pd.ped_codVendedor,");
                            cSQL.AppendLine("\t    pd.ped_idPedido,");
                            cSQL.AppendLine("\t    SUM(pdi.ped_qCom) AS ped_qItemPedido,");
                            cSQL.AppendLine("\t    SUM(pdi.ped_vProd) AS ped_tPedido");
                            cSQL.AppendLine("\tFROM tbPedidoDados pd");
                            cSQL.AppendLine("\tINNER JOIN tbPedidoItens pdi ON pd.ped_idPedido = pdi.ped_idPedido");

                            if (xWhere.Length > 0)
                            {
                                // The filter goes inside the inner query, before its GROUP BY, so
                                // it limits the rows before they are grouped per order.
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine("\tGROUP BY pd.ped_idPedido, pd.ped_indStatus, pd.ped_codVendedor");
                            cSQL.AppendLine(") as tb");
                            cSQL.AppendLine("GROUP BY ped_indStatus, ped_codVendedor");
                            cSQL.AppendLine("ORDER BY ped_indStatus, ped_codVendedor ASC");
                            #endregion
                            break;

                        case 1:
                            #region Pedidos
                            // Report 1: one row per order from vwPedidoDados, with a missing
                            // client count shown as 1, sorted by status, seller and id.
                            cSQL.AppendLine("SELECT");
                            cSQL.AppendLine("\tpd.ped_indStatus, ");
                            cSQL.AppendLine("\tpd.ped_codVendedor, ");
                            cSQL.AppendLine("\tpd.ped_nroComanda,");
                            cSQL.AppendLine("\tpd.ped_idPedido, ");
                            cSQL.AppendLine("\tISNULL(pd.ped_nroClientes, 1) AS ped_nroClientes,");
                            cSQL.AppendLine("\tpd.ped_docCliente, ");
                            cSQL.AppendLine("\tpd.ped_xNomeCliente, ");
                            cSQL.AppendLine("\tpd.ped_vProd AS ped_tPedido");
                            cSQL.AppendLine("FROM vwPedidoDados pd");

                            if (xWhere.Length > 0)
                            {
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine("ORDER BY ");
                            cSQL.AppendLine("\tpd.ped_indStatus, ");
                            cSQL.AppendLine("\tpd.ped_codVendedor, ");
                            cSQL.AppendLine("\tpd.ped_idPedido ");
                            #endregion
                            break;

                        case 2:
                            #region ProdutosMaisVendidos
                            // Report 2: items grouped by product, description, unit and both
                            // prices, with quantity and value summed and sorted by quantity, then
                            // value, descending. The same product at a different price forms a
                            // separate row.
                            cSQL.AppendLine("SELECT DISTINCT");
                            cSQL.AppendLine("\t\tpdi.ped_codProduto");
                            cSQL.AppendLine("        , pdi.ped_descProduto");
                            cSQL.AppendLine("        , pdi.ped_uCom");
                            cSQL.AppendLine("        , pdi.ped_vOrig");
                            cSQL.AppendLine("        , pdi.ped_vUnCom");
                            cSQL.AppendLine("        , SUM(pdi.ped_qCom) AS ped_qProd");
                            cSQL.AppendLine("        , SUM(pdi.ped_vProd) AS ped_tProd");
                            cSQL.AppendLine("FROM [dbo].[tbPedidoItens] pdi");
                            cSQL.AppendLine("INNER JOIN tbPedidoDados pd ON pd.ped_idPedido = pdi.ped_idPedido");

                            if (xWhere.Length > 0)
                            {
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine("GROUP BY pdi.ped_codProduto");
                            cSQL.AppendLine("        , pdi.ped_descProduto");
                            cSQL.AppendLine("        , pdi.ped_uCom");
                            cSQL.AppendLine("        , pdi.ped_vOrig");
                            cSQL.AppendLine("        , pdi.ped_vUnCom");
                            cSQL.AppendLine("ORDER BY ped_qProd DESC , ped_tProd DESC");
                            #endregion
                            break;

                        case 3:
                            #region Garcon
                            // Report 3: per order and item seller, the service amount is each item
                            // value times the order percentage / 100, so an item of 40.00 at 10
                            // percent gives 4.00. The empty grouping set adds a grand-total row
                            // whose NULL keys come back as 0, 'TOTAL', '' and 0.
                            cSQL.AppendLine("SELECT  ");
                            cSQL.AppendLine("      ISNULL(pdi.ped_idPedido, 0) AS ped_idPedido");
                            cSQL.AppendLine("\t, ISNULL(pdi.ped_codVendedor, 'TOTAL') AS ped_codVendedor");
                            cSQL.AppendLine("\t, ISNULL(pd.ped_nroComanda, '') AS ped_nroComanda");
                            cSQL.AppendLine("\t, ISNULL(pd.ped_nroMesa, 0) AS ped_nroMesa ");
                            cSQL.AppendLine("\t, AVG(pd.ped_percGarcon) AS ped_percGarcon");
                            cSQL.AppendLine("\t, SUM(pdi.ped_vProd) AS ped_tPedido ");
                            cSQL.AppendLine("\t, SUM((pdi.ped_vProd * pd.ped_percGarcon) / 100) AS ped_vGarc ");
                            cSQL.AppendLine("FROM [dbo].[tbPedidoDados] pd  ");
                            cSQL.AppendLine("INNER JOIN [dbo].[tbPedidoItens] pdi");
                            cSQL.AppendLine("ON pd.ped_idPedido = pdi.ped_idPedido  ");

                            if (xWhere.Length > 0)
                            {
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine("GROUP BY GROUPING SETS ((), (pdi.ped_idPedido,");
                            cSQL.AppendLine("\t\t pdi.ped_codVendedor,");
                            cSQL.AppendLine("\t\t pd.ped_nroComanda,");
                            cSQL.AppendLine("\t\t pd.ped_nroMesa,");
                            cSQL.AppendLine("\t\t pd.ped_percGarcon))");
                            #endregion
                            break;

                        case 4:
                            #region Couvet
                            // Report 4: cover per order. A client count of 0 or NULL counts as 1
                            // through NULLIF and ISNULL, so 0 clients with a 5.00 cover gives
                            // 5.00. The empty grouping set adds a grand-total row.
                            cSQL.AppendLine("SELECT ");
                            cSQL.AppendLine("     ISNULL(pd.ped_idPedido, 0) AS ped_idPedido");
                            cSQL.AppendLine("\t, ISNULL(pd.ped_codVendedor, 'TOTAL') AS ped_codVendedor");
                            cSQL.AppendLine("\t, ISNULL(pd.ped_nroComanda, 0) AS ped_nroComanda");
                            cSQL.AppendLine("\t, ISNULL(pd.ped_nroMesa, '') AS ped_nroMesa ");
                            cSQL.AppendLine("\t, SUM(ISNULL(NULLIF(pd.ped_nroClientes, 0), 1)) AS ped_nroClientes ");
                            cSQL.AppendLine("\t, AVG(pd.ped_vCouvert) AS ped_vCouvert");
                            cSQL.AppendLine("\t, SUM(ISNULL(NULLIF(pd.ped_nroClientes, 0), 1) * pd.ped_vCouvert) AS ped_vTCouvert ");
                            cSQL.AppendLine("FROM  [dbo].[tbPedidoDados] pd ");

                            if (xWhere.Length > 0)
                            {
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine("GROUP BY GROUPING SETS ((), (pd.ped_idPedido,");
                            cSQL.AppendLine("                           pd.ped_codVendedor,");
                            cSQL.AppendLine("                           pd.ped_nroComanda,");
                            cSQL.AppendLine("                           pd.ped_nroMesa))");
                            #endregion
                            break;

                        case 31:
                            #region GarconResumo
                            // Report 31: service summary per item seller, with a WITH ROLLUP row
                            // labelled Total. Each row applies the average percentage to its
                            // summed item values.
                            cSQL.AppendLine(" SELECT ");
                            cSQL.AppendLine("     ISNULL(pdi.ped_codVendedor, 'Total') AS ped_codVendedor ");
                            cSQL.AppendLine(" \t, ISNULL(AVG(pd.ped_percGarcon), 0) AS ped_percGarcon  ");
                            cSQL.AppendLine(" \t, SUM(pdi.ped_vProd) AS ped_tPedido ");
                            cSQL.AppendLine(" \t, ISNULL((SUM(pdi.ped_vProd) * AVG(pd.ped_percGarcon)) / 100, 0) AS ped_vGarc ");
                            cSQL.AppendLine(" FROM [dbo].[tbPedidoItens] pdi  ");
                            cSQL.AppendLine(" LEFT OUTER JOIN [dbo].[tbPedidoDados] pd ON pd.ped_idPedido = pdi.ped_idPedido  ");

                            if (xWhere.Length > 0)
                            {
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine(" GROUP BY pdi.ped_codVendedor ");
                            cSQL.AppendLine(" WITH ROLLUP ");
                            #endregion
                            break;

                        case 41:
                            #region CouvetResumo
                            // Report 41: the inner SELECT DISTINCT keeps one row per seller and
                            // order, so each order's cover counts once per seller however many
                            // items that seller added. The outer query totals per seller, with a
                            // rollup row.
                            cSQL.AppendLine(" SELECT ");
                            cSQL.AppendLine("       ISNULL(pd.ped_codVendedor, 'Total') AS ped_codVendedor ");
                            cSQL.AppendLine(" \t, AVG(CAST(ISNULL(pd.ped_nroClientes, 1) AS decimal(14,2))) AS ped_nroClientes ");
                            cSQL.AppendLine(" \t, SUM(pd.ped_vCouvert) AS ped_vCouvert ");
                            cSQL.AppendLine(" \t, SUM(ISNULL(pd.ped_nroClientes, 1) * pd.ped_vCouvert) AS ped_vTCouvert ");
                            cSQL.AppendLine(" FROM (SELECT DISTINCT pdi.ped_codVendedor, pd.ped_idPedido, pd.ped_nroClientes, pd.ped_vCouvert ");
                            cSQL.AppendLine(" FROM [dbo].[tbPedidoItens] pdi ");
                            cSQL.AppendLine(" INNER JOIN [dbo].[tbPedidoDados] pd ON pd.ped_idPedido = pdi.ped_idPedido ");

                            if (xWhere.Length > 0)
                            {
                                // The filter is placed inside the inner query, before its closing
                                // parenthesis and alias.
                                cSQL.AppendLine(" WHERE " + xWhere.Substring(4));
                            }

                            cSQL.AppendLine(" ) pd ");
                            cSQL.AppendLine(" GROUP BY pd.ped_codVendedor ");
                            cSQL.AppendLine(" WITH ROLLUP ");

                            #endregion
                            break;


                    }

                    // The built text is run through Conexao. Failures return null with Conexao's
                    // text, and the finally block closes the connection on every path.
                    DataTable dtRetorno = qlBanco.MDataTable(cSQL.ToString());
                    if (qlBanco.RetNumero == 1)
                    {
                        base.RetTexto = qlBanco.RetTexto;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return dtRetorno;
                }
                catch (SqlException sqle)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(sqle.Number, sqle.Message, true);
                    return null;
                }
                finally
                {
                    qlBanco.FecharConexao();
                }
            }
            #endregion
        }

        #endregion
    }
}
