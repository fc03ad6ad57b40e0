using System;
using System.Data;
using System.Globalization;

namespace CalreDor.Classes
{
    /// <summary>
    /// Rotinas de apoio à leitura do arquivo de retorno do Tef (clTef) e à planilha COTEFTRAN
    /// que clDatabase.Registro_InserirConsiliacaoTef grava. Nenhum método lança exceção: um valor
    /// que não pode ser lido volta vazio (ou zero, para valores).
    /// </summary>
    public static class clUtil
    {
        #region PLANILHA COTEFTRAN

        /// <summary>
        /// Cria a planilha da conciliação do Tef, com as colunas da tabela COTEFTRAN.
        /// Os tipos seguem o que clTef grava e o que Registro_InserirConsiliacaoTef lê:
        /// NUMCAIXA, TPPARCE e QNTPARCE são inteiros; VALTOT (decimal) e CODAUT (inteiro) são
        /// object, porque o caminho do XML de parâmetros também grava nulo nelas e uma coluna de
        /// tipo valor recusa nulo; as demais são texto. DTTRANS (MM/dd/yyyy) e HRTRANS (HH:mm:ss)
        /// também são texto, como no caminho do XML de parâmetros, porque são lidas por CTOD e
        /// gravadas como caracteres. Um nulo gravado vira DBNull.
        /// </summary>
        /// <returns>Planilha vazia com as colunas da COTEFTRAN</returns>
        public static DataTable Registro_CriarDataTable()
        {
            DataTable dtTef = new DataTable("COTEFTRAN");

            dtTef.Columns.Add("IDTEF", typeof(string));
            dtTef.Columns.Add("IDPAG", typeof(string));
            dtTef.Columns.Add("EMPRESA", typeof(string));
            dtTef.Columns.Add("DOCUMENTO", typeof(string));
            dtTef.Columns.Add("NUMCAIXA", typeof(int));
            // ID vem do arquivo como texto (001-000) e é convertido em número só na gravação.
            dtTef.Columns.Add("ID", typeof(string));
            dtTef.Columns.Add("NRNSU", typeof(string));
            dtTef.Columns.Add("HEADER", typeof(string));
            dtTef.Columns.Add("NMADMIN", typeof(string));
            // Valor em reais (decimal) ou nulo.
            dtTef.Columns.Add("VALTOT", typeof(object));
            dtTef.Columns.Add("DOCFISC", typeof(string));
            dtTef.Columns.Add("MOEDA", typeof(string));
            dtTef.Columns.Add("TPPESSOA", typeof(string));
            dtTef.Columns.Add("DOCPESSOA", typeof(string));
            dtTef.Columns.Add("STATRANS", typeof(string));
            dtTef.Columns.Add("DESCSTA", typeof(string));
            dtTef.Columns.Add("NMREDE", typeof(string));
            dtTef.Columns.Add("TPTRANS", typeof(string));
            dtTef.Columns.Add("DESCTRANS", typeof(string));
            // Código de autorização (inteiro) ou nulo.
            dtTef.Columns.Add("CODAUT", typeof(object));
            dtTef.Columns.Add("TPPARCE", typeof(int));
            dtTef.Columns.Add("DESCPARCE", typeof(string));
            dtTef.Columns.Add("QNTPARCE", typeof(int));
            dtTef.Columns.Add("DTTRANS", typeof(string));
            dtTef.Columns.Add("HRTRANS", typeof(string));
            dtTef.Columns.Add("NRNSUCAN", typeof(string));
            dtTef.Columns.Add("RETTXT", typeof(string));

            return dtTef;
        }

        #endregion

        #region TRATAMENTO DO ARQUIVO TEF

        /// <summary>
        /// Retorna o valor de uma linha do arquivo Tef no formato "CCC-SSS = VALOR", ou seja, o
        /// texto depois do primeiro "=". Só o espaço que separa o "=" do valor é retirado; os
        /// demais espaços do valor são mantidos (quem chama faz o Trim quando precisa).
        /// Linha sem "=" ou nula retorna vazio.
        /// </summary>
        /// <param name="xLinha">Linha do arquivo de retorno, ex.: "000-000 = CRT"</param>
        /// <returns>Valor da linha, ex.: "CRT"</returns>
        public static string Tratar_StringTef(string xLinha)
        {
            if (string.IsNullOrEmpty(xLinha))
            {
                return string.Empty;
            }

            int iPosicao = xLinha.IndexOf('=');
            if (iPosicao < 0)
            {
                return string.Empty;
            }

            string sValor = xLinha.Substring(iPosicao + 1).TrimEnd('\r', '\n');

            if (sValor.StartsWith(" "))
            {
                sValor = sValor.Substring(1);
            }

            return sValor;
        }

