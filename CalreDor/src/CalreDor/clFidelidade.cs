/*
 * Runs a customer credit programme against a back-office database. It checks whether a vehicle
 * plate or a customer document is cleared, compares a requested value with the limit CLCREDITO
 * minus the used amount CLSALDO, records transactions in COFIDELI and raises CLSALDO. It also
 * builds approval replies and receipts, lists open receivables with late fees, and settles them.
 * Methods report through the inherited RetNumero and RetTexto pair, where 1 means failure and
 * RetTexto holds the message; many reset the pair on entry, so a helper call overwrites what its
 * caller set and the pair must be read right after each call. Each database step opens its own
 * ConexaoOle from clDatabase.StringConexao and runs SQL assembled by concatenation, and
 * clDatabase.Posto switches between plate-based and document-based customer lookup.
 */
using System;
using System.Linq;
using System.Text;
using Zenlenex_Framework.Util;
using CalreDor.Code;
using System.Data;
using System.Xml.Linq;
using CalreDor;

namespace CalreDor
{
    /// <summary>
    /// An instance carries a single RetNumero/RetTexto pair shared by all its methods, so
    /// concurrent calls on one instance would overwrite each other's status.
    /// </summary>
    public class clFidelidade : Zenlenex_Framework.Util.clPropriedades
    {
        #region Registro

