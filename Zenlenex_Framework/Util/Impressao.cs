using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32.SafeHandles;

namespace Zenlenex_Framework.Util
{
    /// <summary>
    /// Printing of the tickets the program lays out. The layouts are text with the maker's print
    /// tags:
    ///   &lt;n&gt;...&lt;/n&gt; bold, &lt;cond&gt; condensed (&lt;/cond&gt; back to normal), &lt;expandido&gt;
    ///   double width, &lt;grande&gt; double width and height, &lt;gigante&gt; triple size (each
    ///   closed by its &lt;/tag&gt;), &lt;centro&gt; / &lt;esquerda&gt; alignment, &lt;br&gt; line break,
    ///   &lt;guilhotina&gt; feed and cut, and
    ///   &lt;barcode altura="25" largura="0" legenda="0" orientacao="0"&gt;DATA&lt;/barcode&gt; a
    ///   Code 128 bar code of DATA.
    /// A printer is a path: a file, a shared printer (\\pc\printer), a device (LPT1, COM3), as
    /// configured in "path|columns|type|copies" (003 DBTerminal.RetornaConfigImpressora).
    /// </summary>
    public static class Impressao
    {
        #region Enumeradores
        /// <summary>
        /// Kind of printer. Texto (also called Text) is a plain text printer or file: the tags
        /// are removed. EscPos is a receipt printer driven by ESC/POS commands: the tags become
        /// commands.
        /// </summary>
        public enum TipoImpressora
        {
            Texto = 0,
            Text = Texto,
            EscPos = 1
        }
        #endregion

