/*
 * Collects the sync settings from the form's combo boxes and text boxes and passes them in one
 * call to clDatabase.Registro_SalvarXml. A folder dialog can fill the back-office path, and saving
 * is refused while that path is empty. If the save returns a RetNumero of 1, RetTexto is shown and
 * the method stops. Otherwise Registro_VerificaXml runs, then Registro_AlteraXmlTerminalServer
 * runs only when the terminal option is set, before the success message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cytanex.PDV.WPF.Conexao;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Zenlenex_Framework.Util;
using CalreDor;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Lógica interna para ConfigurarSync.xaml
    /// </summary>
    public partial class ConfigurarSync : UserControl
    {
        public ConfigurarSync()
        {
            InitializeComponent();
        }

        #region Eventos

        private void BtnProcurarPasta_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog Pasta = new System.Windows.Forms.FolderBrowserDialog();
            // ShowDialog returns a Windows Forms DialogResult, and only OK copies the chosen path,
            // so a cancel keeps whatever text was already there.
            if (Pasta.ShowDialog().ToString().ToUpper().Equals("OK"))
            {
                TxtCaminhoRetaguarda.Text = Pasta.SelectedPath;
            }
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_SalvarConfiguracao();
        }
        #endregion

        private void Registro_SalvarConfiguracao()
        {
            if (string.IsNullOrEmpty(TxtCaminhoRetaguarda.Text))
            {
                MessageBox.Show("Caminho da retaguarda não informado. Por favor, informe e salve novamente.", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            System.Data.DataTable Credenciais = null;
            // The sync version is fixed at 2 and not read from the form. The combo indices below
            // are stored as raw positions, so reordering items in the XAML changes the saved
            // values.
            int VersaoSync = 2;
            int Posto = cbPosto.SelectedIndex;
            int VersaoProsuper = cbVersao.SelectedIndex;
            int BaixaPedidoVenda = cbBaixaPedido.SelectedIndex;
            int PuxaPedidoVenda = cbPuxaPedido.SelectedIndex;
            int IntegPopup = cbIntegracao.SelectedIndex;
            int IDCliente = Converte.ToInt(TxtIdCliente.Text);
            // Index 1 ("Sim") gives true and index 0 gives false.
            bool Log = Converte.ToBoolean(cbLog.SelectedIndex);
            bool ServerIPLocal = Converte.ToBoolean(cbSyncService.SelectedIndex);
            bool TerminalIPLocal = Converte.ToBoolean(cbTerminal.SelectedIndex);
            bool Electra = Converte.ToBoolean(cbElectra.SelectedIndex);
            int ImportacaoAutomatica = cbImportacaoVendaAutomatica.SelectedIndex;
            int ImportacaoVendaMinutos = Converte.ToInt(TxtImportacaoVendaMinutos.Text);
            bool ConsultaSaldo = Converte.ToBoolean(cbConsultaSaldo.SelectedIndex);
            bool ImportarInfoPosto = Converte.ToBoolean(cbImportarInfPosto.SelectedIndex);

            string IPEnvioInfo = string.Format("http://{0}:8844/", Helper.GetIP());
            string IPLocalServer = IPEnvioInfo + "syncservice/";
            string IPLocalTerminal = IPEnvioInfo + "terminal/";


            CalreDor.clDatabase Banco = new clDatabase();
            // Credenciais is still null here, so a null DataTable goes as the credentials
            // argument. Many arguments are ints or bools, so the order must match the method's
            // parameters position by position.
            Banco.Registro_SalvarXml(TxtCaminhoRetaguarda.Text, IPLocalServer, IPLocalTerminal, ServerIPLocal,
                 TerminalIPLocal, Log, VersaoSync, VersaoProsuper, IDCliente, Posto, BaixaPedidoVenda, IntegPopup,
                    Credenciais, Electra, PuxaPedidoVenda, ImportacaoAutomatica, ImportacaoVendaMinutos, ConsultaSaldo, ImportarInfoPosto);

            // A RetNumero of 1 means the save failed, so the verification and terminal update are
            // skipped.
            if (Banco.RetNumero == 1)
            {
                System.Windows.MessageBox.Show(Banco.RetTexto, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            Banco.Registro_VerificaXml();

            //Atualiza DataSet TerminalServer
            if (Converte.ToBoolean(cbTerminal.SelectedIndex))
            {
                Banco.Registro_AlteraXmlTerminalServer();
            }

            System.Windows.MessageBox.Show("Configuração salva com sucesso.", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
