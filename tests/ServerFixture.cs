using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RalvaTra.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalvaTra.Tests
{
    /// <summary>
    /// Starts the server stand-in on port 18080 in a folder of its own, which is also the current
    /// folder of the tests, and points the settings at it for as long as the tests run.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string URL = "http://127.0.0.1:18080/";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ralvatra-tests-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Requests = new List<string>();
        private readonly Process server;

        public ServerFixture()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server.exe") + "\" 18080")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server = Process.Start(start);
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Requests) Requests.Add(e.Data); };
            server.BeginOutputReadLine();
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 18080).Close();
                    break;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
            PointSettingsAtServer();
        }

        public static void PointSettingsAtServer()
        {
            Settings.Default.WebCallURL = URL;
            Settings.Default.KeyServiceURL = URL;
        }

        /// <summary>
        /// The requests whose line the server printed with this text, once it has printed them.
        /// </summary>
        public List<string> RequestsWith(string text)
        {
            Thread.Sleep(300);
            lock (Requests) return Requests.Where(r => r.Contains(text)).ToList();
        }

        /// <summary>
        /// Runs action while every modal dialog it opens is answered with answer. Returns what
        /// each dialog said: a message box's text, another form's class name.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> said = new List<string>();
            List<Form> answered = new List<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        said.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
                        answered.Add(form);
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return said;
        }

        public void Dispose()
        {
            server.Kill();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
