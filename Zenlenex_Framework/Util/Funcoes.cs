using System;
using System.IO;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// General helpers: the program's own folder and the display form of a CPF/CNPJ.
    /// </summary>
    public static class Funcoes
    {
        #region Propriedades
        /// <summary>
        /// Folder of the running program (AppDomain base directory), always ending with a
        /// directory separator, so callers append names directly: CurrentDirectory + "Backup".
        /// </summary>
        public static string CurrentDirectory
        {
            get
            {
                string xPasta = AppDomain.CurrentDomain.BaseDirectory ?? string.Empty;
                if (xPasta.Length == 0)
                {
                    xPasta = Directory.GetCurrentDirectory();
                }
                if (!xPasta.EndsWith(Path.DirectorySeparatorChar.ToString()) && !xPasta.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    xPasta += Path.DirectorySeparatorChar;
                }
                return xPasta;
            }
        }
        #endregion

        #region Métodos

        #region FormataDocumento
        /// <summary>
        /// Formats a document by its number of digits: 11 digits as a CPF (000.000.000-00) and 14
        /// digits as a CNPJ (00.000.000/0000-00). Anything else is returned as given (null becomes
        /// empty), so a partial or foreign document is still shown.
        /// </summary>
        public static string FormataDocumento(string xDocumento)
        {
            string xNumeros = Converte.CStringNumeros(xDocumento);

            if (xNumeros.Length == 11)
            {
                return xNumeros.Substring(0, 3) + "." + xNumeros.Substring(3, 3) + "." + xNumeros.Substring(6, 3) + "-" + xNumeros.Substring(9, 2);
            }
            if (xNumeros.Length == 14)
            {
                return xNumeros.Substring(0, 2) + "." + xNumeros.Substring(2, 3) + "." + xNumeros.Substring(5, 3) + "/" + xNumeros.Substring(8, 4) + "-" + xNumeros.Substring(12, 2);
            }
            return xDocumento ?? string.Empty;
        }
        #endregion

        #endregion
    }
}
