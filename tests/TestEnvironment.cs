/*
 * Shared one-time setup for all test classes. It finds the repository root, creates the settings
 * folders, fills App's static logger, config and printer managers, and starts a Python server
 * whose URLs reach the code under test through environment variables. Parallel test runs are
 * disabled for the assembly because every test shares these statics, the server and the process
 * environment. Serve, ConnectPrinter and DisconnectPrinter let tests place files on the server and
 * describe a USB printer through a state file.
 */
using Cyrerio.Application;
using Cyrerio.Application.Module;
using Cyrerio.Library;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyrerio.Tests
{
    /// <summary>
    /// What App.Main sets up before the first window, plus the stand-in server of stubs/server.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// The lock and flag run setup for the first caller only. The flag is set before setup
        /// runs, so if setup throws, later calls return without retrying.
        /// </summary>
        private static readonly object sync = new object();
        private static bool started;
        /// <summary>
        /// Kept for the whole run: the server stops when its standard input closes.
        /// </summary>
        private static Process server;

        public static string RepositoryRoot { get; private set; }
        public static string ServerUrl { get; private set; }
        public static string ServedFolder { get; private set; }
        public static string RecordFolder { get; private set; }

        public static void Start()
        {
            lock (sync)
            {
                if (started)
                {
                    return;
                }
                started = true;

                RepositoryRoot = AppDomain.CurrentDomain.BaseDirectory;
                // Walks upward until a folder holds stubs. Trimming the separator makes
                // "/repo/bin/Debug/" become "/repo/bin/Debug", whose parent is "/repo/bin". If no
                // folder up to the root qualifies, GetDirectoryName returns null and Path.Combine
                // throws.
                while (!Directory.Exists(Path.Combine(RepositoryRoot, "stubs")))
                {
                    RepositoryRoot = Path.GetDirectoryName(RepositoryRoot.TrimEnd(Path.DirectorySeparatorChar));
                }

                // The folders are made before the logger and config manager are created, since
                // both work with files inside them.
                Directory.CreateDirectory(CyrerioSettings.MemoDirectory);
                Directory.CreateDirectory(CyrerioSettings.TemporaryDirectory);
                Directory.CreateDirectory(CyrerioSettings.ConfigDirectory);
                App.MainLogger = new FormatedLogger(Path.Combine(CyrerioSettings.TemporaryDirectory, "tests.log"), true);
                App.ConfigManager = new ConfigManager();
                App.PrinterManager = new PrinterManager();

                StartServer();
            }
        }

        public static int FreePort()
        {
            // Port 0 makes the system pick an unused port. The listener is stopped at once, so
            // another process could still take the port before the server binds it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void StartServer()
        {
            int port = FreePort();

            string work = Path.Combine(Path.GetTempPath(), "cyrerio-server-" + Guid.NewGuid().ToString("N"));
            ServedFolder = Path.Combine(work, "served");
            RecordFolder = Path.Combine(work, "records");
            Directory.CreateDirectory(ServedFolder);
            ServerUrl = "http://127.0.0.1:" + port;

            // The server exits when its standard input closes, and the redirected input stays open
            // as long as the static field keeps the process.
            server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(RepositoryRoot, "stubs", "server", "server.py")}\" --port {port} --root \"{ServedFolder}\" --records \"{RecordFolder}\" --exit-with-stdin") 
            {
                // Its own pipes, so the test run does not wait on output handles the server holds.
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Waits until a connection is accepted, at most 50 tries of 100 ms. If none is ever
            // accepted, setup carries on without error.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) { break; }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            // Set once the server is listening, so S3 requests, the AMPV lookup and analytics hits
            // made later in this process go to the local server.
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", ServerUrl);
            Environment.SetEnvironmentVariable("AWS_ACCESS_KEY_ID", "test");
            Environment.SetEnvironmentVariable("AWS_SECRET_ACCESS_KEY", "test");
            Environment.SetEnvironmentVariable("CYRERIO_AMPV_URL", ServerUrl);
            Environment.SetEnvironmentVariable("CYRERIO_COLLECT_URL", ServerUrl + "/collect");
        }

        /// <summary>
        /// A file the stand-in S3 serves at /bucket/key.
        /// </summary>
        public static void Serve(string bucketAndKey, byte[] content)
        {
            // A key such as "bucket/dir/file" becomes ServedFolder/bucket/dir/file, and any
            // missing parent folders are created.
            string path = Path.Combine(ServedFolder, bucketAndKey);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
        }

        /// <summary>
        /// The printer on USB, as the Cyrerio.Usb stand-in reads it.
        /// </summary>
        public static string ConnectPrinter(string deviceName, string model, string serial, string mac, string firmware = "1.0.0")
        {
            // Writes the device details as key=value lines into a new temporary file, then points
            // CyrerioDevice's state variable at it.
            string path = Path.Combine(Path.GetTempPath(), "cyrerio-printer-" + Guid.NewGuid().ToString("N"));
            File.WriteAllLines(path, new[]
            {
                "name=" + deviceName, "model=" + model, "boot=0.9", "firmware=" + firmware, "bootsum=AB12", "pgmsum=CD34",
                "prints=120", "cuts=118", "cuterrs=2", "bootmode=0", "serial=" + serial, "mac=" + mac
            });
            Environment.SetEnvironmentVariable(Cyrerio.Usb.CyrerioDevice.StateVariable, path);
            return path;
        }

        public static void DisconnectPrinter()
        {
            // Clearing the variable removes the path that ConnectPrinter set.
            Environment.SetEnvironmentVariable(Cyrerio.Usb.CyrerioDevice.StateVariable, null);
        }
    }
}
