/*
 * Runs the point-of-sale's integration and persistence steps: uploading to the fiscal repository,
 * sending sales and CFe coupons to Yandeh, saving SAT XML and cancelling a sale. Each method wraps
 * a helper object and copies its outcome into the shared static RetNumero and RetTexto. Every
 * method resets these at its start, so callers must read them right after a call and before the
 * next one. Exceptions are caught and reported as RetNumero 1 with the message text.
 */
using CalreDor.Classes;
using Newtonsoft.Json;
using Zenlenex_Framework.DataSource;
using Zenlenex_Framework.Util;
using TelriZo.TerminalServer.Classe;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;

namespace CalreDor
{
    public static class clProcessosStatus
    {
        /// <summary>
        /// Set by the methods below to 0 for success or 1 for an error, with RetTexto carrying the
        /// matching message.
        /// </summary>
        public static int RetNumero { get; set; }
        public static string RetTexto { get; set; }

        public static void Registro_IntegracaoCytanex_RepositorioFiscal(string xDoc, int? xIdCaixa, string xNome, string xArq, int xTpArq)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // When integration is switched off, this returns with 0 and empty text, so the caller
            // sees success though nothing was sent.
            if (clDatabase.Integracao == 0)
                return;

            try
            {
                clRepositorioFiscal cRepositorio = new clRepositorioFiscal();

                // The file is first turned into JSON, and that JSON is then posted.
                string arqJson = cRepositorio.Registro_RetornaArquivoJson(xDoc, xIdCaixa, xTpArq, xNome, xArq);
                cRepositorio.Registro_PostArquivos(arqJson);

                // The helper's result is copied only when it reports 1, so any text it gives on
                // success is dropped.
                if (cRepositorio.RetNumero == 1)
                {
                    RetNumero = cRepositorio.RetNumero;
                    RetTexto = cRepositorio.RetTexto;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro repositorio: " + ex.Message;
            }

        }

        public static void Registro_IntegracaoYandeh_VendasIntegracao(string xXml)
        {
            RetNumero = 0;
            // If there are no credentials or the company is not enabled, the method returns with
            // this success text and nothing is sent.
            RetTexto = "Enviado com sucesso";

            try
            {

                if (clDatabase.Credenciais != null)
                {
                    
                    // Picks the first xEmpresa entry whose xDocumento matches the current CNPJ.
                    XElement elEmpresa = clDatabase.Credenciais.Elements("xEmpresa").Where(x => x.Element("xDocumento")?.Value == clDatabase.Cnpj).FirstOrDefault();

                    if (elEmpresa == null)
                    {
                        RetNumero = 1;
                        RetTexto = "Integração não configurado para esta Empresa";
                        return;
                    }

                    // ToUpper makes the check case-insensitive, so "sim" also enables it. A
                    // missing xHabilitado element throws, and the catch reports error 1.
                    if (elEmpresa.Element("xHabilitado").Value.ToUpper().Equals("SIM"))
                    {
                        string valorToken = elEmpresa.Element("xToken")?.Value;
                        
                        clIntegracaoYandeh cYandeh = new clIntegracaoYandeh();
                        cYandeh.Registro_EnviarVendasIntegracao_API(valorToken, xXml);

                        // Unlike the other methods, this copies the helper's result whether it
                        // succeeded or not.
                        RetNumero = cYandeh.RetNumero;
                        RetTexto = cYandeh.RetTexto;
                    }
                }    
                
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Registro_IntegracaoYandeh_VendasIntegracao: " + ex.Message;
            }
        }

        public static void Registro_IntegracaoYandeh_EnvioCupomCFe(string xXmlCFe)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {

                if (clDatabase.Credenciais != null)
                {

                    // There is no null check here. If no company matches, the next line throws and
                    // the catch reports RetNumero 1.
                    XElement elEmpresa = clDatabase.Credenciais.Elements("xEmpresa").Where(x => x.Element("xDocumento")?.Value == clDatabase.Cnpj).FirstOrDefault();

                    if (elEmpresa.Element("xHabilitado").Value.ToUpper().Equals("SIM"))
                    {
                        // If xToken is absent, the token is null and is passed on as it is.
                        string valorToken = elEmpresa.Element("xToken")?.Value;

                        clIntegracaoYandeh cYandeh = new clIntegracaoYandeh();

                        cYandeh.Registro_EnviarCFe_API(valorToken, xXmlCFe);

                        if (cYandeh.RetNumero == 1)
                        {
                            RetNumero = cYandeh.RetNumero;
                            RetTexto = cYandeh.RetTexto;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Status : Integracao Yandeh - " + ex.Message;
            }

        }

        public static void Registro_SalvarXMLCFe(int xIdLoja, int xIdCaixa, string xArqXml, string xId)
        {

            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {

                clArquivo cArquivo = new clArquivo();
                cArquivo.Salvar_XMLSat(xIdLoja, xIdCaixa, xArqXml, xId);

                // Only a failure from the save is passed on; on success the status stays 0 with
                // empty text.
                if(cArquivo.RetNumero == 1)
                {
                    RetNumero = cArquivo.RetNumero;
                    RetTexto = cArquivo.RetTexto;
                }    
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        public static void Registro_CancelarVendaPdv(int xIdLoja, int xIdCaixa, Guid? xIdMov)
        {

            RetNumero = 0;
            RetTexto = string.Empty;
            
            try
            {

                clDatabase database = new clDatabase();

                // The sale row is updated first. The station cancellation step runs only when
                // ImportacaoInfPosto is enabled.
                database.Update_Vendas(xIdLoja, xIdCaixa, xIdMov);

                if (clDatabase.ImportacaoInfPosto == true)
                {
                    database.Registro_ProcessarCancelamentoPostoInf(xIdLoja, xIdCaixa, xIdMov);
                }

                // The status is checked once, after both steps, so it reflects whatever the
                // database object holds after the last step that ran.
                if (database.RetNumero == 1)
                {
                    RetNumero = database.RetNumero;
                    RetTexto = database.RetTexto;
                }

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "AtualizarVendaPdv: " + ex.Message;
            }
        }
    }
}
