using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Zenlenex_Framework.Util;

namespace CalreDor
{
    /// <summary>
    /// Consultas do serviço de sincronização (ProsuperSyncV1/V2.SyncService): a fila de recepção
    /// MOVRECEP (gravada por Inserir_MovRevisao),
    /// o número de cupom atual do caixa (CXFECVEN) e o caixa de uma chave de terminal (PDVSESSAO).
    /// Os valores vão como parâmetros posicionais (?) da ConexaoOle.
    /// Como no resto da classe, o resultado vem em RetNumero (0 sucesso, 1 erro) e RetTexto.
    /// </summary>
    public partial class clDatabase : clPropriedades
    {
        #region MOVRECEP

        /// <summary>
        /// Retorna a linha da MOVRECEP da recepção xIdRecepcao (IDRECEP, MOVCHA, TPLANC, TPARQXML,
        /// ARQXML, INDSTATUS, MOTREVIS, DATA). IDRECEP é gravado por Inserir_MovRevisao com o Guid
        /// no formato padrão (minúsculo), e a comparação é feita em minúsculas. Sem linha, retorna
        /// uma tabela vazia com RetNumero 0; falha retorna null com RetNumero 1.
        /// </summary>
        public DataTable Consulta_MovRecepcao(Guid? xIdRecepcao)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            if (xIdRecepcao == null)
            {
                RetNumero = 1;
                RetTexto = "Consulta Recepção: Id da recepção não informado";
                return null;
            }

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexaoDatabases;
                xConn.AbreConexaoOledb();
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Recepção";
                    return null;
                }

                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT IDRECEP, MOVCHA, TPLANC, TPARQXML, ARQXML, INDSTATUS, MOTREVIS, DATA ");
                xSql.AppendLine("FROM MOVRECEP ");
                xSql.AppendLine("WHERE LOWER(ALLTRIM(IDRECEP)) = ?");

