/*
 * Registers the Windows service at install time: a process installer for the run account and a
 * service installer for name, description and automatic start, both added to Installers in the
 * constructor.
 */
using Zenlenex_Framework.Util;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;

namespace CalreDor
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        ServiceProcessInstaller process;
        ServiceInstaller service;

        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            // ServiceAccount.User needs a user name and password, so the installer asks for them
            // when none are set.
            process.Account = ServiceAccount.User;

            service = new ServiceInstaller();
            service.ServiceName = "Prosuper Sync";
            service.Description = "Esse serviço sincroniza dados entre Prosuper Gestão e Zenlenex PDV";
            service.StartType = ServiceStartMode.Automatic;

            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
