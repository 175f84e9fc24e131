using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace iSyncrWiFi
{
    static class Program
    {

        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();

        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern ErrorModes SetErrorMode(ErrorModes uMode);

        [Flags]
        public enum ErrorModes : uint
        {
            SYSTEM_DEFAULT = 0x0,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOOPENFILEERRORBOX = 0x8000
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {

            try
            {
                SetErrorMode(ErrorModes.SEM_FAILCRITICALERRORS);

                bool createdNew;
                Mutex instanceMutex = new Mutex(true, "iSyncrWiFi", out createdNew);

                if (!createdNew)
                {
                    EnsureSingleInstance();

                }

                CustomExceptionHandler exceptionHandler = new CustomExceptionHandler();

                // Add the event handler for handling UI thread exceptions to the event.
                Application.ThreadException += new ThreadExceptionEventHandler(exceptionHandler.OnThreadException);

                // Add the event handler for handling non-UI thread exceptions to the event. 
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(exceptionHandler.CurrentDomain_UnhandledException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Logger.Log(string.Format("iSyncrWiFi {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version));
                Logger.Log(string.Format("API Version: {0}", iSyncrWiFi.DRAVONOSettings.APIVersion));
                Logger.Log(string.Format("OS Version: {0}", Environment.OSVersion));
                Logger.Log(string.Format("CLR Version: {0}", Environment.Version));

                DRAVONOSettings.Singleton.ExecutablePath = Application.ExecutablePath;

                new MainForm(!createdNew); //Start the system
                Application.Run();

                GC.KeepAlive(instanceMutex);          // important!
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show((e.ExceptionObject as Exception).Message, "Unhandled UI Exception");
        }

        /// <summary>
        /// Forces only one instance of this application
        /// </summary>
        static void EnsureSingleInstance()
        {
            //Get reference to the current process
            Process currentProcess = Process.GetCurrentProcess();

            //Get all processes
            Process[] isyncrWifiProcesses = Process.GetProcesses();

            //Loop through all the processes and find an iSyncr one that isn't the current process
            for (int i = 0; i < isyncrWifiProcesses.Length; i++)
            {
                //Get reference to the process
                Process process = isyncrWifiProcesses[i];

                //If the PID doesn't equal our current PID and if the processname equals iSyncrWiFi
                if (process.Id != currentProcess.Id && process.ProcessName.Equals("iSyncrWiFi", StringComparison.Ordinal))
                {
                    //Kill it!
                    process.Kill();
                    process.WaitForExit();
                    return;
                }
            }
        }
    }
}