                DataTable xDt = xConn.OleDataTable(xSql.ToString(), xIdRecepcao.Value.ToString("D"));
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Consulta Recepção: " + xConn.RetTexto;
                    return null;
                }

                return xDt;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta Recepção: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Lista as recepções da MOVRECEP, sem o ARQXML (que se obtém por Consulta_MovRecepcao),
        /// ordenadas por DATA. Filtros opcionais: a chave do terminal (MOVCHA, comparada em
        /// maiúsculas), o período (DATA é gravado por Inserir_MovRevisao como texto
        /// yyyy-MM-dd HH:mm:ss, que ordena como data) e o INDSTATUS. Sem chave e sem período, lista
        /// as recepções do dia. Falha retorna null com RetNumero 1.
        /// </summary>
        public DataTable Consulta_MovRecepcoes(Guid? xChave, DateTime? xDInicial, DateTime? xDFinal, int? xIndStatus)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            try
            {
                if (xChave == null && xDInicial == null && xDFinal == null)
                {
                    xDInicial = DateTime.Today;
                }

                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexaoDatabases;
                xConn.AbreConexaoOledb();
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Recepções";
                    return null;
                }

                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT IDRECEP, MOVCHA, TPLANC, TPARQXML, INDSTATUS, MOTREVIS, DATA ");
                xSql.AppendLine("FROM MOVRECEP ");
                xSql.AppendLine("WHERE 1 = 1 ");
                List<object> xParametros = new List<object>();
                if (xChave != null)
                {
                    xSql.AppendLine("AND UPPER(ALLTRIM(MOVCHA)) = ? ");
                    xParametros.Add(xChave.Value.ToString("D").ToUpper());
                }
                // As datas vão no mesmo formato de texto de DATA, com a cultura invariante.
                if (xDInicial != null)
                {
                    xSql.AppendLine("AND DATA >= ? ");
                    xParametros.Add(xDInicial.Value.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                if (xDFinal != null)
                {
                    xSql.AppendLine("AND DATA <= ? ");
                    xParametros.Add(xDFinal.Value.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                if (xIndStatus != null)
                {
                    xSql.AppendLine("AND INDSTATUS = ? ");
                    xParametros.Add(xIndStatus.Value);
                }
                xSql.AppendLine("ORDER BY DATA");

                DataTable xDt = xConn.OleDataTable(xSql.ToString(), xParametros.ToArray());
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Consulta Recepções: " + xConn.RetTexto;
                    return null;
                }

                return xDt;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta Recepções: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Grava o resultado do processamento de uma recepção: INDSTATUS (0 recebida, como grava
        /// Inserir_MovRevisao; 1 processada; 2 com erro, a revisar) e MOTREVIS (o motivo do erro,
        /// vazio quando processada).
        /// </summary>
        public void Update_MovRecepcao(Guid? xIdRecepcao, int xIndStatus, string xMotRevis)
        {
            RetNumero = 0;
            RetTexto = "Recepção atualizada com sucesso";

            if (xIdRecepcao == null)
            {
                RetNumero = 1;
                RetTexto = "Atualizar Recepção: Id da recepção não informado";
                return;
            }

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexaoDatabases;
                xConn.AbreConexaoOledb();
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Atualizar Recepção";
                    return;
                }

                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("UPDATE MOVRECEP SET ");
                xSql.AppendLine("INDSTATUS = ?, ");
                xSql.AppendLine("MOTREVIS = ? ");
                xSql.AppendLine("WHERE LOWER(ALLTRIM(IDRECEP)) = ?");

                xConn.ExecutaSqlOledb(xSql.ToString(), xIndStatus, xMotRevis ?? string.Empty, xIdRecepcao.Value.ToString("D"));
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Atualizar Recepção: " + xConn.RetTexto;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Atualizar Recepção: " + ex.Message;
            }
        }

        #endregion

        #region Cupom Atual

        /// <summary>
        /// Último número de cupom (NUMCUP) gravado no CXFECVEN do caixa, 0 quando o caixa ainda não
        /// tem vendas. xTpMov 55, 59 ou 65 conta só os documentos desse modelo: o modelo está nas
        /// posições 21 e 22 da chave de acesso que Registro_RetornaFechamentoVenda grava em IDSAT.
        /// Qualquer outro xTpMov conta todos os cupons do caixa. Falha retorna 0 com RetNumero 1.
        /// </summary>
        public int Consulta_NumCupomAtual(int xIdLoja, int xIdCaixa, int xTpMov)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            if (xIdLoja <= 0 || xIdCaixa <= 0)
            {
                RetNumero = 1;
                RetTexto = "Consulta Cupom: loja e caixa devem ser informados";
                return 0;
            }

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                // Mesma pasta do caixa de Registro_InserirVendasGestao: Lojas\07\caixa005.
                xConn.StringConexao = $"Provider=VFPOLEDB.1;Data Source={LetraRaiz}:\\Zenlenex\\Lojas\\{(xIdLoja < 100 ? xIdLoja.ToString("00") : xIdLoja.ToString("000"))}\\caixa{xIdCaixa.ToString("000")};Exclusive=NO;Collating Sequence=machine;";
                xConn.AbreConexaoOledb();
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Cupom";
                    return 0;
                }

                StringBuilder xSql = new StringBuilder();
                xSql.AppendLine("SELECT MAX(NUMCUP) AS NUMCUP ");
                xSql.AppendLine("FROM CXFECVEN ");
                object[] xParametros = new object[0];
                if (xTpMov == 55 || xTpMov == 59 || xTpMov == 65)
                {
                    xSql.AppendLine("WHERE SUBSTR(ALLTRIM(IDSAT), 21, 2) = ?");
                    xParametros = new object[] { xTpMov.ToString(CultureInfo.InvariantCulture) };
                }

                DataTable xDt = xConn.OleDataTable(xSql.ToString(), xParametros);
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Consulta Cupom: " + xConn.RetTexto;
                    return 0;
                }

                // MAX sem linhas dá uma linha com NULL, que vira 0.
                if (xDt.Rows.Count == 0)
                {
                    return 0;
                }

                return Converte.CInt(xDt.Rows[0]["NUMCUP"]);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta Cupom: " + ex.Message;
                return 0;
            }
        }

        #endregion

        #region Caixa da Chave

        /// <summary>
        /// Loja (EMPCOD), documento da empresa (EMPDOC) e número do caixa (NROCAIXA) do terminal
        /// xChaveCaixa, lidos da PDVSESSAO (KEYCAIXA é gravado em maiúsculas por
        /// Inserir_PDVSessao). Terminal sem sessão gravada dá RetNumero 1.
        /// </summary>
        public void Consulta_CaixaChave(Guid? xChaveCaixa, out int xIdLoja, out string xDocumento, out int xIdCaixa)
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";
            xIdLoja = 0;
            xDocumento = string.Empty;
            xIdCaixa = 0;

            if (xChaveCaixa == null)
            {
                RetNumero = 1;
                RetTexto = "Consulta Caixa: chave do terminal não informada";
                return;
            }

            try
            {
                ConexaoOle xConn = new ConexaoOle();
                xConn.StringConexao = StringConexao;
                xConn.AbreConexaoOledb();
                if (xConn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = "Não abriu conexão com o servidor - Consulta Caixa";
                    return;
                }

                StringBuilder xSql = new StringBuilder();
                // O Visual FoxPro aceita TOP somente com ORDER BY.
                xSql.AppendLine("SELECT TOP 1 EMPCOD, EMPDOC, NROCAIXA ");
                xSql.AppendLine("FROM PDVSESSAO ");
                xSql.AppendLine("WHERE ALLTRIM(KEYCAIXA) = ? ");
                xSql.AppendLine("ORDER BY NROCAIXA");

                DataTable xDt = xConn.OleDataTable(xSql.ToString(), xChaveCaixa.Value.ToString("D").ToUpper());
                if (xDt == null)
                {
                    RetNumero = 1;
                    RetTexto = "Consulta Caixa: " + xConn.RetTexto;
                    return;
                }
                if (xDt.Rows.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Consulta Caixa: nenhuma sessão do terminal " + xChaveCaixa.ToString();
                    return;
                }

                xIdLoja = Converte.CInt(xDt.Rows[0]["EMPCOD"]);
                xDocumento = Converte.CString(xDt.Rows[0]["EMPDOC"]).Trim();
                xIdCaixa = Converte.CInt(xDt.Rows[0]["NROCAIXA"]);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Consulta Caixa: " + ex.Message;
            }
        }

        #endregion
    }
}
