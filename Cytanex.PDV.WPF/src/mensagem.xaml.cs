/*
 * Shows a modal prompt and reports whether the typed text equals a code built from the current
 * date and hour. OK, Cancel and Enter all just close the window, and the text is checked
 * afterward.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cytanex.PDV.WPF
{
    /// <summary>
    /// Interaction logic for mensagem.xaml
    /// </summary>
    public partial class Mensagem : Window
    {
        public Mensagem()
        {
            InitializeComponent();
        }

        private string SenhaSync()
        {
            // The sums are appended as text: on day 5, month 3, at 14h this gives "@" + 8 + 24 =
            // "@824".
            return "@" + (DateTime.Now.Day + DateTime.Now.Month) + (DateTime.Now.Hour + 10);
        }

        public bool MostrarMensagem()
        {
            TxtTexto.Focus();
            ShowDialog();

            // The code is computed when the dialog closes, so the clock at that moment decides the
            // match.
            if (TxtTexto.Text == SenhaSync())
                return true;
            else
                return false;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Close();
            }
        }
    }
}
