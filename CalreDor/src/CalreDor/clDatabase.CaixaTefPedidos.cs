/*
 * Writes point-of-sale data into FoxPro tables through the ConexaoOle wrapper and the VFP OLE DB
 * provider: card (TEF) transactions, app orders with their items, register openings and closings,
 * session records and session values, and cash withdrawals and top-ups. Each public method resets
 * RetNumero and RetTexto, opens a connection, builds one SQL statement per record by string
 * concatenation, runs it, and copies the wrapper's error state into RetNumero/RetTexto instead of
 * letting exceptions escape. Most text values go through TextoSql, decimals with a comma are
 * turned into points inside the SQL with STRTRAN and CAST, and dates are parsed by CTOD. The two
 * session methods first ask Verifica_DuplicidadeSessao, which shares RetNumero/RetTexto with them,
 * and insert only when it answers 0.
 */
using System;
using System.Data;
using System.Text;
using Zenlenex_Framework.Util;
using System.Windows.Forms;

namespace CalreDor
{
    public partial class clDatabase : clPropriedades
    {
        #region ATRIBUTOS
        /// <summary>
        /// método de conexão ZENLENEX
        /// (pasta Zenlenex\Databases na unidade de LetraRaiz: COTEFTRAN, CXABEFEC, CXSANSUP, MOVRECEP)
        /// </summary>

        public static string StringConexaoDatabases
        {
            get
            {
                // The string is rebuilt on every read from LetraRaiz, so a change to LetraRaiz
                // applies to the next connection opened. Exclusive=NO opens the tables shared. The
                // TEF, register and withdrawal/top-up methods use this source; the order and
                // session methods build their own string from CaminhoServidor instead.
                return "Provider=VFPOLEDB.1;Data Source=" + LetraRaiz + ":\\Zenlenex\\Databases;Exclusive=NO;Collating Sequence=machine;";
            }
        }

        /// <summary>
        /// monta um literal de texto do FoxPro, com as aspas simples do valor escritas como CHR(39)
        /// </summary>
        private static string TextoSql(object valor)
        {
            // Convert.ToString turns both null and DBNull into an empty string, so missing values
            // become ''. Each single quote closes the literal, appends CHR(39) and opens a new
            // literal, so D'AGUA becomes 'D'+CHR(39)+'AGUA', which FoxPro joins back into the
            // original text.
            return "'" + Convert.ToString(valor).Replace("'", "'+CHR(39)+'") + "'";
        }

        #endregion
        #region TEF

