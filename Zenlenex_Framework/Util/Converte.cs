using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Lenient conversions used all over the program. They never throw for bad input: null,
    /// DBNull, empty or unreadable values give the type's empty value (0, "", false,
    /// DateTime.MinValue, or null for the nullable results). Most are also extension methods
    /// (dr["col"].CInt(), texto.ToUlong()).
    ///
    /// Numbers in text are read in the Brazilian form ("1.234,56") or the invariant form
    /// ("1234.56"): when the text has a comma, the last of ',' and '.' is the decimal separator
    /// and the other one groups thousands; without a comma a single '.' is the decimal
    /// separator and several dots group thousands. The callers rely on the Brazilian form
    /// (they turn "12.50" from XML into "12,50" before converting), and the invariant form
    /// keeps values written by the program itself readable on any machine culture.
    /// </summary>
    public static class Converte
    {
        #region Variáveis
        private static readonly NumberFormatInfo xFormatoBrasil = new NumberFormatInfo
        {
            NumberDecimalSeparator = ",",
            NumberGroupSeparator = ".",
            NegativeSign = "-",
            PositiveSign = "+"
        };

        private static readonly string[] xFormatosDataBrasil =
        {
            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "d/M/yyyy H:mm:ss", "d/M/yyyy H:mm", "d/M/yyyy",
            "dd/MM/yy", "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy", "dd.MM.yyyy", "yyyyMMdd", "yyyyMMddHHmmss"
        };

        /// <summary>
        /// ISO dates joined to a time without the "T" (001 clMovimentacao appends HRTRANS right
        /// after the yyyy-MM-dd date).
        /// </summary>
        private static readonly string[] xFormatosDataIsoSemT =
        {
            "yyyy-MM-ddHH:mm:ss", "yyyy-MM-ddHH:mm", "yyyy-MM-ddHHmmss", "yyyy-MM-ddHHmm", "yyyy-MM-dd HH:mm:ss.FFFFFFF"
        };

        private static readonly Regex xDataIso = new Regex(@"^\d{4}-\d{2}-\d{2}", RegexOptions.Compiled);
        private static readonly Regex xFusoIso = new Regex(@"(Z|[+-]\d{2}:?\d{2})$", RegexOptions.Compiled);
        #endregion

        #region Auxiliares
        private static bool Vazio(object xValor)
        {
            return xValor == null || xValor is DBNull;
        }

        /// <summary>Reads a decimal from text in the Brazilian or the invariant form.</summary>
        private static bool TentarDecimal(string xTexto, out decimal xResultado)
        {
            xResultado = 0;
            if (xTexto == null)
            {
                return false;
            }

            string xNumero = xTexto.Trim().Replace(" ", string.Empty).Replace("\u00A0", string.Empty);
            if (xNumero.Length == 0)
            {
                return false;
            }

            NumberStyles xEstilo = NumberStyles.Float | NumberStyles.AllowThousands;
            int xVirgula = xNumero.LastIndexOf(',');
            int xPonto = xNumero.LastIndexOf('.');

            if (xVirgula >= 0 && xVirgula > xPonto)
            {
                return decimal.TryParse(xNumero, xEstilo, xFormatoBrasil, out xResultado);
            }
            if (xVirgula >= 0)
            {
                return decimal.TryParse(xNumero, xEstilo, CultureInfo.InvariantCulture, out xResultado);
            }
            if (xNumero.IndexOf('.') != xPonto)
            {
                return decimal.TryParse(xNumero, xEstilo, xFormatoBrasil, out xResultado);
            }
            if (decimal.TryParse(xNumero, NumberStyles.Float, CultureInfo.InvariantCulture, out xResultado))
            {
                return true;
            }

            // Very large or very small values written with an exponent.
            if (double.TryParse(xNumero, NumberStyles.Float, CultureInfo.InvariantCulture, out double xDouble))
            {
                try
                {
                    xResultado = Convert.ToDecimal(xDouble);
                    return true;
                }
                catch (OverflowException)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>Any value as a decimal; false when it cannot be read.</summary>
        private static bool TentarDecimal(object xValor, out decimal xResultado)
        {
            xResultado = 0;
            if (Vazio(xValor))
            {
                return false;
            }
            if (xValor is string xTexto)
            {
                return TentarDecimal(xTexto, out xResultado);
            }
            if (xValor is decimal xDecimal)
            {
                xResultado = xDecimal;
                return true;
            }
            if (xValor is bool xBool)
            {
                xResultado = xBool ? 1 : 0;
                return true;
            }
            if (xValor is Enum)
            {
                xResultado = Convert.ToDecimal(Convert.ToInt64(xValor, CultureInfo.InvariantCulture));
                return true;
            }
            try
            {
                if (xValor is IConvertible && !(xValor is DateTime) && !(xValor is char))
                {
                    xResultado = Convert.ToDecimal(xValor, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return TentarDecimal(Convert.ToString(xValor, CultureInfo.InvariantCulture), out xResultado);
        }

        /// <summary>Rounds half away from zero to xCasas places and writes exactly xCasas places.</summary>
        private static decimal Arredondar(decimal xValor, int xCasas)
        {
            if (xCasas < 0)
            {
                return xValor;
            }
            int xLimite = Math.Min(xCasas, 28);
            decimal xArredondado = Math.Round(xValor, xLimite, MidpointRounding.AwayFromZero);
            decimal xComCasas;
            if (decimal.TryParse(xArredondado.ToString("F" + xLimite.ToString(), CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out xComCasas))
            {
                return xComCasas;
            }
            return xArredondado;
        }
        #endregion

        #region Inteiros

        #region CInt
        /// <summary>
        /// Any value as an int: integer text ("0999" is 999), decimal text or numbers rounded to
        /// the nearest int, true as 1; anything unreadable or out of range is 0.
        /// </summary>
        public static int CInt(this object xValor)
        {
            return CIntNullable(xValor) ?? 0;
        }
        #endregion

        #region ToInt
        /// <summary>Same conversion as CInt (true is 1, false is 0).</summary>
        public static int ToInt(this object xValor)
        {
            return CInt(xValor);
        }
        #endregion

        #region CIntNullable
        /// <summary>Any value as an int, or null when it is empty or cannot be read.</summary>
        public static int? CIntNullable(this object xValor)
        {
            if (Vazio(xValor))
            {
                return null;
            }
            if (xValor is int xInteiro)
            {
                return xInteiro;
            }
            if (xValor is string xTexto && int.TryParse(xTexto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int xLido))
            {
                return xLido;
            }
            if (TentarDecimal(xValor, out decimal xDecimal))
            {
                try
                {
                    return Convert.ToInt32(xDecimal);
                }
                catch (OverflowException)
                {
                    return null;
                }
            }
            return null;
        }
        #endregion

        #region CIntElement
        /// <summary>The value of an XML element as an int; a missing element is 0.</summary>
        public static int CIntElement(this XElement xElemento)
        {
            return xElemento == null ? 0 : CInt(xElemento.Value);
        }
        #endregion

        #region CLong
        /// <summary>Any value as a long; unreadable or out of range is 0.</summary>
        public static long CLong(object xValor)
        {
            if (Vazio(xValor))
            {
                return 0;
            }
            if (xValor is long xLongo)
            {
                return xLongo;
            }
            if (xValor is string xTexto && long.TryParse(xTexto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long xLido))
            {
                return xLido;
            }
            if (TentarDecimal(xValor, out decimal xDecimal))
            {
                try
                {
                    return Convert.ToInt64(xDecimal);
                }
                catch (OverflowException)
                {
                    return 0;
                }
            }
            return 0;
        }
        #endregion

        #region ToUlong
        /// <summary>
        /// Any value as an ulong (tab numbers up to 99999999999999999): "0999" is 999; negative,
        /// unreadable or out of range is 0.
        /// </summary>
        public static ulong ToUlong(this object xValor)
        {
            if (Vazio(xValor))
            {
                return 0;
            }
            if (xValor is ulong xLongo)
            {
                return xLongo;
            }
            if (xValor is string xTexto && ulong.TryParse(xTexto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong xLido))
            {
                return xLido;
            }
            if (TentarDecimal(xValor, out decimal xDecimal) && xDecimal >= 0)
            {
                try
                {
                    return Convert.ToUInt64(xDecimal);
                }
                catch (OverflowException)
                {
                    return 0;
                }
            }
            return 0;
        }
        #endregion

        #region Between
        /// <summary>True when xMinimo &lt;= xValor &lt;= xMaximo (both ends included).</summary>
        public static bool Between(this ulong xValor, ulong xMinimo, ulong xMaximo)
        {
            return xValor >= xMinimo && xValor <= xMaximo;
        }
        #endregion

        #region CEnum
        /// <summary>The enum value of the number, named or not.</summary>
        public static T CEnum<T>(int xValor) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), xValor);
        }
        #endregion

        #endregion

        #region Lógicos

        #region CBool
        /// <summary>
        /// Any value as a bool: a bool as is; a number is true when not 0; text "true", "t", "s",
        /// "sim", "y", "yes" (any case) or a number other than 0 is true. Everything else is false.
        /// </summary>
        public static bool CBool(object xValor)
        {
            if (Vazio(xValor))
            {
                return false;
            }
            if (xValor is bool xBool)
            {
                return xBool;
            }
            if (xValor is string xTexto)
            {
                string xNormal = xTexto.Trim().ToUpperInvariant();
                if (xNormal == "TRUE" || xNormal == "T" || xNormal == "S" || xNormal == "SIM" || xNormal == "Y" || xNormal == "YES")
                {
                    return true;
                }
                return TentarDecimal(xNormal, out decimal xNumeroTexto) && xNumeroTexto != 0;
            }
            return TentarDecimal(xValor, out decimal xNumero) && xNumero != 0;
        }
        #endregion

        #region ToBoolean
        /// <summary>0 is false, any other number is true.</summary>
        public static bool ToBoolean(int xValor)
        {
            return xValor != 0;
        }
        #endregion

        #endregion

        #region Textos

        #region CString
        /// <summary>
        /// Any value as text (null and DBNull are ""), in the machine's culture, not trimmed.
        /// xTamanho is the maximum length: a longer text is cut to its first xTamanho
        /// characters ("CString(x, 15)" then PadRight(15) gives a 15-column field); 0, the
        /// default, means no limit.
        /// </summary>
        public static string CString(this object xValor, int xTamanho = 0)
        {
            if (Vazio(xValor))
            {
                return string.Empty;
            }

            string xTexto = Convert.ToString(xValor) ?? string.Empty;
            if (xTamanho > 0 && xTexto.Length > xTamanho)
            {
                xTexto = xTexto.Substring(0, xTamanho);
            }
            return xTexto;
        }
        #endregion

        #region ParseString
        /// <summary>Any value as trimmed text; null and DBNull are "".</summary>
        public static string ParseString(this object xValor)
        {
            return CString(xValor).Trim();
        }
        #endregion

        #region IsNullOrEmpty
        /// <summary>string.IsNullOrEmpty as an extension.</summary>
        public static bool IsNullOrEmpty(this string xTexto)
        {
            return string.IsNullOrEmpty(xTexto);
        }
        #endregion

        #region Contains
        /// <summary>True when xTexto contains xProcurado under the given comparison; null is never found and never contains.</summary>
        public static bool Contains(string xTexto, string xProcurado, StringComparison xComparacao)
        {
            if (xTexto == null || xProcurado == null)
            {
                return false;
            }
            return xTexto.IndexOf(xProcurado, xComparacao) >= 0;
        }
        #endregion

        #region CStringNumeros
        /// <summary>Only the digits of the text ("12.345.678/0001-90" is "12345678000190"); null is "".</summary>
        public static string CStringNumeros(string xTexto)
        {
            if (string.IsNullOrEmpty(xTexto))
            {
                return string.Empty;
            }

            StringBuilder xNumeros = new StringBuilder(xTexto.Length);
            foreach (char xChar in xTexto)
            {
                if (xChar >= '0' && xChar <= '9')
                {
                    xNumeros.Append(xChar);
                }
            }
            return xNumeros.ToString();
        }
        #endregion

        #region ToNumericString
        /// <summary>Only the digits of the text, as CStringNumeros.</summary>
        public static string ToNumericString(this string xTexto)
        {
            return CStringNumeros(xTexto);
        }
        #endregion

        #region CStringDecimal
        /// <summary>
        /// The value as text with exactly xCasas decimal places and thousands grouped, in the
        /// machine's culture ("1.234,50" in pt-BR).
        /// </summary>
        public static string CStringDecimal(object xValor, int xCasas)
        {
            int xLimite = Math.Max(0, Math.Min(xCasas, 28));
            return CDecimal(xValor, xLimite).ToString("N" + xLimite.ToString());
        }
        #endregion

        #region ValidaDocumento
        /// <summary>
        /// True when the text (formatted or not) is a valid CPF (11 digits) or CNPJ (14 digits)
        /// by its check digits. Other lengths and repeated digits ("11111111111") are invalid.
        /// </summary>
        public static bool ValidaDocumento(this string xDocumento)
        {
            string xNumeros = CStringNumeros(xDocumento);

            if (xNumeros.Length != 11 && xNumeros.Length != 14)
            {
                return false;
            }
            if (xNumeros.Replace(xNumeros[0].ToString(), string.Empty).Length == 0)
            {
                return false;
            }

            if (xNumeros.Length == 11)
            {
                int[] xPesos1 = { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
                int[] xPesos2 = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
                return DigitoVerificador(xNumeros, xPesos1) == xNumeros[9] - '0'
                    && DigitoVerificador(xNumeros, xPesos2) == xNumeros[10] - '0';
            }
            else
            {
                int[] xPesos1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                int[] xPesos2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                return DigitoVerificador(xNumeros, xPesos1) == xNumeros[12] - '0'
                    && DigitoVerificador(xNumeros, xPesos2) == xNumeros[13] - '0';
            }
        }

        /// <summary>Modulo 11 check digit of the first xPesos.Length digits.</summary>
        private static int DigitoVerificador(string xNumeros, int[] xPesos)
        {
            int xSoma = 0;
            for (int i = 0; i < xPesos.Length; i++)
            {
                xSoma += (xNumeros[i] - '0') * xPesos[i];
            }
            int xResto = xSoma % 11;
            return xResto < 2 ? 0 : 11 - xResto;
        }
        #endregion

        #endregion

        #region Decimais

        #region CDecimal
        /// <summary>
        /// Any value as a decimal (text in the Brazilian or invariant form, see the class).
        /// With xCasas of 0 or more the result is rounded half away from zero and carries
        /// exactly xCasas places (5 with 2 places is 5.00, shown "5,00"); without it the value
        /// is kept as read. Unreadable is 0.
        /// </summary>
        public static decimal CDecimal(this object xValor, int xCasas = -1)
        {
            return TentarDecimal(xValor, out decimal xDecimal) ? Arredondar(xDecimal, xCasas) : Arredondar(0m, xCasas);
        }
        #endregion

        #region ToDecimal
        /// <summary>Same conversion as CDecimal.</summary>
        public static decimal ToDecimal(this object xValor, int xCasas = -1)
        {
            return CDecimal(xValor, xCasas);
        }
        #endregion

        #region CDecimalAtributo
        /// <summary>The value of an XML attribute as a decimal with xCasas places; a missing attribute is 0.</summary>
        public static decimal CDecimalAtributo(XAttribute xAtributo, int xCasas)
        {
            return CDecimal(xAtributo?.Value, xCasas);
        }
        #endregion

        #region CDecimalElement
        /// <summary>The value of an XML element as a decimal with xCasas places; a missing element is 0.</summary>
        public static decimal CDecimalElement(this XElement xElemento, int xCasas)
        {
            return CDecimal(xElemento?.Value, xCasas);
        }
        #endregion

        #endregion

        #region Datas

        #region CDate
        /// <summary>
        /// Any value as a DateTime; empty or unreadable is DateTime.MinValue. Text is read as
        /// ISO 8601 first ("2024-01-05T10:20:30", an offset such as "-03:00" keeps the clock
        /// time as written; the date may also be followed by the time with no "T", as in
        /// "2024-01-0510:20:30"), then in the machine's culture (so a date the program wrote with
        /// ToString() reads back), then in the Brazilian forms ("05/01/2024 10:20"), then
        /// invariant. xSomenteData true drops the time of day; false, the default, keeps it.
        /// </summary>
        public static DateTime CDate(this object xValor, bool xSomenteData = false)
        {
            DateTime xData = LerData(xValor) ?? DateTime.MinValue;
            return xSomenteData ? xData.Date : xData;
        }

        private static DateTime? LerData(object xValor)
        {
            if (Vazio(xValor))
            {
                return null;
            }
            if (xValor is DateTime xDataHora)
            {
                return xDataHora;
            }
            if (xValor is DateTimeOffset xComFuso)
            {
                return xComFuso.DateTime;
            }
            if (!(xValor is string))
            {
                try
                {
                    return Convert.ToDateTime(xValor, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return LerDataTexto(Convert.ToString(xValor));
                }
            }
            return LerDataTexto((string)xValor);
        }

        private static DateTime? LerDataTexto(string xTexto)
        {
            string xData = (xTexto ?? string.Empty).Trim();
            if (xData.Length == 0)
            {
                return null;
            }

            if (xDataIso.IsMatch(xData))
            {
                if (xFusoIso.IsMatch(xData) && DateTimeOffset.TryParse(xData, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset xComFuso))
                {
                    return xComFuso.DateTime;
                }
                if (DateTime.TryParse(xData, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xIso))
                {
                    return xIso;
                }
                if (DateTime.TryParseExact(xData, xFormatosDataIsoSemT, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xIsoSemT))
                {
                    return xIsoSemT;
                }
            }
            if (DateTime.TryParse(xData, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime xLocal))
            {
                return xLocal;
            }
            if (DateTime.TryParseExact(xData, xFormatosDataBrasil, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xBrasil))
            {
                return xBrasil;
            }
            if (DateTime.TryParse(xData, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xInvariante))
            {
                return xInvariante;
            }
            return null;
        }
        #endregion

        #region ToDate
        /// <summary>Same conversion as CDate.</summary>
        public static DateTime ToDate(object xValor, bool xSomenteData = false)
        {
            return CDate(xValor, xSomenteData);
        }
        #endregion

        #region CDateNullable
        /// <summary>
        /// Text typed in a date box (dd/MM/yyyy) as a date, or null when it is empty,
        /// incomplete (a mask placeholder such as "12/0_/____" or fewer than the day, month and
        /// year) or not a real date. A complete text in another form is read as CDate does.
        /// </summary>
        public static DateTime? CDateNullable(string xTexto)
        {
            string xData = (xTexto ?? string.Empty).Trim();
            if (xData.Length == 0 || xData.IndexOf('_') >= 0)
            {
                return null;
            }
            if (DateTime.TryParseExact(xData, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xDigitada))
            {
                return xDigitada;
            }
            if (CStringNumeros(xData).Length < 6)
            {
                return null;
            }
            return LerDataTexto(xData);
        }
        #endregion

        #endregion

        #region Guids

        #region CGuid
        /// <summary>Any value as a Guid (a Guid, its text or its 16 bytes), or null when empty or not a Guid.</summary>
        public static Guid? CGuid(object xValor)
        {
            if (Vazio(xValor))
            {
                return null;
            }
            if (xValor is Guid xGuid)
            {
                return xGuid;
            }
            if (xValor is byte[] xBytes)
            {
                return xBytes.Length == 16 ? new Guid(xBytes) : (Guid?)null;
            }
            return Guid.TryParse(Convert.ToString(xValor, CultureInfo.InvariantCulture).Trim(), out Guid xLido) ? xLido : (Guid?)null;
        }
        #endregion

        #region ToGuid
        /// <summary>Same conversion as CGuid.</summary>
        public static Guid? ToGuid(object xValor)
        {
            return CGuid(xValor);
        }
        #endregion

        #endregion
    }
}
