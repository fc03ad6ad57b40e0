/*
 * Builds a JSON record for a fiscal document and posts JSON to the fiscal repository API. Outcomes
 * are reported through RetNumero and RetTexto inherited from clPropriedades rather than by
 * throwing. Registro_RetornaArquivoJson derives the movement month from the file name and
 * Base64-encodes the content, and Registro_PostArquivos sends the JSON to BaseUrl plus
 * /arquivos/salvar.
 */
using Newtonsoft.Json.Linq;
using Zenlenex_Framework.Util;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace CalreDor.Classes
{
    public class clRepositorioFiscal : clPropriedades
    {
        /// <summary>
        /// Trailing slashes are trimmed so that appending a route that starts with '/' gives no
        /// double slash.
        /// </summary>
        private string BaseUrl { get => (System.Configuration.ConfigurationManager.AppSettings["UrlRepositorioFiscal"] ?? "https://api-fiscal.example").TrimEnd('/'); }

        public string Registro_RetornaArquivoJson(string xDocumento, int? xIdCaixa, int? xTpDoc, string xName, string xArq)
        {
            dynamic vJson = new JObject();
            vJson.documento = xDocumento;
            vJson.caixa = xIdCaixa.ToString();
            vJson.data = Registro_TratarDataMov(xName);
            vJson.tpdoc = xTpDoc;
            // The name is uppercased before -CANCEL is removed, so the suffix is stripped whatever
            // its letter case.
            vJson.chave = xName.ToUpper().Replace("-CANCEL", string.Empty);
            vJson.arquivo = Convert.ToBase64String(Encoding.UTF8.GetBytes(xArq));
            return vJson.ToString();
        }

        private string Registro_TratarDataMov(string xNome)
        {
            string vNomeLimpo = Converte.CStringNumeros(xNome);
            // Only the century comes from the clock, and the year and month are cleaned-name
            // characters 2-3 and 4-5; for example "35240612" gives 2024-06-01. A cleaned name
            // shorter than six characters makes Substring throw outside the try.
            string vSeculo = DateTime.Now.Year.ToString().Substring(0, 2);
            string vAno = vNomeLimpo.Substring(2, 2);
            string vMes = vNomeLimpo.Substring(4, 2);

            DateTime vData = DateTime.Now;
            try
            {
                vData = new DateTime(Converte.CInt(vSeculo + vAno), Converte.CInt(vMes), 1);
            }
            catch
            {
                // An invalid month or year falls back to the current date, which keeps today's day
                // rather than the first of the month.
                vData = DateTime.Now;
            }

            return vData.ToString("yyyy-MM-dd");
        }

        public void Registro_PostArquivos(string xArquivo)
        {
            RetNumero = 0;
            RetTexto = String.Empty;
            string vUrl = "/arquivos/salvar";
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromMinutes(3);

                    using (var request = new HttpRequestMessage(HttpMethod.Post, BaseUrl + vUrl))
                    {
                        request.Headers.TryAddWithoutValidation("Accept", "application/json");
                        request.Content = new StringContent(xArquivo, Encoding.UTF8, "application/json");

                        // This blocks on .Result, whose failures arrive wrapped in
                        // AggregateException, so the catch reports the InnerException message.
                        var response = client.SendAsync(request).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            RetNumero = 0;
                            RetTexto = response.Content.ReadAsStringAsync().Result;
                        }
                        else
                        {
                            RetNumero = 1;
                            RetTexto = "Erro na requisicao da API: " + response.Content.ReadAsStringAsync().Result;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "RepositorioFiscal: " + (ex.InnerException ?? ex).Message;
                Log.SalvarLogDia("RepositorioFiscal", $"Arquivo: {xArquivo}, Erro: {ex}");
            }
        }
    } ///end class
} ///end namespace
