/*
 * Registers the BradaLia service for installation: an installer tool that finds RunInstaller(true)
 * runs both child installers, which install the service under the LocalSystem account.
 */
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;

namespace BradaLia
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();
            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceInstaller1.ServiceName = "BradaLia";
            this.Installers.AddRange(new Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});
        }
    }
}
