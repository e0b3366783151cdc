/*
 * Drives the main window against a FakePlayer over loopback TCP. Each test clicks or fills
 * controls found by name, lets the FakePlayer read what the controller sent, answers with
 * STX/ETX-framed messages, and pumps the window's message loop until a label shows the expected
 * text. The constructor gives the window the FakePlayer's port, so Connect only has to press the
 * connect button, accept the connection and read the GetPlayState the controller sends on
 * connecting. Everything runs on the test thread, and all waiting goes through Gui.Pump, so a
 * label that never changes fails after five seconds instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.View;
using Xunit;

namespace CyreLia.DepthQPlayerController.Tests
{
    /// <summary>
    /// The main window, its CommunicationControl and the TCP module as Program and MyApp join them,
    /// against a player played by the test.
    /// </summary>
    public class CommunicationTests : IDisposable
    {
        /// <summary>
        /// Listens on loopback port 0, so the system picks a free port; the constructor copies it
        /// into the connection config before the window is built.
        /// </summary>
        private readonly FakePlayer player = new FakePlayer();
        private readonly MainForm form;

        public CommunicationTests()
        {
            ProgramConfig config = new ProgramConfig();
            config.Connection.Port = player.Port;
            form = config.ShowMainForm();
        }

        public void Dispose()
        {
            form.Close();
            player.Dispose();
            // The messanger is static and shared by every test, so a RecordingMessanger set by one
            // test must not reach the next.
            Messanger.InnerMessanger = NullMessanger.Instance;
        }

        private string Text(string name)
        {
            // Controls.Find searches nested controls too; a name that matches none throws, because
            // the first element of an empty array is read.
            return Gui.Find<Control>(form, name).Text;
        }

        private bool Enabled(string name)
        {
            return Gui.Find<Control>(form, name).Enabled;
        }

        private void Click(string name)
        {
            Gui.Find<Button>(form, name).PerformClick();
        }

        private void WaitForText(string name, string text)
        {
            // Pump stops as soon as the text matches, or after its default five seconds; the
            // assert that follows then reports the expected and actual text on a timeout.
            Gui.Pump(() => Text(name) == text);
            Assert.Equal(text, Text(name));
        }

        private void Connect()
        {
            Click("connectSB");
            // Accept must come after the click, since only the click makes the controller connect;
            // it pumps the message loop until the connection is pending.
            player.Accept();
            // Receive skips other messages and then clears everything it has read, so the next
            // Receive starts from an empty list.
            player.Receive("GetPlayState");
            WaitForText("connectionStateLC", "Connected");
        }

        [Fact]
        public void Connect_AsksThePlayStateAndShowsTheAnswer()
        {
            Assert.Equal("Disconnected", Text("connectionStateLC"));

            Connect();
            Assert.False(Enabled("connectSB"));
            Assert.True(Enabled("disconnectSB"));

            player.SendMessage("PlayState|0");
            WaitForText("playStateLC", "No playback");
            player.SendMessage("PlayState|3");
            WaitForText("playStateLC", "Running");
        }

        [Fact]
        public void Connect_WhereNothingListens_ShowsOneErrorAndConnectionFailure()
        {
            // Starting a listener on port 0 and stopping it at once gives a port that was free a
            // moment ago and is no longer listened on, so the connect attempt is refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // The recording messanger keeps the error text instead of showing a box; Dispose puts
            // the null one back.
            RecordingMessanger messanger = new RecordingMessanger();
            Messanger.InnerMessanger = messanger;
            Gui.Find<NumericUpDown>(form, "portSE").Value = port;

            Click("connectSB");

            WaitForText("connectionStateLC", "Connection Failure");
            // Exactly one message is expected, so a failure reported twice also fails the test.
            Assert.Equal(new[] { "Impossible to connect to the Player" }, messanger.Messages);
            Assert.True(Enabled("connectSB"));
            Assert.False(Enabled("disconnectSB"));
        }

        [Fact]
        public void Disconnect_ShowsDisconnectedAndDisablesThePlayersButtons()
        {
            Connect();
            player.SendMessage("PlayState|1");
            WaitForText("playStateLC", "Stopped");

            Click("disconnectSB");

            WaitForText("connectionStateLC", "Disconnected");
            Assert.True(Enabled("connectSB"));
            // Each button name is passed as the assert's message, so a failure says which button
            // stayed enabled.
            foreach (string button in new[] { "disconnectSB", "playSB", "fullScreenSB", "executeOpenFileSB", "executeOpenLRFilesBT" })
            {
                Assert.False(Enabled(button), button);
            }
        }

        [Fact]
        public void PlayerClosingItsEnd_ShowsDisconnected()
        {
            Connect();

            // Only the player's end is closed, with no Disconnect click, so the controller must
            // notice the closed socket by itself.
            player.CloseConnection();

            WaitForText("connectionStateLC", "Disconnected");
            Assert.True(Enabled("connectSB"));
        }

        [Fact]
        public void PlayPauseStop_SendTheirMessagesAndTheButtonsFollowThePlayState()
        {
            Connect();
            player.SendMessage("PlayState|1");
            WaitForText("playStateLC", "Stopped");
            // Enabled states of play, pause and stop: Stopped allows only play, Running allows
            // pause and stop, and Paused allows play and stop.
            Assert.Equal(new[] { true, false, false }, new[] { Enabled("playSB"), Enabled("pauseSB"), Enabled("stopSB") });

            Click("playSB");
            player.Receive("Play");
            player.SendMessage("PlayState|3");
            WaitForText("playStateLC", "Running");
            Assert.Equal(new[] { false, true, true }, new[] { Enabled("playSB"), Enabled("pauseSB"), Enabled("stopSB") });

            Click("pauseSB");
            player.Receive("Pause");
            player.SendMessage("PlayState|2");
            WaitForText("playStateLC", "Paused");
            Assert.Equal(new[] { true, false, true }, new[] { Enabled("playSB"), Enabled("pauseSB"), Enabled("stopSB") });

            Click("stopSB");
            // Stop is only checked as sent; no PlayState answer follows it.
            player.Receive("Stop");
        }

        [Fact]
        public void ExecuteOpenFile_SendsTheNameAndShowsThePlayingFile()
        {
            Connect();
            // The space in the name is sent as it is, with no quoting, as the expected message
            // shows.
            Gui.Find<TextBox>(form, "fileNameTE").Text = "/films/a b.avi";

            Click("executeOpenFileSB");

            Assert.Equal("OpenFile|/films/a b.avi", player.Receive("OpenFile"));
            player.SendMessage("PlayingFile|/films/a b.avi");
            WaitForText("currentlyPlayingLC", "/films/a b.avi");
        }

        [Fact]
        public void ExecuteOpenLRFiles_SendsBothNamesAndTheAudioTrackAndShowsLeftAndRight()
        {
            Connect();
            Gui.Find<TextBox>(form, "leftFileNameTB").Text = "/films/l.avi";
            Gui.Find<TextBox>(form, "rightFileNameTB").Text = "/films/r.avi";
            // Choosing the right audio track adds 2 as the last field after both names.
            Gui.Find<RadioButton>(form, "rightAudioRB").Checked = true;

            Click("executeOpenLRFilesBT");

            Assert.Equal("OpenLRFiles|/films/l.avi|/films/r.avi|2", player.Receive("OpenLRFiles"));
            player.SendMessage("PlayingFile|/films/l.avi|/films/r.avi");
            // The two names appear on two lines, prefixed L - and R - and joined by a bare
            // newline.
            WaitForText("currentlyPlayingLC", "L - /films/l.avi\nR - /films/r.avi");
        }

        [Fact]
        public void ToggleFullScreen_SendsItAndShowsTheState()
        {
            Connect();

            Click("fullScreenSB");

            player.Receive("ToggleFullScreen");
            player.SendMessage("FullScreenState|1");
            WaitForText("fullScreenLC", "Full Screen");
            player.SendMessage("FullScreenState|0");
            WaitForText("fullScreenLC", "In Window");
        }

        [Fact]
        public void PositionTimer_AsksThePositionAndShowsPositionAndDuration()
        {
            Connect();

            // No button is clicked: the controller asks for the position by itself after
            // connecting, and Receive waits up to five seconds for it.
            player.Receive("GetMediaPosition");
            // Times are in 100-nanosecond units: 50000000 is 5 seconds and 900000000 is 90
            // seconds, shown as 0:00:05 / 0:01:30.
            player.SendMessage("Duration|900000000");
            player.SendMessage("MediaPosition|50000000");

            WaitForText("positionDurationLB", "0:00:05 / 0:01:30");
        }

        [Fact]
        public void ErrorMessageAndIconButtonDialog_ShowTheirBoxes()
        {
            Connect();

            // Every 100 ms AnswerBoxes records each window other than the main form by caption and
            // button texts, then clicks its OK button, or closes it when it has none, as with the
            // Yes/No box here.
            List<string> boxes = Gui.AnswerBoxes(form, "OK", () =>
            {
                player.SendMessage("ErrorMessage|Cannot open the file");
                player.SendMessage("IconButtonDialog|Replace the file?|Player|4|32");
                // The condition never holds, so the loop runs the full 1.5 seconds, which gives
                // both boxes time to open and be answered.
                Gui.Pump(() => false, 1500);
            });

            // Both boxes carry the program's name as caption; the second field of IconButtonDialog
            // does not appear in it.
            Assert.Equal(new[] { AppConfig.AppName + "|OK", AppConfig.AppName + "|Yes|No" }, boxes);
        }

        [Fact]
        public void Reader_JoinsSplitMessagesSkipsWhatComesBeforeStxAndDropsUnknownNames()
        {
            Connect();
            // Noise comes before the first STX, an unknown name sits between two good messages,
            // and the fragment Full is cut short by a new STX, which starts the message over.
            string raw = "noise" + FakePlayer.Stx + "PlayState|2" + FakePlayer.Etx
                + FakePlayer.Stx + "Bogus|1" + FakePlayer.Etx
                + FakePlayer.Stx + "Full" + FakePlayer.Stx + "PlayingFile|\u010d.avi" + FakePlayer.Etx;
            // "noise", STX and "Play" encode to 5 + 1 + 4 = 10 bytes, so the first write ends
            // inside the name PlayState.
            int inName = Encoding.UTF8.GetByteCount("noise" + FakePlayer.Stx + "Play");
            // The accented letter takes two bytes in UTF-8; adding 1 to the byte count before it
            // puts the cut between those two bytes, so the reader must carry half a character
            // across reads.
            int inLetter = Encoding.UTF8.GetByteCount(raw.Substring(0, raw.IndexOf('\u010d'))) + 1;

            // FakePlayer pumps the message loop for 200 ms after each piece before it writes the
            // next one.
            player.Send(raw, inName, inLetter);

            WaitForText("currentlyPlayingLC", "\u010d.avi");
            // Paused shows that the split PlayState|2 arrived whole, and the file name shown after
            // it shows that Bogus did not stop the reader.
            Assert.Equal("Paused", Text("playStateLC"));
        }
    }
}