        /// <summary>
        /// Converte um valor do arquivo Tef, escrito em centavos sem separador ("1050"), em
        /// decimal com duas casas (10.50). Um valor que já traga separador decimal ("10,50" ou
        /// "10.50") é lido como está. Valor vazio ou inválido retorna 0.
        /// </summary>
        /// <param name="xValor">Valor em centavos</param>
        /// <returns>Valor em reais</returns>
        public static decimal Tratar_ValoresTef(string xValor)
        {
            string sValor = (xValor ?? string.Empty).Trim();
            if (sValor.Length == 0)
            {
                return 0m;
            }

            if (sValor.IndexOf(',') >= 0 || sValor.IndexOf('.') >= 0)
            {
                decimal dValor;
                if (decimal.TryParse(sValor.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out dValor))
                {
                    return Math.Round(dValor, 2);
                }
                return 0m;
            }

            decimal dCentavos;
            if (decimal.TryParse(sValor, NumberStyles.Integer, CultureInfo.InvariantCulture, out dCentavos))
            {
                return Math.Round(dCentavos / 100m, 2);
            }

            return 0m;
        }

        /// <summary>
        /// Descrição do tipo de transação do campo 011-000 do arquivo Tef.
        /// 10 a 13 são de crédito, 20 a 24 são de débito; outro código do grupo 1x ou 2x recebe
        /// só CREDITO ou DEBITO, e qualquer outro código (ou vazio) recebe OUTROS.
        /// </summary>
        /// <param name="xTipo">Código do tipo de transação, ex.: "10"</param>
        /// <returns>Descrição, ex.: "CREDITO A VISTA"</returns>
        public static string Tratar_TipoTransacao(string xTipo)
        {
            int iTipo;
            if (!int.TryParse((xTipo ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iTipo))
            {
                return "OUTROS";
            }

            switch (iTipo)
            {
                case 10:
                    return "CREDITO A VISTA";
                case 11:
                    return "CREDITO PARC ESTAB";
                case 12:
                    return "CREDITO PARC ADMIN";
                case 13:
                    return "PRE-AUTORIZACAO";
                case 20:
                    return "DEBITO A VISTA";
                case 21:
                    return "DEBITO PRE-DATADO";
                case 22:
                    return "DEBITO PARCELADO";
                case 23:
                    return "DEBITO COM SAQUE";
                case 24:
                    return "DEBITO PRE-DAT SAQUE";
            }

            if (iTipo >= 10 && iTipo <= 19)
            {
                return "CREDITO";
            }
            if (iTipo >= 20 && iTipo <= 29)
            {
                return "DEBITO";
            }

            return "OUTROS";
        }

        /// <summary>
        /// Converte a data do campo 022-000 (DDMMAAAA) no texto MM/dd/yyyy que a coluna DTTRANS
        /// guarda (o mesmo formato do caminho do XML de parâmetros, lido depois por CTOD).
        /// Data inválida retorna vazio, e a gravação usa então a data do dia.
        /// </summary>
        /// <param name="xData">Data no formato DDMMAAAA, ex.: "05012024"</param>
        /// <returns>Data no formato MM/dd/yyyy, ex.: "01/05/2024"</returns>
        public static string Tratar_DataTransacaoTef(string xData)
        {
            DateTime dtData;
            if (DateTime.TryParseExact((xData ?? string.Empty).Trim(), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtData))
            {
                return dtData.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }

        /// <summary>
        /// Converte a hora do campo 023-000 (HHMMSS) no texto HH:mm:ss que a coluna HRTRANS guarda.
        /// Hora inválida retorna vazio.
        /// </summary>
        /// <param name="xHora">Hora no formato HHMMSS, ex.: "143005"</param>
        /// <returns>Hora no formato HH:mm:ss, ex.: "14:30:05"</returns>
        public static string Tratar_HoraTransacaoTef(string xHora)
        {
            DateTime dtHora;
            if (DateTime.TryParseExact((xHora ?? string.Empty).Trim(), "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtHora))
            {
                return dtHora.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }

        #endregion
    }
}