        /// <summary>
        /// Inserts one COTEFTRAN row per row of dtCOTEFTRANS, on the shared connection from
        /// StringConexaoDatabases. Errors never leave the method: they end up in RetNumero and RetTexto.
        /// </summary>
        public void Registro_InserirConsiliacaoTef(DataTable dtCOTEFTRANS, DataTable dtCOTEFPARC = null)
        {
            // Reset first so a failure left by an earlier call on this instance does not carry
            // into this result; callers compare RetNumero with Erro.Sim after the call.
            RetNumero = 0;
            RetTexto = "Vendas processadas com sucesso";
            try
            {
                ConexaoOle oleDb = new ConexaoOle();
                oleDb.StringConexao = StringConexaoDatabases;
                oleDb.AbreConexaoOledb();
                // The wrapper reports connection failures through its own RetNumero rather than by
                // throwing, so every wrapper call in this file is followed by a check like this
                // one.
                if (oleDb.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb.RetTexto;
                    return;
                }

                //inserir transações 
                foreach (DataRow dr in dtCOTEFTRANS.Rows)
                {
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("INSERT INTO COTEFTRAN " +
                    "(IDTEF, IDPAG, EMPRESA, DOCUMENTO, NUMCAIXA, ID, NRNSU, HEADER, NMADMIN, VALTOT, DOCFISC, MOEDA, TPPESSOA, DOCPESSOA, STATRANS, DESCSTA, NMREDE, TPTRANS, DESCTRANS, CODAUT, TPPARCE, DESCPARCE, QNTPARCE, DTTRANS, HRTRANS, NRNSUCAN, RETTXT) VALUES ");
                    // NUMCAIXA and ID are converted to integers in C# and written bare. VALTOT
                    // stays text until FoxPro swaps a decimal comma for a point and casts it, so
                    // '12,50' reaches the CAST as '12.50'.
                    sql.AppendLine("(" + TextoSql(dr["IDTEF"]) + ", " + TextoSql(dr["IDPAG"]) + ", " + TextoSql(dr["EMPRESA"]) + ", " + TextoSql(dr["DOCUMENTO"]) + ", " + Converte.ToInt(dr["NUMCAIXA"]).ToString() + ", " + Converte.ToInt(dr["ID"]).ToString() + ", " + TextoSql(dr["NRNSU"]) + ", " + TextoSql(dr["HEADER"]) + ", " + TextoSql(dr["NMADMIN"]) + ", CAST(STRTRAN(" + TextoSql(dr["VALTOT"]) + ", ',','.') AS NUMERIC), " + TextoSql(dr["DOCFISC"]) + ", " + TextoSql(dr["MOEDA"]) + ", " + TextoSql(dr["TPPESSOA"]) + ", " + TextoSql(dr["DOCPESSOA"]) + ", " + TextoSql(dr["STATRANS"]) + ", " + TextoSql(dr["DESCSTA"]) + ", " + TextoSql(dr["NMREDE"]) + ", " + TextoSql(dr["TPTRANS"]) + ", " + TextoSql(dr["DESCTRANS"]) + ", ");
                    // DataRow.ToString on DBNull gives an empty string, so both a null and an
                    // empty CODAUT are written as 0. Any other value goes through
                    // Converte.ToNumericString and is written unquoted, as a number.
                    if (string.IsNullOrEmpty(dr["CODAUT"].ToString()))
                    {
                        sql.AppendLine("0, ");
                    }
                    else
                    {
                        sql.AppendLine(Converte.ToNumericString(dr["CODAUT"].ToString()) + ", ");
                    }
                    sql.AppendLine(TextoSql(dr["TPPARCE"]) + ", " + TextoSql(dr["DESCPARCE"]) + ", ");
                    // The same empty-or-DBNull rule as CODAUT: no instalment count means 0,
                    // otherwise Converte.CInt gives the integer.
                    if (!string.IsNullOrEmpty(dr["QNTPARCE"].ToString()))
                    {
                        sql.AppendLine(Zenlenex_Framework.Util.Converte.CInt(dr["QNTPARCE"]).ToString() + ", ");
                    }
                    else
                    {
                        sql.AppendLine("0, ");
                    }
                    // Without DTTRANS the current date is used, formatted month/day/year. The
                    // slashes in that format follow the current culture's date separator. A
                    // supplied DTTRANS is passed to CTOD unchanged, so it must already be in the
                    // order the provider parses.
                    if (String.IsNullOrEmpty(dr["DTTRANS"].ToString()))
                    {
                        sql.AppendLine("CTOD('" + DateTime.Now.ToString("MM/dd/yyyy") + "'), ");
                    }
                    else
                    {
                        sql.AppendLine("CTOD(" + TextoSql(dr["DTTRANS"]) + "), ");
                    }
                    sql.AppendLine(TextoSql(dr["HRTRANS"]) + ",  " + TextoSql(dr["NRNSUCAN"]) + ", " + TextoSql(dr["RETTXT"]) + ")");

                    oleDb.ExecutaSqlOledb(sql.ToString());
                    if (oleDb.RetNumero == (int)Erro.Sim)
                    {
                        // The message carries the table name, the provider's text and the full
                        // SQL. The catch below copies it into RetTexto.
                        throw new Exception("COTEFTRAN : " + oleDb.RetTexto + "\n" + sql.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends here, including the ArgumentException a DataRow raises for a
                // missing column. The caller only sees Erro.Sim and the message.
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        #endregion
        /// <summary>
        /// Inseri os dados recebido na tabela FAPEDAPP
        /// </summary>
        /// <param name="xIdLoja"></param>
        /// <param name="dtFAPEDAPP"></param>
        /// <param name="dtFAITEPAP"></param>
        public void Registro_InserirPedidosApp(int xIdLoja, DataTable dtFAPEDAPP, DataTable dtFAITEPAP)
        {
            RetNumero = 0;
            RetTexto = "Pedido inserido com sucesso";
            try
            {
                ConexaoOle oleDb = new ConexaoOle();
                // Connects to CaminhoServidor with Exclusive=ON, so the order tables are opened
                // exclusively for the counter read, the counter update and the inserts.
                oleDb.StringConexao = String.Format("Provider=VFPOLEDB.1;Data Source={0};Exclusive=ON;Collating Sequence=machine;", CaminhoServidor);
                oleDb.AbreConexaoOledb();
                if (oleDb.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb.RetTexto;
                    return;
                }
                // Inicio Obter Contador Pedido FAIPEDAPP
                DataTable dtPedido = oleDb.OleDataTable("SELECT BONUMERO FROM BORDAPP");
                if (oleDb.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = "Erro ao consultar BORDAPP : " + oleDb.RetTexto;
                    return;
                }
                if (dtPedido == null)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = "Erro ao consultar BORDAPP : " + oleDb.RetTexto;
                    return;
                }
                // An empty counter table is reported as an error before anything is written.
                if (dtPedido.Rows.Count == 0)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = "BORDAPP sem contador : " + oleDb.RetTexto;
                    return;
                }
                // The new order number is the stored value plus one: BONUMERO 41 gives 42.
                int xPedidoPedapp = Converte.CInt(dtPedido.Rows[0]["BONUMERO"]) + 1;
                // The same reopen happens before each insert below, and each insert is followed by
                // a close.
                oleDb.AbreConexaoOledb();//reabri a conexão por causa de um erro dentro do framework
                if (oleDb.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb.RetTexto;
                    return;
                }
                // The UPDATE has no WHERE, so every BORDAPP row receives the new number. The
                // counter is advanced before any order row is written, so the number is consumed
                // even if the inserts below fail.
                oleDb.ExecutaSqlOledb("UPDATE BORDAPP SET BONUMERO = " + xPedidoPedapp.ToString());//atualizar contador
                if (oleDb.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb.RetTexto;
                    return;
                }
                oleDb.FecharConexaoOledb();
                //fim Obter Contador Pedido FAIPEDAPP

                // Aqui é adicionado o ID da loja ao nr do pedido app
                string penumero = xIdLoja.ToString().PadLeft(2, ' ') + xPedidoPedapp.ToString().PadLeft(7, '0');

                //inserir cabeçalho pedido
                foreach (DataRow dtPed in dtFAPEDAPP.Rows)
                {
                    StringBuilder sql = new StringBuilder();
                    // From PEOBS6 on, only PENUMCOM and PEID come from the row. The rest are
                    // constants: PECOMAND 0, PEAPP 1, PEVALENT 0, PEFORENT '', PEVALDES 0, PEFRETE
                    // 00, PEPVFRET '', PEPERDES '', PEUSUAR '', PETROCO 0, PEIDAPP ''.
                    sql.AppendLine("INSERT INTO FAPEDAPP " +
                        "(PENUMERO, PECLIENT, PECODREP, PEDATPED, PEDTENTD, PEDTENTA, PEDATE, VALORTOTAL, PESTATUS, PECONDVEN, PEDATFAT, PETRANSPO, PENFPDV, PEENVDEP, PEEMPRESA, PEFORPAG, PEOBS1, PEOBS2, PEOBS3, PESTAENT, PESTAOSE, PEEMPRES, PEORDSER, PEVALORAC, PEOBS4, PEOBS5, PEOBS6, PECOMAND, PENUMCOM, PEAPP, PEVALENT, PEFORENT, PEVALDES, PEFRETE, PEPVFRET, PEPERDES, PEID, PEUSUAR, PETROCO, PEIDAPP) VALUES ");
                    // Codes are right-aligned with spaces to fixed widths: client 15,
                    // representative 4, sale condition 2, payment form 2, PEEMPRES 3. Client '123'
                    // is stored as twelve spaces followed by 123. PESTATUS and PESTAENT become
                    // integers in C#; the money fields go through STRTRAN and CAST.
                    sql.AppendLine("(" + TextoSql(penumero) +
                        ", " + TextoSql(dtPed["PECLIENT"].ToString().PadLeft(15, ' ')) + ", " + TextoSql(dtPed["PECODREP"].ToString().PadLeft(4, ' ')) +
                        ", CTOD(" + TextoSql(dtPed["PEDATPED"]) + "), CTOD(" + TextoSql(dtPed["PEDTENTD"]) +
                        "), CTOD(" + TextoSql(dtPed["PEDTENTA"]) + "), " + TextoSql(dtPed["PEDATE"]) +
                        ", CAST(STRTRAN(" + TextoSql(dtPed["VALORTOTAL"]) +
                        ", ',','.') AS NUMERIC), " + Converte.ToInt(dtPed["PESTATUS"]).ToString() + ", " + TextoSql(dtPed["PECONDVEN"].ToString().PadLeft(2, ' ')) +
                        ", CTOD(" + TextoSql(dtPed["PEDATFAT"]) +
                        "), " + TextoSql(dtPed["PETRANSPO"]) + ", " + TextoSql(dtPed["PENFPDV"]) +
                        ", " + TextoSql(dtPed["PEENVDEP"]) + ", " + TextoSql(dtPed["PEEMPRESA"]) +
                        ", " + TextoSql(dtPed["PEFORPAG"].ToString().PadLeft(2, ' ')) + ", " + TextoSql(dtPed["PEOBS1"]) +
                        ", " + TextoSql(dtPed["PEOBS2"]) + ", " + TextoSql(dtPed["PEOBS3"]) + ", " + Converte.ToInt(dtPed["PESTAENT"]).ToString() +
                        ", " + TextoSql(dtPed["PESTAOSE"]) + ", " + TextoSql(dtPed["PEEMPRES"].ToString().PadLeft(3, ' ')) + ", " + TextoSql(dtPed["PEORDSER"]) +
                        ", CAST(STRTRAN(" + TextoSql(dtPed["PEVALORAC"]) +
                        ", ',','.') AS NUMERIC), " + TextoSql(dtPed["PEOBS4"]) + ", " + TextoSql(dtPed["PEOBS5"]) +
                        ", " + TextoSql(dtPed["PEOBS6"]) +
                        ", 0, " +
                        TextoSql(dtPed["PENUMCOM"]) +
                        ", 1, 0, '', 0, 00, '', '', " +
                        TextoSql(dtPed["PEID"]) + ", '', 0, '');");
                    // The connection is closed before throwing, too. The throw leaves the loop, so
                    // headers already inserted stay and no item is inserted.
                    oleDb.AbreConexaoOledb();//reabri a conexção por causa de um erro dentro do framework
                    oleDb.ExecutaSqlOledb(sql.ToString());
                    if (oleDb.RetNumero == (int)Erro.Sim)
                    {
                        oleDb.FecharConexaoOledb();
                        throw new Exception(oleDb.RetTexto);
                    }
                    oleDb.FecharConexaoOledb();
                }//fim cabeçalho 

                //inserir ITENS do Pedido
                foreach (DataRow dtIte in dtFAITEPAP.Rows)
                {
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("INSERT INTO FAITEAPP " +
                        "(ITPEDIDO, ITCLASSI, ITCODIGO, ITGRADE, ITUNIDAD, ITDESCRI, ITQTDPED, ITVALUNI, ITSTATUS, ITQTDFAT, ITDATALT, ITCONDIC, ITBASALI, ITQTDENT, ITQTDPEN, ITSTAENT, ITCODBAR, ITREPRES, ITTOTAL) VALUES ");
                    // Eight numeric columns, ITSTAENT among them, go through the comma-to-point
                    // STRTRAN and CAST in FoxPro. Only ITSTATUS is converted to an integer in C#.
                    sql.AppendLine("(" + TextoSql(penumero) + ", " + TextoSql(dtIte["ITCLASSI"]) + ", " + TextoSql(dtIte["ITCODIGO"].ToString().PadLeft(5, ' ')) +
                        ", " + TextoSql(dtIte["ITGRADE"]) + ", " + TextoSql(dtIte["ITUNIDAD"]) + ", " + TextoSql(dtIte["ITDESCRI"]) +
                        ", CAST(STRTRAN(" + TextoSql(dtIte["ITQTDPED"]) +
                        ", ',','.') AS NUMERIC), CAST(STRTRAN(" + TextoSql(dtIte["ITVALUNI"]) +
                        ", ',','.') AS NUMERIC), " + Converte.ToInt(dtIte["ITSTATUS"]).ToString() + ", CAST(STRTRAN(" + TextoSql(dtIte["ITQTDFAT"]) +
                        ", ',','.') AS NUMERIC), CTOD(" + TextoSql(dtIte["ITDATALT"]) +
                        "), " + TextoSql(dtIte["ITCONDIC"]) +
                        ", CAST(STRTRAN(" + TextoSql(dtIte["ITBASALI"]) +
                        ", ',','.') AS NUMERIC), CAST(STRTRAN(" + TextoSql(dtIte["ITQTDENT"]) +
                        ", ',','.') AS NUMERIC), CAST(STRTRAN(" + TextoSql(dtIte["ITQTDPEN"]) +
                        ", ',','.') AS NUMERIC), CAST(STRTRAN(" + TextoSql(dtIte["ITSTAENT"]) +
                        ", ',','.') AS NUMERIC), " + TextoSql(dtIte["ITCODBAR"].ToString().PadLeft(13, ' ')) +
                        ", " + TextoSql(dtIte["ITREPRES"].ToString().PadLeft(4, ' ')) +
                        ", CAST(STRTRAN(" + TextoSql(dtIte["ITTOTAL"]) +
                        ", ',','.') AS NUMERIC));");
                    // The same reopen, execute and close sequence as the header loop. A failure
                    // here leaves the headers and any earlier items in place.
                    oleDb.AbreConexaoOledb();//reabri a conexção por causa de um erro dentro do framework
                    oleDb.ExecutaSqlOledb(sql.ToString());
                    if (oleDb.RetNumero == (int)Erro.Sim)
                    {
                        oleDb.FecharConexaoOledb();
                        throw new Exception(oleDb.RetTexto);
                    }

                    oleDb.FecharConexaoOledb();
                }//fim ITENS do Pedido
            }
            catch (Exception ex)
            {
                // Any failure in the counter, header or item steps ends here with the exception
                // message as RetTexto.
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        /// <param name="xCodOpe">TOKEN DE QUEM ESTA REALIZANDO O PROGRAMA</param>
        /// <param name="xValAbe">0</param>
        /// <param name="xDatAbe">yyyy/MM/dd</param>
        /// <param name="xHorAbe">HH/mm/ss</param>
        /// <param name="xCodCon">0</param>
        /// <param name="xGuid">0</param>
        /// <param name="xAberto">S</param>
        public void Inserir_AberturaCaixa(
           int xCodOpe,
           int xNumcai,
           decimal xValAbe,
           string xDatAbe,
           string xHorAbe,
           int xCodCon,
           Guid? xGuid,
           string xAberto = "S")

        {
            RetNumero = 0;
            RetTexto = "Abertura do caixa processado com sucesso";
            try
            {
                // Uses the LetraRaiz-based source, as Inserir_FechamentoCaixa does, so the closing
                // update reaches the table this insert writes to.
                ConexaoOle oleDb1 = new ConexaoOle();
                oleDb1.StringConexao = StringConexaoDatabases;
                oleDb1.AbreConexaoOledb();
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return;
                }
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("INSERT INTO CXABEFEC ");
                sql.AppendLine("(CODOPE, NUMCAI, VALABE, DATABE, HORABE, DATFEC, HORFEC, DIFCAI, TOTFAT, CODCON, ABERTO, SANG, SUP, TOTDIN, TOTCHE, TOTOUT, TOTCAN, TOTCUP, NOME, ENVIADO, GUID) VALUES ");
                // CODOPE is written as quoted text of the integer, while NUMCAI and CODCON are
                // bare numbers. xValAbe is formatted by the current culture, so a decimal comma is
                // turned into a point by STRTRAN. The closing fields start empty: CTOD('') gives
                // an empty date, the totals are 0.00, and FoxPro reads \"\" as empty text. ABERTO
                // is written as "S". xGuid is concatenated as Guid.ToString gives it, lower case
                // with hyphens; a null xGuid becomes ''.
                sql.AppendLine("('" + xCodOpe + "', " + xNumcai + ", CAST(STRTRAN('" + xValAbe + "', ',','.') AS NUMERIC), CTOD(" + TextoSql(xDatAbe) + "), " + TextoSql(xHorAbe) + ", CTOD(''), \"\", 0.00, 0.00, " + xCodCon + ", \"S\", 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, \"\", \"\", '" + xGuid + "')");
                // Only one row is written per call; nothing here checks whether the register
                // already has an open row.
                oleDb1.ExecutaSqlOledb(sql.ToString());
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                }
                // FIM ABERTURA DE CAIXA CXABEFEC                

            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        /// <param name="xCodOpe">TOKEN DE QUEM ESTA REALIZANDO O PROGRAM</param>
        /// <param name="xValAbe">2</param>
        /// <param name="xDatFec">yyyy/MM/dd</param>
        /// <param name="xHorFec">HH/mm/ss</param>
        /// <param name="xCodCon">0</param>
        /// <param name="xGuid">0</param>
        /// <param name="xAberto">0</param>
        public void Inserir_FechamentoCaixa(
            int xCodOpe,
            int xNumcai,
            decimal xValAbe,
            string xDatFec,
            string xHorFec,
            int xCodCon,
            Guid? xGuid,
            string xAberto = "S")
        {

            RetNumero = 0;
            RetTexto = "Fechamento do caixa processado com sucesso";
            try
            {
                ConexaoOle oleDb1 = new ConexaoOle();
                oleDb1.StringConexao = StringConexaoDatabases;
                oleDb1.AbreConexaoOledb();
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return;
                }
                StringBuilder sql = new StringBuilder();
                // Finds the opening row by GUID, in the same lower-case text form that
                // Inserir_AberturaCaixa stored. Only DATFEC, HORFEC and ABERTO change; the totals
                // stay as the opening wrote them. If no row matches, the UPDATE changes nothing,
                // and no code here treats that as an error.
                sql.AppendLine("UPDATE CXABEFEC SET DATFEC = CTOD(" + TextoSql(xDatFec) + "), HORFEC = " + TextoSql(xHorFec) + ", ABERTO = 'N' WHERE GUID = '" + xGuid + "' ");
                oleDb1.ExecutaSqlOledb(sql.ToString());
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                }
                // FIM FECHAMENTO DE CAIXA
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Inserts one PDVSESSAO row keyed by IDSESSAO unless a row with that id already exists. A
        /// repeated id is skipped and the call still ends with RetNumero 0 and the success text.
        /// </summary>
        public void Inserir_PDVSessao(Guid? xIdSessao, int xEmpresaId, string xEmpresaDoc, int? xNumCaixa, Guid? xChaveCaixa, DateTime? xPdvAbertura, int? xIdOperador, int? xTpLanc, DateTime? xDtInsert)
        {
            RetNumero = 0;
            RetTexto = "Abertura do caixa processado com sucesso";
            try
            {
                // The check resets RetNumero/RetTexto and may store the provider's error text. On
                // 9, the throw below sends control to the catch, which replaces that text with the
                // fixed message.
                int duplicidade = Verifica_DuplicidadeSessao("PDVSESSAO", xIdSessao, "IDSESSAO");

                if (duplicidade == 9)
                {//houve um erro no processo, logo devo parar e retornar o erro 
                    throw new Exception("Pesquisa de Duplicidade Sessao com Problemas");
                }
                // A result of 1, meaning the id was found, skips the insert. RetNumero stays 0, so
                // callers cannot tell a skipped duplicate from a new row.
                if (duplicidade == 0)
                {//olocar o registro na tabela solicitada    

                    ConexaoOle oleDb1 = new ConexaoOle();
                    // Shared access to CaminhoServidor, the same source the duplicate check
                    // queried.
                    oleDb1.StringConexao = String.Format("Provider=VFPOLEDB.1;Data Source={0};Exclusive=NO;Collating Sequence=machine;", CaminhoServidor);
                    oleDb1.AbreConexaoOledb();
                    if (oleDb1.RetNumero == (int)Erro.Sim)
                    {
                        RetNumero = (int)Erro.Sim;
                        RetTexto = oleDb1.RetTexto;
                        return;
                    }
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("INSERT INTO PDVSESSAO (");
                    sql.AppendLine("IDSESSAO,");
                    sql.AppendLine("EMPCOD,");
                    sql.AppendLine("EMPDOC, ");
                    sql.AppendLine("NROCAIXA, ");
                    sql.AppendLine("KEYCAIXA, ");
                    sql.AppendLine("PDVABER, ");
                    sql.AppendLine("IDOPERA, ");
                    sql.AppendLine("TPLANC, ");
                    sql.AppendLine("DTINSERT, ");
                    sql.AppendLine("ENVIADO) ");
                    sql.AppendLine("VALUES ( ");
                    // Nullable.ToString gives '' when there is no value, so a null id is stored as
                    // empty text. Ids are upper-cased so they match the upper-cased lookup in
                    // Verifica_DuplicidadeSessao.
                    sql.AppendLine("'" + xIdSessao.ToString().ToUpper() + "',");//string

                    sql.AppendLine(Converte.ToInt(xEmpresaId).ToString() + ",");
                    sql.AppendLine("'" + Converte.ToNumericString(xEmpresaDoc) + "', ");
                    sql.AppendLine(Converte.ToInt(xNumCaixa).ToString() + ", ");
                    sql.AppendLine("'" + xChaveCaixa.ToString().ToUpper() + "', ");//string
                    // The format gives day-month-year, a literal T, then 24-hour time. The colons
                    // follow the current culture's time separator. The value is stored as quoted
                    // text, not converted by CTOD.
                    sql.AppendLine("'" + Converte.ToDate(xPdvAbertura, false).ToString("dd-MM-yyyyTHH:mm:ss") + "', ");
                    sql.AppendLine(Converte.ToInt(xIdOperador).ToString() + ", ");
                    sql.AppendLine(Converte.ToInt(xTpLanc).ToString() + ", ");
                    sql.AppendLine("'" + Converte.ToDate(xDtInsert, false).ToString("dd-MM-yyyyTHH:mm:ss") + "', ");
                    // ENVIADO is written as a single space.
                    sql.AppendLine("' ') ");

                    oleDb1.ExecutaSqlOledb(sql.ToString());
                    if (oleDb1.RetNumero == (int)Erro.Sim)
                    {
                        RetNumero = (int)Erro.Sim;
                        RetTexto = oleDb1.RetTexto;
                    }
                }


            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }

        public void Inserir_PDVSessaoValores(Guid? xIdValor, Guid? xIdSessao, int? xIdPagamento, int? xIdOperador, int? xTpLanc, decimal? xValorLanc, int? xIdResp, DateTime? xDtInsert)
        {
            RetNumero = 0;
            RetTexto = "Abertura do caixa processado com sucesso";
            try
            {


                // The same check-then-insert flow as Inserir_PDVSessao, keyed by IDVALOR in
                // PDVALORES. The IDSESSAO written below is not looked up in PDVSESSAO.
                int duplicidade = Verifica_DuplicidadeSessao("PDVALORES", xIdValor, "IDVALOR");

                if (duplicidade == 9)
                {//houve um erro no processo, logo devo parar e retornar o erro 
                    throw new Exception("Pesquisa de Duplicidade Sessao com Problemas");
                }
                if (duplicidade == 0)
                {//olocar o registro na tabela solicitada    

                    ConexaoOle oleDb1 = new ConexaoOle();
                    oleDb1.StringConexao = "Provider=VFPOLEDB.1;Data Source=" + CaminhoServidor + ";Exclusive=NO;Collating Sequence=machine;";
                    oleDb1.AbreConexaoOledb();
                    if (oleDb1.RetNumero == (int)Erro.Sim)
                    {
                        RetNumero = (int)Erro.Sim;
                        RetTexto = oleDb1.RetTexto;
                        return;
                    }
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("INSERT INTO PDVALORES (");
                    sql.AppendLine("IDVALOR,");
                    sql.AppendLine("IDSESSAO,");
                    sql.AppendLine("IDPAG, ");
                    sql.AppendLine("IDOPERA, ");
                    sql.AppendLine("TPLANC, ");
                    sql.AppendLine("VLANC, ");
                    sql.AppendLine("IDRESP, ");
                    sql.AppendLine("DTINSERT, ");
                    sql.AppendLine("ENVIADO) ");
                    sql.AppendLine("VALUES ( ");
                    sql.AppendLine("'" + xIdValor.ToString().ToUpper() + "',");//string 
                    sql.AppendLine("'" + xIdSessao.ToString().ToUpper() + "',");//string                    
                    sql.AppendLine(Converte.ToInt(xIdPagamento).ToString() + ", ");
                    sql.AppendLine(Converte.ToInt(xIdOperador).ToString() + ", ");
                    sql.AppendLine(Converte.ToInt(xTpLanc).ToString() + ", ");
                    // xValorLanc.ToString uses the current culture, and STRTRAN turns a decimal
                    // comma into a point. A null value gives an empty string inside the CAST.
                    sql.AppendLine("CAST(STRTRAN('" + xValorLanc.ToString() + "', ',','.') AS NUMERIC), ");
                    sql.AppendLine(Converte.ToInt(xIdResp).ToString() + ", ");
                    sql.AppendLine("'" + Converte.ToDate(xDtInsert, false).ToString("dd-MM-yyyyTHH:mm:ss") + "', ");
                    sql.AppendLine("' ') ");

                    oleDb1.ExecutaSqlOledb(sql.ToString());
                    if (oleDb1.RetNumero == (int)Erro.Sim)
                    {
                        RetNumero = (int)Erro.Sim;
                        RetTexto = oleDb1.RetTexto;
                    }
                }
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// metodo onde irei conferir se já existe algo ali pq tem erro no gshow que manda varias vezes o mesmo registro ai estrega o caixa, para isso faço essa verificação
        /// </summary>
        private int Verifica_DuplicidadeSessao(string xTabela, Guid? xId, string xCampo)
        {
            // Returns 0 when no row of xTabela has xCampo equal to the upper-cased id, 1 when at
            // least one does, and 9 on a connection, query or other failure, with the reason in
            // RetTexto. It resets RetNumero and RetTexto just as the public methods do, so its
            // caller's earlier values are overwritten.
            RetNumero = 0;
            RetTexto = "Abertura do caixa processado com sucesso";
            try
            {
                ConexaoOle oleDb1 = new ConexaoOle();
                oleDb1.StringConexao = "Provider=VFPOLEDB.1;Data Source=" + CaminhoServidor + ";Exclusive=NO;Collating Sequence=machine;";
                oleDb1.AbreConexaoOledb();
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return 9;//PORQUE EU MANDO O 9 ?? PARA DEIXAR CLARO O SIGNIFICADO DE ERRO, JÁ QUE 0 ELE DEVOLVERÁ COMO FALSO
                }


                StringBuilder sql1 = new StringBuilder();
                // The table and column names are spliced in unquoted. A null xId searches for ''.
                sql1.AppendLine("SELECT 1 FROM " + xTabela + " WHERE " + xCampo + "= '" + xId.ToString().ToUpper() + "'");
                DataTable dtExiste = oleDb1.OleDataTable(sql1.ToString());
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return 9;//PORQUE EU MANDO O 9 ?? PARA DEIXAR CLARO O SIGNIFICADO DE ERRO, JÁ QUE 0 ELE DEVOLVERÁ COMO FALSO
                }
                // If the wrapper returned a null table, this line would throw and the catch would
                // return 9.
                if (dtExiste.Rows.Count == 0)
                {//tudo ok, pode devolver 0 que o que Verifica_DuplicidadeSessao chamou irá continuar o processo
                    return 0;
                }
                else
                {//olha p duplicidade e manda parar o processo 
                    return 1;
                }
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
                return 9;//PORQUE EU MANDO O 9 ?? PARA DEIXAR CLARO O SIGNIFICADO DE ERRO, JÁ QUE 0 ELE DEVOLVERÁ COMO FALSO
            }
        }
        /// <summary>
        /// metodo que insere sangria atravéz do protocolo do prosuper em direto no Zenlenex
        /// </summary>
        /// <param name="xCodOpe"></param>
        /// <param name="xNumCai"></param>
        /// <param name="xCodAbe"></param>
        /// <param name="xValor"></param>
        /// <param name="xData"></param>
        /// <param name="xHora"></param>
        /// <param name="xDescricao"></param>
        public void Inserir_Sangria(int xCodOpe, int xNumCai, int xCodAbe, decimal xValor, string xData, string xHora, string xDescricao)
        {
            RetNumero = 0;
            RetTexto = "Sangria processada com sucesso";
            try
            {
                ConexaoOle oleDb1 = new ConexaoOle();
                oleDb1.StringConexao = StringConexaoDatabases;
                oleDb1.AbreConexaoOledb();
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("INSERT INTO CXSANSUP ");
                sql.AppendLine("(CODOPE, NUMCAI, CODABE, VALOR, TIPO, DATA, HORA, ENVIADO, DESCRICAO, COFORPAG, OBS) VALUES ");
                // TIPO 'SA' marks a withdrawal, and CODABE is written as a bare number. ENVIADO,
                // COFORPAG and OBS are written as empty text, and the description goes through
                // TextoSql. CODOPE is quoted text of the integer, as in the register opening.
                sql.AppendLine("('" + xCodOpe + "', " + xNumCai + ", " + xCodAbe + ", CAST(STRTRAN('" + xValor + "', ',','.') AS NUMERIC), 'SA', CTOD(" + TextoSql(xData) + "), " + TextoSql(xHora) + ", \"\", \"\", " + TextoSql(xDescricao) + ", \"\")");
                oleDb1.ExecutaSqlOledb(sql.ToString());
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                }

                // FIM SANGRIA CXSANSUP                
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }
        /// <summary>
        /// metodo que insere suprimento atravéz do protocolo do prosuper em direto no Zenlenex
        /// </summary>
        /// <param name="xCodOpe"></param>
        /// <param name="xNumCai"></param>
        /// <param name="xCodAbe"></param>
        /// <param name="xValor"></param>
        /// <param name="xData"></param>
        /// <param name="xHora"></param>
        /// <param name="xDescricao"></param>
        public void Inserir_Suprimento(int xCodOpe, int xNumCai, int xCodAbe, decimal xValor, string xData, string xHora, string xDescricao)
        {
            RetNumero = 0;
            RetTexto = "Suprimento processado com sucesso";
            try
            {
                ConexaoOle oleDb1 = new ConexaoOle();
                oleDb1.StringConexao = StringConexaoDatabases;
                oleDb1.AbreConexaoOledb();
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                    return;
                }

                StringBuilder sql = new StringBuilder();
                sql.AppendLine("INSERT INTO CXSANSUP ");
                sql.AppendLine("(CODOPE, NUMCAI, CODABE, VALOR, TIPO, DATA, HORA, ENVIADO, DESCRICAO, COFORPAG, OBS) VALUES ");
                // Identical to Inserir_Sangria apart from TIPO 'SU' and the messages. A change to
                // the CXSANSUP column list has to be made in both methods.
                sql.AppendLine("('" + xCodOpe + "', " + xNumCai + ", " + xCodAbe + ", CAST(STRTRAN('" + xValor + "', ',','.') AS NUMERIC), 'SU', CTOD(" + TextoSql(xData) + "), " + TextoSql(xHora) + ", \"\", \"\", " + TextoSql(xDescricao) + ", \"\")");
                oleDb1.ExecutaSqlOledb(sql.ToString());
                if (oleDb1.RetNumero == (int)Erro.Sim)
                {
                    RetNumero = (int)Erro.Sim;
                    RetTexto = oleDb1.RetTexto;
                }

                // FIM SUPRIMENTO CXSANSUP                
            }
            catch (Exception ex)
            {
                RetNumero = (int)Erro.Sim;
                RetTexto = ex.Message;
            }
        }

    }
}
