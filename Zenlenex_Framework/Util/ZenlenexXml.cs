using System;
using System.Globalization;
using System.Text;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Text helpers for XML handled as plain text.
    /// </summary>
    public static class ZenlenexXml
    {
        #region Métodos

        #region RetTag
        /// <summary>
        /// Returns the content of the first element named xTag in the XML text, matching the
        /// name without regard to case ("indstatus" finds &lt;indStatus&gt;) and allowing
        /// attributes on the opening tag. A missing element, an empty or self-closing one, or a
        /// null XML gives string.Empty. A content without child elements has its XML entities
        /// decoded (&amp;amp; becomes &amp;); a content with child elements is returned as written.
        /// </summary>
        public static string RetTag(string xXml, string xTag)
        {
            if (string.IsNullOrEmpty(xXml) || string.IsNullOrEmpty(xTag))
            {
                return string.Empty;
            }

            int xInicio = LocalizarAbertura(xXml, xTag, 0, out int xFimAbertura, out bool xVazia);
            if (xInicio < 0 || xVazia)
            {
                return string.Empty;
            }

            int xFechamento = LocalizarFechamento(xXml, xTag, xFimAbertura);
            if (xFechamento < 0)
            {
                return string.Empty;
            }

            string xConteudo = xXml.Substring(xFimAbertura, xFechamento - xFimAbertura);
            if (xConteudo.IndexOf('<') >= 0)
            {
                return xConteudo;
            }

            return xConteudo.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        /// <summary>
        /// Finds "&lt;tag" followed by '&gt;', '/' or a blank. Returns its position and, in
        /// xFimAbertura, the position just after its '&gt;'.
        /// </summary>
        private static int LocalizarAbertura(string xXml, string xTag, int xDesde, out int xFimAbertura, out bool xVazia)
        {
            xFimAbertura = -1;
            xVazia = false;
            int xPos = xDesde;

            while ((xPos = xXml.IndexOf("<" + xTag, xPos, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int xDepois = xPos + xTag.Length + 1;
                if (xDepois < xXml.Length && (xXml[xDepois] == '>' || xXml[xDepois] == '/' || char.IsWhiteSpace(xXml[xDepois])))
                {
                    int xFecha = xXml.IndexOf('>', xDepois);
                    if (xFecha < 0)
                    {
                        return -1;
                    }
                    xVazia = xXml[xFecha - 1] == '/';
                    xFimAbertura = xFecha + 1;
                    return xPos;
                }
                xPos = xDepois;
            }
            return -1;
        }

        /// <summary>Finds the matching "&lt;/tag&gt;", skipping nested elements of the same name.</summary>
        private static int LocalizarFechamento(string xXml, string xTag, int xDesde)
        {
            int xNivel = 1;
            int xPos = xDesde;
            string xFechamento = "</" + xTag;

            while (xPos < xXml.Length)
            {
                int xProxFecha = xXml.IndexOf(xFechamento, xPos, StringComparison.OrdinalIgnoreCase);
                if (xProxFecha < 0)
                {
                    return -1;
                }

                int xProxAbre = LocalizarAbertura(xXml, xTag, xPos, out int xFimAbertura, out bool xVazia);
                if (xProxAbre >= 0 && xProxAbre < xProxFecha)
                {
                    if (!xVazia)
                    {
                        xNivel++;
                    }
                    xPos = xFimAbertura;
                    continue;
                }

                int xDepois = xProxFecha + xFechamento.Length;
                if (xDepois < xXml.Length && (xXml[xDepois] == '>' || char.IsWhiteSpace(xXml[xDepois])))
                {
                    xNivel--;
                    if (xNivel == 0)
                    {
                        return xProxFecha;
                    }
                }
                xPos = xDepois;
            }
            return -1;
        }
        #endregion

        #region RetiraAcentos
        /// <summary>
        /// Removes the accents of a text ("Ação" becomes "Acao", "ç" becomes "c"), keeping every
        /// other character. Null gives string.Empty.
        /// </summary>
        public static string RetiraAcentos(string xTexto)
        {
            if (string.IsNullOrEmpty(xTexto))
            {
                return string.Empty;
            }

            string xDecomposto = xTexto.Normalize(NormalizationForm.FormD);
            StringBuilder xSaida = new StringBuilder(xDecomposto.Length);
            foreach (char xChar in xDecomposto)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(xChar) != UnicodeCategory.NonSpacingMark)
                {
                    xSaida.Append(xChar);
                }
            }
            return xSaida.ToString().Normalize(NormalizationForm.FormC);
        }
        #endregion

        #endregion
    }
}
