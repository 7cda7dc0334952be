/*
 * Runs as a Windows service that appends a timestamped line with the assembly version and "start."
 * or "stop." to the log file named in settings. OnStart hands StartWork to the thread pool, and
 * Program calls StartWork directly when no service is registered.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.IO;
using BradaLia.Properties;
using System.Reflection;

namespace BradaLia
{
    public partial class Service1 : ServiceBase
    {
        public Service1()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // Queuing the work lets OnStart return to the control manager at once.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.StartWork));
        }

        protected override void OnStop()
        {
            // A missing log file is first created holding "?", so the first entry shares that
            // line.
            if (!File.Exists(Settings.Default.Logfile))
            {
                StreamWriter sw = File.CreateText(Settings.Default.Logfile);
                sw.Write("?");
                sw.Close();
            }
            File.AppendAllText(Settings.Default.Logfile, DateTime.Now.ToString() + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " stop.");
            // Each entry ends with CRLF, written as a separate append.
            File.AppendAllText(Settings.Default.Logfile, "\r\n");
        }

        /// <summary>
        /// The parameter is unused; it matches WaitCallback so the thread pool and Program's call
        /// with null can share this method.
        /// </summary>
        internal void StartWork(Object param)
        {
            if (!File.Exists(Settings.Default.Logfile))
            {
                StreamWriter sw = File.CreateText(Settings.Default.Logfile);
                sw.Write("?");
                sw.Close();
            }
            File.AppendAllText(Settings.Default.Logfile, DateTime.Now.ToString() + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " start.");
            File.AppendAllText(Settings.Default.Logfile, "\r\n");
        }
    }
}
