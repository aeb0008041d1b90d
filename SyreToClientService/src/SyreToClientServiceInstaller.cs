using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SyreToClientService
{
    [RunInstaller(true)]
    public class SyreToClientServiceInstaller : Installer
    {
        public SyreToClientServiceInstaller()
        {
            var process = new ServiceProcessInstaller
            {
                Account = ServiceAccount.LocalSystem
            };
            var serviceInstaller = new ServiceInstaller
            {
                Description = "Клиентская служба SyreTo",
                ServiceName = "SC_CS",
                StartType = ServiceStartMode.Automatic
            };
            Installers.Add(serviceInstaller);
            Installers.Add(process);
        }
    }
}
