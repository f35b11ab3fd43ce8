/*
 * These tests start the program as a user would. One calls the private CheckCyrerioProcess through
 * reflection and checks that the named mutex it claims is still held after a full collection with
 * finalizers. The other runs the real executable under mono with HOME and XDG_CONFIG_HOME pointed
 * at a new folder. It waits for the first-start files, kills the process and then inspects what
 * was written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Cyrerio.Tests
{
    /// <summary>
    /// The program started as a user starts it, in a home of its own.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void OneInstanceMutexOutlivesAGarbageCollection()
        {
            TestEnvironment.Start();
            var check = typeof(Cyrerio.Application.App).GetMethod("CheckCyrerioProcess", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Assert.False((bool)check.Invoke(null, null));
            // If the mutex object were not kept reachable, its finalizer could release it here,
            // and the next check would then fail.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Opening the same name without asking for ownership reports created as false only
            // when the named mutex already exists.
            using (new Mutex(false, Cyrerio.Application.App.CyrerioMutexName, out bool created))
            {
                Assert.False(created);
            }
        }

        [Fact]
        public void FirstStartMakesFoldersConfigDefaultsAndTheAutorunEntry()
        {
            string home = Path.Combine(Path.GetTempPath(), "cyrerio-home-" + Guid.NewGuid().ToString("N"));
            // Mono keeps the current user's registry as files under HOME/.mono/registry. The Run
            // key folder is made in advance, and its values.xml is where the autorun entry is
            // expected.
            string runKey = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "run");
            Directory.CreateDirectory(runKey);
            string config = Path.Combine(home, ".config", "cyrerio", "Config", "config.json");
            string log = Path.Combine(home, ".config", "cyrerio", "Temporary", "cyrerio.log");

            var start = new ProcessStartInfo("mono", "Cyrerio.Application.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = home;
            // Points the config root at the new home, so the config, log and Memo folders land
            // under home/.config/cyrerio, where the later checks look.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            using (var app = Process.Start(start))
            {
                try
                {
                    // DefaultFontSize is the last default written before the first memo opens.
                    for (int i = 0; i < 300 && !(File.Exists(config) && File.ReadAllText(config).Contains("DefaultFontSize") && File.Exists(Path.Combine(runKey, "values.xml"))); i++)
                    {
                        Thread.Sleep(100);
                    }
                    // The wait is at most 300 tries of 100 ms, about 30 seconds, and the program
                    // must still be running afterwards.
                    Assert.False(app.HasExited);
                }
                finally
                {
                    // Killing the process in finally keeps a failed assertion from leaving it
                    // running.
                    app.Kill();
                }
            }

            // The wait loop may end by timeout, so a missing config file throws here instead of
            // failing an assertion.
            string written = File.ReadAllText(config);
            foreach (var key in new[] { "PrinterName", "PrinterKinds", "EnableDefaultFont", "DefaultFontName", "DefaultFontSize" })
            {
                Assert.Contains("\"" + key + "\"", written);
            }
            Assert.Contains("\"cyrerio MIP-001\"", written);
            Assert.Contains("Application version", File.ReadAllText(log));
            Assert.True(Directory.Exists(Path.Combine(home, ".config", "cyrerio", "Memo")));
            // The autorun value must name the executable followed by init.
            Assert.Contains("Cyrerio.Application.exe init", File.ReadAllText(Path.Combine(runKey, "values.xml")));
        }
    }
}
