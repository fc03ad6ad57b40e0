/*
 * Runs as a Windows service that checks its configuration through clDatabase on start and then
 * publishes one or two WCF SOAP endpoints over basic HTTP, each with a metadata exchange endpoint.
 * The serviceHost field holds the host that OnStop closes. The Closed and Faulted handlers on that
 * host end the process at once. When automatic sale import is configured, publishing the sync
 * service also writes a batch file in the server folder. It then starts a repeating timer whose
 * handler runs that batch as a child process and logs its progress to the SyncPDV log.
 */
using Zenlenex_Framework.Util;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Timers;

namespace CalreDor
{
    public class Service1 : ServiceBase
    {
        /// <summary>
        /// Holds the host last created by Publicar_SyncService or Publicar_Terminal; OnStop closes
        /// it and sets it back to null.
        /// </summary>
        public ServiceHost serviceHost = null;

        /// <summary>
        /// Componentes
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //Timer para importacao automática
        public Timer timerImportacaoAutomatica { get; private set; }

        /// <summary>
        /// Principal
        /// </summary>
        public static void Main()
        {
            // ServiceBase.Run blocks while the service control manager calls OnStart and OnStop on
            // this instance.
            Run(new Service1());
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public Service1()
        {
            // Uses the same string as the ServiceName set in ProjectInstaller.
            this.ServiceName = "Prosuper Sync";
        }

        /// <summary>
        /// OnStart
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Logging is switched on first so that the start message and any configuration error
            // below are written.
            Log.HabilitarLog = true;
            Log.SalvarLogDia("TerminalServer", "Inicio do Serviço Prosuper Sync");

            //Caso exista serviço ligade fecha para iniciar novamente
            if (serviceHost != null)
            {
                serviceHost.Close();
            }

            if (serviceHost == null)
            {
                try
                {
                    clDatabase oDatabase = new clDatabase();
                    // Registro_VerificaXml reports through RetNumero and RetTexto. A value of 1
                    // logs the text and returns without publishing anything, and OnStart still
                    // completes normally.
                    oDatabase.Registro_VerificaXml();

                    if (oDatabase.RetNumero == 1)
                    {
                        Log.SalvarLogDia("TerminalServer", oDatabase.RetTexto);
                        return;
                    }

                    // SyncService and SyncPedido are checked independently, so neither, one or
                    // both publications can run. Any exception from either, including a failed
                    // Open, is logged by the catch below.
                    if (clDatabase.SyncService)
                    {
                        Publicar_SyncService();//Publica o Web Service
                    }

                    if (clDatabase.SyncPedido)
                    {
                        Publicar_Terminal();//Publica o Web Service   
                    }
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("TerminalServer", "Erro ao Iniciar o Terminal Server. Detalhe: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// OnStop
        /// </summary>
        protected override void OnStop()
        {
            Log.SalvarLogDia("TerminalServer", "Finalizando Terminal Server");

            if (serviceHost != null)
            {
                try
                {
                    // The handlers are detached before Close so that a normal stop does not reach
                    // serviceHost_Closed, which would end the process through FailFast.
                    serviceHost.Closed -= new EventHandler(serviceHost_Closed);
                    serviceHost.Faulted -= new EventHandler(serviceHost_Faulted);
                    serviceHost.Close();
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("TerminalServer", "Erro ao Desativar o Serviço Web: " + ex.Message);
                    // If Close throws, the method returns early, leaving serviceHost set and
                    // skipping the separator lines.
                    return;
                }

                serviceHost = null;
            }

            Log.SalvarLogDia("TerminalServer", "--------------------------------------------------------------------------------------------");
            Log.SalvarLogDia("TerminalServer", "--------------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// Serviço Web Fechado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serviceHost_Closed(object sender, EventArgs e)
        {
            Log.SalvarLogDia("TerminalServer", "O Serviço Web foi Desativado");
            // FailFast ends the process at once and runs no finally blocks. It is reached whenever
            // the host closes while these handlers are still attached.
            Environment.FailFast("O Serviço Web foi Desativado. Verifique o Log TerminalServer para mais Detalhes.");
        }

        /// <summary>
        /// Erro no Serviço Web
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serviceHost_Faulted(object sender, EventArgs e)
        {
            Log.SalvarLogDia("TerminalServer", "O Serviço Web retornou alguma Falha");
            // A faulted host likewise ends the whole process rather than reopening the endpoint.
            Environment.FailFast("O Serviço Web retornou uma Falha. Verifique o Log TerminalServer para mais Detalhes.");
        }

        /// <summary>
        /// Publica o serviço Web do Terminal Server
        /// </summary>
        private void Publicar_Terminal()
        {
            TelriZo.TerminalServer.Classe.code.ConfigServer.LerArqXml(Funcoes.CurrentDirectory + "TerminalServer.xml");
            string xUrl = clDatabase.UrlTerminal;
            Uri xEndereco = new Uri(xUrl);
            Uri[] xBaseAddress = { xEndereco };

            // Terminal is the implementation and ITerminal, added below, is its contract. The base
            // address is the same URL as the endpoint, so the relative "mex" endpoint resolves
            // under it.
            this.serviceHost = new ServiceHost(typeof(Terminal), xBaseAddress);

            //Anonimo!!
            this.serviceHost.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

            ServiceMetadataBehavior xMetadata = new ServiceMetadataBehavior();
            // HttpGetEnabled lets clients fetch the WSDL with a plain GET on the base address.
            xMetadata.HttpGetEnabled = true;

            this.serviceHost.Description.Behaviors.Add(xMetadata);

            BasicHttpBinding xBinding = new BasicHttpBinding();

            // Every size and reader quota is raised to Int32.MaxValue so large messages are not
            // rejected. MaxBufferSize is kept equal to MaxReceivedMessageSize, as buffered basic
            // HTTP requires.
            xBinding.MaxReceivedMessageSize = Int32.MaxValue;
            xBinding.MaxBufferSize = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            // Security mode None sends messages over plain HTTP with no transport or message
            // credentials.
            xBinding.Security.Mode = BasicHttpSecurityMode.None;

            Log.SalvarLogDia("TerminalServer", "Url de Publicação: " + xUrl);

            serviceHost.AddServiceEndpoint(typeof(ITerminal), xBinding, xUrl);
            serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
            // Handlers are attached before Open so that a fault during or after opening goes to
            // serviceHost_Faulted.
            serviceHost.Faulted += new EventHandler(serviceHost_Faulted);
            serviceHost.Closed += new EventHandler(serviceHost_Closed);

            serviceHost.Open();

            Log.SalvarLogDia("TerminalServer", "Serviço Publicado com Sucesso em: " + xUrl);
            Log.SalvarLogDia("TerminalServer", "Banco de Dados Sync não criado - Apenas Pedidos Prosuper");
        }

        /// <summary>
        /// Publica o serviço Web do SyncService
        /// </summary>
        private void Publicar_SyncService()
        {
            string xUrl = clDatabase.UrlSync;
            Uri xEndereco = new Uri(xUrl);
            Uri[] xBaseAddress = { xEndereco };

            // VersaoSync 0 or 1 selects the V1 service, and any other value selects V2. The same
            // test below picks the matching contract, so both checks must change together.
            if ((clDatabase.VersaoSync == 0) || (clDatabase.VersaoSync == 1))
            {
                this.serviceHost = new ServiceHost(typeof(ProsuperSyncV1.SyncService), xBaseAddress);
            }
            else
            {
                this.serviceHost = new ServiceHost(typeof(ProsuperSyncV2.SyncService), xBaseAddress);
            }

            //Anonimo!!
            this.serviceHost.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

            ServiceMetadataBehavior xMetadata = new ServiceMetadataBehavior();
            xMetadata.HttpGetEnabled = true;

            this.serviceHost.Description.Behaviors.Add(xMetadata);

            BasicHttpBinding xBinding = new BasicHttpBinding();

            xBinding.MaxReceivedMessageSize = Int32.MaxValue;
            xBinding.MaxBufferSize = Int32.MaxValue;
            // Unlike the terminal binding, this binding gives sends 360 seconds, six minutes,
            // instead of the binding default.
            xBinding.SendTimeout = TimeSpan.FromSeconds(360);
            xBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            xBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            xBinding.Security.Mode = BasicHttpSecurityMode.None;

            Log.SalvarLogDia("TerminalServer", "Url de Publicação: " + xUrl);

            if ((clDatabase.VersaoSync == 0) || (clDatabase.VersaoSync == 1))
            {
                serviceHost.AddServiceEndpoint(typeof(ProsuperSyncV1.ISyncService), xBinding, xUrl);
            }
            else
            {
                serviceHost.AddServiceEndpoint(typeof(ProsuperSyncV2.ISyncService), xBinding, xUrl);
            }

            serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
            serviceHost.Faulted += new EventHandler(serviceHost_Faulted);
            serviceHost.Closed += new EventHandler(serviceHost_Closed);

            serviceHost.Open();

            Log.SalvarLogDia("TerminalServer", "Serviço Publicado com Sucesso em: " + xUrl);

            //Caso esteja parametrizado para importar automático cria o arquivo bat e executa de X em X minutos
            if (clDatabase.ImportacaoVendaAutomatica == 1)
            {
                // Only the value 1 enables automatic import; the batch file is rewritten on each
                // start before the timer is created.
                VerificarBatchImportarVenda();

                //Definindo o intervalo de tempo
                TimeSpan intervalo = new TimeSpan(0, clDatabase.ImportacaoVendaMinutos, 0);

                //Criando o Timer
                timerImportacaoAutomatica = new Timer(intervalo.TotalMilliseconds);
                // The interval comes from ImportacaoVendaMinutos, so 15 minutes gives 900000 ms. A
                // value of 0 makes the Timer constructor throw, and OnStart's catch logs that
                // after the host is already open.
                timerImportacaoAutomatica.Elapsed += new ElapsedEventHandler(timerImportacaoAutomatica_Elapsed);
                timerImportacaoAutomatica.Enabled = true;
                // AutoReset keeps the timer repeating. The Elapsed handler disables it for each
                // run and enables it again afterwards, so runs do not overlap.
                timerImportacaoAutomatica.AutoReset = true;

                //Iniciando Timer
                timerImportacaoAutomatica.Start();
            }
        }

        /// <summary>
        /// VerificarBatchImportarVenda
        /// </summary>
        private void VerificarBatchImportarVenda()
        {
            try
            {
                // The folder is derived by uppercasing CaminhoServidor and deleting every "DADOS"
                // substring, the same derivation the timer handler uses to locate the batch.
                string xFilePath = clDatabase.CaminhoServidor.ToUpper().Replace("DADOS", string.Empty) + "\\SyncPDV.bat";

                if (!System.IO.File.Exists(xFilePath))
                {
                    // File.Create returns an open stream, which is closed at once so that the
                    // StreamWriter below can open the file.
                    System.IO.File.Create(xFilePath).Close();
                }

                // The StreamWriter overwrites the file with two lines: the path of SyncPDV.exe in
                // that folder, then QUIT.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(xFilePath))
                {
                    sw.WriteLine((clDatabase.CaminhoServidor.ToUpper().Replace("DADOS", string.Empty) + "SyncPDV.exe"));
                    sw.WriteLine("QUIT");
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the caller still goes on to create the timer.
                Log.SalvarLogDia("SyncPDV", "Erro ao criar Batch. Motivo :" + ex.Message);
            }
        }

        /// <summary>
        /// timerImportacaoAutomatica_Elapsed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void timerImportacaoAutomatica_Elapsed(object sender, System.EventArgs e)
        {
            // Disabling the timer first stops further Elapsed events while the batch runs.
            timerImportacaoAutomatica.Enabled = false;

            // The work runs on a thread-pool task and is awaited, so Enabled is set back to true
            // only after the run has finished or failed.
            await System.Threading.Tasks.Task.Run(() =>
            {
                System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
                s.Start();

                string xDiretorio = clDatabase.CaminhoServidor.ToUpper().Replace("DADOS", string.Empty);

                xDiretorio += "SyncPDV.bat";

                System.Diagnostics.ProcessStartInfo pStart = new System.Diagnostics.ProcessStartInfo();
                pStart.CreateNoWindow = true;
                // UseShellExecute must be false for output redirection. The batch starts directly,
                // with its own folder as the working directory.
                pStart.UseShellExecute = false;
                pStart.RedirectStandardOutput = true;
                pStart.RedirectStandardError = true;
                pStart.FileName = xDiretorio;
                pStart.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                pStart.WorkingDirectory = System.IO.Path.GetDirectoryName(xDiretorio);

                try
                {
                    Log.SalvarLogDia("SyncPDV", "Iniciando importação automática.");
                    Log.SalvarLogDia("SyncPDV", "Local do executável: " + xDiretorio);
                    Log.SalvarLogDia("SyncPDV", "Executando processo de importação.");

                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(pStart);
                    // Asynchronous reads drain the redirected output and error streams so that the
                    // child does not block on a full pipe. No handler is attached, so the text is
                    // discarded.
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();

                    // The loop waits in one-second slices and logs a status line for each slice
                    // while the process is still running, so a ten-second run writes about ten
                    // lines.
                    do
                    {
                        if (!proc.HasExited)
                        {
                            proc.Refresh();

                            if (proc.Responding)
                            {
                                Log.SalvarLogDia("SyncPDV", "Status = Executando");
                            }
                            else
                            {
                                Log.SalvarLogDia("SyncPDV", "Status = Não respondendo");
                            }
                        }
                    }
                    while (!proc.WaitForExit(1000));

                    // This line is reached whenever the process exits, whatever its exit code.
                    // Only a failure to start or monitor the process goes to the catch.
                    Log.SalvarLogDia("SyncPDV", "Processo executado com sucesso.");
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("SyncPDV", "Erro ao executar o programa de importação. Motivo: " + ex.Message);
                }

                // The elapsed time covers the whole run, a failed start included, and the closing
                // lines are logged in both cases.
                s.Stop();

                Log.SalvarLogDia("SyncPDV", string.Format("Tempo de processamento: {0}", s.Elapsed));
                Log.SalvarLogDia("SyncPDV", "------------------------------------------------------------------------------");
                Log.SalvarLogDia("SyncPDV", "Fim do processamento");
                Log.SalvarLogDia("SyncPDV", "------------------------------------------------------------------------------");
            });

            timerImportacaoAutomatica.Enabled = true;
        }

        /// <summary>
        /// Libera os recursos
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and when it exists;
            // ServiceBase then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa os componentes
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
