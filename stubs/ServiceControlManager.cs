// Stand-in for the Windows Service Control Manager, which Mono leaves unimplemented off Windows.
// Compiled in on non-Windows builds only. The installed services are kept as names, one a line,
// in the file Services.txt beside the program, so that separate processes share them.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Configuration.Install;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        internal static readonly string ServicesFile = Path.Combine(Path.GetDirectoryName(typeof(ServiceController).Assembly.Location), "Services.txt");

        public string ServiceName { get; private set; }

        public static ServiceController[] GetServices()
        {
            return Installed().Select(name => new ServiceController { ServiceName = name }).ToArray();
        }

        internal static string[] Installed()
        {
            return File.Exists(ServicesFile) ? File.ReadAllLines(ServicesFile) : new string[0];
        }
    }

    public class ServiceProcessInstaller : Installer
    {
        /// <summary>
        /// The account is stored but never read in this stub, whereas in .NET it becomes the logon
        /// account of the installed service.
        /// </summary>
        public ServiceAccount Account { get; set; }
    }

    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            if (ServiceController.Installed().Contains(ServiceName))
            {
                throw new InvalidOperationException("Service " + ServiceName + " already exists.");
            }
            File.AppendAllLines(ServiceController.ServicesFile, new[] { ServiceName });
        }

        public override void Uninstall(IDictionary savedState)
        {
            string[] names = ServiceController.Installed();
            if (!names.Contains(ServiceName))
            {
                throw new InvalidOperationException("Service " + ServiceName + " does not exist.");
            }
            File.WriteAllLines(ServiceController.ServicesFile, names.Where(name => name != ServiceName));
        }
    }
}

namespace System.Configuration.Install
{
    public static class ManagedInstallerClass
    {
        // The assembly path comes last; "/u" first asks to uninstall.
        public static void InstallHelper(string[] args)
        {
            bool uninstall = args[0] == "/u";
            // Only the direct child installers run, in order, and earlier ones are not rolled back
            // when a later one throws, unlike the .NET installer tool, which runs them as one
            // transaction.
            foreach (Type type in Assembly.LoadFrom(args[args.Length - 1]).GetExportedTypes())
            {
                RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (run != null && run.RunInstaller && typeof(Installer).IsAssignableFrom(type))
                {
                    foreach (Installer installer in ((Installer)Activator.CreateInstance(type)).Installers)
                    {
                        if (uninstall)
                        {
                            installer.Uninstall(null);
                        }
                        else
                        {
                            installer.Install(new Hashtable());
                        }
                    }
                }
            }
        }
    }
}
