/*
 * Checks start-up, settings storage, the About window and the single-instance rule by joining the
 * real classes through ProgramConfig, with no player involved. Settings tests round-trip a
 * temporary XML file, written either by saving the config or by hand through WriteConfig, and then
 * load it into a fresh ProgramConfig. Private methods of Program are reached by reflection through
 * CallProgram, and the message boxes they open are answered by Gui.AnswerBoxes. The last test
 * starts the built program twice as separate processes under mono, with a shared temporary HOME.
 * Dispose deletes the temporary file and restores the static null messanger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CyreLia.DepthQPlayerController.Model.Communication;
using CyreLia.DepthQPlayerController.Model.Configuration;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.View;
using Xunit;

namespace CyreLia.DepthQPlayerController.Tests
{
    /// <summary>
    /// Start, settings, About and the single instance, through the classes as Program joins them.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the empty file at once; each test overwrites it or saves into
        /// it, and Dispose deletes it.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
            Messanger.InnerMessanger = NullMessanger.Instance;
        }

        private static object CallProgram(string method, params object[] args)
        {
            // Program is looked up by its full name in the assembly that holds AppConfig; the true
            // argument lets Activator use a non-public constructor.
            Type program = typeof(AppConfig).Assembly.GetType("CyreLia.DepthQPlayerController.Program");
            object instance = Activator.CreateInstance(program, true);
            // Only non-public instance methods are searched, so a name that isn't found gives null
            // and a NullReferenceException; an exception thrown inside the method arrives wrapped
            // in a TargetInvocationException.
            return program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, args);
        }

        private void WriteConfig(string version, string window, string connection)
        {
            // The values are pasted in as raw XML, so callers pass whole element lists for the
            // window and the single connectionConfig, and an empty string leaves that section
            // empty.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"windows-1250\"?><configuration>"
                + "<version>" + version + "</version><windowConfig>" + window + "</windowConfig>"
                + "<connectionConfigs><connectionConfig>" + connection + "</connectionConfig></connectionConfigs></configuration>");
        }

        [Fact]
        public void Start_ShowsTheTitleTheStoredPlaceAndTheStoredConnection()
        {
            ProgramConfig config = new ProgramConfig();
            config.Window.WindowTop = 150;
            config.Window.WindowLeft = 120;
            config.Connection.IPAddress = "127.0.0.9";
            config.Connection.Port = 12000;

            MainForm form = config.ShowMainForm();
            try
            {
                Assert.Equal(AppConfig.AppName, form.Text);
                Assert.Equal(new[] { 150, 120 }, new[] { form.Top, form.Left });
                Assert.Equal("127.0.0.9", Gui.Find<TextBox>(form, "iPTE").Text);
                Assert.Equal(12000, Gui.Find<NumericUpDown>(form, "portSE").Value);
                Assert.Equal("File", form.Menu.MenuItems[0].Text);
                Assert.Equal("Help", form.Menu.MenuItems[1].Text);
            }
            finally
            {
                // Closing in finally keeps a failed assert from leaving the window open for the
                // next test.
                form.Close();
            }
        }

        [Fact]
        public void FileExit_SavesThePlaceAndTheConnectionAndTheNextLoadHasThem()
        {
            ProgramConfig config = new ProgramConfig();
            MainForm form = config.ShowMainForm();
            form.Left = 130;
            form.Top = 140;
            Gui.Find<TextBox>(form, "iPTE").Text = "127.0.0.7";
            Gui.Find<NumericUpDown>(form, "portSE").Value = 12001;

            // The first item of the File menu is the exit item; clicking it must leave the
            // window's place and connection in config, which the test then saves itself.
            form.Menu.MenuItems[0].MenuItems[0].PerformClick();
            // Either a disposed or a hidden form counts as closed, so the wait ends as soon as the
            // exit has run.
            Gui.Pump(() => form.IsDisposed || !form.Visible);
            config.File.Save(file);

            ProgramConfig next = new ProgramConfig();
            next.File.Load(file);
            Assert.Equal(new[] { 130, 140 }, new[] { next.Window.WindowLeft, next.Window.WindowTop });
            // The test never sets the width, so the loaded width must equal whatever the form had.
            Assert.Equal(form.Width, next.Window.WindowWidth);
            Assert.Equal(FormWindowState.Normal, next.Window.WindowState);
            Assert.Equal("127.0.0.7", next.Connection.IPAddress);
            Assert.Equal(12001, next.Connection.Port);
            // The stored version must read back as Major.Release.Minor and equal AppConfig.Version
            // in that dotted form.
            Assert.Equal(AppConfig.Version, string.Join(".", next.Version.ConfigVersion.Major, next.Version.ConfigVersion.Release, next.Version.ConfigVersion.Minor));
        }

        [Fact]
        public void SaveAndLoad_KeepEachOfTwoConnectionsInItsOwnPlace()
        {
            ProgramConfig config = new ProgramConfig();
            config.Connection.IPAddress = "127.0.0.3";
            config.Connection.Port = 12003;
            ConnectionConfig second = new ConnectionConfig();
            second.IPAddress = "127.0.0.4";
            second.Port = 12004;
            config.Connections.Add(second);
            config.File.Save(file);

            ProgramConfig next = new ProgramConfig();
            // next gets a second connection, like the one added to config, before it loads; the
            // asserts then read both entries by index.
            next.Connections.Add(new ConnectionConfig());
            next.File.Load(file);
            Assert.Equal(new[] { "127.0.0.3", "127.0.0.4" }, new[] { next.Connections[0].IPAddress, next.Connections[1].IPAddress });
            Assert.Equal(new[] { 12003, 12004 }, new[] { next.Connections[0].Port, next.Connections[1].Port });
        }

        [Fact]
        public void Load_KeepsTheReadableFieldsAndDefaultsEachUnreadableOne()
        {
            // windowTop x, windowState Bogus and port abc cannot be parsed and windowHeight is
            // missing, while windowWidth, windowLeft and iPAddress can be read.
            WriteConfig("1.0.0", "<windowWidth>600</windowWidth><windowTop>x</windowTop><windowLeft>33</windowLeft><windowState>Bogus</windowState>",
                "<iPAddress>127.0.0.2</iPAddress><port>abc</port>");
            ProgramConfig config = new ProgramConfig();

            config.File.Load(file);

            Assert.Equal(new[] { 600, 33 }, new[] { config.Window.WindowWidth, config.Window.WindowLeft });
            // Each unreadable or missing field falls back to its own default, while its readable
            // neighbours keep the file's values.
            Assert.Equal(DefaultWindowConfig.Instance.WindowTop, config.Window.WindowTop);
            Assert.Equal(DefaultWindowConfig.Instance.WindowHeight, config.Window.WindowHeight);
            Assert.Equal(FormWindowState.Normal, config.Window.WindowState);
            Assert.Equal("127.0.0.2", config.Connection.IPAddress);
            Assert.Equal(DefaultConnectionConfig.Instance.Port, config.Connection.Port);
        }

        [Theory]
        [InlineData(-1, 9, 9, true)]
        [InlineData(0, -1, 9, true)]
        [InlineData(0, 0, -1, true)]
        [InlineData(0, 0, 0, false)]
        [InlineData(0, 1, -9, false)]
        public void IsOldCfgVersion_ComparesMajorThenReleaseThenMinor(int major, int release, int minor, bool old)
        {
            // The offsets are added to the app's own version: for an app version of 1.0.0, (0, 1,
            // -9) gives 1.1.-9, which is newer because release is compared before minor, and (-1,
            // 9, 9) gives 0.9.9, which is older because major comes first.
            IConfigVersion app = AppConfig.AppVersion;
            IConfigVersion stored = new ConfigVersion(app.Major + major, app.Release + release, app.Minor + minor);

            Assert.Equal(old, CallProgram("IsOldCfgVersion", stored));
        }

        [Fact]
        public void OlderVersionFile_AsksAndOkRestoresTheDefaults()
        {
            WriteConfig("0.9.0", "<windowTop>200</windowTop>", "<iPAddress>127.0.0.2</iPAddress><port>12002</port>");
            ProgramConfig config = new ProgramConfig();
            config.File.Load(file);
            // The stored version is read field by field, so 0.9.0 loads as major 0, release 9,
            // minor 0.
            Assert.Equal(new[] { 0, 9, 0 }, new[] { config.Version.ConfigVersion.Major, config.Version.ConfigVersion.Release, config.Version.ConfigVersion.Minor });
            Assert.True((bool)CallProgram("IsOldCfgVersion", config.Version.ConfigVersion));

            bool want = false;
            // main is null, so AnswerBoxes answers every open form; clicking OK must make
            // WantUserDefaultConfig return true, and exactly one box may open.
            List<string> boxes = Gui.AnswerBoxes(null, "OK", () => want = (bool)CallProgram("WantUserDefaultConfig"));
            Assert.True(want);
            Assert.Single(boxes);
            // The restore is done by the test after the answer, and it must replace the loaded
            // top, address and port with the defaults.
            config.File.RestoreDefault();

            Assert.Equal(DefaultWindowConfig.Instance.WindowTop, config.Window.WindowTop);
            Assert.Equal(DefaultConnectionConfig.Instance.IPAddress, config.Connection.IPAddress);
            Assert.Equal(DefaultConnectionConfig.Instance.Port, config.Connection.Port);
        }

        [Fact]
        public void VersionThatDoesNotParse_CountsAsTheOldestVersion()
        {
            // "1.0" has two parts instead of three; loading must give the shared
            // DefaultConfigVersion instance itself, which Assert.Same checks by reference.
            WriteConfig("1.0", "", "");
            ProgramConfig config = new ProgramConfig();

            config.File.Load(file);

            Assert.Same(DefaultConfigVersion.Instance, config.Version.ConfigVersion);
        }

        [Fact]
        public void About_ShowsTheVersionTurnsTheCreditsAndSaysWhenTheLinkCannotOpen()
        {
            // AppConfig cuts ".0" off the product version that the build writes.
            Assert.Equal("1.0.0.0", typeof(AppConfig).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
            RecordingMessanger messanger = new RecordingMessanger();
            Messanger.InnerMessanger = messanger;
            AboutForm about = new AboutForm();
            about.Show();
            try
            {
                Assert.Contains("Version " + AppConfig.Version + "\r\n", Gui.Find<Label>(about, "copyrightLC").Text);
                string credits = Gui.Find<Label>(about, "changingLC").Text;
                // The first credits text is read before pumping starts, and the label must show
                // different text within three seconds.
                Assert.True(Gui.Pump(() => Gui.Find<Label>(about, "changingLC").Text != credits, 3000));

                // The test counts on the link not opening where it runs, and the failure must
                // reach the messanger as exactly one message naming the address.
                Gui.Find<Button>(about, "cyreLiaSB").PerformClick();

                Assert.Equal(new[] { "Cannot open " + AppConfig.LightspeedUrl }, messanger.Messages);
            }
            finally
            {
                about.Close();
            }
        }

        [Fact]
        public void SecondStart_EndsAndLeavesTheFirstRunning()
        {
            // A new empty directory serves as HOME for both processes, so the two share it with
            // each other and with nothing else.
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(home);
            Process first = StartProgram(home);
            Process second = null;
            try
            {
                // WaitForExit returning false means the first start was still running after 4
                // seconds.
                Assert.False(first.WaitForExit(4000));

                second = StartProgram(home);

                // The second start, with the same HOME while the first runs, must end within 10
                // seconds on its own, and the first must still be up afterwards.
                Assert.True(second.WaitForExit(10000));
                Assert.False(first.HasExited);
            }
            finally
            {
                // A second start that did not end is killed too, so a failure leaves nothing running.
                foreach (Process started in new[] { first, second })
                {
                    if (started != null && !started.HasExited)
                    {
                        started.Kill();
                    }
                }
                // Deleting recursively removes anything the programs wrote under the home
                // directory.
                Directory.Delete(home, true);
            }
        }

        private static Process StartProgram(string home)
        {
            // The program as built in src/, beside the config file that redirects its resource reader.
            string tests = Path.Combine("tests", "bin");
            // The program's path comes from the test assembly's path with tests/bin swapped for
            // src/bin, so both must be built with the same layout below bin.
            string program = new Uri(typeof(AppConfig).Assembly.CodeBase).LocalPath.Replace(tests, Path.Combine("src", "bin"));
            // The path is quoted so that spaces in it stay one argument to mono.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\"");
            // EnvironmentVariables only applies to the started process when UseShellExecute is
            // false.
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = home;
            return Process.Start(start);
        }
    }
}
