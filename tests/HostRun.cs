using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the start program in a process of its own, types commands and reads what it prints.
    /// </summary>
    public static class HostRun
    {
        /// <summary>The commands that take a first start past the privacy notice to the menu.</summary>
        public const string ToMenu = "tap AcceptButton\nwait 3";

        private static readonly string dirs = Path.Combine(Path.GetTempPath(), "hostrun-" + Guid.NewGuid().ToString("N"));

        static HostRun()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                if (Directory.Exists(dirs))
                {
                    Directory.Delete(dirs, true);
                }
            };
        }

        /// <summary>A fresh working folder (no saved data), removed when the tests end.</summary>
        public static string NewDir()
        {
            string dir = Path.Combine(dirs, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Starts the game in dir, writes the commands (one a line), closes its input and returns
        /// all it printed (standard output, then standard error).
        /// </summary>
        public static string Run(string dir, params string[] commands)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = dir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "start.dll"));
            using (Process process = Process.Start(info))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                Task<string> errors = process.StandardError.ReadToEndAsync();
                try
                {
                    foreach (string command in commands)
                    {
                        process.StandardInput.WriteLine(command);
                    }
                    process.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The game quit before reading all its input.
                }
                if (!process.WaitForExit(60000))
                {
                    process.Kill(true);
                    throw new TimeoutException("The game did not end within 60 s:\n" + output.Result);
                }
                return output.Result + errors.Result;
            }
        }

        /// <summary>
        /// What the n-th (from 1) "show" printed, with the log lines of its frame.
        /// </summary>
        public static string Screen(string output, int n)
        {
            string[] parts = output.Split("> show\n");
            Assert.True(parts.Length > n, "fewer than " + n + " shows");
            int end = parts[n].IndexOf("\n> ", StringComparison.Ordinal);
            return end < 0 ? parts[n] : parts[n].Substring(0, end + 1);
        }

        /// <summary>The shown line of the named object, trimmed, or null when it is not shown.</summary>
        public static string Line(string screen, string name)
        {
            return screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + " at="));
        }

        /// <summary>What was printed after the command's echo.</summary>
        public static string After(string output, string command)
        {
            int at = output.IndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(at >= 0, "no command " + command);
            return output.Substring(at);
        }

        public static int Count(string text, string part)
        {
            return text.Split(part).Length - 1;
        }

        /// <summary>The run went through all its input with no script exception.</summary>
        public static void Clean(string output)
        {
            Assert.DoesNotContain("Exception", output);
            Assert.EndsWith("Host: input ended\n", output);
        }
    }
}
