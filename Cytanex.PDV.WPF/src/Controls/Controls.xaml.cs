/*
 * Hosts two buttons whose click handlers are empty, so the control only loads its XAML layout and
 * does nothing when either button is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using Zenlenex_Framework.Controles;
using Zenlenex_Framework.Layout;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Lógica interna para Controles.xaml
    /// </summary>
    public partial class Controles : UserControl
    {
        public Controles()
        {
            InitializeComponent();
        }

        #region Eventos
        private void BtnCadastroUsuario_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnCadastroConfiguracoes_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion
    }
}
