using System;
using System.IO;
using System.Text;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Day log of the program: one text file per day and per log name in the "Log" folder under
    /// the program's folder.
    /// </summary>
    public static class Log
    {
        #region Variáveis
        private static readonly object xTrava = new object();
        #endregion

        #region Propriedades
        /// <summary>
        /// Switch for the whole process (static): SalvarLogDia writes only while it is true. It
        /// starts false; the service turns it on in OnStart before its first line, and the
        /// classes that log (Terminal, clArquivo, clMovimentacao, clTrataVendas) turn it on when
        /// created. 003 MicroTerminal turns it off before listing the pending items, so those
        /// lines are not written.
        /// </summary>
        public static bool HabilitarLog { get; set; }
        #endregion

        #region Métodos

        #region SalvarLogDia
        /// <summary>
        /// Appends "dd/MM/yyyy HH:mm:ss - text" to Log/yyyyMMdd{xArquivo}.txt under
        /// Funcoes.CurrentDirectory (for example Log/20240105-TerminalServer.txt for the name
        /// "-TerminalServer"), creating the folder and the file when missing. Nothing is written
        /// while HabilitarLog is false. Writing a log never throws: a failure is ignored.
        /// </summary>
        public static void SalvarLogDia(string xArquivo, string xTexto)
        {
            if (!HabilitarLog)
            {
                return;
            }

            try
            {
                DateTime xAgora = DateTime.Now;
                string xPasta = Funcoes.CurrentDirectory + "Log";
                string xNome = xAgora.ToString("yyyyMMdd") + LimparNomeArquivo(xArquivo) + ".txt";
                string xLinha = xAgora.ToString("dd/MM/yyyy HH:mm:ss") + " - " + (xTexto ?? string.Empty) + Environment.NewLine;

                lock (xTrava)
                {
                    if (!Directory.Exists(xPasta))
                    {
                        Directory.CreateDirectory(xPasta);
                    }
                    File.AppendAllText(Path.Combine(xPasta, xNome), xLinha, new UTF8Encoding(false));
                }
            }
            catch
            {
                // The log must never stop the caller.
            }
        }
        #endregion

        #region LimparNomeArquivo
        private static string LimparNomeArquivo(string xArquivo)
        {
            StringBuilder xNome = new StringBuilder();
            char[] xInvalidos = Path.GetInvalidFileNameChars();
            foreach (char xChar in xArquivo ?? string.Empty)
            {
                xNome.Append(Array.IndexOf(xInvalidos, xChar) >= 0 || xChar == '\\' || xChar == '/' ? '_' : xChar);
            }
            return xNome.ToString();
        }
        #endregion

        #endregion
    }
}