        /// <summary>
        /// Writes xSaldo into CLSALDO as an absolute value, not an increment. Callers compute the
        /// new used amount themselves, as Registro_CalculaAtualizaSaldoCliente does inline before
        /// its own update.
        /// </summary>
        public void Registro_AtualizaSaldoCliente(decimal xSaldo, int xIdCliente)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                // ConexaoOle reports failure through its own RetNumero instead of throwing, so
                // opens and executes are followed by a check like this one.
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Atualiza Saldo Cliente";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                // decimal.ToString follows the current culture and may use a comma separator;
                // STRTRAN inside the SQL turns a comma into a period before the CAST, so 1234,50
                // is read as 1234.50. The int customer id goes in unquoted.
                sb.AppendLine("UPDATE CCCLIENT SET CLSALDO = CAST(STRTRAN('" + xSaldo.ToString() + "', ',','.') AS NUMERIC) WHERE CLID = " + xIdCliente.ToString());
                ole.ExecutaSqlOledb(sb.ToString());
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel atualizar o saldo do cliente no retaguarda";
                    return;
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Records one transaction row in COFIDELI from the request XML. RetTexto starts with the
        /// success text and keeps it unless a step fails, so callers must test RetNumero rather
        /// than RetTexto.
        /// </summary>
        public void Registro_SalvarFidelidadeBase(XElement xArqXml)
        {
            RetNumero = 0;
            RetTexto = "Salvo com sucesso";

            // Tags are read from the serialized XML text with ZenlenexXml.RetTag, not through
            // XElement navigation, so tag position in the tree does not matter.
            String Conteudo = xArqXml.ToString();

            try
            {
                clArquivo arq = new clArquivo();

                // The COFIDELI file check runs before any tag is read or any row inserted; if it
                // reports failure nothing is written.
                arq.VerificarDBFFidelidade();

                if (arq.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel mover o DBF COFIDELI";
                    return;
                }

                // idtef fills the ID column and idmov fills IDVENDA in the INSERT below. A
                // Nullable Guid without a value prints as an empty string, so a missing tag is
                // inserted as ''.
                Guid? IdVenda = Converte.CGuid(ZenlenexXml.RetTag(Conteudo, "idtef"));
                Guid? IdMov = Converte.CGuid(ZenlenexXml.RetTag(Conteudo, "idmov"));
                int IdCaixa = Converte.CInt(ZenlenexXml.RetTag(Conteudo, "idcaixa"));
                int Cupom = Converte.CInt(ZenlenexXml.RetTag(Conteudo, "nnf"));
                String Cartao = Converte.CString(ZenlenexXml.RetTag(Conteudo, "numcartao"));
                // The value is kept as raw text; the INSERT only strips single quotes from it
                // before the SQL swaps commas for periods and casts it to NUMERIC.
                String Valor = ZenlenexXml.RetTag(Conteudo, "vsolicitado");
                int Usuario = Converte.CInt(ZenlenexXml.RetTag(Conteudo, "idusuario"));

                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Salvar Base";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("INSERT INTO COFIDELI ");
                sb.AppendLine("(ID, IDVENDA, LOJA, CAIXA, CUPOM, CARTAO, VALOR, USUARIO, DATA, HORA) VALUES ");
                // DATA uses CTOD with a month/day/year string and HORA an HH:mm:ss string, both
                // from the local clock at insert time; LOJA comes from clDatabase.Empresa. Quotes
                // are stripped from the card and value because both sit inside single-quoted
                // literals.
                sb.AppendLine("('" + IdVenda.ToString() + "', '" + IdMov.ToString() + "', " + clDatabase.Empresa.ToString() + ", " + IdCaixa.ToString() + ", " + Cupom.ToString() + ", '" + Converte.CString(Cartao).Replace("'", "") + "', CAST(STRTRAN('" + Converte.CString(Valor).Replace("'", "") + "', ',','.') AS NUMERIC), " + Usuario.ToString() + ", CTOD('" + DateTime.Now.ToString("MM/dd/yyyy") + "'), '" + DateTime.Now.ToString("HH:mm:ss") + "' )");
                ole.ExecutaSqlOledb(sb.ToString());

                // The failure is rethrown so the catch copies the connection's own message into
                // RetTexto.
                if(ole.RetNumero == 1)
                {
                    throw new Exception(ole.RetTexto);
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Reads idtef from the request and runs the SQL text built below on a fresh connection;
        /// the status pair starts as success and changes only if parsing, opening or executing
        /// fails.
        /// </summary>
        public void Registro_ProcessarCancelamentoFidelidade(XElement xArqXml)
        {
            RetNumero = 0;
            RetTexto = "Salvo com sucesso";

            String Conteudo = xArqXml.ToString();

            try
            {
                Guid? IdVenda = Converte.CGuid(ZenlenexXml.RetTag(Conteudo, "idtef"));

                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Salvar Base";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("INSERT INTO COFIDELI ");
                sb.AppendLine("(ID, IDVENDA, LOJA, CAIXA, CUPOM, CARTAO, VALOR, USUARIO) VALUES ");


                ole.ExecutaSqlOledb(sb.ToString());

                if (ole.RetNumero == 1)
                {
                    throw new Exception(ole.RetTexto);
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Looks up a plate in CAMINHAO joined to its customer through CMID = CLID. Returns null
        /// with RetNumero 1 both when the query fails and when no row matches, so callers never
        /// receive an empty table from it.
        /// </summary>
        DataTable Registro_ConsultaLiberacaoVeiculo(String xPlaca)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Liberação Abastecimento Veículo";
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CAM.CMCODIGO AS cam_placa, ");
                sb.AppendLine("CAM.CMLIBERA AS cam_liberado, ");
                sb.AppendLine("CAM.CMID AS cl_id, ");
                sb.AppendLine("CAM.CMCGC AS cl_doc, ");
                sb.AppendLine("CLI.CLNOME AS cl_nome ");
                sb.AppendLine("FROM CAMINHAO AS CAM ");
                sb.AppendLine("INNER JOIN CCCLIENT AS CLI ");
                sb.AppendLine("ON CAM.CMID = CLI.CLID ");
                // The input plate is upper-cased and stripped of quotes, and CMCODIGO is compared
                // without ALLTRIM here, unlike the trimmed comparison in
                // Registro_RetornaDocumentoClientePosto.
                sb.AppendLine("WHERE CAM.CMCODIGO = '" + xPlaca.ToUpper().Replace("'", "") + "'");

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return null;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Veículo ou Cliente não liberado para abastecimento!";
                    return null;
                }

                return dt;


            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        //Consulta Liberação Cliente
        DataTable Registro_ConsultaLiberacaoCliente(String xDoc)
        {
            // Loads id, name, used amount CLSALDO and limit CLCREDITO for the customer whose CPF
            // or CNPJ matches xDoc. Returns null with RetNumero 1 on query failure or when nothing
            // matches.
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Liberação Abastecimento Veículo";
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CLID AS cl_id, ");
                sb.AppendLine("CLNOME AS cl_nome, ");
                sb.AppendLine("CLSALDO AS cl_saldo, ");
                sb.AppendLine("CLCREDITO AS cl_credito ");
                sb.AppendLine("FROM CCCLIENT ");
                // The branch tests the raw input length before Converte.CStringNumeros is applied,
                // so an 11-character value is matched on CLCPF and any other length on CLCGC. The
                // column is cast to NUMERIC, so stored leading zeros do not affect the match.
                if (xDoc.Length == 11)
                {
                    sb.AppendLine("WHERE CAST(CLCPF AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }
                else
                {
                    sb.AppendLine("WHERE CAST(CLCGC AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return null;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Cliente não encontrado!";
                    return null;
                }

                return dt;


            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Lists the customer's open receivables with the company's fine and interest settings and
        /// the available balance CLCREDITO minus CLSALDO. Unlike the liberation lookups, an empty
        /// result comes back as an empty table, not null.
        /// </summary>
        DataTable Registro_ConsultaPendenciaFidelidade(int xIdCliente, DateTime? xDInicial, DateTime? xDFinal)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Fidelidade";
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CO.CONUMDOC AS numDoc, ");
                sb.AppendLine("CO.CODTVCTO AS dVenc, ");
                sb.AppendLine("CO.CODTDCTO AS dEmi, ");
                sb.AppendLine("CO.COVALOR AS vRestante, ");
                sb.AppendLine("CO.COCOMPLE AS descLanc, ");
                sb.AppendLine("CL.CLNOME AS nome, ");
                sb.AppendLine("EM.EMMULTA AS multa, ");
                sb.AppendLine("EM.EMINDICE AS indice, ");
                sb.AppendLine("(CLCREDITO - CL.CLSALDO) AS saldo ");
                sb.AppendLine("FROM COCADREC AS CO ");
                sb.AppendLine("INNER JOIN CCCLIENT AS CL ");
                // COCADREC links to CCCLIENT through CLCODIGO rather than CLID, and to EMPRESA
                // through EMCODIGO; both sides are cast to NUMERIC so codes stored as text compare
                // by numeric value.
                sb.AppendLine("ON CAST(CO.COCLIENT AS NUMERIC) = CAST(CL.CLCODIGO AS NUMERIC)");
                sb.AppendLine("INNER JOIN EMPRESA AS EM ");
                sb.AppendLine("ON CAST(CO.COEMPRES AS NUMERIC) = CAST(EM.EMCODIGO AS NUMERIC) ");
                sb.AppendLine("WHERE CL.CLID = " + xIdCliente.ToString());

                // The due-date filter depends on which bounds are given: only a final date gives
                // an upper bound, only an initial date a lower bound, and both give a BETWEEN
                // range. The one-sided cases compare the date as MM/dd/yyyy text.
                if (xDInicial == null)
                {
                    sb.AppendLine("AND CAST(CO.CODTVCTO AS VARCHAR(10)) <= '" + Converte.CDate(xDFinal, false).ToString("MM/dd/yyyy") + "'"); 
                }
                else if (xDFinal == null)
                {
                    sb.AppendLine("AND CAST(CO.CODTVCTO AS VARCHAR(10)) >= '" + Converte.CDate(xDInicial, false).ToString("MM/dd/yyyy") + "'");
                }
                else
                {
                    // Adding 23:59:59 to a midnight final date, such as 01/31 00:00:00, makes the
                    // range end at 01/31 23:59:59, so due dates at any time on the last day are
                    // included.
                    sb.AppendLine("AND CO.CODTVCTO BETWEEN CTOT('" + Converte.CDate(xDInicial, false).ToString("MM/dd/yyyy HH:mm:ss") + "') AND CTOT('" + Converte.CDate(xDFinal, false).AddHours(23).AddMinutes(59).AddSeconds(59).ToString("MM/dd/yyyy HH:mm:ss") + "') ");
                }

                // Only status ABE is listed; Registro_AtualizarPagamentoContas sets settled
                // receivables to PAG, which removes them from this list.
                sb.AppendLine("AND CO.COSTATUS = 'ABE' ");

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return null;
                }

                return dt;
            }
            catch(Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }   
        }

        /// <summary>
        /// Returns CLCODIGO as an int for the customer matching xDoc, or 0 with RetNumero 1 on
        /// failure or no match; callers must check RetNumero, since 0 alone does not tell failure
        /// from a stored code of 0.
        /// </summary>
        int Registro_RetornaCodigoCliente(string xDoc)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Cliente";
                    return 0;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CLCODIGO AS cl_codigo ");
                sb.AppendLine("FROM CCCLIENT ");
                
                if (xDoc.Length == 11)
                {
                    sb.AppendLine("WHERE CAST(CLCPF AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }
                else
                {
                    sb.AppendLine("WHERE CAST(CLCGC AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return 0;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Cliente não cadastrado";
                    return 0;
                }

                // Only the first row is read if several customers share the same document.
                return Converte.CInt(dt.Rows[0]["cl_codigo"]);
            }
            catch(Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Overload that also returns CLID, name and available balance through out parameters, with
        /// the trimmed CLCODIGO text as its result. Failures give an empty string with RetNumero 1
        /// and leave the outs at zero or empty.
        /// </summary>
        string Registro_RetornaCodigoCliente(string xDoc, out int xIdCliente, out string xNome, out decimal xSaldo)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // The outs are assigned before the try so every early return and the catch leave them
            // defined.
            xIdCliente = 0;
            xNome = string.Empty;
            xSaldo = 0;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;

                // With clDatabase.Posto equal to 1, xDoc is treated as a plate and replaced by the
                // customer document stored on CAMINHAO before the CCCLIENT lookup; an empty result
                // stops here.
                if(clDatabase.Posto == 1)
                {
                    xDoc = Registro_RetornaDocumentoClientePosto(xDoc);

                    if(string.IsNullOrEmpty(xDoc))
                    {
                        RetNumero = 1;
                        RetTexto = "Não foi possivel localizar o Cliente vinculado ao veículo";
                        return string.Empty;
                    }
                }

                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Cliente";
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CLID AS cl_id,");
                sb.AppendLine("CLCODIGO AS cl_codigo,");
                sb.AppendLine("CLNOME AS cl_nome, ");
                sb.AppendLine("CLSALDO AS cl_saldo, ");
                sb.AppendLine("CLCREDITO AS cl_credito ");
                sb.AppendLine("FROM CCCLIENT ");

                if (xDoc.Length == 11)
                {
                    sb.AppendLine("WHERE CAST(CLCPF AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }
                else
                {
                    sb.AppendLine("WHERE CAST(CLCGC AS NUMERIC) = " + Converte.CStringNumeros(xDoc));
                }

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return string.Empty;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Cliente não cadastrado";
                    return string.Empty;
                }


                xIdCliente = Converte.CInt(dt.Rows[0]["cl_id"]);
                xNome = Converte.CString(dt.Rows[0]["cl_nome"]);
                // Available balance is limit minus used amount. Periods are turned into commas
                // before conversion, so a limit read as 1000.00 and a used amount of 250.50 give
                // 749.50.
                xSaldo = Converte.CDecimal(dt.Rows[0]["cl_credito"].ToString().Replace(".", ","), 2) - Converte.CDecimal(dt.Rows[0]["cl_saldo"].ToString().Replace(".", ","), 2);

                return Converte.CString(dt.Rows[0]["cl_codigo"]).Trim();

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return string.Empty;
            }
        }

        //Buscar Documento
        string Registro_RetornaDocumentoClientePosto(string xDoc)
        {
            // Resolves a plate to the customer document on CAMINHAO, trimming the stored plate and
            // upper-casing the input. It does not reset the status pair on entry, so on success it
            // leaves whatever the caller had set.
            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Cliente";
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CMCGC AS cl_doc");
                sb.AppendLine("FROM CAMINHAO ");
                sb.AppendLine("WHERE ALLTRIM(CMCODIGO) = '"+ xDoc.ToUpper().Replace("'", "") +"'");

                DataTable dt = ole.OleDataTable(sb.ToString());

                // A failed query and a missing row are handled alike; RetTexto takes the
                // connection's message in both cases.
                if (dt == null || dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = ole.RetTexto;
                    return string.Empty;
                }

                // The stored CMCGC goes through Converte.CStringNumeros, the same treatment the
                // document lookups apply to xDoc.
                return Converte.CStringNumeros(dt.Rows[0]["cl_doc"].ToString());

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return string.Empty;
            }

        }

        /// <summary>
        /// Adds the requested value to the customer's used amount and writes the sum back,
        /// returning what remains of the limit in xSaldoDisp. Example: limit 1000, used 300 and a
        /// request of 50.00, read as 50,00 after the period swap, give a new used amount of 350 and
        /// xSaldoDisp 650.
        /// </summary>
        public void Registro_CalculaAtualizaSaldoCliente(String xVSolicitado, String xDoc, int xIdCliente, out decimal xSaldoDisp)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            xSaldoDisp = 0;

            try
            {
                //Consulta saldo do cliente
                DataTable xCliente = Registro_ConsultaLiberacaoCliente(xDoc);

                // If the lookup finds no customer, xCliente is null and the row access here
                // throws, so the catch reports the exception text. The lookup goes by document
                // while the update targets CLID xIdCliente, so both must name the same customer.
                decimal xSaldoCalc = Converte.CDecimal(xCliente.Rows[0]["cl_saldo"], 2) + Converte.CDecimal(xVSolicitado.Replace(".",","), 2);

                xSaldoDisp = Converte.CDecimal(xCliente.Rows[0]["cl_credito"], 2) - xSaldoCalc;

                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Atualiza Saldo Cliente";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                // The new total is computed in memory from the value just read and written back as
                // an absolute value, with STRTRAN fixing a comma separator.
                sb.AppendLine("UPDATE CCCLIENT SET CLSALDO = CAST(STRTRAN('" + xSaldoCalc.ToString() + "', ',','.') AS NUMERIC) WHERE CLID = " + xIdCliente.ToString());
                ole.ExecutaSqlOledb(sb.ToString());
                if(ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel atualizar o saldo do cliente no retaguarda";
                    return;
                }

            }
            catch(Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Checks that a plate exists on CAMINHAO with CMLIBERA set to S in any case, and returns
        /// the linked customer's CLID, CMCGC passed through Converte.CStringNumeros, and name. The
        /// lookup's own message is replaced by a generic one when it returns null.
        /// </summary>
        public bool Registro_VerificaLiberacaoVeiculo(string xPlaca, out int xIdCliente, out string xDocCliente, out string xNome)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            xIdCliente = 0;
            xDocCliente = string.Empty;
            xNome = string.Empty;

            try
            {
                DataTable dt = Registro_ConsultaLiberacaoVeiculo(xPlaca);

                if (dt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Veículo não liberado para abastecimento";
                    return false;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Veículo ou Cliente não cadastrados para abastecimento!";
                    return false;
                }
                // Any other flag, including a blank one, rejects the vehicle and leaves the outs
                // empty.
                if (!Converte.CString(dt.Rows[0]["cam_liberado"]).ToUpper().Equals("S"))
                {
                    RetNumero = 1;
                    RetTexto = "Veículo não liberado para abastecimento!";
                    return false;
                }

                xIdCliente = Converte.CInt(dt.Rows[0]["cl_id"]);
                xDocCliente = Converte.CStringNumeros(dt.Rows[0]["cl_doc"].ToString());
                xNome = Converte.CString(dt.Rows[0]["cl_nome"]);

                return true;
            }
            catch(Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Confirms the document belongs to a customer and, when a value is given and
        /// clDatabase.ConsultaSaldoCliente is on, that it fits CLCREDITO minus CLSALDO. Example:
        /// limit 500 and used 450 leave 50; a request of 60.00 is refused, while 50.00 passes
        /// because only a larger value fails. With no value or the setting off, any registered
        /// customer passes.
        /// </summary>
        public bool Registro_VerificaLiberacaoCliente(string xDoc, string xValSolicitado, out int xIdCliente, out string xDocCliente, out string xNome)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            xIdCliente = 0;
            xDocCliente = string.Empty;
            xNome = string.Empty;

            try
            {
                DataTable dt = Registro_ConsultaLiberacaoCliente(xDoc);

                if (dt == null || dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Cliente não encontrado!";
                    return false;
                }

                if (!String.IsNullOrEmpty(xValSolicitado))
                {
               
                    decimal xSaldo = Converte.CDecimal(dt.Rows[0]["cl_credito"], 2) - Converte.CDecimal(dt.Rows[0]["cl_saldo"], 2);
                    decimal xValor = Converte.CDecimal(xValSolicitado.Replace(".", ","), 2);

                    if (clDatabase.ConsultaSaldoCliente)
                    {
                        // A negative balance is refused even for a zero request; the next test
                        // refuses requests above a non-negative balance.
                        if (xSaldo < 0)
                        {
                            RetNumero = 1;
                            RetTexto = "Cliente não possue saldo disponível !";
                            return false;
                        }
                        if (xValor > xSaldo)
                        {
                            RetNumero = 1;
                            RetTexto = "Cliente não possue saldo disponível !";
                            return false;
                        }
                    }
                }

                xIdCliente = Converte.CInt(dt.Rows[0]["cl_id"]);
                // The document is echoed exactly as received, while the vehicle path returns CMCGC
                // passed through Converte.CStringNumeros.
                xDocCliente = xDoc;
                xNome = Converte.CString(dt.Rows[0]["cl_nome"]);

                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds the customer receipt text from an authorization XML, padding lines to xColunas
        /// with the Alinhamento helpers. On any exception it returns null with RetNumero 1; on
        /// success it leaves the status pair untouched. The ref parameter is only read.
        /// </summary>
        string Registro_RetornaImpressaoFidelidade(ref XElement xXmlAut, int xColunas)
        {
            try
            {
                String Conteudo = xXmlAut.ToString();

                int Status = Converte.CInt(ZenlenexXml.RetTag(Conteudo, "indstatus"));

                // codaut is read as an integer and printed with six digits, so 28 becomes 000028.
                String CodAutorizacao = Converte.CInt(ZenlenexXml.RetTag(Conteudo, "codaut")).ToString("000000");
                String Cartao = ZenlenexXml.RetTag(Conteudo, "numcartao");
                // All commas are removed and the period then becomes the decimal comma, so a
                // vsolicitado of 1,234.50 becomes 1234,50 before formatting with two places.
                String Valor = (Converte.CStringDecimal(ZenlenexXml.RetTag(Conteudo, "vsolicitado").Replace(",", "").Replace(".", ","), 2));
                String Odometro = ZenlenexXml.RetTag(Conteudo, "odometro");
                String infAdic = ZenlenexXml.RetTag(Conteudo, "infadic");
                String IdTEF = ZenlenexXml.RetTag(Conteudo, "idtef");
                String MotEstorno = ZenlenexXml.RetTag(Conteudo, "motestorno");
                DateTime dSolicitacao = Converte.CDate(ZenlenexXml.RetTag(Conteudo, "dsolicitacao"), false);

                StringBuilder impressao = new StringBuilder();

                // Sections are wrapped in embedded tags such as <cond>, <n> and <grande>, which
                // stay in the returned text as written.
                impressao.Append("<cond><n>");
                impressao.AppendLine(Alinhamento.AlinhaCentro("PROGRAMA DE FIDELIDADE BRAVELO", " ", xColunas));
                impressao.Append("</cond></n><grande>");
                // indstatus 0 titles the receipt AUTORIZACAO and 1 ESTORNO; any other status
                // prints no title line.
                if (Status == 0)
                {
                    impressao.AppendLine("AUTORIZACAO");
                }
                else if (Status == 1)
                {
                    impressao.AppendLine("ESTORNO");
                }

                impressao.Append("</grande><cond>");
                impressao.AppendLine(Alinhamento.AlinhaCentro("Transação realizada às " + dSolicitacao.ToString("dd/MM/yyyy HH:mm:ss"), " ", xColunas));
                impressao.AppendLine();
                impressao.AppendLine("<n>"+Alinhamento.AlinhaCentro("Dados do Autorizador", " ", xColunas));
                impressao.Append("</n>");
                impressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xColunas));
                // The {0} and {1} placeholders stay literally in the text; this method does not
                // fill them.
                impressao.AppendLine("{0}");
                impressao.AppendLine("{1}");
                impressao.AppendLine("</n>");
                impressao.AppendLine("<n>" + Alinhamento.AlinhaCentro("Dados da Transacao", " ", xColunas));
                impressao.Append("</n>");
                impressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xColunas));
                impressao.AppendLine(Alinhamento.AlinhaEsquerda("TRANSACAO: " + IdTEF, " ", xColunas));
                impressao.AppendLine(Alinhamento.AlinhaEsquerda("AUTORIZACAO: " + CodAutorizacao, " ", xColunas));

                // Card, odometer and additional information appear only when status is 0. The
                // odometer line is skipped when it converts to zero or less and is otherwise
                // printed without decimals.
                if (Status == 0)
                {
                    impressao.AppendLine();
                    impressao.AppendLine(Alinhamento.AlinhaEsquerda("CARTAO: " + Cartao, " ", xColunas));
                    
                    if (Converte.CDecimal(Odometro, 2) > 0)
                    {
                        impressao.AppendLine(Alinhamento.AlinhaEsquerda("ODOMETRO: " + Converte.CDecimal(Odometro, 2).ToString("F0"), " ", xColunas));
                    }

                    if (Converte.CString(infAdic).Length > 0)
                    {
                        impressao.AppendLine(Alinhamento.AlinhamentoMultiLinhas(Alinhamento.Orientacao.Esquerda, "INFORMACAO: " + infAdic, xColunas, " "));
                    }
                }

                impressao.AppendLine(Alinhamento.AlinhaEsquerda("VALOR: R$ " + Valor, " ", xColunas));

                // The reason line appears whenever motestorno holds non-blank text, whatever the
                // status.
                if (!string.IsNullOrWhiteSpace(MotEstorno))
                {
                    impressao.AppendLine(Alinhamento.AlinhamentoMultiLinhas(Alinhamento.Orientacao.Esquerda, "MOTIVO: " + MotEstorno, xColunas, " "));
                }

                impressao.AppendLine(Alinhamento.AlinhaCentro("-", "-", xColunas));
                impressao.AppendLine(Alinhamento.AlinhaCentro("VIA EXCLUSIVA DO CLIENTE", " ", xColunas));
                impressao.AppendLine();

                return impressao.ToString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Processes an authorization request through Registro_ArqFidelidade and pairs the result
        /// with its receipt; on any exception it returns null with RetNumero 1 and the exception
        /// text.
        /// </summary>
        public XElement Registro_ProcessarFidelidade(string xSenha, XElement xArqXml, int xColunasComprovante)
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                Guid? xId = null;
                string xMsg = string.Empty;

                //Processa arquivo de autorização fidelidade
                XElement autorizacao = null;
                autorizacao = Registro_ArqFidelidade(xSenha, xArqXml);

                RetTexto = xMsg;
                if (xId == null || autorizacao == null)
                {
                    throw new Exception(xMsg);
                }

                // The reply nests the authorization element first and then retImpressao, whose
                // receipt text is built from that same element.
                XElement ret = new XElement("retProcessarFidelidade");
                ret.Add(autorizacao);

                string impressao = Registro_RetornaImpressaoFidelidade(ref autorizacao, xColunasComprovante);
                ret.Add(new XElement("retImpressao", impressao));

                return ret;
            }

            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Resets the status pair and returns a new, empty retProcessarFidelidade element.
        /// </summary>
        public XElement Registro_ArqFidelidade(string xSenha, XElement xArqXml)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {

                return new XElement("retProcessarFidelidade"); ;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds the approval reply for a credit sale: a root element with transaction data and
        /// fixed values, plus retImpressao with an endorsement receipt. That receipt is produced
        /// only when clDatabase.Posto is 1 and endossoMotorista is true; otherwise retImpressao is
        /// empty.
        /// </summary>
        public XElement Registro_RetornaProcessarFidelidade(Guid? xIdTef, String xVSolicitado, String xNumCartao, String xOdometro, String xInfAdic, 
            int xIdCliente, String xDocCliente, String xNomeCliente, DateTime? xDInicial, DateTime? xDFinal, bool endossoMotorista, Decimal xSaldoDisp)
        {
            try
            {
                StringBuilder impEndosso = new StringBuilder();
                if (clDatabase.Posto == 1)
                {
                    if (endossoMotorista)
                    {
                        impEndosso.AppendLine("<cond>");
                        impEndosso.AppendLine("PROGRAMA DE FIDELIDADE BRAVELO");
                        impEndosso.AppendLine("AUTORIZACAO");
                        impEndosso.AppendLine("Transação realizada às " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH:mm:ss"));
                        impEndosso.AppendLine("id: " + xIdTef);
                        impEndosso.AppendLine("");
                        impEndosso.AppendLine("Dados do Autorizador");
                        impEndosso.AppendLine("---------------------------------------------------------");
                        impEndosso.AppendLine("{0}");
                        impEndosso.AppendLine("{1}");
                        impEndosso.AppendLine("");
                        impEndosso.AppendLine("Dados da Transacao");
                        impEndosso.AppendLine("---------------------------------------------------------");
                        // The card number is printed upper-cased under the Placa label and the
                        // additional information under Motorista.
                        impEndosso.AppendLine("Placa: " + xNumCartao.ToUpper());
                        impEndosso.AppendLine("Odometro: " + xOdometro);
                        impEndosso.AppendLine("Motorista: " + xInfAdic);
                        impEndosso.AppendLine("");
                        impEndosso.AppendLine("VALOR: R$ " + xVSolicitado);
                        impEndosso.AppendLine("");
                        impEndosso.AppendLine("---------------------------------------------------------");
                        impEndosso.AppendLine("VIA EXCLUSIVA DO CLIENTE");
                        impEndosso.AppendLine("");
                        impEndosso.AppendLine("</cond>");
                    }
                }

                // Fixed values are written as constants: indstatus 0, the AUTORIZACAO case of the
                // receipt builder, one instalment in qparc, idestorno 0 with a 1900-01-01
                // destorno, and idusuario 1. dsolicitacao is local time with milliseconds, and
                // saldoDisp carries xSaldoDisp only when Posto is 0.
                return new XElement("retProcessarFidelidade",
                        new XElement("root",
                            new XElement("tparq", "2"),
                            new XElement("idtef", xIdTef),
                            new XElement("codauto", "28"),
                            new XElement("idfaturapag", ""),
                            new XElement("numcartao", xNumCartao),
                            new XElement("nomecartao", ""),
                            new XElement("vsolicitado", xVSolicitado),
                            new XElement("qparc", "1"),
                            new XElement("odometro", xOdometro),
                            new XElement("infadic", xInfAdic),
                            new XElement("indstatus", "0"),
                            new XElement("idestorno", "0"),
                            new XElement("motestorno", ""),
                            new XElement("destorno", "1900-01-01T00:00:00"),
                            new XElement("idusuario", "1"),
                            new XElement("dsolicitacao", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff")),
                            new XElement("idCliente", xIdCliente),
                            new XElement("docCliente", xDocCliente),
                            new XElement("nomeCliente", xNomeCliente),
                            new XElement("utilizaPosto", "0"),
                            (clDatabase.Posto == 0 ? new XElement("saldoDisp", xSaldoDisp) : new XElement("saldoDisp", "")),
                            new XElement("msgoperador", "Transação Aprovada")
                        ),
                        new XElement("retImpressao", impEndosso.ToString())
                ); ;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Settles a list of receivables: it first confirms xValor equals what all of them are
        /// worth today, then marks each one paid and lowers the customer's used amount. Dups are
        /// the children of xXmlDups' dups element, each id Guid turned back into a document number.
        /// The result holds a freshly generated idFinPag.
        /// </summary>
        public XElement Registro_SalvarPagamento(int xIdPag, DateTime xDataPag, string xNumDoc, string xHistorico, decimal xValor, decimal xMulta, decimal xJuros, int xIdEmpresa, int xIdMaster, XElement xXmlDups)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                //verificando renegociacao
                if (!Registro_VerificaRenegociacao(xValor, xIdEmpresa, xXmlDups))
                {
                    return null;
                }

                //Baixando as dups do cliente
                foreach (XElement x in xXmlDups.Element("dups").Elements())
                {
                    Registro_AtualizarPagamentoContas(Registro_Converte_GuidNumDoc(x.Element("id")?.Value), xDataPag, xIdEmpresa, xIdPag, xIdMaster);

                    // Registro_AtualizarPagamentoContas reports only through the status pair, so
                    // it is checked after each call and turned into an exception.
                    if (RetNumero == 1) throw new Exception(RetTexto);
                }

                return new XElement("retSalvarPagamento", new XElement("idFinPag", Guid.NewGuid()));
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Recomputes each listed dup's amount due today, value plus fine and interest, and
        /// requires the exact sum to equal xValor. Example: two dups of 100, ten days late with
        /// fine 2 and index 1, are worth 102.34 each, so only 204.68 passes.
        /// </summary>
        bool Registro_VerificaRenegociacao(decimal xValor, int xIdEmpresa, XElement xXmlDups)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                // A dup whose lookup or calculation fails yields null, and adding null makes the
                // sum null, which never equals xValor, so the check fails with the renegotiation
                // message.
                decimal? valorDups = 0;

                foreach (XElement x in xXmlDups.Element("dups").Elements())
                {
                    // The amount depends on DateTime.Now, so xValor only matches when computed on
                    // the same day with the same formula, as the vRestante of
                    // Registro_RetornaFinDados is.
                    valorDups = valorDups + Registro_RetornaValorConta(Registro_BuscarContaReceber(Registro_Converte_GuidNumDoc(x.Element("id")?.Value), xIdEmpresa));
                }

                if (valorDups != xValor)
                {
                    RetNumero = 1;
                    RetTexto = "Renegociação não disponível";
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Marks one receivable paid: recomputes its amount due, lowers the customer's used amount
        /// by the stored value, then updates COCADREC. The receivable is queried twice, once for
        /// the amount and once for the balance step.
        /// </summary>
        void Registro_AtualizarPagamentoContas(string xNumDoc, DateTime xDataPag, int xIdEmpresa, int xIdPag, int xIdMaster)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                // Registro_RetornaValorConta resets the status pair, so after a failed lookup it
                // is the row access on the null table that throws inside it, leaving RetNumero 1
                // and a null result for the early return.
                decimal? VlPg = Registro_RetornaValorConta(Registro_BuscarContaReceber(xNumDoc, xIdEmpresa));

                if(VlPg == null) return;

                // The balance step runs before the status update, so when it fails the receivable
                // stays open.
                Registro_AtualizarSaldoCliente(Registro_BuscarContaReceber(xNumDoc, xIdEmpresa));

                if(RetNumero == 1) return;

                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Pagamentos";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("UPDATE COCADREC SET ");
                sb.AppendLine("COSTATUS = 'PAG', ");
                // COVALPAG stores the recomputed amount with fine and interest, not COVALOR. The
                // decimal becomes text through concatenation in the current culture, and STRTRAN
                // fixes a comma separator.
                sb.AppendLine("COVALPAG = CAST(STRTRAN('" + VlPg + "', ',','.') AS NUMERIC), ");
                sb.AppendLine("CODTPGTO = CTOD('" + xDataPag.ToString("MM/dd/yyyy") + "'), ");
                // Fields are padded to fixed widths: company 5 becomes '  5', the operator is the
                // constant ' 1', and payment form 3 becomes ' 3'.
                sb.AppendLine("COEMPBAI = '" + Converte.CString(xIdEmpresa).PadLeft(3, ' ') + "', ");
                sb.AppendLine("CODATBAI = CTOD('" + xDataPag.ToString("MM/dd/yyyy") + "'), ");
                sb.AppendLine("COHORBAI = '" + xDataPag.ToString("HH:mm:ss") + "', ");
                sb.AppendLine("COOPEBAI = '" + Converte.CString("1").PadLeft(2, ' ') + "', ");
                sb.AppendLine("COFPPAGO = '" + Converte.CString(xIdPag).PadLeft(2, ' ') + "' ");
                // The receivable is matched by trimmed CONUMDOC and numeric company code, the same
                // key Registro_BuscarContaReceber uses.
                sb.AppendLine("WHERE ALLTRIM(CONUMDOC) = '" + Converte.CString(xNumDoc).Replace("'", "") + "' AND CAST(COEMPRES AS NUMERIC) = " + xIdEmpresa);
                ole.ExecutaSqlOledb(sb.ToString());

                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel atualizar a conta do cliente no retaguarda";
                    return;
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return;
            }

        }

        /// <summary>
        /// Lowers the customer's CLSALDO by the receivable's stored COVALOR, floored at zero,
        /// finding the customer by CLCODIGO from the receivable's cliente column. It does not reset
        /// the status pair on entry and relies on the caller having done so.
        /// </summary>
        void Registro_AtualizarSaldoCliente(DataTable xConta)
        {
            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Pagamentos";
                    return;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CLSALDO AS saldo");
                sb.AppendLine("FROM CCCLIENT");
                sb.AppendLine("WHERE CAST(CLCODIGO AS NUMERIC) = " + Converte.CInt(xConta.Rows[0]["cliente"]));

                DataTable dt = ole.OleDataTable(sb.ToString());

                if(ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel atualizar o saldo do cliente no retaguarda";
                    return;
                }

                // A used amount of zero or less is left as it is and nothing is written.
                if(Converte.CDecimal(dt.Rows[0]["saldo"].ToString().Replace(".", ","), 2) <= 0) return;

                // Example: used 300 and a receivable of 120 leave 180; used 100 and a receivable
                // of 120 leave 0 instead of -20.
                decimal Saldo = Converte.CDecimal(dt.Rows[0]["saldo"].ToString().Replace(".", ","), 2) - Converte.CDecimal(xConta.Rows[0]["valor"].ToString().Replace(".", ","), 2) < 0 ? 0 : Converte.CDecimal(dt.Rows[0]["saldo"].ToString().Replace(".", ","), 2) - Converte.CDecimal(xConta.Rows[0]["valor"].ToString().Replace(".", ","), 2);

                sb = new StringBuilder();
                sb.AppendLine("UPDATE CCCLIENT SET ");
                sb.AppendLine("CLSALDO =  CAST(STRTRAN('" + Saldo + "', ',','.') AS NUMERIC) ");
                sb.AppendLine("WHERE CAST(CLCODIGO AS NUMERIC) = " + Converte.CInt(xConta.Rows[0]["cliente"]));

                ole.AbreConexaoOledb();
                ole.ExecutaSqlOledb(sb.ToString());

                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel atualizar o saldo do cliente no retaguarda";
                    return;
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Turns the first row of a receivable lookup into its amount due today through
        /// Registro_CalcularMultaMora, using the due date, stored value, company fine and interest
        /// index.
        /// </summary>
        decimal? Registro_RetornaValorConta(DataTable xConta)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                return Registro_CalcularMultaMora(Converte.CDate(xConta.Rows[0]["vcto"], false), Converte.CDecimal(Converte.CString(xConta.Rows[0]["valor"]).Replace(".", ","), 2), Converte.CDecimal(xConta.Rows[0]["multa"], 2), Converte.CDecimal(xConta.Rows[0]["indice"], 2));
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Fetches value, due date, customer code and the company's fine and interest settings for
        /// one receivable. Returns null with RetNumero 1 when the query fails or nothing matches;
        /// several matches come back whole, though callers read only the first row.
        /// </summary>
        DataTable Registro_BuscarContaReceber(string xNumDoc, int xIdEmpresa)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                ConexaoOle ole = new ConexaoOle();
                ole.StringConexao = clDatabase.StringConexao;
                ole.AbreConexaoOledb();
                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Pagamentos";
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT ");
                sb.AppendLine("CO.COVALOR AS valor,");
                sb.AppendLine("CO.CODTVCTO AS vcto,");
                sb.AppendLine("CO.COCLIENT AS cliente,");
                sb.AppendLine("EM.EMMULTA AS multa, ");
                sb.AppendLine("EM.EMINDICE AS indice ");
                sb.AppendLine("FROM COCADREC AS CO");
                sb.AppendLine("INNER JOIN EMPRESA AS EM");
                sb.AppendLine("ON CAST(CO.COEMPRES AS NUMERIC) = CAST(EM.EMCODIGO AS NUMERIC) ");
                sb.AppendLine("WHERE ALLTRIM(CO.CONUMDOC) = '" + Converte.CString(xNumDoc).Replace("'", "") + "' AND CAST(CO.COEMPRES AS NUMERIC) = " + xIdEmpresa);

                DataTable dt = ole.OleDataTable(sb.ToString());

                if (ole.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não foi possivel buscar a conta do cliente no retaguarda";
                    return null;
                }
                if (dt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Não encotramos a conta do cliente no retaguarda";
                    return null;
                }

                return dt;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Builds the pending-items reply: queries open receivables for the customer and shapes
        /// them as XML. A null xIdCliente goes through Converte.CInt, and an empty list counts as a
        /// failure with RetNumero 1.
        /// </summary>
        public XElement Registro_RetornaPendenciaFidelidade(int? xIdCliente, string xDocumento, string xNumCartao, DateTime? xDInicial, DateTime? xDFinal)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                DataTable dados = Registro_ConsultaPendenciaFidelidade(Converte.CInt(xIdCliente), xDInicial, xDFinal);

                if (dados == null || dados.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Nenhuma pendência encontrada";
                    return null;
                }

                return Registro_XMLPendenciaFidelidade(dados, Converte.CInt(xIdCliente), xNumCartao);
            }

            catch(Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Fills the header from the first row, name and available balance with commas turned into
        /// periods, and attaches the transaction list. xNumCartao fills both cad_doc and
        /// cad_numCartao, and new XElement(finDados) adds a deep copy of the list.
        /// </summary>
        XElement Registro_XMLPendenciaFidelidade(DataTable dt, int xIdCliente, string xNumCartao)
        {
            // A failure on any row escapes as the generic exception from Registro_RetornaFinDados,
            // which the caller's catch turns into RetNumero 1.
            XElement finDados = Registro_RetornaFinDados(dt);

            return new XElement("retFidelidadePendente",
                new XElement("cad_idCadastro", xIdCliente),
                new XElement("cad_doc", xNumCartao),
                new XElement("cad_xNome", Converte.CString(dt.Rows[0]["nome"])),
                new XElement("cad_saldoAtual", Converte.CString(dt.Rows[0]["saldo"]).Replace(",", ".")),
                new XElement("cad_numCartao", xNumCartao),
                new XElement(finDados)
            );
        }

        /// <summary>
        /// Emits one retFinDados element per open receivable. Lookups such as dr["numdoc"] find the
        /// numDoc alias because DataRow name lookup ignores case. vRestante is the amount due today
        /// with fine and interest, while the R$ figure in descLanc is the stored remaining value.
        /// </summary>
        XElement Registro_RetornaFinDados(DataTable dt)
        {
            try
            {
                XElement elFin = new XElement("cad_transacoes");

                foreach (DataRow dr in dt.Rows)
                {
                    // Registro_SalvarPagamento turns this id back into the document number with
                    // Registro_Converte_GuidNumDoc to find the receivable again.
                    Guid? IdDup = Registro_Converte_NumDocGuid(Converte.CString(dr["numdoc"]));
                    decimal? vlPagar = Registro_CalcularMultaMora(Converte.CDate(dr["dvenc"], false), Converte.CDecimal(Converte.CString(dr["vrestante"]).Replace(".",","),2), Converte.CDecimal(dr["multa"], 2), Converte.CDecimal(dr["indice"], 2));

                    // descLanc joins the trimmed number, the description, |Venc: with the
                    // dd/MM/yyyy due date, and |R$: with the stored value using a period; number
                    // 123 with description X starts as 123X|Venc:.
                    elFin.Add(new XElement("retFinDados",
                    new XAttribute("idFin", IdDup),
                    new XAttribute("numDoc", Converte.CString(dr["numdoc"]).Trim()),
                    new XAttribute("descLanc", $"{Converte.CString(dr["numdoc"]).Trim()}{String.Format("{0}|Venc: ", dr["descLanc"])}{Converte.CDate(dr["dvenc"], false).ToString("dd/MM/yyyy")}|R$: {Converte.CString(Converte.CDecimal(Converte.CString(dr["vrestante"]).Replace(".", ","), 2)).Replace(",", ".")}"),
                    new XAttribute("vRestante", Converte.CString(vlPagar).Replace(",", ".")),
                    new XAttribute("dEmi", Converte.CDate(dr["demi"], false).ToString("yyyy-MM-ddTHH:mm:ss")),
                    new XAttribute("dVenc", Converte.CDate(dr["dvenc"], false).ToString("yyyy-MM-ddTHH:mm:ss"))

                        ));

                }

                return elFin;
            }
            catch(Exception)
            {
                // Any failure in the loop is replaced by this single message, so the original
                // cause does not reach RetTexto.
                throw new Exception("Erro ao montar os arquivo do financeiro");
            }
        }

        /// <summary>
        /// Applies a one-time fine and daily interest to an overdue value. Days late come from
        /// TimeSpan.Days, the whole days between now and the due date, so a value due earlier today
        /// or in the future is returned unchanged.
        /// </summary>
        decimal? Registro_CalcularMultaMora(DateTime xDtVenc, decimal xValor, decimal xMulta, decimal xMora)
        {
            try
            {
                TimeSpan diferenca = (DateTime.Now - xDtVenc);
                int diasAtraso = diferenca.Days;

                decimal valorMora = 0;

                if (diasAtraso <= 0)
                {
                    return xValor;
                }

                if (xMulta > 0)
                {
                    // The fine is added first, so the interest below is computed on the fined
                    // value, at the index divided by 30 for each day.
                    xValor = Converte.CDecimal(xValor * (xMulta / 100), 3) + xValor;
                }

                // Example: 100 due 15 days ago with fine 2 and index 1 becomes 102 after the fine;
                // interest is 102 × 0.01 / 30 × 15 = 0.51, and 102.51 is returned.
                if (xMora > 0)
                {
                    //Calcula a mora
                    valorMora = Converte.CDecimal((xValor * (xMora / 100) / 30) * diasAtraso, 3);
                }

                return Converte.ToDecimal(xValor + valorMora, 2);
            }
            catch (Exception)
            {
                // Any exception yields null, which Registro_VerificaRenegociacao treats as a
                // mismatch.
                return null;
            }
        }

        /// <summary>
        /// Encodes a receivable number such as 123-2 as a Guid: the part after the hyphen fills the
        /// fourth group padded to four characters, and the part before fills the last group padded
        /// to twelve, giving 00000000-0000-0000-0002-000000000123. A number without a hyphen gets
        /// 0000 in the fourth group.
        /// </summary>
        Guid? Registro_Converte_NumDocGuid(string xNumDoc)
        {
            string[] split = xNumDoc.Split('-');
            int idcon = 0;
            string idRen = string.Empty;
            if (split.Length > 1)
            {
                idcon = Converte.CInt(split[0]);
                idRen = Converte.CString(split[1]);
                // A suffix that does not convert to a non-zero integer is passed through
                // Code.Util.CytanexCaracterParaNumerico before padding.
                if (Converte.ToInt(idRen) == 0) { idRen = Code.Util.CytanexCaracterParaNumerico(idRen); }
            }
            else
            {
                idcon = Converte.CInt(split[0]);
                idRen = string.Empty;
            }

            // PadLeft never truncates, so a suffix longer than four characters makes Guid.Parse
            // throw; nothing here catches it, so it reaches the catch in Registro_RetornaFinDados.
            return Guid.Parse($"{"00000000-0000-0000-"}{Converte.CString(idRen).PadLeft(4, '0')}{"-"}{ Converte.CString(idcon).PadLeft(12, '0')}");
        }

        /// <summary>
        /// Reverses Registro_Converte_NumDocGuid: it skips the first 19 characters, the three
        /// leading groups with their hyphens, and splits the rest into the suffix group and the
        /// number group. 00000000-0000-0000-0002-000000000123 gives 123-2, and a 0000 suffix gives
        /// plain 123.
        /// </summary>
        string Registro_Converte_GuidNumDoc(string xIdDup)
        {
            string s;
            try
            {
                string[] str = Converte.CString(xIdDup).Substring(19).Split('-');

                string ref_venda = Converte.CString(Converte.CInt(str[1]));
                // Suffix groups up to 100 are rebuilt by deleting every zero character from the
                // group; larger ones go through CytanexNumericoParaCaracter.
                if (Converte.ToInt(str[0]) <= 100)
                {
                    string letra = Converte.CString(str[0].Replace("0", "")).ToUpper();
                    s = string.IsNullOrEmpty(letra) ? ref_venda : $"{ref_venda}{"-"}{letra}";
                }
                else { s = $"{ref_venda}{"-"}{ Converte.ToInt(str[0]).ToString().CytanexNumericoParaCaracter()}"; }
            }catch
            {
                // Any failure, including a null or short id, gives an empty string instead of
                // throwing, which then matches no receivable.
                s = string.Empty;
            }
            return s;
        }
        #endregion
    }
}
