/*
 * Chooses how the process runs. With "-install" or "-uninstall" as the first argument, it
 * registers or removes this executable through the installer helper. With no arguments, it hands
 * Service1 to the service control manager when a "BradaLia" service is registered, and otherwise
 * runs Service1's start work directly and blocks.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Reflection;
using System.Threading;
using System.Configuration.Install;

namespace BradaLia
{
    static class Program
    {
        static void Main(string[] args)
        {
            // This is true whenever such a service exists on the machine, however this process was
            // started.
            bool be_service = ServiceController.GetServices().Where(s => s.ServiceName == "BradaLia").Any();

            if (args.Length > 0)
            {
                // Any other first argument matches no case, so the process just exits.
                switch (args[0])
                {
                    case "-install":
                        {
                            Console.WriteLine("Installing...");
                            string[] sources = { Assembly.GetExecutingAssembly().Location };
                            ManagedInstallerClass.InstallHelper(sources);
                        }
                        break;

                    case "-uninstall":
                        {
                            Console.WriteLine("Uninstalling...");
                            // "/u" makes the installer helper uninstall instead of install.
                            string[] sources = { "/u", Assembly.GetExecutingAssembly().Location };
                            ManagedInstallerClass.InstallHelper(sources);
                        }
                        break;
                }
            }
            else
            {
                if (!be_service)
                {
                    Service1 service1 = new Service1();
                    service1.StartWork(null);
                    // Nothing else keeps a console run alive once StartWork returns.
                    Thread.Sleep(Timeout.Infinite);
                }
                else
                {
                    ServiceBase[] ServicesToRun;
                    ServicesToRun = new ServiceBase[] 
                    { 
                        new Service1() 
                    };
                    ServiceBase.Run(ServicesToRun);
                }
            }
        }
    }
}
