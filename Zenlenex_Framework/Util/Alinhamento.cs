using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Column alignment of the printed texts (tickets of xColunas characters). The width of a
    /// text is counted without the print tags (&lt;n&gt;, &lt;cond&gt;, ... see Impressao), since they
    /// take no room on paper. A text already as wide as the columns, or wider, is returned
    /// unchanged: nothing is cut.
    /// </summary>
    public static class Alinhamento
    {
        #region Enumeradores
        /// <summary>Side to align to.</summary>
        public enum Orientacao
        {
            Esquerda = 0,
            Centro = 1,
            Direita = 2
        }
        #endregion

        #region Auxiliares
        private static char Preenchimento(string xPreenchimento)
        {
            return string.IsNullOrEmpty(xPreenchimento) ? ' ' : xPreenchimento[0];
        }
        #endregion

        #region AlinhaEsquerda
        /// <summary>
        /// Text at the left, filled on the right up to xColunas: ("PEDIDO 42", " ", 32) gives
        /// "PEDIDO 42" and 23 blanks.
        /// </summary>
        public static string AlinhaEsquerda(string xTexto, string xPreenchimento, int xColunas)
        {
            string xValor = xTexto ?? string.Empty;
            int xFalta = xColunas - Impressao.TamanhoVisivel(xValor);
            return xFalta <= 0 ? xValor : xValor + new string(Preenchimento(xPreenchimento), xFalta);
        }
        #endregion

        #region AlinhaDireita
        /// <summary>Text at the right, filled on the left up to xColunas.</summary>
        public static string AlinhaDireita(string xTexto, string xPreenchimento, int xColunas)
        {
            string xValor = xTexto ?? string.Empty;
            int xFalta = xColunas - Impressao.TamanhoVisivel(xValor);
            return xFalta <= 0 ? xValor : new string(Preenchimento(xPreenchimento), xFalta) + xValor;
        }
        #endregion

        #region AlinhaCentro
        /// <summary>
        /// Text in the middle, filled on both sides up to xColunas (the odd fill character goes
        /// to the right): ("-", "-", 48) is a rule of 48 dashes, (" ITEM 1 ", "-", 48) is 20
        /// dashes, the text and 20 dashes.
        /// </summary>
        public static string AlinhaCentro(string xTexto, string xPreenchimento, int xColunas)
        {
            string xValor = xTexto ?? string.Empty;
            int xFalta = xColunas - Impressao.TamanhoVisivel(xValor);
            if (xFalta <= 0)
            {
                return xValor;
            }
            char xChar = Preenchimento(xPreenchimento);
            int xEsquerda = xFalta / 2;
            return new string(xChar, xEsquerda) + xValor + new string(xChar, xFalta - xEsquerda);
        }
        #endregion

        #region Alinha
        /// <summary>One line aligned to the given side.</summary>
        public static string Alinha(Orientacao xOrientacao, string xTexto, int xColunas, string xPreenchimento)
        {
            switch (xOrientacao)
            {
                case Orientacao.Centro:
                    return AlinhaCentro(xTexto, xPreenchimento, xColunas);
                case Orientacao.Direita:
                    return AlinhaDireita(xTexto, xPreenchimento, xColunas);
                default:
                    return AlinhaEsquerda(xTexto, xPreenchimento, xColunas);
            }
        }
        #endregion

        #region AlinhamentoMultiLinhas
        /// <summary>
        /// A long text split into lines of xColunas characters, cut at the column whatever the
        /// character (words may be split), each line aligned. Line breaks in the text start new
        /// lines. The lines are joined with Environment.NewLine.
        /// </summary>
        public static string AlinhamentoMultiLinhas(Orientacao xOrientacao, string xTexto, int xColunas, string xPreenchimento)
        {
            List<string> xLinhas = new List<string>();

            foreach (string xParagrafo in Paragrafos(xTexto))
            {
                if (xColunas <= 0 || xParagrafo.Length <= xColunas)
                {
                    xLinhas.Add(Alinha(xOrientacao, xParagrafo, xColunas, xPreenchimento));
                    continue;
                }
                for (int i = 0; i < xParagrafo.Length; i += xColunas)
                {
                    xLinhas.Add(Alinha(xOrientacao, xParagrafo.Substring(i, Math.Min(xColunas, xParagrafo.Length - i)), xColunas, xPreenchimento));
                }
            }
            return string.Join(Environment.NewLine, xLinhas);
        }
        #endregion

        #region AlinhamentoMultiLinhasNovo
        /// <summary>
        /// A long text wrapped at word boundaries into lines of at most xColunas visible
        /// characters (print tags not counted), each line aligned. A word longer than a line is
        /// cut. Line breaks in the text start new lines; runs of blanks collapse into one. The
        /// lines are joined with Environment.NewLine.
        /// </summary>
        public static string AlinhamentoMultiLinhasNovo(Orientacao xOrientacao, string xTexto, int xColunas, string xPreenchimento)
        {
            List<string> xLinhas = new List<string>();

            foreach (string xParagrafo in Paragrafos(xTexto))
            {
                if (xColunas <= 0 || Impressao.TamanhoVisivel(xParagrafo) <= xColunas)
                {
                    xLinhas.Add(Alinha(xOrientacao, xParagrafo, xColunas, xPreenchimento));
                    continue;
                }

                StringBuilder xAtual = new StringBuilder();
                int xTamanhoAtual = 0;

                foreach (string xPalavraOriginal in xParagrafo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string xPalavra = xPalavraOriginal;
                    int xTamanhoPalavra = Impressao.TamanhoVisivel(xPalavra);

                    // A word that does not fit in a whole line is cut into pieces.
                    while (xTamanhoPalavra > xColunas)
                    {
                        if (xTamanhoAtual > 0)
                        {
                            xLinhas.Add(Alinha(xOrientacao, xAtual.ToString(), xColunas, xPreenchimento));
                            xAtual.Clear();
                            xTamanhoAtual = 0;
                        }
                        xLinhas.Add(Alinha(xOrientacao, xPalavra.Substring(0, xColunas), xColunas, xPreenchimento));
                        xPalavra = xPalavra.Substring(xColunas);
                        xTamanhoPalavra = Impressao.TamanhoVisivel(xPalavra);
                    }

                    if (xTamanhoPalavra == 0 && xPalavra.Length == 0)
                    {
                        continue;
                    }

                    int xNecessario = xTamanhoAtual == 0 ? xTamanhoPalavra : xTamanhoAtual + 1 + xTamanhoPalavra;
                    if (xNecessario > xColunas)
                    {
                        xLinhas.Add(Alinha(xOrientacao, xAtual.ToString(), xColunas, xPreenchimento));
                        xAtual.Clear();
                        xTamanhoAtual = 0;
                        xNecessario = xTamanhoPalavra;
                    }

                    if (xTamanhoAtual > 0 || xAtual.Length > 0)
                    {
                        xAtual.Append(' ');
                    }
                    xAtual.Append(xPalavra);
                    xTamanhoAtual = xNecessario;
                }

                if (xAtual.Length > 0)
                {
                    xLinhas.Add(Alinha(xOrientacao, xAtual.ToString(), xColunas, xPreenchimento));
                }
            }
            return string.Join(Environment.NewLine, xLinhas);
        }
        #endregion

        #region Paragrafos
        private static string[] Paragrafos(string xTexto)
        {
            return (xTexto ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }
        #endregion
    }
}
