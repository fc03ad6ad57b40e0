/*
 * Main window of a configuration tool that shows the build version, fills the sync settings
 * controls from clDatabase, adds a default store setting to the JSON configuration if it is
 * missing, and checks the sync service status every 10 seconds. Setup work and each timer tick are
 * queued onto the UI thread through the Dispatcher, so every control update runs there. The status
 * check calls the sync web service directly from that thread. The user and store settings panels
 * open only after the Mensagem dialog returns true, and both share the GrdControls overlay.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Linq;
using System.ServiceModel;
using CalreDor;
using System.Windows.Input;
using System.Diagnostics;
using Zenlenex_Framework.Util;
using Cytanex.PDV.WPF.wsProsuperSync;
using CalreDor.Code;
using System.Windows.Media;
using System.Windows.Controls;
using System.Reflection;
using Cytanex.PDV.WPF.Controls;
using System.Threading;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Timers;
using Zenlenex_Framework;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json.Linq;

namespace Cytanex.PDV.WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Polling timer whose Elapsed event is raised on a thread-pool thread, which is why its
        /// handler must marshal UI work through the Dispatcher.
        /// </summary>
        private System.Timers.Timer tmpProcess;
        public delegate void Fechar();
        public event Fechar OnFechou;

        public MainWindow()
        {
            InitializeComponent();

            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            TxtVersao.Text = (Converte.CInt(v.Major.ToString("0") + v.Minor.ToString("00") + v.Build.ToString("00") + v.Revision.ToString("000"))).ToString("#'.'##'.'##'.'###");

            // BeginInvoke only queues the call, so PreencherConfiguracao runs on the UI thread
            // after the constructor returns. Because the two setup calls are queued from separate
            // tasks, their relative order is not fixed.
            Task.Run(() => Dispatcher.BeginInvoke(new Action(() =>
            {
                PreencherConfiguracao();
            })));

            Task.Run(() => Dispatcher.BeginInvoke(new Action(() =>
            {
                CarregarNovaConfiguracao();
            })));

            tmpProcess = new System.Timers.Timer();
            // Interval is in milliseconds, so the status is refreshed every 10 seconds.
            tmpProcess.Interval = 10000;
            tmpProcess.Elapsed += new ElapsedEventHandler(tmpProcess_Elapsed);
            tmpProcess.Enabled = true;
            tmpProcess.Start();
        }

        private void tmpProcess_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The disable/enable pair only brackets queuing the work. StatusServicos itself runs
            // later on the UI thread, after the timer has already been re-enabled.
            tmpProcess.Enabled = false;
            Task.Run(() => Dispatcher.BeginInvoke(new Action(() =>
            {
                StatusServicos();
            })));

            tmpProcess.Enabled = true;
        }

        private void StatusServicos()
        {
            // Each URL is shown only when its flag is on. Otherwise the label reads "Sem
            // configuração".
            if (clDatabase.SyncService)
            {
                TxtUrlSyncService.Text = clDatabase.UrlSync;
            }
            else
            {
                TxtUrlSyncService.Text = "Sem configuração";
            }

            if (clDatabase.SyncPedido)
            {
                TxtUrlSyncTerminal.Text = clDatabase.UrlTerminal;
            }
            else
            {
                TxtUrlSyncTerminal.Text = "Sem configuração";
            }

            TxtIpComputador.Text = Helper.GetIP();

            // Runs synchronously on the UI thread, so an unreachable service can stall the window
            // for about the one-second binding timeout.
            Registro_RetStatus();

            // The badge turns green when a status object came back and red when it is null. If
            // SyncService is off, Registro_RetStatus leaves StatusServicoSync unchanged, so the
            // previous colour persists.
            if (clDatabase.StatusServicoSync != null)
            {
                GrdSync.Background = (new BrushConverter().ConvertFromString("#227d06")) as SolidColorBrush;
                TxtStatusSync.Text = "Comunicação OK";
            }
            else
            {
                GrdSync.Background = (new BrushConverter().ConvertFromString("#BD1414")) as SolidColorBrush;
                TxtStatusSync.Text = "Sem comunicação";
            }
        }


        #region Status Status

        public void Registro_RetStatus()
        {
            try
            {
                if (clDatabase.SyncService)
                {
                    BasicHttpBinding binding = new BasicHttpBinding();
                    // One-second send and receive timeouts keep the blocking call short.
                    binding.SendTimeout = new TimeSpan(0, 0, 1);
                    binding.ReceiveTimeout = new TimeSpan(0, 0, 1);
                    binding.MaxReceivedMessageSize = 2147483647;
                    // With buffered transfer, BasicHttpBinding requires MaxBufferSize to equal
                    // MaxReceivedMessageSize. Both are set to int.MaxValue here.
                    binding.MaxBufferSize = Int32.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(clDatabase.UrlSync);
                    SyncServiceClient svcClient = new SyncServiceClient(binding, endpoint);

                    clDatabase.StatusServicoSync = svcClient.RetornaStatusServico();
                }
            }
            catch
            {
                // Any failure, such as a timeout, a bad URL or a refused connection, clears both
                // status fields, and this makes StatusServicos show the red "Sem comunicação"
                // state.
                clDatabase.StatusServicoSync = null;
                clDatabase.StatusTerminalSync = null;
            }
        }
        #endregion

        private bool MostrarMensagem()
        {
            Mensagem msg = new Mensagem();
            // Returns the dialog's answer. Both settings buttons proceed only when this is true.
            return msg.MostrarMensagem();
        }

        /// <summary>
        /// Opens each configured URL with the shell's default handler. An empty or invalid URL
        /// makes Process.Start throw; the error is shown in a message box.
        /// </summary>
        private static void Registro_Testar()
        {
            if (clDatabase.SyncService)
            {
                try
                {
                    Process.Start(clDatabase.UrlSync);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            if (clDatabase.SyncPedido)
            {
                try
                {
                    Process.Start(clDatabase.UrlTerminal);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void MostrarCadastroUsuario()
        {
            // A new handler is attached on every opening and is not detached here. After several
            // openings it runs several times, which has no extra effect because it only collapses
            // the panel.
            CadUsuarios.OnFechou += CadastroUsuarios_OnFechou;
            CadUsuarios.Visibility = Visibility.Visible;
            GrdControls.Visibility = Visibility.Visible;
        }

        private void MostrarLojaConfigs()
        {
            // Unlike the user panel, this one has Show called before its close handler is
            // attached.
            CadLojaConfigs.Show();
            CadLojaConfigs.OnFechou += CadLojaConfigs_OnFechou;
            CadLojaConfigs.Visibility = Visibility.Visible;
            GrdControls.Visibility = Visibility.Visible;
        }

        private void CadastroUsuarios_OnFechou()
        {
            CadUsuarios.Visibility = Visibility.Collapsed;
            GrdControls.Visibility = Visibility.Collapsed;
        }

        private void CadLojaConfigs_OnFechou()
        {
            CadLojaConfigs.Visibility = Visibility.Collapsed;
            GrdControls.Visibility = Visibility.Collapsed;
        }

        #region Salvar Config


        private void PreencherConfiguracao()
        {
            // Called before any clDatabase value below is read.
            Util.GetConfig();

            // Flags are mapped to combo indices through Converte.ToInt. The numeric settings are
            // used as indices directly, so each combo's item order must match the stored values.
            ConfigurarSync.cbSyncService.SelectedIndex = Converte.ToInt(clDatabase.SyncService);
            ConfigurarSync.cbTerminal.SelectedIndex = Converte.ToInt(clDatabase.SyncPedido);
            ConfigurarSync.cbLog.SelectedIndex = Converte.ToInt(clDatabase.xLog);
            ConfigurarSync.cbVersao.SelectedIndex = clDatabase.VersaoProsuper;

            ConfigurarSync.cbPosto.SelectedIndex = clDatabase.Posto;
            ConfigurarSync.cbBaixaPedido.SelectedIndex = clDatabase.TratarPedidos;
            ConfigurarSync.cbIntegracao.SelectedIndex = clDatabase.Integracao;

            // An IdCliente of 0 is shown as "1".
            ConfigurarSync.TxtIdCliente.Text = clDatabase.IdCliente == 0 ? "1" : clDatabase.IdCliente.ToString();
            // A null path leaves the text box empty instead of throwing.
            ConfigurarSync.TxtCaminhoRetaguarda.Text = clDatabase.CaminhoServidor?.ToString();

            ConfigurarSync.cbPuxaPedido.SelectedIndex = clDatabase.PuxarPedido;

            ConfigurarSync.cbImportacaoVendaAutomatica.SelectedIndex = clDatabase.ImportacaoVendaAutomatica;
            ConfigurarSync.TxtImportacaoVendaMinutos.Text = clDatabase.ImportacaoVendaMinutos.ToString();

            ConfigurarSync.cbConsultaSaldo.SelectedIndex = Converte.ToInt(clDatabase.ConsultaSaldoCliente);
            ConfigurarSync.cbImportarInfPosto.SelectedIndex = Converte.ToInt(clDatabase.ImportacaoInfPosto);


        }


        #endregion




        static void CarregarNovaConfiguracao()
        {
            CadastroConfig config = Util.LerJsonConfiguracao();

            // The store setting with code 933 is added only when absent, so repeated starts write
            // the file at most once.
            if (!config.Cadastros.TbLojaConfigs.Row.Where(x => x.LojCod == 933).Any())
            {
                TbLojaConfigsRow linha =
                    new TbLojaConfigsRow()
                    {
                        LojIdConfig = config.Cadastros.TbLojaConfigs.Row.Count() + 1,
                        LojCod = 933,
                        LojDescConfig = "NCMs que exigem verificação de Idade",
                        LojVConfig = "2203;2204;2205;2206;2207;2208;24;36;49;93",
                        LojX005FXGrupoConfig = "40-Ponto de Venda",
                        LojX005FXWidth = 310,
                        LojX005FXVmin = "0.0000",
                        LojX005FXVmax = "0.0000",
                        LojX005FXAcresc = "0.0000",
                        LojX005FXTpControle = 0,
                        LojX005FXTpTxtZenlenex = "Texto",
                        LojX005FXItemDropZenlenex = "",
                        LojX005FXOrdem = "3"
                    };

                config.Cadastros.TbLojaConfigs.Row.Add(linha);
                // Persists the whole configuration, including the new row, back to the JSON file.
                Util.SalvarJsonConfiguracao(config);
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void BtnCadastroUsuario_Click(object sender, RoutedEventArgs e)
        {
            if (MostrarMensagem())
            {
                MostrarCadastroUsuario();
            }
        }

        private void BtnCadastroConfiguracoes_Click(object sender, RoutedEventArgs e)
        {
            if (MostrarMensagem())
            {
                MostrarLojaConfigs();
            }
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            // Shuts down the whole application, not just this window.
            Application.Current.Shutdown();
        }

        private void BtnTestar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Testar();
        }
    }
}
