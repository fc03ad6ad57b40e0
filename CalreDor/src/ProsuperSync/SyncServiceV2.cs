using CalreDor;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Zenlenex_Framework.Util;
using SyncV1 = ProsuperSyncV1.SyncService;

namespace ProsuperSyncV2
{
    /// <summary>
    /// Serviço de sincronização versão 2, publicado por Service1 em xUrlSync quando xVersaoSync
    /// não é 0 nem 1. Os parâmetros chegam em xBytesParametros como XML UTF-8 compactado
    /// (Zip.ComprimirArquivo), com um elemento por parâmetro do código chamado, no mesmo formato
    /// que o 003 (clWebService) envia ao retProdutoEstoque:
    /// &lt;root&gt;&lt;Dominio&gt;..&lt;/Dominio&gt;&lt;IdLoja&gt;..&lt;/IdLoja&gt;...&lt;/root&gt;. Os nomes
    /// dos elementos não diferenciam maiúsculas. O arquivo de movimentação vai em ArqXml, como
    /// elemento filho ou como texto. As respostas são XML compactado do mesmo modo; em erro a
    /// resposta é null com xRetNumero 1 e o motivo em xRetTexto. Senha, empresa e o
    /// processamento das movimentações são os do serviço versão 1.
    /// </summary>
    public class SyncService : ISyncService
    {
        #region Status

        /// <summary>Responde 1 enquanto o serviço está publicado (ver ProsuperSyncV1.SyncService.RetornaStatusServico).</summary>
        public int retStatusServico()
        {
            return 1;
        }

        public int RetornaStatusServico()
        {
            return 1;
        }

        #endregion

        #region Recepções

