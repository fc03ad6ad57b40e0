/*
 * Extends the WPF TextBox so that each text change is filtered by input type and laid out again
 * with separators for the chosen mask. For the date mask it also shows a pop-up calendar under the
 * box. TextChanged sends the whole text through FormatarMascara. That method first strips
 * characters according to TpEntrada, then gives the rest to one positional formatter per mask.
 * Each formatter copies characters by index and adds a separator only once the next character
 * exists, so partial input shows a partial mask. The nested Calendario shows or hides through a
 * Tag flag that delayed threads apply on the dispatcher, and focus, mouse and key events all route
 * through ValidarFoco.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Zenlenex_Framework.Util;

namespace Cytanex.PDV.WPF.Style
{
    /// <summary>
    /// ADICIONA MÁSCRAS NA DIGITAÇÃO. Este controle aplica máscara na
    /// digitação (lembra que o Textbox não tem propriedade MaskedEdit)
    /// </summary>
    internal class MaskTextBox : TextBox
    {
        /// <summary>
        /// MÁSCARA QUE DETERMINA O FORMATO DE SAÍDA
        /// </summary>
        public TextBoxMask Mask { get; set; }
        /// <summary>
        /// TIPO DE ENTRADA
        /// </summary>
        public TextTpEntrada TpEntrada { get; set; }
        /// <summary>
        /// Number of trailing digits that FormatarNumero places after the comma. With the default
        /// of two, typing 1, 2, 3 shows "1", "12", then "1,23".
        /// </summary>
        private int casasdecimais = 2;
        /// <summary>
        /// CASAS DECIMAIS
        /// </summary>
        public int CasasDecimais
        {
            get { return casasdecimais; }
            set { casasdecimais = value; }
        }
        private string formatomascara = "";
        /// <summary>
        /// FORMATO DE MÁSCARA QUANDO TIPO PERSONALIZADO
        /// </summary>
        public string FormatoMascara
        {
            get { return formatomascara; }
            set { formatomascara = value; }
        }
        /// <summary>
        /// DEFINE COMO PASSWORD
        /// </summary>
        public bool Password { get; set; }

        /// <summary>
        /// Construtor
        /// </summary>
        public MaskTextBox()
          : base()
        {
            // All four handlers are attached per instance. The focus and key handlers act only
            // when Mask is Data, while TextChanged formats every mask.
            this.TextChanged += new TextChangedEventHandler(MaskedTextBox_TextChanged);
            this.GotFocus += MaskTextBox_GotFocus;
            this.LostFocus += MaskTextBox_LostFocus;
            this.KeyDown += MaskTextBox_KeyDown;
        }

        private void MaskTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape in a date box forces the calendar closed through the 50 ms path, even though
            // the box still has focus.
            if (e.Key == System.Windows.Input.Key.Escape)
                if (Mask == TextBoxMask.Data)
                    calendario.ValidarFoco(true, true);
        }
        private void MaskTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // On each focus of a date box the calendar is created if needed, positioned under the
            // box and shown, and a timer starts watching the box's visibility.
            if (Mask == TextBoxMask.Data)
            {
                // Created lazily and then reused for later focuses. Inicializa needs
                // Window.GetWindow on this box, which only finds a window once the box is part of
                // one.
                if (calendario == null)
                {
                    calendario = new MaskTextBox.Calendario();
                    calendario.Inicializa(this);
                }
                // Validar positions the calendar under the box. Since the box now has focus, its
                // ValidarFoco call marks the calendar visible.
                calendario.Validar();
                try
                {
                    // The first tick comes after 1 ms, and the handler then widens the interval to
                    // 100 ms. Each focus starts a new timer, and that timer keeps ticking for as
                    // long as the box stays visible.
                    var dt = new System.Windows.Threading.DispatcherTimer() { Interval = new TimeSpan(0, 0, 0, 0, 1) };
                    dt.Tick += (se, ev) =>
                    {
                        ((System.Windows.Threading.DispatcherTimer)se).Interval = new TimeSpan(0, 0, 0, 0, 100);
                        // Once the focused box is no longer visible, for example because a parent
                        // was hidden, the calendar is forced closed and this timer stops.
                        if (!((TextBox)sender).IsVisible)
                        {
                            calendario.ValidarFoco(true, true);
                            ((System.Windows.Threading.DispatcherTimer)se).Stop();
                        }
                    };
                    dt.Start();
                }
                catch { }
            }
        }
        /// <summary>
        /// CONTROLE DE OBJETO CALENDÁRIO
        /// </summary>
        private Calendario calendario;
        private void MaskTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box hides the calendar after 50 ms, unless focus moved into the calendar
            // or the mouse is over it. That lets a click on the calendar reach it before it
            // disappears.
            if (Mask == TextBoxMask.Data)
                calendario.ValidarFoco(true);
        }
        /// <summary>
        /// Verifica o text changed para aplicar máscara
        /// </summary>
        private void MaskedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the caret at the end so typed characters append. When the reassignment below
            // changes the text, this event runs again and this line moves the caret past the
            // separators just added.
            CaretIndex = Text.Length;
            MaskTextBox myMaskedTextBox = sender as MaskTextBox;
            // Empty text is left as is. Reassigning Text makes the next pass strip the new
            // separators and rebuild the same string for the digit masks.
            if (myMaskedTextBox != null)
                if (myMaskedTextBox.Text.Length > 0)
                    myMaskedTextBox.Text = FormatarMascara(myMaskedTextBox.Text, myMaskedTextBox.Mask);
        }
        /// <summary>
        /// FORMATAÇÃO DE MÁSCARAS (DATA, CPF, CNPJ, IP...)
        /// </summary>
        /// <param name="xTexto">Texto a ser formatado</param>
        /// <param name="xFormato">Formato do texto</param>
        /// <returns>Texto formatado</returns>
        private string FormatarMascara(string xTexto, TextBoxMask xFormato)
        {
            // Null or empty input yields an empty string without touching TpEntrada.
            if (string.IsNullOrEmpty(xTexto))
            {
                return string.Empty;
            }
            //APENAS SE TIVER FORMATO, poderá ter outros padrões velocidade
            if (xFormato != TextBoxMask.Personalizado
                && xFormato != TextBoxMask.Nenhum)
            {
                // Every mask except Personalizado and Nenhum forces TpEntrada to Numerico, and the
                // property keeps that value afterwards. So those formatters only receive digits,
                // and a TpEntrada set by the caller is overwritten on the first pass.
                this.TpEntrada = TextTpEntrada.Numerico;
            }

            // REMOVE CARACTERES INDEVIDOS
            int vTemp;
            StringBuilder vValor = new StringBuilder();
            switch (this.TpEntrada)
            {
                case TextTpEntrada.Numerico:
                // Any TpEntrada value without its own case is filtered as numeric too.
                default:
                    // Each character is tried alone with int.TryParse, so only 0 to 9 pass.
                    // Separators, signs, spaces and letters are dropped, e.g. "12/03" becomes
                    // "1203".
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (int.TryParse(xTexto.Substring(i, 1), out vTemp))
                        {
                            vValor.Append(vTemp.ToString());
                        }
                    }

                    break;
                case TextTpEntrada.Alfabetico:
                    // The inverse of the numeric filter: each digit is dropped and everything
                    // else, spaces and punctuation included, is kept. So "a1-b" becomes "a-b".
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (!int.TryParse(xTexto.Substring(i, 1), out vTemp))
                        {
                            vValor.Append(xTexto.Substring(i, 1));
                        }
                    }
                    break;
                case TextTpEntrada.AlfaNumerico:
                    // The whole text goes through RetiraAcentos and its result is kept; no
                    // character is filtered here.
                    vValor.Append(Zenlenex_Framework.Util.ZenlenexXml.RetiraAcentos(xTexto));
                    break;
                case TextTpEntrada.Todos:
                    vValor.Append(xTexto);
                    break;
            }
            // Each formatter rebuilds the separators from the filtered characters alone, so
            // already formatted input gives back the same string.
            switch (xFormato)
            {

                case TextBoxMask.CNPJ:
                    return FormatarCNPJ(vValor.ToString());
                case TextBoxMask.CpfCnpj:
                    return this.FormatarCPF_CNPJ(vValor.ToString());
                case TextBoxMask.CEP:
                    return this.FormatarCEP(vValor.ToString());
                case TextBoxMask.Data:
                    return this.FormatarData(vValor.ToString());
                case TextBoxMask.DDMMAA:
                    return this.FormatarDDMMAA(vValor.ToString());
                case TextBoxMask.MesAno:
                    return this.FormatarMesAno(vValor.ToString());
                case TextBoxMask.DataHora:
                    return this.FormatarDataHora(vValor.ToString());
                case TextBoxMask.HHMM:
                    return this.FormatarHHMM(vValor.ToString());
                case TextBoxMask.Numero:
                    return this.FormatarNumero(vValor.ToString());
                case TextBoxMask.Telefone:
                    return this.FormatarTelefone(vValor.ToString());
                case TextBoxMask.IP:
                    return this.FormatarIP(vValor.ToString());
                case TextBoxMask.Personalizado:
                case TextBoxMask.Nenhum:
                default:
                    // These masks return the filtered characters with no separators added.
                    return vValor.ToString();
            }
        }
        /// <summary>
        /// FORMATA PERSONALIZADO
        /// </summary>
        /// <param name="xValor">Texto a ser formatado</param>
        /// <returns>Texto formatado</returns>
        /// <remarks>Em personalizados, o formato será definido com FormatoMascara, no formato __._00</remarks>
        private string FormatarPersonalizado(string xValor)
        {
            StringBuilder vValor = new StringBuilder();
            int i = 0;

            //1
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(@"."); vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            //2
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(@"."); vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            //3
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(@"."); vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            //4
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            i += 1;
            if (xValor.Length > i) { vValor.Append(xValor.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// Formata número, de acordo com a casa decimal sem máscara
        /// </summary>
        /// <param name="xValor">Parâmetro de valor a ser formatado</param>
        /// <returns>String com número formatado</returns>
        private string FormatarNumero(string xValor)
        {
            // A comma goes before the last CasasDecimais characters only when there are more
            // characters than that. With 2 places "12345" gives "123,45", "0105" gives "01,05" and
            // "12" stays "12".
            if (xValor.Length > CasasDecimais)
            {
                string vNr;
                if (CasasDecimais > 0)
                {
                    vNr = xValor.Substring(0, xValor.Length - CasasDecimais) + ","
                    + xValor.Substring(xValor.Length - CasasDecimais);
                }
                else
                {
                    // With zero places the Substring spans the whole string, so the value comes
                    // back unchanged.
                    vNr = xValor.Substring(0, xValor.Length - CasasDecimais);
                }
                return vNr;
            }
            else
            {
                return xValor;
            }
        }
        /// <summary>
        /// Formata número de telefone. DDD + 7 (DDD 8 com nono dígito Minas Gerais)
        /// </summary>
        /// <param name="xFone">Número de telefone, sem separadores.</param>
        /// <returns>Número formatado.</returns>
        private string FormatarTelefone(string xFone)
        {
            // The area code is closed in parentheses after the 2nd digit, and the dash position
            // depends on the total length. Ten digits "1133334444" give "(11) 3333-4444"; eleven
            // digits "11987654321" give "(11) 98765-4321"; digits past the eleventh are dropped.
            StringBuilder vValor = new StringBuilder();
            int i = 0;

            //1
            if (xFone.Length > i) { vValor.Append("("); vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(") "); vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            // While fewer than eleven digits exist the dash goes before the 7th digit. At eleven
            // it is skipped here and added one position later.
            if (xFone.Length > i) { if (xFone.Length < 11) { vValor.Append("-"); } vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            // Adds the dash only if the previous step did not, so one dash appears whatever the
            // length.
            if (xFone.Length > i) { if (!vValor.ToString().Contains("-")) { vValor.Append("-"); } vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            i += 1;
            if (xFone.Length > i) { vValor.Append(xFone.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA IP DE COMPUTADOR NA TELA (APROFEITA A CONSULTA DE FORMATO COM DIGITAÇÃO)
        /// </summary>
        /// <param name="xIp">IP, sem pontos, para formatar</param>
        /// <returns>IP, com pontos, numa string.</returns>
        private string FormatarIP(string xIp)
        {
            StringBuilder vValor = new StringBuilder();
            int i = 0;


            //1
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(@"."); vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            //2
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(@"."); vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            //3
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(@"."); vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            //4
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            i += 1;
            if (xIp.Length > i) { vValor.Append(xIp.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// Formata CPF ou CNPJ na tela
        /// </summary>
        private string FormatarCPF_CNPJ(string xDoc)
        {
            StringBuilder vValor = new StringBuilder();

            int i = 0;
            // Lays out up to eleven digits as 3.3.3-2: "12345678901" becomes "123.456.789-01".
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(@"."); vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(@"."); vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(@"-"); vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            if (xDoc.Length > i) { vValor.Append(xDoc.Substring(i, 1)); }
            i += 1;
            // A twelfth digit switches the whole value to the CNPJ layout. The value here holds
            // only digits, so "12345678000195" comes back as "12.345.678/0001-95".
            if (xDoc.Length > i) { return FormatarCNPJ(xDoc.Replace(@".", "").Replace(@"-", "")); }
            return vValor.ToString();
        }

        /// <summary>
        /// Formata CNPJ na tela
        /// </summary>
        /// <param name="xCNPJ">Texto com CNPJ</param>
        /// <returns>Texto formatado</returns>
        /// <remarks>CNPJ no formato nn.nnn.nnn/0001-nn</remarks>
        private string FormatarCNPJ(string xCNPJ)
        {
            // Builds a 2.3.3/4-2 layout: dots before the 3rd and 6th digits, a slash before the
            // 9th and a dash before the 13th. Digits past the fourteenth are dropped.
            StringBuilder vValor = new StringBuilder();
            int i = 0;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(@"."); vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(@"."); vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(@"/"); vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append("-"); vValor.Append(xCNPJ.Substring(i, 1)); }
            i += 1;
            if (xCNPJ.Length > i) { vValor.Append(xCNPJ.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA CEP
        /// </summary>
        /// <param name="xCep">Texto com CEP, somente números</param>
        /// <returns>CEP com formato</returns>
        private string FormatarCEP(string xCep)
        {
            // Five digits, a dash, then three: "12345678" becomes "12345-678". The dash appears
            // with the sixth digit, and digits past eight are dropped.
            StringBuilder vValor = new StringBuilder();
            int i = 0;

            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(@"-"); vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            i += 1;
            if (xCep.Length > i) { vValor.Append(xCep.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA DATA - Especialmente para NF-e, quer ano de 4 dígitos, 
        /// exibe simples, aceita mínimo da data
        /// </summary>
        /// <param name="xData">Data completa (ddMMaaaa), sem separador, que será formatada.</param>
        /// <returns>Data formatada (dd/MM/aaaa), com separador.</returns>
        private string FormatarData(string xData)
        {
            // Up to eight digits with slashes before the 3rd and 5th: "01022024" becomes
            // "01/02/2024". No date check is made, so "99999999" shows as "99/99/9999".
            StringBuilder vValor = new StringBuilder();
            int i = 0;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(@"/"); vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(@"/"); vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA DATA covertendo em DD/MM/AA
        /// </summary>
        private string FormatarDDMMAA(string xData)
        {
            // Keeps at most the first six digits and adds no separators: "01022024" becomes
            // "010220".
            StringBuilder vValor = new StringBuilder();
            int i = 0;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            return vValor.ToString();
        }

        /// <summary>
        /// FORMATA MÊS e ANO
        /// </summary>
        private string FormatarMesAno(string xData)
        {
            // Up to four digits with a slash before the third: "0324" becomes "03/24". Later
            // digits are dropped.
            StringBuilder vValor = new StringBuilder();
            int i = 0;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(@"/"); vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            if (xData.Length > i) { vValor.Append(xData.Substring(i, 1)); }
            i += 1;
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA DATA COM HORA. Minutos e Segundos, Máximo 00-59
        /// </summary>
        private string FormatarDataHora(string xDataHora)
        {
            // Up to fourteen digits fill date and time positions: "01022024134530" becomes
            // "01/02/2024 13:45:30". Partial entries are shown as typed, with no check.
            StringBuilder vValor = new StringBuilder();
            int i = 0;
            //1-2
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(@"/"); vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            //3-4
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(@"/"); vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            //5-6-7
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            //h8-9
            if (xDataHora.Length > i) { vValor.Append(@" "); vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(@":"); vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i) { vValor.Append(@":"); vValor.Append(xDataHora.Substring(i, 1)); }
            i += 1;
            if (xDataHora.Length > i)
            {
                vValor.Append(xDataHora.Substring(i, 1));
                // Only with the fourteenth digit is the text checked with DateTime.TryParse under
                // the current culture. A value that fails, such as a minute of 61, returns empty,
                // which clears the box.
                if (!DateTime.TryParse(vValor.ToString(), out DateTime data))
                    return string.Empty;
            }
            return vValor.ToString();
        }
        /// <summary>
        /// FORMATA HORA
        /// </summary>
        private string FormatarHHMM(string xHora)
        {
            StringBuilder vValor = new StringBuilder();
            int i = 0;
           
            // Up to four digits with a colon before the third: "1345" becomes "13:45".
            if (xHora.Length > i) { vValor.Append(xHora.Substring(i, 1)); }
            i += 1;
            if (xHora.Length > i) { vValor.Append(xHora.Substring(i, 1)); }
            i += 1;
            if (xHora.Length > i) { vValor.Append(@":"); vValor.Append(xHora.Substring(i, 1)); }
            i += 1;
            if (xHora.Length > i)
            {
                vValor.Append(xHora.Substring(i, 1));
                // With all four digits the text must parse as a time. "2500" becomes "25:00",
                // fails, and the box is emptied.
                if (!DateTime.TryParse(vValor.ToString(), out DateTime data))
                    return string.Empty;
            }
            return vValor.ToString();
        }
        /// <summary>
        /// Calendario
        /// </summary>
        private class Calendario
        {
            /// <summary>
            /// Controle
            /// </summary>
            public System.Windows.Controls.Calendar ClCalendario { get; set; }
            /// <summary>
            /// COntainer
            /// </summary>
            public System.Windows.Controls.Canvas CvCanvas { get; set; }
            /// <summary>
            /// CONTAINER
            /// </summary>
            public Viewbox VwBoxCal { get; set; }
            /// <summary>
            /// Controle de Destino do Calendário
            /// </summary>
            public MaskTextBox TxtTarget { get; set; }
            /// <summary>
            /// Inicializa controles
            /// </summary>
            public void Inicializa(MaskTextBox xTxtTarget)
            {
                // Requires the window's Content to be a Border whose Child is a Grid with at least
                // one child; the casts and index below depend on it.
                TxtTarget = xTxtTarget;
                var Gd = (((System.Windows.Controls.Border)
                    Window.GetWindow(TxtTarget).Content).Child as System.Windows.Controls.Grid);

                // Each date box gets its own Viewbox and Calendar. The Viewbox scales the calendar
                // uniformly to the width of 300 that Validar sets.
                VwBoxCal = new Viewbox();
                VwBoxCal.Stretch = System.Windows.Media.Stretch.Uniform;
                ClCalendario = new System.Windows.Controls.Calendar();
                ClCalendario.SelectedDatesChanged += new EventHandler<SelectionChangedEventArgs>(Calendario_SelectedDatesChanged);
                ClCalendario.MouseEnter += Calendario_MouseEnter;
                ClCalendario.MouseLeave += Calendario_MouseLeave;
                // The Grid's first child is reused as the overlay Canvas when it already is one,
                // so date boxes in the same window share one Canvas. Otherwise a new Canvas is put
                // at index 0.
                if ((Gd.Children[0] as Canvas) == null)
                {
                    CvCanvas = new Canvas();
                    Gd.Children.Insert(0, CvCanvas);
                }
                // Reads the Canvas back from index 0, so both branches end holding the instance
                // that is in the Grid.
                CvCanvas = Gd.Children[0] as Canvas;
                // A high ZIndex keeps the Canvas drawn over the Grid's other children, even though
                // it is first in the collection.
                Canvas.SetZIndex(CvCanvas, 9999);
                VwBoxCal.Child = ClCalendario;
                CvCanvas.Children.Add(VwBoxCal);
            }
            /// <summary>
            /// Método para mostrar calendário
            /// </summary>
            public void Validar()
            {
                var Gd = (((System.Windows.Controls.Border)
                    Window.GetWindow(TxtTarget).Content).Child as System.Windows.Controls.Grid);
                // Places the calendar's top-left corner under the box. The box origin is
                // translated into the coordinates of the Grid's parent and ActualHeight is added
                // to Y, so a box at (40, 100) with height 25 puts the calendar at (40, 125).
                VwBoxCal.Width = 300;
                UIElement rootPageRoot = System.Windows.Media.VisualTreeHelper.GetParent(Gd) as UIElement;
                Point p = TxtTarget.TranslatePoint(new Point(0, 0), rootPageRoot);
                Canvas.SetLeft(VwBoxCal, p.X);
                Canvas.SetTop(VwBoxCal, p.Y + TxtTarget.ActualHeight);
                Canvas.SetZIndex(VwBoxCal, 9999);

                // The text box content is parsed back into a date so the calendar opens on what
                // was typed; an empty or incomplete entry gives null, so no date is selected.
                ClCalendario.SelectedDate = Converte.CDateNullable(TxtTarget.Text);

                // Setting SelectedDate can raise SelectedDatesChanged, which rewrites the text and
                // hides the calendar. This call comes after it so that, with the box focused, the
                // flag goes back to visible.
                ValidarFoco(false);
            }
            /// <summary>
            /// Ao sair
            /// </summary>
            private void Calendario_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
            {
                // When neither the box nor the calendar has focus, leaving with the mouse
                // schedules a hide 2000 ms later. The mouse can come back before that.
                ValidarFoco(false);
            }
            /// <summary>
            /// Ao entrar
            /// </summary>
            private void Calendario_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
            {
                // The mouse is over the calendar here, so the flag is set to visible and applied
                // at once, overriding any hide still pending.
                ValidarFoco(false);
            }
            /// <summary>
            /// Ao selecionar um data, joga no campo e fecha
            /// </summary>
            private void Calendario_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
            {
                // The picked date is written back as dd/MM/yyyy, and the TextChanged pass rebuilds
                // the same string from its eight digits. The flag is then cleared and the calendar
                // hidden at once, without a delay thread.
                TxtTarget.Text = Converte.CDate(ClCalendario.SelectedDate).ToString("dd/MM/yyyy");
                ClCalendario.Tag = false;
                Registro_VisibleCalendario();
            }
            /// <summary>
            /// Valida o foco para calendário
            /// </summary>
            public void ValidarFoco(bool xLostFocus, bool xForcarSair = false)
            {
                // The calendar counts as in use while the box or calendar has focus or the mouse
                // is over it; xForcarSair overrides that. A hide waits 50 ms after a focus loss
                // and 2000 ms otherwise, and a show waits 0. The flag decides the outcome: if a
                // mouse leave schedules a hide and the mouse enters 1 s later, the hide thread
                // wakes, reads true, and the calendar stays.
                if ((!TxtTarget.IsFocused && !ClCalendario.IsFocused && !ClCalendario.IsMouseOver) | xForcarSair)
                {
                    ClCalendario.Tag = false;
                    Registro_AgendarCalendario(xLostFocus ? 50 : 2000);
                }
                else
                {
                    ClCalendario.Tag = true;
                    Registro_AgendarCalendario(0);
                }
            }
            /// <summary>
            /// Registra em thread para timeout
            /// </summary>
            private void Registro_AgendarCalendario(int xTimeout)
            {
                // Each call starts a new thread that sleeps xTimeout ms, then applies the flag
                // through the box's Dispatcher so the Viewbox is changed on its own thread.
                // Threads can overlap; each reads the flag current when it runs, so the latest
                // ValidarFoco decision wins.
                var Thread = new System.Threading.Thread(delegate ()
                {
                    System.Threading.Thread.Sleep(xTimeout);
                    TxtTarget.Dispatcher.Invoke(new Action(() =>
                    {
                        Registro_VisibleCalendario();
                    }));
                });
                Thread.Start();
            }
            /// <summary>
            /// Registra visibilidade do calendário
            /// </summary>
            private void Registro_VisibleCalendario()
            {
                // True shows the calendar, and anything CBool reads as false collapses it.
                if (!Converte.CBool(ClCalendario.Tag))
                {
                    VwBoxCal.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    VwBoxCal.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
    }
}