        #region Variáveis
        private static readonly Regex xMarcacao = new Regex(
            @"<barcode(?<atributos>[^>]*)>(?<dados>.*?)</barcode>|</?(?<tag>n|cond|expandido|grande|gigante|centro|esquerda)>|<(?<tag>guilhotina)>|<(?<tag>br)\s*/?>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

        private static readonly Regex xAtributo = new Regex(@"(?<nome>\w+)\s*=\s*""(?<valor>[^""]*)""", RegexOptions.Compiled);

        private const char ESC = '\x1B';
        private const char GS = '\x1D';
        #endregion

        #region ConverteTpImpressora
        /// <summary>
        /// The printer kind named in the configuration: the enum's name in any case ("Texto",
        /// "Text", "EscPos") or its number ("0", "1"). Anything else, including an empty text,
        /// is Texto, so an unknown kind still prints as plain text.
        /// </summary>
        public static TipoImpressora ConverteTpImpressora(string xTipo)
        {
            string xNome = (xTipo ?? string.Empty).Trim().Replace("/", string.Empty);
            if (xNome.Length > 0 && Enum.TryParse(xNome, true, out TipoImpressora xLido) && Enum.IsDefined(typeof(TipoImpressora), xLido))
            {
                return xLido;
            }
            return TipoImpressora.Texto;
        }
        #endregion

        #region RetornaImpressao
        /// <summary>
        /// The text as it is sent to a printer of the given kind: for Texto the tags are removed
        /// (a bar code leaves its data, &lt;br&gt; a line break), so a text without tags comes back
        /// unchanged; for EscPos each tag becomes its ESC/POS command, accents are removed, and
        /// the printer is reset at the start.
        /// </summary>
        public static string RetornaImpressao(TipoImpressora xTipo, string xTexto)
        {
            string xValor = xTexto ?? string.Empty;

            if (xTipo == TipoImpressora.EscPos)
            {
                return ESC + "@" + xMarcacao.Replace(ZenlenexXml.RetiraAcentos(xValor), ComandoEscPos);
            }
            return xMarcacao.Replace(xValor, ComandoTexto);
        }

        private static string ComandoTexto(Match xTag)
        {
            if (xTag.Groups["dados"].Success)
            {
                return xTag.Groups["dados"].Value;
            }
            return xTag.Groups["tag"].Value.ToLowerInvariant() == "br" ? Environment.NewLine : string.Empty;
        }

        private static string ComandoEscPos(Match xTag)
        {
            if (xTag.Groups["dados"].Success)
            {
                return CodigoBarras(xTag.Groups["atributos"].Value, xTag.Groups["dados"].Value);
            }

            bool xFecha = xTag.Value.StartsWith("</");
            switch (xTag.Groups["tag"].Value.ToLowerInvariant())
            {
                case "n":
                    return ESC + "E" + (xFecha ? "\x00" : "\x01");
                case "cond":
                    return ESC + "M" + (xFecha ? "\x00" : "\x01");
                case "expandido":
                    return GS + "!" + (xFecha ? "\x00" : "\x10");
                case "grande":
                    return GS + "!" + (xFecha ? "\x00" : "\x11");
                case "gigante":
                    return GS + "!" + (xFecha ? "\x00" : "\x22");
                case "centro":
                    return ESC + "a" + (xFecha ? "\x00" : "\x01");
                case "esquerda":
                    return ESC + "a" + "\x00";
                case "guilhotina":
                    return ESC + "d" + "\x04" + GS + "V" + "\x01";
                case "br":
                    return "\n";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Code 128 (code set B) with the tag's height (altura, dots, default 50), module width
        /// (largura 2 to 6, default 2) and legend position (legenda: 0 none, 1 above, 2 below,
        /// 3 both). Orientation is not an ESC/POS setting and is ignored.
        /// </summary>
        private static string CodigoBarras(string xAtributos, string xDados)
        {
            int xAltura = 50, xLargura = 2, xLegenda = 0;
            foreach (Match xPar in xAtributo.Matches(xAtributos))
            {
                int xNumero = Converte.CInt(xPar.Groups["valor"].Value);
                switch (xPar.Groups["nome"].Value.ToLowerInvariant())
                {
                    case "altura":
                        if (xNumero > 0) xAltura = Math.Min(xNumero, 255);
                        break;
                    case "largura":
                        if (xNumero >= 2) xLargura = Math.Min(xNumero, 6);
                        break;
                    case "legenda":
                        if (xNumero >= 0 && xNumero <= 3) xLegenda = xNumero;
                        break;
                }
            }

            string xCodigo = "{B" + ZenlenexXml.RetiraAcentos(xDados.Trim());
            if (xCodigo.Length > 255)
            {
                xCodigo = xCodigo.Substring(0, 255);
            }

            return GS + "h" + (char)xAltura
                 + GS + "w" + (char)xLargura
                 + GS + "H" + (char)xLegenda
                 + GS + "k" + (char)73 + (char)xCodigo.Length + xCodigo
                 + "\n";
        }
        #endregion

        #region ImprimirPorta
        /// <summary>
        /// Prints the text xVias times (at least once) on the printer at xCaminho, converted for
        /// its kind (see RetornaImpressao). A file path gets the text appended, so printing to a
        /// file keeps every ticket. A failure (no path, unreachable printer, missing folder)
        /// throws, and the callers turn it into their error answer.
        /// </summary>
        public static void ImprimirPorta(TipoImpressora xTipo, string xTexto, string xCaminho, int xVias)
        {
            byte[] xDados = Codificar(xTipo, RetornaImpressao(xTipo, xTexto));
            EnviarPorta(xCaminho, xDados, Math.Max(1, xVias));
        }
        #endregion

        #region ImprimirPortaErro
        /// <summary>
        /// Same as ImprimirPorta, and a failure is also written to the day log "ErroImpressao"
        /// (with the path) before it is thrown to the caller, which counts it as a ticket not
        /// printed (003 MicroTerminal).
        /// </summary>
        public static void ImprimirPortaErro(TipoImpressora xTipo, string xTexto, string xCaminho, int xVias)
        {
            try
            {
                ImprimirPorta(xTipo, xTexto, xCaminho, xVias);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("ErroImpressao", "Erro ao imprimir em " + xCaminho + ": " + ex.Message);
                throw;
            }
        }
        #endregion

        #region AvisoSonoroDireto
        /// <summary>
        /// Sounds the printer's buzzer straight on its port: xQuantidade beeps of xTempo (the
        /// ESC/POS "ESC B n t" command) on an EscPos printer, xQuantidade BEL characters on a
        /// Texto printer. Nothing is sent when xQuantidade is 0 or less. A failure throws.
        /// </summary>
        public static void AvisoSonoroDireto(TipoImpressora xTipo, string xCaminho, int xQuantidade, int xTempo)
        {
            if (xQuantidade <= 0)
            {
                return;
            }

            string xComando;
            if (xTipo == TipoImpressora.EscPos)
            {
                xComando = ESC + "B" + (char)Math.Min(xQuantidade, 9) + (char)Math.Max(1, Math.Min(xTempo, 255));
            }
            else
            {
                xComando = new string('\x07', xQuantidade);
            }
            EnviarPorta(xCaminho, Codificar(TipoImpressora.EscPos, xComando), 1);
        }
        #endregion

        #region Auxiliares

        #region TamanhoVisivel
        /// <summary>Length of a text on paper: its characters without the print tags.</summary>
        internal static int TamanhoVisivel(string xTexto)
        {
            if (string.IsNullOrEmpty(xTexto))
            {
                return 0;
            }
            return xMarcacao.Replace(xTexto, ComandoTexto).Length;
        }
        #endregion

        #region Codificar
        /// <summary>
        /// EscPos text is sent byte for byte (the commands and the text, already without
        /// accents); Texto uses the machine's default code page.
        /// </summary>
        private static byte[] Codificar(TipoImpressora xTipo, string xTexto)
        {
            if (xTipo != TipoImpressora.EscPos)
            {
                return Encoding.Default.GetBytes(xTexto);
            }

            byte[] xBytes = new byte[xTexto.Length];
            for (int i = 0; i < xTexto.Length; i++)
            {
                xBytes[i] = xTexto[i] <= '\xFF' ? (byte)xTexto[i] : (byte)'?';
            }
            return xBytes;
        }
        #endregion

        #region EnviarPorta
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint OPEN_EXISTING = 3;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        /// <summary>
        /// Writes the bytes xVias times on the port. On Windows a device name (LPTn, COMn, PRN)
        /// is opened through the system, as FileStream does not open devices. Any other path is
        /// opened as a file: appended to when it is a file or its folder exists, otherwise
        /// opened for writing (a shared printer such as \\pc\printer).
        /// </summary>
        private static void EnviarPorta(string xCaminho, byte[] xDados, int xVias)
        {
            string xPorta = (xCaminho ?? string.Empty).Trim();
            if (xPorta.Length == 0)
            {
                throw new ArgumentException("Caminho da impressora não informado.");
            }

            using (Stream xSaida = AbrirPorta(xPorta))
            {
                for (int i = 0; i < xVias; i++)
                {
                    xSaida.Write(xDados, 0, xDados.Length);
                }
                xSaida.Flush();
            }
        }

        private static Stream AbrirPorta(string xPorta)
        {
            string xDispositivo = xPorta.TrimEnd(':');
            bool xWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

            if (xWindows && Regex.IsMatch(xDispositivo, @"^(LPT\d+|COM\d+|PRN)$", RegexOptions.IgnoreCase))
            {
                SafeFileHandle xHandle = CreateFile(@"\\.\" + xDispositivo, GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                if (xHandle.IsInvalid)
                {
                    int xErro = Marshal.GetLastWin32Error();
                    xHandle.Dispose();
                    throw new IOException("Não foi possível abrir a porta " + xDispositivo + ": " + new Win32Exception(xErro).Message);
                }
                return new FileStream(xHandle, FileAccess.Write);
            }

            string xPasta = null;
            try
            {
                xPasta = Path.GetDirectoryName(xPorta);
            }
            catch (ArgumentException)
            {
            }

            FileMode xModo = File.Exists(xPorta) || (!string.IsNullOrEmpty(xPasta) && Directory.Exists(xPasta)) ? FileMode.Append : FileMode.OpenOrCreate;
            return new FileStream(xPorta, xModo, FileAccess.Write, FileShare.ReadWrite);
        }
        #endregion

        #endregion
    }
}
