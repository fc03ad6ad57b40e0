/*
 * Installs, uninstalls, starts and stops the Windows service named Prosuper Sync from four
 * buttons. Installing and uninstalling run the .NET 4 InstallUtil.exe on CalreDor.exe in the
 * application's current directory, wait for it to exit and treat any nonzero exit code as failure.
 * Starting and stopping use a ServiceController on the local machine. Each routine catches every
 * exception and shows its message in a box instead of letting it propagate.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using CalreDor;
using Cytanex.PDV.WPF.Conexao;
using System.ServiceProcess;
using Zenlenex_Framework.Util;

namespace Cytanex.PDV.WPF.Controls
{
    /// <summary>
    /// Lógica interna para Funcoes.xaml
    /// </summary>
    public partial class Funcoes : UserControl
    {
        public Funcoes()
        {
            InitializeComponent();
        }

        #region Eventos
        private void BtnInstalar_Click(object sender, RoutedEventArgs e)
        {
            Registro_InstalarServico();
        }

        private void BtnIniciar_Click(object sender, RoutedEventArgs e)
        {
            Registro_IniciarServico();
        }

        private void BtnDesinstalar_Click(object sender, RoutedEventArgs e)
        {
            Registro_DesinstalarServico();
        }

        private void BtnParar_Click(object sender, RoutedEventArgs e)
        {
            Registro_PararServico();
        }
        #endregion

        #region Metodos
        private void Registro_InstalarServico()
        {
            try
            {
                // Installing requires a saved configuration, which is detected only by
                // clDatabase.CaminhoServidor being non-empty.
                if (string.IsNullOrEmpty(clDatabase.CaminhoServidor))
                {
                    MessageBox.Show("Nenhuma configuração salva ate o momento.", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The executable path is quoted so that spaces survive. CurrentDirectory is joined
                // without a separator, so it must already end in a backslash.
                string strParametros = " \"" + Zenlenex_Framework.Util.Funcoes.CurrentDirectory + "CalreDor.exe\"";
                // InstallUtil is found under the Framework v4.0.30319 folder on the drive named by
                // LetraRaiz: a LetraRaiz of C gives
                // C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe.
                Process win32_process = Process.Start(CalreDor.clDatabase.LetraRaiz + @":\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", strParametros);

                // This waits for the installer to finish and reports an error when its exit code
                // is not zero.
                win32_process.WaitForExit();
                if (win32_process.ExitCode != 0)
                {
                    MessageBox.Show("Erro ao instalar o serviço. Código de saída: " + win32_process.ExitCode, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                MessageBox.Show("Serviço instalado com sucesso !", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro: " + exc.Message, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Registro_IniciarServico()
        {
            try
            {
                // The controller targets the service by name on Localhost. Reading Status throws
                // if no such service exists, and the catch below handles that.
                ServiceController sc = new ServiceController("Prosuper Sync", "Localhost");

                if (sc.Status != ServiceControllerStatus.Running)
                {
                    // Start is called only when the service is neither Running nor StartPending.
                    // It does not wait for the service to reach Running before the success message
                    // appears.
                    if (sc.Status != ServiceControllerStatus.StartPending)
                    {
                        sc.Start();
                    }
                    else
                    {
                        MessageBox.Show("Erro");
                    }
                }

                MessageBox.Show("Serviço Iniciado com sucesso !", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro: " + exc.Message, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Registro_DesinstalarServico()
        {
            try
            {
                //verifica se o executável do serviço existe no local
                if (!File.Exists(Zenlenex_Framework.Util.Funcoes.CurrentDirectory + "CalreDor.exe"))
                {
                    return;
                }
                // The /u switch makes InstallUtil uninstall instead of install, and the rest
                // follows Registro_InstalarServico.
                string strParametros = " /u \"" + Zenlenex_Framework.Util.Funcoes.CurrentDirectory + "CalreDor.exe\"";
                Process win32_process = Process.Start(CalreDor.clDatabase.LetraRaiz + @":\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", strParametros);
                win32_process.WaitForExit();
                if (win32_process.ExitCode != 0)
                {
                    MessageBox.Show("Erro ao desinstalar o serviço. Código de saída: " + win32_process.ExitCode, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                System.Windows.MessageBox.Show("Serviço desinstalado com sucesso !", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro: " + exc.Message, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Registro_PararServico()
        {
            try
            {
                ServiceController sc = new ServiceController("Prosuper Sync", "Localhost");
                // Stop is sent only to a running service and is not awaited. In every other state
                // the success message is still shown.
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    sc.Stop();
                }

                MessageBox.Show("Serviço parado com sucesso !", "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Erro: " + exc.Message, "Cytanex - Prosuper Sync", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion
    }
}
