using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyreLia.DepthQPlayerController.Controller;
using CyreLia.DepthQPlayerController.Controller.Communication;
using CyreLia.DepthQPlayerController.Model.Communication;
using CyreLia.DepthQPlayerController.Model.Configuration;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.View;
using Xunit;

// The tests share the static messangers and run windows on their own threads: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyreLia.DepthQPlayerController.Tests
{
    /// <summary>
    /// The config objects and storables joined as Program joins them.
    /// </summary>
    class ProgramConfig
    {
        public readonly ConfigVersionConfig Version = new ConfigVersionConfig();
        public readonly WindowConfig Window = new WindowConfig();
        public readonly ConnectionConfig Connection = new ConnectionConfig();
        public readonly ConnectionConfigS Connections = new ConnectionConfigS();
        public readonly IConfigFileStorable File;

        public ProgramConfig()
        {
            Connections.Add(Connection);
            IList<IConfigXmlStorable> xmls = new List<IConfigXmlStorable>();
            xmls.Add(new ConfigVersionConfigXmlStorable(Version, AppConfig.AppVersion));
            xmls.Add(new WindowConfigXmlStorable(Window));
            xmls.Add(new ConnectionConfigSXmlStorable(Connections));
            File = new ConfigXmlFileStorable(new List<IConfigXmlStorable> { new ConfigXmlStorable(xmls) });
        }

        /// <summary>
        /// The main window as MyApp builds it, shown, with the communication control that Program gives it.
        /// </summary>
        public MainForm ShowMainForm()
        {
            MainForm form = new MainForm(new FileMenuControl(), new CommunicationControl(NullGuiInvoke.Instance), Window, Connections);
            form.Show();
            Gui.Pump(() => false, 300);
            return form;
        }
    }

    static class Gui
    {
        /// <summary>
        /// Runs the message loop of this thread until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return condition();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Answers every other window that opens while the action runs by clicking its button with
        /// the given text (or closing it), and returns each one's caption and button texts.
        /// </summary>
        public static List<string> AnswerBoxes(Form main, string answer, Action action)
        {
            List<string> boxes = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    if (form != main)
                    {
                        open.Add(form);
                    }
                }
                foreach (Form form in open)
                {
                    string box = form.Text;
                    Button answerButton = null;
                    foreach (Control control in form.Controls)
                    {
                        box += control is Button ? "|" + control.Text : string.Empty;
                        answerButton = control is Button && control.Text == answer ? (Button)control : answerButton;
                    }
                    boxes.Add(box);
                    if (answerButton != null)
                    {
                        answerButton.PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return boxes;
        }
    }

    /// <summary>
    /// Records what the program would show in its message boxes.
    /// </summary>
    class RecordingMessanger : IMessanger
    {
        public readonly List<string> Messages = new List<string>();

        public void ErrorMessage(string msg)
        {
            Messages.Add(msg);
        }

        public DialogResult IconButtonDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icons)
        {
            Messages.Add(text);
            return DialogResult.OK;
        }
    }

    /// <summary>
    /// Plays the player's part on 127.0.0.1: takes one connection, reads whole messages and sends
    /// raw text. While it waits it runs the test thread's message loop, where the window lives.
    /// </summary>
    class FakePlayer : IDisposable
    {
        public const string Stx = "\x02";
        public const string Etx = "\x03";

        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
        private readonly List<string> received = new List<string>();
        private readonly StringBuilder pending = new StringBuilder();
        private TcpClient client;

        public FakePlayer()
        {
            listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Accept()
        {
            Assert.True(Gui.Pump(() => listener.Pending()), "the controller did not connect");
            client = listener.AcceptTcpClient();
        }

        /// <summary>
        /// Waits for the first message with the given name, skipping others, and returns its text.
        /// </summary>
        public string Receive(string name)
        {
            string found = null;
            Gui.Pump(() =>
            {
                Read();
                found = received.Find(m => m == name || m.StartsWith(name + "|"));
                return found != null;
            });
            Assert.True(found != null, "the player did not get " + name);
            received.Clear();
            return found;
        }

        /// <summary>
        /// Sends the text's bytes, in separate writes cut at the given byte positions.
        /// </summary>
        public void Send(string raw, params int[] cuts)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(raw);
            int start = 0;
            foreach (int cut in cuts)
            {
                client.GetStream().Write(bytes, start, cut - start);
                Gui.Pump(() => false, 200);
                start = cut;
            }
            client.GetStream().Write(bytes, start, bytes.Length - start);
        }

        public void SendMessage(string text)
        {
            Send(Stx + text + Etx);
        }

        public void CloseConnection()
        {
            client.Close();
        }

        private void Read()
        {
            NetworkStream stream = client.GetStream();
            while (stream.DataAvailable)
            {
                byte[] bytes = new byte[4096];
                int count = stream.Read(bytes, 0, bytes.Length);
                char[] chars = new char[count + 2];
                pending.Append(chars, 0, decoder.GetChars(bytes, 0, count, chars, 0));
            }
            string text = pending.ToString();
            int end;
            while ((end = text.IndexOf(Etx)) >= 0)
            {
                received.Add(text.Substring(text.IndexOf(Stx) + 1, end - text.IndexOf(Stx) - 1));
                text = text.Substring(end + 1);
            }
            pending.Length = 0;
            pending.Append(text);
        }

        public void Dispose()
        {
            if (client != null)
            {
                client.Close();
            }
            listener.Stop();
        }
    }
}
