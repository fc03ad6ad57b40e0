using CalreDor;
using CalreDor.Classes;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Zenlenex_Framework.Util;

namespace ProsuperSyncV1
{
    /// <summary>
    /// Serviço de sincronização versão 1, publicado por Service1 em xUrlSync quando xVersaoSync é
    /// 0 ou 1. Cada operação confere a senha do domínio (Registro_SenhaWS, a mesma que o cliente
    /// calcula), seleciona a empresa do domínio (clDatabase.Registro_RetornaEmpresa) e repassa o
    /// trabalho às classes do CalreDor: clArquivo (carga), clMovimentacao (movimentações),
    /// clEstoque (estoque) e clDatabase (recepções e cupom). Erros voltam em xRetNumero 1 com o
    /// motivo em xRetTexto. O serviço versão 2 usa os métodos internos desta classe.
    /// </summary>
    public class SyncService : ISyncService
    {
        #region Constantes
        internal const string LogErro = "Erro";
        internal const string SenhaInvalida = "Senha de Consumo de WS Inválida";

        /// <summary>Valores de MOVRECEP.INDSTATUS: 0 recebida (Inserir_MovRevisao), 1 processada, 2 a revisar.</summary>
        internal const int RecepcaoProcessada = 1;
        internal const int RecepcaoRevisar = 2;
        #endregion

        #region Status

        /// <summary>
        /// Responde 1 enquanto o serviço está publicado: Service1 só publica o serviço com o
        /// config.xml lido e xSyncService ligado, e o configurador (002) trata qualquer resposta
        /// como "Comunicação OK" (clDatabase.StatusServicoSync não nulo).
        /// </summary>
        public int RetornaStatusServico()
        {
            return 1;
        }

        #endregion

        #region Cadastros

        public byte[] retCadastroArquivo(string xSenha, string xDominio, int xTpArquivo, string xChaveCaixa, int xTpSync, DateTime? xDUpdate, out int xRetNumero, out string xRetTexto)
        {
            // As consultas da carga leem a data com CTOT, no formato americano do Visual FoxPro.
            return Registro_RetCadastros(xSenha, xDominio, xTpArquivo, xChaveCaixa, xTpSync,
                xDUpdate?.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), 0, out xRetNumero, out xRetTexto);
        }

        public byte[] retCadastroArquivoStr(string xSenha, string xDominio, int xTpArquivo, string xChaveCaixa, int xTpSync, string xDUpdate, out int xRetNumero, out string xRetTexto)
        {
            return Registro_RetCadastros(xSenha, xDominio, xTpArquivo, xChaveCaixa, xTpSync, xDUpdate, 0, out xRetNumero, out xRetTexto);
        }

