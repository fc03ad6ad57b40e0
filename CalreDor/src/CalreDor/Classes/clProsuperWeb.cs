/*
 * Sends an XML movement to the reception SOAP service as compressed bytes, retrying when it fails.
 * On each attempt ExecutarReplicacao calls TratarArqIntegracao, which rewrites some ID attributes
 * in the passed XElement itself and returns the compressed UTF-8 text, then posts the result
 * through serviceRecepcaoSoapClient. It makes at most five attempts with a short pause between
 * them and rethrows the last failure.
 */
using System;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Zenlenex_Framework.Util;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CalreDor.wsGartetiaWeb;
using CalreDor;

namespace CalreDor.Classes
{
    public static class clProsuperWeb
    {
        /// <summary>
        /// Endereço do serviço de recepção (appSettings UrlRecepcao)
        /// </summary>
        private static string UrlRecepcao => System.Configuration.ConfigurationManager.AppSettings["UrlRecepcao"] ?? "http://ws-recepcao.example/v1/serviceRecepcao.asmx";

        public static void ExecutarReplicacao(XElement xml, string xIdMov)
        {
            #region ProsuperWeb
            // Counts failed attempts; together with vEnviado it ends the loop after one success or
            // five failures.
            int vqtdErro = 0;
            bool vEnviado = false;

            while (vqtdErro < 5 && !vEnviado)
            {
                try
                {
                    Log.SalvarLogDia("WSProsuperWeb", "---------------------------------");
                    Log.SalvarLogDia("WSProsuperWeb", "ID da Movimentação: " + xIdMov);
                    Log.SalvarLogDia("WSProsuperWeb", "URL: " + UrlRecepcao);
                    Log.SalvarLogDia("WSProsuperWeb", "Timeout: 30 seg");
                    Log.SalvarLogDia("WSProsuperWeb", "Processamento do arquivo iniciado");
                    // This runs inside the loop, so every retry reprocesses the same XElement, and
                    // the attribute rewrite sets the same values again.
                    var vArquivo = TratarArqIntegracao(xml);
                    if (vArquivo == null)
                    {
                        throw new Exception("Erro ao tratar arquivo de replicação");
                    }
                    Log.SalvarLogDia("WSProsuperWeb", "Processamento do arquivo finalizado");
                    Log.SalvarLogDia("WSProsuperWeb", "Enviando WS ProsuperWeb");

                    var binding = new BasicHttpBinding();
                    binding.SendTimeout = TimeSpan.FromMinutes(30);
                    binding.ReceiveTimeout = TimeSpan.FromMinutes(30);
                    binding.MaxReceivedMessageSize = Int32.MaxValue;
                    binding.MaxBufferSize = Int32.MaxValue;

                    var endpoint = new System.ServiceModel.EndpointAddress(UrlRecepcao);

                    using (var client = new serviceRecepcaoSoapClient(binding, endpoint))
                    {
                        int retNumero;
                        string retErro;
                        client.envArqIntegracao(vArquivo, string.Empty, out retNumero, out retErro);

                        // The service reports failure as retNumero 1, and throwing here makes it a
                        // failed attempt that logs retErro.
                        if (retNumero == 1)
                            throw new Exception(retErro);

                        Log.SalvarLogDia("WSProsuperWeb", $"RetNumero: {retNumero}");
                        Log.SalvarLogDia("WSProsuperWeb", $"RetTexto: {retErro}");
                    }
                    vEnviado = true;
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("WSProsuperWeb", "Erro não esperado: " + ex.Message);
                    vqtdErro++;
                    // The fifth failure is rethrown instead of waiting, so the caller sees the
                    // last error; earlier failures wait 500 ms and loop.
                    if (vqtdErro < 5)
                        Thread.Sleep(500);
                    else
                        throw;
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns null instead of throwing when processing fails, and ExecutarReplicacao counts
        /// that as a failed attempt.
        /// </summary>
        public static byte[] TratarArqIntegracao(XElement xmlParametros)
        {
            try
            {
                var atributos = new Dictionary<string, string>()
                {
                    { "idVendedor", "1" },
                    { "mov_idResponsavel", "1" },
                    { "mov_idOperador", "1" },
                    { "sys_idInsert", "1" }
                };

                foreach (var atributo in atributos)
                {
                    // Descendants excludes xmlParametros itself, and only elements that already
                    // carry the attribute change, so missing attributes are not added; for example
                    // mov_idOperador="57" becomes mov_idOperador="1".
                    foreach (var xel in xmlParametros.Descendants().Where(e => e.Attribute(atributo.Key) != null))
                    {
                        xel.SetAttributeValue(atributo.Key, atributo.Value);
                    }
                }

                // Serialized without indentation, then UTF-8 encoded and compressed by
                // Zip.ComprimirArquivo.
                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlParametros.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("ErroArquivoPW", string.Format("Arquivo: {0}", xmlParametros));
                Log.SalvarLogDia("Erro", "arqReplicacao: " + ex.Message);
                return null;
            }
        }
    } ///end class
} ///end namespace
