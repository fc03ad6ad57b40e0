/*
 * Turns one TEF transaction into a single-row DataTable, from either of two sources: the lines of
 * a returned file whose fields are marked by numeric tags, or an XML element of "fat_" parameters.
 * Both builders fill the same columns from clUtil.Registro_CriarDataTable, so callers get one row
 * layout whichever source they use. A third method packs transaction fields into a JSON string,
 * and the post method sends a JSON string to the "/tef/salvar" path under the configured base URL.
 * Results and errors are reported through the inherited RetNumero and RetTexto fields, not through
 * return values or exceptions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CalreDor.Classes
{
    /// <summary>
    /// Every method here except the JSON builder sets RetNumero to 0 and RetTexto to empty on
    /// entry. Only Registro_PostArquivos changes them afterwards, so a caller must read them right
    /// after that call to learn how the post went.
    /// </summary>
    public class clTef : Zenlenex_Framework.Util.clPropriedades
    {
        /// <summary>
        /// Retorna a BaseUrl (appSettings UrlTef)
        /// </summary>
        private string BaseUrl => (System.Configuration.ConfigurationManager.AppSettings["UrlTef"] ?? "https://tefapi.example").TrimEnd('/');

        /// <summary>
        /// Registro da planilha do Tef
        /// </summary>
        /// <param name="lines">Linhas do arquivo de retorno</param>
        /// <param name="xIdTef">Id do Tef</param>
        /// <param name="xIdFaturaPag">Fatura Pagamento</param>
        /// <param name="xIdLoja">Empresa</param>
        /// <param name="xDocumento">Documento</param>
        /// <returns></returns>
        public DataTable Registro_TratarArqRetornoTef(string[] lines, Guid? xIdTef, Guid? xIdFaturaPag, int xIdLoja, string xDocumento)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            // Every column assigned below must exist in this table, because the DataRow indexer
            // throws ArgumentException for an unknown column name.
            DataTable dtArquivo = clUtil.Registro_CriarDataTable();

            DataRow linha = dtArquivo.NewRow();

            // When a nullable Guid has no value, ToString returns an empty string, so IDTEF and
            // IDPAG hold "" rather than null.
            linha["IDTEF"] = xIdTef.ToString();
            linha["IDPAG"] = xIdFaturaPag.ToString();
            // Pads with spaces to at least three characters, so store 7 becomes "  7"; longer
            // numbers are left as they are.
            linha["EMPRESA"] = xIdLoja.ToString().PadLeft(3);
            linha["DOCUMENTO"] = xDocumento;
            // The register number comes from a database lookup of the payment for this store and
            // payment id, not from the file.
            linha["NUMCAIXA"] = Zenlenex_Framework.Util.Converte.ToInt(new clDatabase().Consulta_FaturaPag(xIdLoja, xIdFaturaPag).NumeroCaixa);

            // A line with no known tag is skipped, and each line fills at most one field, the
            // first tag in the chain it contains. Contains matches the tag anywhere in the line.
            // If a tag appears twice, the later line overwrites the earlier value. With an empty
            // array, only the five fields set above are filled.
            foreach (string line in lines)
            {
                // HEADER
                if (line.Contains("000-000"))
                {
                    linha["HEADER"] = clUtil.Tratar_StringTef(line);
                }
                // ID
                else if (line.Contains("001-000"))
                {
                    linha["ID"] = clUtil.Tratar_StringTef(line);
                }
                // DOCFIS
                else if (line.Contains("002-000"))
                {
                    linha["DOCFISC"] = clUtil.Tratar_StringTef(line);
                }
                else if (line.Contains("003-000"))
                {
                    //VALOR TOTAL
                    linha["VALTOT"] = clUtil.Tratar_ValoresTef(clUtil.Tratar_StringTef(line));
                }
                else if (line.Contains("004-00"))
                {
                    //MOEDAS
                    if (Zenlenex_Framework.Util.Converte.CInt(clUtil.Tratar_StringTef(line)) == 0)
                    {
                        // A currency code of zero maps to "REAL"; any other number maps to
                        // "DOLAR".
                        linha["MOEDA"] = "REAL";
                    }
                    else
                    {
                        linha["MOEDA"] = "DOLAR";
                    }
                }
                else if (line.Contains("006-000"))
                {
                    //F - PF / J - PJ
                    if (clUtil.Tratar_StringTef(line).Trim().Equals("F"))
                    {
                        // Only an exact "F" after trimming gives "PF"; any other text, including
                        // empty, gives "PJ".
                        linha["TPPESSOA"] = "PF";
                    }
                    else
                    {
                        linha["TPPESSOA"] = "PJ";
                    }
                }
                // CPF_CNPJ
                else if (line.Contains("007-000"))
                {
                    linha["DOCPESSOA"] = clUtil.Tratar_StringTef(line).Trim();
                }
                // Status_Transacao
                else if (line.Contains("009-000"))
                {
                    // The raw status text is stored trimmed, and the same value decides the
                    // description on the next lines: zero gives "APROVADA", anything else gives
                    // "NEGADA".
                    linha["STATRANS"] = clUtil.Tratar_StringTef(line).Trim();

                    if (Zenlenex_Framework.Util.Converte.CInt(clUtil.Tratar_StringTef(line)) == 0)
                    {
                        linha["DESCSTA"] = "APROVADA";
                    }
                    else
                    {
                        linha["DESCSTA"] = "NEGADA";
                    }
                }
                // NomeRede
                else if (line.Contains("010-000"))
                {
                    linha["NMREDE"] = clUtil.Tratar_StringTef(line).ToUpper();
                }
                // TipoTransacao
                else if (line.Contains("011-000"))
                {
                    linha["TPTRANS"] = clUtil.Tratar_StringTef(line);
                    linha["DESCTRANS"] = clUtil.Tratar_TipoTransacao(clUtil.Tratar_StringTef(line));
                }
                // NsuHost
                else if (line.Contains("012-000"))
                {
                    // Left-pads the NSU with zeros to 12 characters, for example "4821" becomes
                    // "000000004821"; a longer value is not cut.
                    linha["NRNSU"] = clUtil.Tratar_StringTef(line).PadLeft(12, '0');
                }
                // CodigoAutorizacao
                else if (line.Contains("013-000"))
                {
                    // Stored as an integer, so leading zeros in the authorization code are
                    // dropped: "000123" becomes 123.
                    linha["CODAUT"] = Zenlenex_Framework.Util.Converte.CInt(clUtil.Tratar_StringTef(line));
                }
                // Tipo Parcelamento
                else if (line.Contains("017-000"))
                {
                    int iTpParce = Zenlenex_Framework.Util.Converte.CInt(clUtil.Tratar_StringTef(line));
                    linha["TPPARCE"] = iTpParce;

                    // A value of 1 is labelled "ADMIN"; every other value, including 0 from an
                    // empty field, is labelled "ESTAB".
                    if (iTpParce == 1)
                    {
                        linha["DESCPARCE"] = "ADMIN";
                    }
                    else
                    {
                        linha["DESCPARCE"] = "ESTAB";
                    }

                }
                //Quantidade de parcelas 
                else if (line.Contains("018-000"))
                {
                    int iQntParce = Zenlenex_Framework.Util.Converte.CInt(clUtil.Tratar_StringTef(line));
                    linha["QNTPARCE"] = iQntParce;
                }
                // Data
                else if (line.Contains("022-000"))
                {
                    linha["DTTRANS"] = clUtil.Tratar_DataTransacaoTef(clUtil.Tratar_StringTef(line));
                }
                // Hora
                else if (line.Contains("023-000"))
                {
                    linha["HRTRANS"] = clUtil.Tratar_HoraTransacaoTef(clUtil.Tratar_StringTef(line));
                }
                // NsuOriginalCancelamento
                else if (line.Contains("025-000"))
                {
                    linha["NRNSUCAN"] = clUtil.Tratar_StringTef(line);
                }
                // RetTxt
                else if (line.Contains("030-000"))
                {
                    linha["RETTXT"] = clUtil.Tratar_StringTef(line);
                }
                // NmAdmin
                else if (line.Contains("040-000"))
                {
                    linha["NMADMIN"] = clUtil.Tratar_StringTef(line);
                }

            }

            // The row is added only once, after all lines are read, so the table always has
            // exactly one row.
            dtArquivo.Rows.Add(linha);

            return dtArquivo;
        }

        /// <summary>
        /// Registro da planilha do Tef baseada no retorno PPL
        /// </summary>
        /// <param name="xIdEmpresa">Empresa</param>
        /// <param name="xDocumento">LojaOrdemCupom</param>
        /// <param name="xParametros"></param>        
        /// <returns></returns>
        public DataTable Registro_TratarXmlParametros(int xIdEmpresa, string xDocumento, XElement xParametros)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            DataTable dtArquivo = clUtil.Registro_CriarDataTable();

            DataRow linha = dtArquivo.NewRow();

            // Each field is taken from a child element of xParametros; when that element is
            // missing, the column gets null instead of throwing.
            linha["IDTEF"] = xParametros.Element("fat_idFaturaTef") == null ? (Guid?)null : Zenlenex_Framework.Util.Converte.ToGuid(xParametros.Element("fat_idFaturaTef").Value);
            linha["IDPAG"] = xParametros.Element("fat_idFaturaPag") == null ? null : Zenlenex_Framework.Util.Converte.ToGuid(xParametros.Element("fat_idFaturaPag").Value).ToString();
            linha["EMPRESA"] = xIdEmpresa.ToString().PadLeft(3);
            linha["DOCUMENTO"] = xDocumento;
            // The same payment lookup as in the file-based method; with no "fat_idFaturaPag"
            // element, the lookup is made with a null id.
            linha["NUMCAIXA"] = Zenlenex_Framework.Util.Converte.ToInt(new clDatabase().Consulta_FaturaPag(xIdEmpresa, xParametros.Element("fat_idFaturaPag") == null ? (Guid?)null : Zenlenex_Framework.Util.Converte.ToGuid(xParametros.Element("fat_idFaturaPag").Value)).NumeroCaixa);

            // This source carries no header, status or instalment data, so fixed values are
            // written: header "CRT", an approved status of "0", currency "REAL", and instalment
            // type 0 with "ADMIN".
            linha["HEADER"] = "CRT";
            linha["ID"] = xParametros.Element("fat_idTef")?.Value;
            linha["DOCFISC"] = string.Empty;
            // The total is taken from the payment record's amount and converted with 2 decimal
            // places. This is a second, separate call to Consulta_FaturaPag with the same
            // arguments as the register lookup.
            linha["VALTOT"] = Zenlenex_Framework.Util.Converte.ToDecimal(new clDatabase().Consulta_FaturaPag(xIdEmpresa, xParametros.Element("fat_idFaturaPag") == null ? (Guid?)null : Zenlenex_Framework.Util.Converte.ToGuid(xParametros.Element("fat_idFaturaPag").Value)).ValorPagamento, 2);
            linha["MOEDA"] = "REAL";
            linha["TPPESSOA"] = string.Empty;
            linha["DOCPESSOA"] = string.Empty;
            linha["STATRANS"] = "0";
            linha["DESCSTA"] = "APROVADA";
            linha["NMREDE"] = xParametros.Element("fat_rede")?.Value;
            linha["TPTRANS"] = xParametros.Element("fat_tpTransacao")?.Value;
            linha["DESCTRANS"] = xParametros.Element("fat_bandeira")?.Value;
            linha["NRNSU"] = xParametros.Element("fat_codNSU")?.Value;
            linha["CODAUT"] = xParametros.Element("fat_codAut") == null ? (int?)null : Zenlenex_Framework.Util.Converte.ToInt(xParametros.Element("fat_codAut").Value);
            linha["TPPARCE"] = 0;
            linha["DESCPARCE"] = "ADMIN";
            linha["QNTPARCE"] = 0;
            // Date and time both come from the one "fat_dRetorno" value: month-first date, then
            // 24-hour time. In a custom format the "/" is replaced by the current culture's date
            // separator.
            linha["DTTRANS"] = xParametros.Element("fat_dRetorno") == null ? null : Zenlenex_Framework.Util.Converte.ToDate(xParametros.Element("fat_dRetorno").Value).ToString("MM/dd/yyyy");
            linha["HRTRANS"] = xParametros.Element("fat_dRetorno") == null ? null : Zenlenex_Framework.Util.Converte.ToDate(xParametros.Element("fat_dRetorno").Value).ToString("HH:mm:ss");
            // The cancellation NSU is filled only when "fat_tpComando" is present and equals 1,
            // and it reuses "fat_codNSU"; otherwise it is empty.
            linha["NRNSUCAN"] = (xParametros.Element("fat_tpComando") != null && Zenlenex_Framework.Util.Converte.ToInt(xParametros.Element("fat_tpComando").Value) == 1 ? xParametros.Element("fat_codNSU")?.Value : string.Empty);
            linha["RETTXT"] = string.Empty;
            linha["NMADMIN"] = string.Empty;

            dtArquivo.Rows.Add(linha);

            return dtArquivo;
        }


        /// <summary>
        /// Registro do arquivo Json para realizar a conciliação do Tef
        /// </summary>    
        /// <param name="xDocumento"></param>
        /// <param name="xIdTefPdv"></param>
        /// <param name="xIdTef"></param>
        /// <param name="xNrNSU"></param>
        /// <param name="xAdmin"></param>
        /// <param name="xRede"></param>
        /// <param name="xMoeda"></param>
        /// <param name="xTpTrans"></param>
        /// <param name="xStatusTrans"></param>
        /// <param name="xDescTrans"></param>
        /// <param name="xCodAut"></param>
        /// <param name="xDHTrans"></param>
        /// <param name="xValorTotal"></param>
        /// <param name="xNrNSUCanc"></param>
        /// <returns></returns>
        public string Registro_RetornaArquivoJson(string xDocumento, Guid? xIdTefPdv, long? xIdTef, string xNrNSU, string xAdmin,
                                                                                     string xRede, string xMoeda, string xTpTrans,
                                                                                     string xStatusTrans, string xDescTrans, int? xCodAut,
                                                                                     DateTime? xDHTrans, decimal? xValorTotal, string xNrNSUCanc)
        {
            // Null nullable arguments become JSON nulls. A null xDHTrans, however, goes through
            // Convert.ToDateTime and becomes DateTime.MinValue, so "dhtrans" reads "0001-01-01
            // 00:00:00" instead of null.
            JObject json = new JObject
            {
                { "documento", xDocumento },
                { "idtefpdv", xIdTefPdv },
                { "idtef", xIdTef },
                { "nrnsu", xNrNSU },
                { "admin", xAdmin },
                { "rede", xRede },
                { "moeda", xMoeda },
                { "tptrans", xTpTrans },
                { "statustrans", xStatusTrans },
                { "desctrans", xDescTrans },
                { "codaut", xCodAut },
                { "dhtrans", Convert.ToDateTime(xDHTrans).ToString("yyyy-MM-dd HH:mm:ss") },
                { "valortotal", xValorTotal },
                { "nsucanc", xNrNSUCanc }
            };

            // JObject.ToString writes indented JSON; the post method below sends whatever string
            // it is given.
            return json.ToString();
        }

        #region POST

        /// <summary>
        /// Metodo para fazer a requisição do Post na Bind
        /// </summary>
        /// <param name="xArquivo"></param>
        public void Registro_PostArquivos(string xArquivo)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            // Appended to BaseUrl, which has no trailing slash.
            string sMetodo = "/tef/salvar";

            try
            {
                //Criando Client do Http
                using (HttpClient client = new HttpClient())
                {

                    //Criando o POST
                    using (var request = new HttpRequestMessage(HttpMethod.Post, BaseUrl + sMetodo))
                    {
                        //Definindo o Header ( Usado para identificar tipo de conteúdo )
                        request.Headers.TryAddWithoutValidation("Accept", "application/json");

                        //Definindo o parametro e definindo como Json
                        request.Content = new StringContent(xArquivo, Encoding.UTF8, "application/json");

                        //Fazendo o envio do POST
                        var response = client.SendAsync(request).Result;

                        //Validando se fez um envio com sucesso - Caso falso exibe mensagem de Erro
                        if (response.IsSuccessStatusCode)
                        {
                            // On a 2xx status, RetNumero stays 0 and RetTexto holds the response
                            // body. The call blocks on .Result, so the calling thread waits for
                            // the whole request.
                            base.RetNumero = 0;
                            base.RetTexto = response.Content.ReadAsStringAsync().Result;
                        }
                        else
                        {
                            // On a non-2xx status, RetNumero becomes 1 and RetTexto holds the
                            // server's body. No log entry is written in this case.
                            base.RetNumero = 1;
                            base.RetTexto = response.Content.ReadAsStringAsync().Result;
                        }
                    }


                }

            }
            catch (Exception ex)
            {
                // Connection errors and other exceptions end here. The message goes to RetTexto,
                // and the full exception is written, together with the JSON that was sent, to the
                // daily "ConciliacaoTef" log.
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
                Zenlenex_Framework.Util.Log.SalvarLogDia("ConciliacaoTef", string.Format("Arquivo: {0}, Erro: {1}", xArquivo, ex));
            }
        }

        #endregion

    }
}