        /// <summary>
        /// O arquivo (ARQXML) de uma recepção gravada na MOVRECEP, compactado. xTexto é o Id da
        /// recepção (o Id enviado no envArqIntegracao). Recepção inexistente ou erro dá null, com o
        /// motivo no log.
        /// </summary>
        public byte[] RetornaXmlRecepcao(string xTexto)
        {
            try
            {
                Guid? vId = Converte.CGuid(xTexto);
                if (vId == null)
                {
                    Log.SalvarLogDia(SyncV1.LogErro, $"SyncService.RetornaXmlRecepcao: Id inválido {xTexto}");
                    return null;
                }

                clDatabase vDatabase = new clDatabase();
                vDatabase.Registro_VerificaXml();
                DataTable vDt = vDatabase.Consulta_MovRecepcao(vId);
                if (vDt == null || vDt.Rows.Count == 0)
                {
                    Log.SalvarLogDia(SyncV1.LogErro, $"SyncService.RetornaXmlRecepcao: Recepção {vId} não encontrada {vDatabase.RetTexto}");
                    return null;
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(Converte.CString(vDt.Rows[0]["ARQXML"]).Trim()));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(SyncV1.LogErro, "SyncService.RetornaXmlRecepcao: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Recepções da MOVRECEP (clDatabase.Consulta_MovRecepcoes). Parâmetros: Dominio, Chave
        /// (chave do terminal), DInicial, DFinal, IndStatus (0 recebida, 1 processada, 2 a revisar),
        /// todos opcionais menos o domínio; sem chave e sem datas, as do dia. Resposta:
        /// &lt;retMovimentacoes&gt;&lt;row idRecepcao chave tpLanc tpArqXml indStatus motRevis data/&gt;...
        /// </summary>
        public byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                if (!SyncV1.Registro_ValidarAcesso(xSenha, Registro_Valor(vParametros, "Dominio"), out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                string vChave = Registro_Valor(vParametros, "Chave");
                if (!string.IsNullOrEmpty(vChave) && Converte.CGuid(vChave) == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Chave do terminal inválida: " + vChave;
                    return null;
                }

                string vIndStatus = Registro_Valor(vParametros, "IndStatus");

                clDatabase vDatabase = new clDatabase();
                DataTable vDt = vDatabase.Consulta_MovRecepcoes(Converte.CGuid(vChave), Registro_Data(Registro_Valor(vParametros, "DInicial")),
                    Registro_Data(Registro_Valor(vParametros, "DFinal")), string.IsNullOrEmpty(vIndStatus) ? (int?)null : Converte.CInt(vIndStatus));
                xRetNumero = vDatabase.RetNumero;
                xRetTexto = vDatabase.RetTexto;
                if (vDt == null)
                {
                    return null;
                }

                XElement vRetorno = new XElement("retMovimentacoes");
                foreach (DataRow vLinha in vDt.Rows)
                {
                    vRetorno.Add(new XElement("row",
                        new XAttribute("idRecepcao", Converte.CString(vLinha["IDRECEP"]).Trim()),
                        new XAttribute("chave", Converte.CString(vLinha["MOVCHA"]).Trim()),
                        new XAttribute("tpLanc", Converte.CInt(vLinha["TPLANC"])),
                        new XAttribute("tpArqXml", Converte.CInt(vLinha["TPARQXML"])),
                        new XAttribute("indStatus", Converte.CInt(vLinha["INDSTATUS"])),
                        new XAttribute("motRevis", Converte.CString(vLinha["MOTREVIS"]).Trim()),
                        new XAttribute("data", Converte.CString(vLinha["DATA"]).Trim())));
                }

                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retMovimentacoes", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Cadastros

        /// <summary>
        /// Carga de cadastros (clArquivo, pelo serviço versão 1). Parâmetros: Dominio, TpArquivo,
        /// ChaveCaixa, TpSync (0 geral, 1 ou mais parcial), DUpdate (data da última carga, como o
        /// dReferencia recebido), TipoDispositivo (0 caixa, outro aplicativo). A resposta já é o
        /// &lt;cadastros&gt; compactado; null com xRetNumero 0 quando não há nada a enviar.
        /// </summary>
        public byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);

                return new SyncV1().Registro_RetCadastros(xSenha, Registro_Valor(vParametros, "Dominio"),
                    Converte.CInt(Registro_Valor(vParametros, "TpArquivo")), Registro_Valor(vParametros, "ChaveCaixa"),
                    Converte.CInt(Registro_Valor(vParametros, "TpSync")), Registro_Valor(vParametros, "DUpdate"),
                    Converte.CInt(Registro_Valor(vParametros, "TipoDispositivo")), out xRetNumero, out xRetTexto);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retCadastros", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Empresa do domínio (clDatabase.Registro_RetornaEmpresa) e as empresas da retaguarda
        /// (clDatabase.RetornaEmpresas). Parâmetro: Dominio. Resposta:
        /// &lt;retEmpresa emp_codigo emp_cgc emp_nome emp_crt&gt;&lt;row emp_codigo emp_cgc emp_nome
        /// emp_fantasia emp_atendi/&gt;...&lt;/retEmpresa&gt;.
        /// </summary>
        public byte[] retEmpresa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                string vDominio = Registro_Valor(vParametros, "Dominio");
                if (!SyncV1.Registro_ValidarAcesso(xSenha, vDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                clDatabase vDatabase = new clDatabase();
                DataTable vDt = vDatabase.RetornaEmpresas(vDominio);
                if (vDatabase.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = vDatabase.RetTexto;
                    return null;
                }

                XElement vRetorno = new XElement("retEmpresa",
                    new XAttribute("emp_codigo", clDatabase.Empresa),
                    new XAttribute("emp_cgc", Converte.CString(clDatabase.Cnpj)),
                    new XAttribute("emp_nome", Converte.CString(clDatabase.Fantasia).Trim()),
                    new XAttribute("emp_crt", clDatabase.CRT));

                if (vDt != null)
                {
                    foreach (DataRow vLinha in vDt.Rows)
                    {
                        vRetorno.Add(new XElement("row", vDt.Columns.Cast<DataColumn>()
                            .Select(c => new XAttribute(c.ColumnName, Converte.CString(vLinha[c]).Trim()))));
                    }
                }

                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retEmpresa", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Movimentações

        /// <summary>
        /// Arquivo de movimentação do caixa (venda, vale troca, pedido do aplicativo, TEF, sessão,
        /// status ou coleta), recebido como no serviço versão 1: gravado na MOVRECEP e importado
        /// por clMovimentacao. Parâmetros: Dominio, IdLoja, IdCaixa, Chave (do terminal), Id (da
        /// movimentação), TpLanc, TpArqXml, Mobile (venda do aplicativo, opcional), ArqXml.
        /// Resposta: &lt;retEnvArqIntegracao&gt;&lt;Id&gt;confirmação&lt;/Id&gt;&lt;/retEnvArqIntegracao&gt;.
        /// </summary>
        public byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);

                Guid? vId = new SyncV1().Registro_EnvArqIntegracao(xSenha, Registro_Valor(vParametros, "Dominio"),
                    Converte.CInt(Registro_Valor(vParametros, "IdLoja")), Converte.CInt(Registro_Valor(vParametros, "IdCaixa")),
                    Registro_Valor(vParametros, "Chave"), Converte.CGuid(Registro_Valor(vParametros, "Id")),
                    Converte.CInt(Registro_Valor(vParametros, "TpLanc")), Converte.CInt(Registro_Valor(vParametros, "TpArqXml")),
                    Registro_ArqXml(vParametros), Converte.CBool(Registro_Valor(vParametros, "Mobile")), out xRetNumero, out xRetTexto);

                return Registro_Confirmacao("retEnvArqIntegracao", vId);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("envArqIntegracao", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Coleta (clMovimentacao.Coletas). Parâmetros: Dominio, IdLoja (sem ele, a empresa do
        /// domínio), ArqXml (com o elemento Coleta). Resposta: &lt;retEnvArqColeta&gt;&lt;Id/&gt;.
        /// </summary>
        public byte[] envArqColeta(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                if (!SyncV1.Registro_ValidarAcesso(xSenha, Registro_Valor(vParametros, "Dominio"), out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                clMovimentacao vMov = new clMovimentacao();
                Guid? vId = vMov.Coletas(Registro_ArqXml(vParametros), Registro_IdLoja(vParametros));
                SyncV1.Registro_Retorno(vId, vMov, out xRetNumero, out xRetTexto);

                return Registro_Confirmacao("retEnvArqColeta", vId);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("envArqColeta", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Status das movimentações (clMovimentacao.Status, pelo serviço versão 1). Parâmetros:
        /// Dominio, IdLoja, IdCaixa, ArqXml (&lt;tbMovStatus&gt; com mov_idMov, mov_tpStatus e
        /// mov_arqXml). Loja e caixa escolhem a variante do Status: os dois → a completa; só a loja
        /// → a que procura o caixa da venda; nenhum → só o repositório fiscal.
        /// Resposta: &lt;retSalvarMovStatus&gt;&lt;Id/&gt;.
        /// </summary>
        public byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                string vDominio = Registro_Valor(vParametros, "Dominio");
                if (!SyncV1.Registro_ValidarAcesso(xSenha, vDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                Guid? vId = SyncV1.Registro_ProcessarStatus(Registro_ArqXml(vParametros), Converte.CInt(Registro_Valor(vParametros, "IdLoja")),
                    Converte.CInt(Registro_Valor(vParametros, "IdCaixa")), Converte.CStringNumeros(vDominio), out xRetNumero, out xRetTexto);

                return Registro_Confirmacao("retSalvarMovStatus", vId);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("evSalvarMovStatus", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Sessões do caixa e seus valores (clMovimentacao.Sessao → PDVSESSAO e PDVALORES).
        /// Parâmetros: Dominio, IdLoja (sem ele, a empresa do domínio), IdCaixa, TpLanc (opcional),
        /// ArqXml (com tbMovSessoes e tbMovSessoesValores). Resposta: &lt;retSalvarRevisoesCaixa&gt;&lt;Id/&gt;.
        /// </summary>
        public byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                string vDominio = Registro_Valor(vParametros, "Dominio");
                if (!SyncV1.Registro_ValidarAcesso(xSenha, vDominio, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                string vTpLanc = Registro_Valor(vParametros, "TpLanc");

                clMovimentacao vMov = new clMovimentacao();
                Guid? vId = vMov.Sessao(Registro_ArqXml(vParametros), Registro_IdLoja(vParametros), Converte.CStringNumeros(vDominio),
                    Converte.CInt(Registro_Valor(vParametros, "IdCaixa")), string.IsNullOrEmpty(vTpLanc) ? (int?)null : Converte.CInt(vTpLanc));
                SyncV1.Registro_Retorno(vId, vMov, out xRetNumero, out xRetTexto);

                return Registro_Confirmacao("retSalvarRevisoesCaixa", vId);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("evSalvarRevisoesCaixa", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Último número de documento do caixa (retNumCupom do serviço versão 1). Parâmetros:
        /// Dominio, IdLoja, IdMaster, TpMov (modelo 55, 59 ou 65; outro valor conta todos),
        /// NroCaixa. Resposta: &lt;retNNfMovimentacaoAtual&gt;&lt;nNF&gt;n&lt;/nNF&gt;&lt;/retNNfMovimentacaoAtual&gt;.
        /// </summary>
        public byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);

                int vNumero = new SyncV1().retNumCupom(Converte.CInt(Registro_Valor(vParametros, "TpMov")), Converte.CInt(Registro_Valor(vParametros, "NroCaixa")),
                    xSenha, Registro_Valor(vParametros, "Dominio"), Converte.CInt(Registro_Valor(vParametros, "IdLoja")),
                    Converte.CInt(Registro_Valor(vParametros, "IdMaster")), out xRetNumero, out xRetTexto);
                if (xRetNumero == 1)
                {
                    return null;
                }

                return Registro_RetornarXml(new XElement("retNNfMovimentacaoAtual", new XElement("nNF", vNumero)));
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retNNfMovimentacaoAtual", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Estoque

        /// <summary>
        /// Estoque do produto (clEstoque, pelo serviço versão 1). Parâmetros, como o 003 envia:
        /// Dominio, IdLoja, IdProduto, CodProduto. Resposta, como o 003 lê:
        /// &lt;retProdutoEstoque&gt;&lt;EstoqueLoja idLoja idProduto pro_codProduto pro_descProduto
        /// qSaldo fant pVenda pCusto/&gt;...&lt;/retProdutoEstoque&gt;, números com ponto decimal.
        /// </summary>
        public byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                int vIdProduto = Converte.CInt(Registro_Valor(vParametros, "IdProduto"));
                string vCodProduto = Registro_Valor(vParametros, "CodProduto");

                DataTable vDt = new SyncV1().retProdutoEstoque(vIdProduto, vCodProduto, xSenha, Registro_Valor(vParametros, "Dominio"),
                    Converte.CInt(Registro_Valor(vParametros, "IdLoja")), Converte.CInt(Registro_Valor(vParametros, "IdMaster")), out xRetNumero, out xRetTexto);
                if (vDt == null)
                {
                    return null;
                }

                XElement vRetorno = new XElement("retProdutoEstoque");
                foreach (DataRow vLinha in vDt.Rows)
                {
                    vRetorno.Add(new XElement("EstoqueLoja",
                        new XAttribute("idLoja", Converte.CInt(Registro_Coluna(vLinha, "idLoja"))),
                        new XAttribute("idProduto", vIdProduto),
                        new XAttribute("pro_codProduto", Registro_Coluna(vLinha, "xCodigo") != null ? Converte.CString(Registro_Coluna(vLinha, "xCodigo")).Trim() : Converte.CString(vCodProduto)),
                        new XAttribute("pro_descProduto", Converte.CString(Registro_Coluna(vLinha, "pDescr")).Trim()),
                        new XAttribute("qSaldo", Registro_Numero(Registro_Coluna(vLinha, "qSaldo"))),
                        new XAttribute("fant", Converte.CString(Registro_Coluna(vLinha, "fant")).Trim()),
                        new XAttribute("pVenda", Registro_Numero(Registro_Coluna(vLinha, "pVenda"))),
                        new XAttribute("pCusto", Registro_Numero(Registro_Coluna(vLinha, "pCusto")))));
                }

                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retProdutoEstoque", ex, out xRetNumero, out xRetTexto);
            }
        }

        #endregion

        #region Fidelidade

        /// <summary>
        /// Autorização (ou estorno) de fidelidade pelos passos públicos de clFidelidade:
        /// liberação do veículo (posto, numcartao é a placa) ou do cliente (numcartao é o CPF/CNPJ,
        /// com o saldo conferido), registro na COFIDELI, débito do valor no saldo do cliente e a
        /// resposta de Registro_RetornaProcessarFidelidade. Com indstatus 1 é um estorno
        /// (Registro_ProcessarCancelamentoFidelidade). Parâmetros (as tags que clFidelidade lê):
        /// Dominio, idtef, idmov, idcaixa, nnf, numcartao, vsolicitado, odometro, infadic,
        /// idusuario, indstatus. Resposta: &lt;retProcessarFidelidade&gt;&lt;root&gt;..&lt;/root&gt;&lt;retImpressao/&gt;.
        /// </summary>
        public byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                if (!SyncV1.Registro_ValidarAcesso(xSenha, Registro_Valor(vParametros, "Dominio"), out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                string vConteudo = vParametros.ToString();
                string vIdTef = ZenlenexXml.RetTag(vConteudo, "idtef");
                clFidelidade vFidelidade = new clFidelidade();

                if (Converte.CInt(ZenlenexXml.RetTag(vConteudo, "indstatus")) == 1)
                {
                    vFidelidade.Registro_ProcessarCancelamentoFidelidade(vParametros);
                    if (Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto))
                    {
                        return null;
                    }
                    return Registro_RetornarXml(new XElement("retProcessarFidelidade",
                        new XElement("root", new XElement("idtef", vIdTef), new XElement("indstatus", "1"), new XElement("msgoperador", vFidelidade.RetTexto))));
                }

                string vNumCartao = ZenlenexXml.RetTag(vConteudo, "numcartao");
                string vVSolicitado = ZenlenexXml.RetTag(vConteudo, "vsolicitado");
                bool vPosto = clDatabase.Posto == 1;
                int vIdCliente;
                string vDocCliente;
                string vNome;

                if (vPosto)
                {
                    vFidelidade.Registro_VerificaLiberacaoVeiculo(vNumCartao, out vIdCliente, out vDocCliente, out vNome);
                }
                else
                {
                    vFidelidade.Registro_VerificaLiberacaoCliente(vNumCartao, vVSolicitado, out vIdCliente, out vDocCliente, out vNome);
                }
                if (Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                // O saldo do cliente só muda depois que o registro da fidelidade foi gravado.
                vFidelidade.Registro_SalvarFidelidadeBase(vParametros);
                if (Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                vFidelidade.Registro_CalculaAtualizaSaldoCliente(vVSolicitado, vDocCliente, vIdCliente, out decimal vSaldoDisp);
                if (Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                XElement vRetorno = vFidelidade.Registro_RetornaProcessarFidelidade(Converte.CGuid(vIdTef), vVSolicitado, vNumCartao,
                    ZenlenexXml.RetTag(vConteudo, "odometro"), ZenlenexXml.RetTag(vConteudo, "infadic"), vIdCliente, vDocCliente, vNome,
                    null, null, vPosto, vSaldoDisp);
                if (vRetorno == null)
                {
                    Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto);
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Transação Aprovada";
                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("evProcessarFidelidade", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Contas em aberto do cliente (clFidelidade.Registro_RetornaPendenciaFidelidade).
        /// Parâmetros: Dominio, IdCliente (CLID; sem ele, o cliente do Documento ou do NumCartao),
        /// Documento, NumCartao, DInicial, DFinal. Resposta: &lt;retFidelidadePendente&gt; de clFidelidade.
        /// </summary>
        public byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                if (!SyncV1.Registro_ValidarAcesso(xSenha, Registro_Valor(vParametros, "Dominio"), out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                int vIdCliente = Converte.CInt(Registro_Valor(vParametros, "IdCliente"));
                string vDocumento = Registro_Valor(vParametros, "Documento");
                string vNumCartao = Registro_Valor(vParametros, "NumCartao");
                clFidelidade vFidelidade = new clFidelidade();

                if (vIdCliente == 0)
                {
                    vFidelidade.Registro_VerificaLiberacaoCliente(string.IsNullOrEmpty(vDocumento) ? vNumCartao : vDocumento, string.Empty, out vIdCliente, out string vDocCliente, out string vNome);
                    if (Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto))
                    {
                        return null;
                    }
                }

                XElement vRetorno = vFidelidade.Registro_RetornaPendenciaFidelidade(vIdCliente, vDocumento, vNumCartao,
                    Registro_Data(Registro_Valor(vParametros, "DInicial")), Registro_Data(Registro_Valor(vParametros, "DFinal")));
                xRetNumero = vFidelidade.RetNumero;
                xRetTexto = vFidelidade.RetTexto;
                if (vRetorno == null)
                {
                    Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto);
                    return null;
                }

                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("retFidelidadePendente", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Baixa de contas a receber (clFidelidade.Registro_SalvarPagamento). Parâmetros: Dominio,
        /// IdPag, DataPag, NumDoc, Historico, Valor, Multa, Juros, IdEmpresa (sem ele, a empresa do
        /// domínio), IdMaster e &lt;dups&gt;&lt;dup&gt;&lt;id&gt;Guid da conta&lt;/id&gt;&lt;/dup&gt;...&lt;/dups&gt;.
        /// Resposta: &lt;retSalvarPagamento&gt;&lt;idFinPag/&gt;&lt;/retSalvarPagamento&gt;.
        /// </summary>
        public byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement vParametros = Registro_LerParametros(xBytesParametros);
                if (!SyncV1.Registro_ValidarAcesso(xSenha, Registro_Valor(vParametros, "Dominio"), out xRetNumero, out xRetTexto))
                {
                    return null;
                }

                if (vParametros.Element("dups") == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Nenhuma conta (dups) informada";
                    return null;
                }

                DateTime vDataPag = Registro_Data(Registro_Valor(vParametros, "DataPag")) ?? DateTime.Now;
                int vIdEmpresa = Converte.CInt(Registro_Valor(vParametros, "IdEmpresa"));

                clFidelidade vFidelidade = new clFidelidade();
                XElement vRetorno = vFidelidade.Registro_SalvarPagamento(Converte.CInt(Registro_Valor(vParametros, "IdPag")), vDataPag,
                    Registro_Valor(vParametros, "NumDoc"), Registro_Valor(vParametros, "Historico"),
                    Converte.CDecimal(Registro_Valor(vParametros, "Valor"), 2), Converte.CDecimal(Registro_Valor(vParametros, "Multa"), 2),
                    Converte.CDecimal(Registro_Valor(vParametros, "Juros"), 2), vIdEmpresa > 0 ? vIdEmpresa : clDatabase.Empresa,
                    Converte.CInt(Registro_Valor(vParametros, "IdMaster")), vParametros);
                if (vRetorno == null)
                {
                    Registro_FalhaFidelidade(vFidelidade, out xRetNumero, out xRetTexto);
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Pagamento salvo com sucesso";
                return Registro_RetornarXml(vRetorno);
            }
            catch (Exception ex)
            {
                return SyncV1.Registro_Erro<byte[]>("evSalvarPagamentoFinanceiro", ex, out xRetNumero, out xRetTexto);
            }
        }

        /// <summary>
        /// Copia o resultado de clFidelidade; verdadeiro quando é erro (texto vazio ganha um motivo).
        /// </summary>
        private static bool Registro_FalhaFidelidade(clFidelidade xFidelidade, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = xFidelidade.RetNumero;
            xRetTexto = xFidelidade.RetTexto;
            if (xRetNumero == 1 && string.IsNullOrEmpty(xRetTexto))
            {
                xRetTexto = "Fidelidade não processada";
            }
            return xRetNumero == 1;
        }

        #endregion

        #region Auxiliares

        /// <summary>Descompacta os parâmetros (XML UTF-8).</summary>
        private static XElement Registro_LerParametros(byte[] xBytesParametros)
        {
            if (xBytesParametros == null || xBytesParametros.Length == 0)
            {
                throw new Exception("Parâmetros não informados");
            }

            return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)).TrimStart('\uFEFF'));
        }

        /// <summary>Compacta a resposta (XML UTF-8, sem formatação).</summary>
        private static byte[] Registro_RetornarXml(XElement xRetorno)
        {
            return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRetorno.ToString(SaveOptions.DisableFormatting)));
        }

        /// <summary>Resposta de confirmação: &lt;xNome&gt;&lt;Id&gt;Guid&lt;/Id&gt;&lt;/xNome&gt;, ou null sem confirmação.</summary>
        private static byte[] Registro_Confirmacao(string xNome, Guid? xId)
        {
            return xId == null ? null : Registro_RetornarXml(new XElement(xNome, new XElement("Id", xId.ToString())));
        }

        /// <summary>Texto do parâmetro (filho direto, nome sem diferença de maiúsculas); null quando ausente.</summary>
        private static string Registro_Valor(XElement xParametros, string xNome)
        {
            return xParametros.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, xNome, StringComparison.OrdinalIgnoreCase))?.Value.Trim();
        }

        /// <summary>O arquivo do parâmetro ArqXml: o elemento filho (como texto) ou o texto do elemento.</summary>
        private static string Registro_ArqXml(XElement xParametros)
        {
            XElement vArqXml = xParametros.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, "ArqXml", StringComparison.OrdinalIgnoreCase));
            if (vArqXml == null)
            {
                return null;
            }

            XElement vDocumento = vArqXml.Elements().FirstOrDefault();
            return vDocumento != null ? vDocumento.ToString(SaveOptions.DisableFormatting) : vArqXml.Value.Trim();
        }

        /// <summary>IdLoja dos parâmetros, ou a empresa do domínio quando não informado.</summary>
        private static int Registro_IdLoja(XElement xParametros)
        {
            int vIdLoja = Converte.CInt(Registro_Valor(xParametros, "IdLoja"));
            return vIdLoja > 0 ? vIdLoja : clDatabase.Empresa;
        }

        /// <summary>Data do parâmetro, ou null quando vazia ou ilegível.</summary>
        private static DateTime? Registro_Data(string xTexto)
        {
            if (string.IsNullOrEmpty(xTexto))
            {
                return null;
            }

            DateTime vData = Converte.CDate(xTexto);
            return vData == DateTime.MinValue ? (DateTime?)null : vData;
        }

        /// <summary>Valor da coluna (nome sem diferença de maiúsculas), ou null quando a consulta não a trouxe.</summary>
        private static object Registro_Coluna(DataRow xLinha, string xColuna)
        {
            return xLinha.Table.Columns.Contains(xColuna) ? xLinha[xColuna] : null;
        }

        /// <summary>Número com ponto decimal ("12.5"), vazio quando ausente.</summary>
        private static string Registro_Numero(object xValor)
        {
            return xValor == null || xValor is DBNull ? string.Empty : Converte.CDecimal(xValor).ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
