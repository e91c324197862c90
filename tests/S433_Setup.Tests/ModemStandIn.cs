using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace S433_Setup.Tests
{
    /// <summary>
    /// Runs stubs/modem.py on a new pseudo-terminal linked at the given port path.
    /// </summary>
    sealed class ModemStandIn : IDisposable
    {
        readonly Process process;
        readonly string state = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".state");

        public string Port { get; }

        public ModemStandIn(string port)
        {
            Port = Path.GetFullPath(port);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "modem.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3",
                string.Format("\"{0}\" \"{1}\" \"{2}\"", Path.Combine(dir, "stubs", "modem.py"), Port, state)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            File.Delete(Port);
            File.Delete(state);
        }
    }
}
