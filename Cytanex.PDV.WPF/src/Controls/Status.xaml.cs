using System.Windows.Controls;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Lógica interna para Status.xaml
    /// </summary>
    public partial class Status : UserControl
    {
        public Status()
        {
            InitializeComponent();
        }
    }
}