        /// <summary>
        /// Carga de cadastros compactada (&lt;cadastros&gt;) de clArquivo: a carga Electra quando o
        /// config.xml pede a conversão (só na carga geral, xTpSync 0), a do caixa
        /// (xTipoDispositivo 0, paginada pela chave do caixa) ou a do aplicativo (outro valor).
        /// Null com xRetNumero 0 quer dizer que não há nada a enviar. Uma carga parcial com data
        /// dispara também o envio da carga Yandeh (em segundo plano).
        /// </summary>
        internal byte[] Registro_RetCadastros(string xSenha, string xDominio, int xTpArquivo, string xChaveCaixa, int xTpSync, string xDUpdate, int xTipoDispositivo, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                if (!Registro_ValidarAcesso(xSenha, xDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                clArquivo vArq = new clArquivo();
                byte[] vArquivo;

                if (clDatabase.ConverteElectra)
                {
                    if (xTpSync > 0)
                    {
                        xRetNumero = 0;
                        xRetTexto = "Conversão Electra: carga enviada somente na carga geral";
                        return null;
                    }
                    vArquivo = vArq.Registro_RetArquivoCargaConverteElectra(xTpArquivo);
                }
                else if (xTipoDispositivo == 0)
                {
                    vArquivo = vArq.Registro_RetArquivoCargaPDV(xTpSync, xTpArquivo, xDUpdate, clDatabase.Empresa, clDatabase.CRT, Converte.CGuid(xChaveCaixa));
                }
                else
                {
                    vArquivo = vArq.Registro_RetArquivoCargaApp(xTpSync, xTpArquivo, xDUpdate, clDatabase.Empresa, clDatabase.CRT);
                }

                xRetNumero = vArq.RetNumero;
                xRetTexto = vArq.RetTexto;
                if (vArquivo == null && xRetNumero == 0)
                {
                    xRetTexto = "Nenhum cadastro alterado";
                }

                if (xTpSync > 0 && !string.IsNullOrEmpty(xDUpdate))
                {
                    Registro_CargaYandeh(xDUpdate);
                }

                return vArquivo;
            }
            catch (Exception ex)
            {
                return Registro_Erro<byte[]>("retCadastroArquivo", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Envia à Yandeh os clientes, produtos, compras e vendas alterados desde xDUpdate
        /// (clArquivo.Registro_RetCarga_IntegracaoYandeh, que não faz nada sem credenciais da
        /// empresa). Roda em segundo plano para não segurar a carga do caixa; falhas vão ao log.
        /// </summary>
        private static void Registro_CargaYandeh(string xDUpdate)
        {
            if (clDatabase.Credenciais == null)
            {
                return;
            }

            Task.Run(() =>
            {
                try
                {
                    clArquivo vArq = new clArquivo();
                    vArq.Registro_RetCarga_IntegracaoYandeh(xDUpdate);
                    if (vArq.RetNumero == 1)
                    {
                        Log.SalvarLogDia(LogErro, "SyncService.CargaYandeh: " + vArq.RetTexto);
                    }
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia(LogErro, "SyncService.CargaYandeh: " + ex.Message);
                }
            });
        }

        #endregion

        #region Movimentações

        public Guid? envArqIntegracao(string xSenha, string xDominio, int xIdLoja, int xIdCaixa, string xChave,
            Guid? xId, int xTpLanc, int xTpArqXml, string xArqXml, out string xRetTexto, out int xRetNumero)
        {
            return Registro_EnvArqIntegracao(xSenha, xDominio, xIdLoja, xIdCaixa, xChave, xId, xTpLanc, xTpArqXml, xArqXml, false, out xRetNumero, out xRetTexto);
        }

        public string envArqIntegracaoStr(string xSenha, string xDominio, int xIdLoja, int xIdCaixa, string xChave,
            string xId, int xTpLanc, int xTpArqXml, string xArqXml, out string xRetTexto, out int xRetNumero)
        {
            Guid? vRetorno = Registro_EnvArqIntegracao(xSenha, xDominio, xIdLoja, xIdCaixa, xChave, Converte.CGuid(xId), xTpLanc, xTpArqXml, xArqXml, false, out xRetNumero, out xRetTexto);
            return vRetorno?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Recebe um arquivo de movimentação do caixa: grava a recepção na MOVRECEP
        /// (Inserir_MovRevisao, INDSTATUS 0), processa o arquivo (Registro_ProcessarArquivo) e
        /// grava o resultado na recepção (INDSTATUS 1, ou 2 com o motivo em MOTREVIS). Retorna o
        /// Guid de confirmação da classe que importou o arquivo.
        /// </summary>
        internal Guid? Registro_EnvArqIntegracao(string xSenha, string xDominio, int xIdLoja, int xIdCaixa, string xChave,
            Guid? xId, int xTpLanc, int xTpArqXml, string xArqXml, bool xMobile, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                if (!Registro_ValidarAcesso(xSenha, xDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                if (string.IsNullOrEmpty(xArqXml))
                {
                    xRetNumero = 1;
                    xRetTexto = "Arquivo XML : Nulo ou vazio ";
                    return null;
                }

                if (xId == null)
                {
                    xId = Guid.NewGuid();
                }

                clDatabase vDatabase = new clDatabase();
                vDatabase.Inserir_MovRevisao(xChave, xId, xTpLanc, xTpArqXml, xArqXml);
                if (vDatabase.RetNumero == 1)
                {
                    Log.SalvarLogDia(LogErro, $"SyncService.envArqIntegracao: Recepção {xId} não gravada: {vDatabase.RetTexto}");
                }

                Guid? vRetorno;
                try
                {
                    vRetorno = Registro_ProcessarArquivo(xArqXml, xId, xIdLoja, xIdCaixa, xChave, xTpLanc, Converte.CStringNumeros(xDominio), xMobile, out xRetNumero, out xRetTexto);
                }
                catch (Exception ex)
                {
                    vRetorno = Registro_Erro<Guid?>("envArqIntegracao", ex, out xRetNumero, out xRetTexto);
                }

                Registro_AtualizarRecepcao(xId, xRetNumero, xRetTexto);

                return vRetorno;
            }
            catch (Exception ex)
            {
                return Registro_Erro<Guid?>("envArqIntegracao", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Processa de novo uma recepção gravada na MOVRECEP que ainda não foi processada
        /// (INDSTATUS diferente de 1). A MOVRECEP não guarda loja e caixa: eles vêm da sessão do
        /// terminal MOVCHA (PDVSESSAO). O resultado fica na própria recepção e no log.
        /// </summary>
        public void processarRecepcao(Guid? xIdRecepcao)
        {
            try
            {
                clDatabase vDatabase = new clDatabase();
                vDatabase.Registro_VerificaXml();
                if (vDatabase.RetNumero == 1)
                {
                    Log.SalvarLogDia(LogErro, "SyncService.processarRecepcao: " + vDatabase.RetTexto);
                    return;
                }

                DataTable vDt = vDatabase.Consulta_MovRecepcao(xIdRecepcao);
                if (vDt == null || vDt.Rows.Count == 0)
                {
                    Log.SalvarLogDia(LogErro, $"SyncService.processarRecepcao: Recepção {xIdRecepcao} não encontrada {vDatabase.RetTexto}");
                    return;
                }

                DataRow vRecepcao = vDt.Rows[0];
                if (Converte.CInt(vRecepcao["INDSTATUS"]) == RecepcaoProcessada)
                {
                    Log.SalvarLogDia("SyncAudit", $"Recepção {xIdRecepcao} já processada");
                    return;
                }

                string vChave = Converte.CString(vRecepcao["MOVCHA"]).Trim();
                vDatabase.Consulta_CaixaChave(Converte.CGuid(vChave), out int vIdLoja, out string vDocumento, out int vIdCaixa);
                if (vDatabase.RetNumero == 1)
                {
                    Registro_AtualizarRecepcao(xIdRecepcao, vDatabase.RetNumero, vDatabase.RetTexto);
                    return;
                }

                vDatabase.Registro_RetornaEmpresa(vDocumento);

                int vRetNumero;
                string vRetTexto;
                try
                {
                    Registro_ProcessarArquivo(Converte.CString(vRecepcao["ARQXML"]).Trim(), xIdRecepcao, vIdLoja, vIdCaixa, vChave,
                        Converte.CInt(vRecepcao["TPLANC"]), vDocumento, false, out vRetNumero, out vRetTexto);
                }
                catch (Exception ex)
                {
                    Registro_Erro<Guid?>("processarRecepcao", ex, out vRetNumero, out vRetTexto);
                }

                Registro_AtualizarRecepcao(xIdRecepcao, vRetNumero, vRetTexto);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(LogErro, $"SyncService.processarRecepcao: {xIdRecepcao} {ex.Message}");
            }
        }

        /// <summary>
        /// Envia o arquivo à classe que o importa, conforme o que ele contém (cada método de
        /// clMovimentacao lê elementos próprios): Coleta → Coletas; tbMovStatus (ou filhos com
        /// mov_tpStatus) → Status; tbMovSessoes/tbMovSessoesValores → Sessao; filhos com fat_* →
        /// Tef; itens com devolucao_venda → ValeTroca; infNFe com Id "Ped..." → PedidosApp;
        /// outro infNFe → Vendas. Depois de uma importação, as vendas vão também à Yandeh e, com
        /// xIntegracao 1, o arquivo é replicado ao serviço de recepção (clProsuperWeb).
        /// </summary>
        internal static Guid? Registro_ProcessarArquivo(string xArqXml, Guid? xId, int xIdLoja, int xIdCaixa, string xChave, int xTpLanc, string xDocumento, bool xMobile, out int xRetNumero, out string xRetTexto)
        {
            XElement vDoc = XElement.Parse(xArqXml);
            clMovimentacao vMov = new clMovimentacao();
            Guid? vRetorno;
            bool vVenda = false;

            XElement vInfNFe = vDoc.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "infNFe");

            if (Registro_Existe(vDoc, "Coleta"))
            {
                vRetorno = vMov.Coletas(xArqXml, xIdLoja);
            }
            else if (Registro_Existe(vDoc, "tbMovStatus") || vDoc.Elements().Any(e => e.Elements().Any(f => f.Name.LocalName == "mov_tpStatus")))
            {
                vRetorno = Registro_ProcessarStatus(xArqXml, xIdLoja, xIdCaixa, xDocumento, out xRetNumero, out xRetTexto);
                if (xRetNumero == 0)
                {
                    Registro_Replicar(vDoc, xId);
                }
                return vRetorno;
            }
            else if (vDoc.Elements().Any(e => e.Name.LocalName == "tbMovSessoes" || e.Name.LocalName == "tbMovSessoesValores"))
            {
                vRetorno = vMov.Sessao(xArqXml, xIdLoja, xDocumento, xIdCaixa, xTpLanc);
            }
            else if (vDoc.Elements().Any(e => e.Elements().Any(f => f.Name.LocalName == "fat_tpTransacao" || f.Name.LocalName == "fat_idFaturaTef")))
            {
                vRetorno = vMov.Tef(xArqXml, xIdLoja, xDocumento);
            }
            else if (vDoc.Descendants().Any(e => e.Attribute("devolucao_venda") != null))
            {
                vRetorno = vMov.ValeTroca(xArqXml, xIdLoja, xIdCaixa);
            }
            else if (vInfNFe != null && Converte.CString(vInfNFe.Attribute("Id")?.Value).StartsWith("Ped"))
            {
                vRetorno = vMov.PedidosApp(xArqXml, xId, xIdLoja, xChave);
            }
            else if (vInfNFe != null)
            {
                vRetorno = vMov.Vendas(xArqXml, xId, xIdLoja, xIdCaixa, xMobile);
                vVenda = true;
            }
            else
            {
                xRetNumero = 1;
                xRetTexto = $"Arquivo de integração não reconhecido: {vDoc.Name.LocalName}";
                return null;
            }

            Registro_Retorno(vRetorno, vMov, out xRetNumero, out xRetTexto);

            if (xRetNumero == 0)
            {
                if (vVenda)
                {
                    clProcessosStatus.Registro_IntegracaoYandeh_VendasIntegracao(xArqXml);
                    if (clProcessosStatus.RetNumero == 1)
                    {
                        Log.SalvarLogDia(LogErro, $"SyncService.Yandeh Venda {xId}: {clProcessosStatus.RetTexto}");
                    }
                }

                Registro_Replicar(vDoc, xId);
            }

            return vRetorno;
        }

        /// <summary>
        /// Status das movimentações (tbMovStatus com mov_idMov, mov_tpStatus e mov_arqXml), pela
        /// variante de clMovimentacao.Status que os dados permitem: loja e caixa → a completa
        /// (salva o CFe no caixa, cancela vendas, repositório fiscal); só a loja → a que procura o
        /// caixa de cada venda; sem loja → a que só envia ao repositório fiscal. Os CFe e NFC-e
        /// autorizados (2032, 7032) vão também à Yandeh.
        /// </summary>
        internal static Guid? Registro_ProcessarStatus(string xArqXml, int xIdLoja, int xIdCaixa, string xDocumento, out int xRetNumero, out string xRetTexto)
        {
            clMovimentacao vMov = new clMovimentacao();
            Guid? vRetorno;

            if (xIdLoja > 0 && xIdCaixa > 0)
            {
                vRetorno = vMov.Status(xArqXml, xDocumento, xIdLoja, xIdCaixa);
            }
            else if (xIdLoja > 0)
            {
                vRetorno = vMov.Status(xArqXml, xIdLoja);
            }
            else
            {
                vRetorno = vMov.Status(xArqXml, xDocumento, xIdCaixa);
            }

            Registro_Retorno(vRetorno, vMov, out xRetNumero, out xRetTexto);

            if (xRetNumero == 0)
            {
                foreach (XElement vStatus in XElement.Parse(xArqXml).Elements())
                {
                    int vTpStatus = Converte.CInt(vStatus.Element("mov_tpStatus")?.Value);
                    XElement vCFe = vStatus.Element("mov_arqXml")?.Elements().FirstOrDefault();

                    if ((vTpStatus == 2032 || vTpStatus == 7032) && vCFe != null)
                    {
                        clProcessosStatus.Registro_IntegracaoYandeh_EnvioCupomCFe(vCFe.ToString(SaveOptions.DisableFormatting));
                        if (clProcessosStatus.RetNumero == 1)
                        {
                            Log.SalvarLogDia(LogErro, "SyncService.Yandeh CFe: " + clProcessosStatus.RetTexto);
                        }
                    }
                }
            }

            return vRetorno;
        }

        /// <summary>
        /// Com xIntegracao 1, replica o arquivo ao serviço de recepção (clProsuperWeb, até cinco
        /// tentativas) em segundo plano; uma falha fica no log e não desfaz a importação.
        /// </summary>
        private static void Registro_Replicar(XElement xDoc, Guid? xId)
        {
            if (clDatabase.Integracao != 1)
            {
                return;
            }

            Task.Run(() =>
            {
                try
                {
                    clProsuperWeb.ExecutarReplicacao(xDoc, Converte.CString(xId));
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia(LogErro, $"SyncService.Replicacao {xId}: {ex.Message}");
                }
            });
        }

        /// <summary>Grava em MOVRECEP o resultado do processamento da recepção.</summary>
        private static void Registro_AtualizarRecepcao(Guid? xIdRecepcao, int xRetNumero, string xRetTexto)
        {
            clDatabase vDatabase = new clDatabase();
            vDatabase.Update_MovRecepcao(xIdRecepcao, xRetNumero == 0 ? RecepcaoProcessada : RecepcaoRevisar, xRetNumero == 0 ? string.Empty : xRetTexto);
            if (vDatabase.RetNumero == 1)
            {
                Log.SalvarLogDia(LogErro, $"SyncService: Recepção {xIdRecepcao}: {vDatabase.RetTexto}");
            }
        }

        #endregion

        #region Cupom

        public int retNumCupom(int xTpMov, int xNroCaixa, string xSenha, string xDominio, int xIdLoja, int xIdMaster, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                if (!Registro_ValidarAcesso(xSenha, xDominio, out xRetNumero, out xRetTexto))
                {
                    return 0;
                }

                clDatabase vDatabase = new clDatabase();
                int vNumero = vDatabase.Consulta_NumCupomAtual(xIdLoja > 0 ? xIdLoja : clDatabase.Empresa, xNroCaixa, xTpMov);
                xRetNumero = vDatabase.RetNumero;
                xRetTexto = vDatabase.RetTexto;
                return vNumero;
            }
            catch (Exception ex)
            {
                return Registro_Erro<int>("retNumCupom", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Estoque

        /// <summary>
        /// Estoque do produto (clEstoque.Consulta_RetProdutoEstoque) pelo código de barras ou, sem
        /// ele, pelo id. A consulta lê a loja de clDatabase.Empresa, que passa a ser xIdLoja quando
        /// informado (o domínio do 003 é o da matriz).
        /// </summary>
        public DataTable retProdutoEstoque(int xIdProduto, string xCodProduto, string xSenha, string xDominio, int xIdLoja, int xIdMaster, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                if (!Registro_ValidarAcesso(xSenha, xDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                if (xIdLoja > 0)
                {
                    clDatabase.Empresa = xIdLoja;
                }

                clEstoque vEstoque = new clEstoque();
                DataTable vDt = vEstoque.Consulta_RetProdutoEstoque(xCodProduto, xIdProduto);
                xRetNumero = vEstoque.RetNumero;
                xRetTexto = vEstoque.RetTexto;
                return vDt;
            }
            catch (Exception ex)
            {
                return Registro_Erro<DataTable>("retProdutoEstoque", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Confere a senha (a de Registro_SenhaWS para o domínio, como o cliente a calcula) e
        /// seleciona a empresa do domínio em clDatabase (Empresa, Cnpj, Fantasia, CRT), relendo o
        /// config.xml. Falso com xRetNumero 1 e o motivo em xRetTexto.
        /// </summary>
        internal static bool Registro_ValidarAcesso(string xSenha, string xDominio, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            clDatabase vDatabase = new clDatabase();
            if (string.IsNullOrEmpty(xSenha) || xSenha != vDatabase.Registro_SenhaWS(xDominio, -1))
            {
                xRetNumero = 1;
                xRetTexto = SenhaInvalida;
                Log.SalvarLogDia(LogErro, $"SyncService: {SenhaInvalida} (domínio {xDominio})");
                return false;
            }

            vDatabase.Registro_RetornaEmpresa(xDominio);
            if (vDatabase.RetNumero == 1)
            {
                xRetNumero = 1;
                xRetTexto = vDatabase.RetTexto;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copia o resultado da classe que importou. As classes retornam null quando não
        /// confirmam a importação, às vezes com RetNumero 0; isso também volta como erro, para o
        /// caixa reenviar o arquivo.
        /// </summary>
        internal static void Registro_Retorno(Guid? xRetorno, clPropriedades xClasse, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = xClasse.RetNumero;
            xRetTexto = xClasse.RetTexto;

            if (xRetorno == null && xRetNumero == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Arquivo não confirmado na retaguarda";
            }
        }

        /// <summary>Verdadeiro quando o documento tem um elemento com esse nome (sem namespace).</summary>
        private static bool Registro_Existe(XElement xDoc, string xNome)
        {
            return xDoc.DescendantsAndSelf().Any(e => e.Name.LocalName == xNome);
        }

        /// <summary>Erro inesperado: xRetNumero 1, a mensagem em xRetTexto e no log.</summary>
        internal static T Registro_Erro<T>(string xOperacao, Exception xErro, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 1;
            xRetTexto = xErro.Message;
            Log.SalvarLogDia(LogErro, $"SyncService.{xOperacao}: {xErro.Message}");
            return default(T);
        }

        #endregion
    }
}
