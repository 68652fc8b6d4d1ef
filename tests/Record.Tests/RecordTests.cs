/*
 * Drives the real Record window end to end. Each test opens it, sets fields and combo boxes by
 * control name, clicks the buttons and pumps the message loop until the window shows the outcome.
 * Recordings go into a fresh temporary folder per test. The default music.mp3 beside the program
 * is deleted before and after each test, so an existence check proves that this test wrote it.
 * Private helpers of the window are reached by reflection to test escaping, automatic names and
 * the countdown text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Record.Tests
{
    /// <summary>
    /// The assembly attribute makes tests run one at a time, because they share Settings.Default,
    /// music.mp3 and the files copied beside the test host.
    /// </summary>
    public class RecordTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each test instance, since xUnit builds a new class instance
        /// for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string music = Path.Combine(Application.StartupPath, "music.mp3");
        private global::Record.Record form;

        /// <summary>
        /// The Record window starts the encoder in its program folder, which in a test run is the
        /// test host's, so the stand-in is put beside the test host.
        /// </summary>
        static RecordTests()
        {
            foreach (var name in new[] { "mp3_stream.exe", "devices.txt" })
            {
                // Overwrite is on so a rerun replaces copies left by an earlier run.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Application.StartupPath, name), true);
            }
        }

        public RecordTests()
        {
            Directory.CreateDirectory(this.folder);
            // File.Delete ignores a missing file, so this only clears a leftover music.mp3.
            File.Delete(this.music);
        }

        public void Dispose()
        {
            // Only a form that was opened and not yet closed is disposed here, since closing a
            // shown form already disposes it.
            if (this.form != null && !this.form.IsDisposed)
                this.form.Dispose();
            Directory.Delete(this.folder, true);
            File.Delete(this.music);
        }

        private void Open()
        {
            this.form = new global::Record.Record();
            this.form.Show();
            // Lets queued window messages run so loading has finished before the test reads any
            // control.
            Application.DoEvents();
        }

        private T Control<T>(string name) where T : Control
        {
            // Looks only at the form's direct children, by Name. A missing name gives null, and a
            // control of the wrong type throws on the cast.
            return (T)this.form.Controls[name];
        }

        private static void WaitFor(Func<bool> condition, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // The window's timers and events run on this thread, so the loop must pump messages
            // while it waits. It polls every 20 ms and fails with "timed out" once the deadline
            // passes.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void SelectLine(string device, string line)
        {
            // The device is chosen first because choosing it refills the line list, which would
            // drop an earlier line choice.
            Control<ComboBox>("Devices").SelectedItem = device;
            Control<ComboBox>("Lines").SelectedItem = line;
        }

        private void RecordFor(int milliseconds)
        {
            Control<Button>("StartRecordingButton").PerformClick();
            Pump(milliseconds);
            Control<Button>("StopRecordingButton").PerformClick();
            // Start becoming enabled again marks the recording as finished and saved; this may
            // take up to 10 seconds.
            WaitFor(() => Control<Button>("StartRecordingButton").Enabled, 10);
        }

        private static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            // This reuses WaitFor and its 10-second limit, so a pump longer than that fails the
            // test.
            WaitFor(() => DateTime.Now >= end, 10);
        }

        private void AssertShows(string volume, string bitRate, string fileName, string device, string line)
        {
            Assert.Equal(volume, Control<TextBox>("Volume").Text);
            Assert.Equal(bitRate, Control<TextBox>("BitRate").Text);
            Assert.Equal(fileName, Control<TextBox>("FileName").Text);
            Assert.Equal(device, Control<ComboBox>("Devices").SelectedItem);
            Assert.Equal(line, Control<ComboBox>("Lines").SelectedItem);
        }

        private static object Call(string name, object target, params object[] args)
        {
            // Finds a non-public static or instance method by name. The target is null for a
            // static method such as EscapeArgument.
            return typeof(global::Record.Record).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void OpensListingTheDevicesAndRestoresTheLastSettings()
        {
            var settings = Properties.Settings.Default;
            // Settings are set in memory before opening, so the window's load reads these values
            // rather than the stored ones.
            settings.Volume = "9";
            settings.BitRate = "64";
            settings.FileName = "song.mp3";
            settings.Device = "USB Audio Device";
            settings.Line = "Line In";
            Open();
            Assert.Equal(new object[] { "Stand-in Sound Card", "USB Audio Device" }, Control<ComboBox>("Devices").Items.Cast<object>());
            AssertShows("9", "64", "song.mp3", "USB Audio Device", "Line In");
        }

        [Fact]
        public void ChoosingADeviceListsItsLines()
        {
            Open();
            Control<ComboBox>("Devices").SelectedItem = "Stand-in Sound Card";
            Assert.Equal(new object[] { "Line In", "Microphone", "Stereo Mix" }, Control<ComboBox>("Lines").Items.Cast<object>());
            Control<ComboBox>("Devices").SelectedItem = "USB Audio Device";
            Assert.Equal(new object[] { "Microphone", "Line In" }, Control<ComboBox>("Lines").Items.Cast<object>());
        }

        [Fact]
        public void RecordThenStopSavesTheRecordingAtTheFileName()
        {
            Open();
            var file = Path.Combine(this.folder, "take.mp3");
            SelectLine("Stand-in Sound Card", "Microphone");
            Control<TextBox>("FileName").Text = file;
            RecordFor(1000);
            Assert.True(new FileInfo(file).Length > 0);
            // Giving a file name means the default music.mp3 is never written.
            Assert.False(File.Exists(this.music));
        }

        [Fact]
        public void AnExistingFileGetsTheAutomaticNameAndAnEmptyNameKeepsMusicMp3()
        {
            Open();
            var file = Path.Combine(this.folder, "take.mp3");
            File.WriteAllText(file, "earlier");
            SelectLine("USB Audio Device", "Line In");
            Control<TextBox>("FileName").Text = file;
            RecordFor(500);
            // An existing file is left untouched. The recording goes to take_auto_named_ followed
            // by a four-digit year, five two-digit parts and three millisecond digits.
            Assert.Equal("earlier", File.ReadAllText(file));
            var saved = Directory.GetFiles(this.folder, "take_auto_named_*.mp3");
            Assert.Single(saved);
            Assert.Matches(@"take_auto_named_\d{4}(_\d\d){5}_\d{3}\.mp3$", saved[0]);

            Control<TextBox>("FileName").Text = "";
            RecordFor(500);
            // With an empty file name, the recording is saved as music.mp3 beside the program.
            Assert.True(File.Exists(this.music));
        }

        [Fact]
        public void ATimedRecordingCountsDownAndStopsByItself()
        {
            Open();
            var file = Path.Combine(this.folder, "timed.mp3");
            SelectLine("Stand-in Sound Card", "Line In");
            Control<TextBox>("FileName").Text = file;
            // Only the time of day sets the length, so 00:00:02 gives a two-second recording.
            Control<DateTimePicker>("Duration").Value = new DateTime(2010, 1, 30, 0, 0, 2);
            Control<Button>("StartRecordingButton").PerformClick();
            WaitFor(() => Control<ProgressBar>("Progress").Value > 0, 3);
            // After the first progress tick, one second of the two remains.
            Assert.Equal("Time remaining: 00:00:01", Control<Label>("TimeRemaining").Text);
            WaitFor(() => Control<Button>("StartRecordingButton").Enabled, 5);
            Assert.Equal("Time remaining: 00:00:00", Control<Label>("TimeRemaining").Text);
            // Stopping by itself leaves the countdown at zero and the progress bar full at 100.
            Assert.Equal(100, Control<ProgressBar>("Progress").Value);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void AnEncoderThatExitsDuringATimedRecordingEndsItWithNothingToSave()
        {
            Open();
            SelectLine("Stand-in Sound Card", "Line In");
            var file = Path.Combine(this.folder, "take.mp3");
            Control<TextBox>("BitRate").Text = "100";
            Control<TextBox>("FileName").Text = file;
            Control<DateTimePicker>("Duration").Value = new DateTime(2010, 1, 30, 0, 0, 2);
            Control<Button>("StartRecordingButton").PerformClick();
            // The recording ends within 5 seconds. The further 3-second pump gives any late save
            // time to appear before the test checks that none was made.
            WaitFor(() => Control<Button>("StartRecordingButton").Enabled, 5);
            Pump(3000);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ClosingTheWindowDuringARecordingStopsTheEncoder()
        {
            Open();
            SelectLine("Stand-in Sound Card", "Line In");
            Control<TextBox>("FileName").Text = "";
            Control<Button>("StartRecordingButton").PerformClick();
            Pump(500);
            this.form.Close();
            // music.mp3 appearing after the close shows that the encoder was stopped and its
            // output saved.
            WaitFor(() => File.Exists(this.music), 5);
        }

        [Fact]
        public void ClosingSavesTheSettingsAndTheNextStartRestoresThem()
        {
            Open();
            Control<TextBox>("Volume").Text = "20";
            Control<TextBox>("BitRate").Text = "192";
            Control<TextBox>("FileName").Text = "last.mp3";
            SelectLine("Stand-in Sound Card", "Stereo Mix");
            this.form.Close();
            // Reload discards the in-memory values and rereads the stored ones, so the second
            // window can show only what closing saved.
            Properties.Settings.Default.Reload();
            Open();
            AssertShows("20", "192", "last.mp3", "Stand-in Sound Card", "Stereo Mix");
        }

        [Theory]
        [InlineData("Line In", "Line In")]
        [InlineData(@"say ""hi""", @"say \""hi\""")]
        [InlineData(@"a\""b", @"a\\\""b")]
        [InlineData(@"C:\dir\", @"C:\dir\\")]
        public void EscapeArgumentQuotesForTheCommandLine(string value, string escaped)
        {
            // A quote gets a backslash, and backslashes just before a quote or at the end are
            // doubled. So a\"b becomes a\\\"b and C:\dir\ becomes C:\dir\\, while text without
            // either is unchanged.
            Assert.Equal(escaped, Call("EscapeArgument", null, value));
        }

        [Fact]
        public void TheAutomaticNameKeepsFolderAndExtension()
        {
            Open();
            Control<TextBox>("FileName").Text = Path.Combine(this.folder, "song.mp3");
            var name = (string)Call("GenerateAutoFileName", this.form);
            // The folder and the base name song are kept, followed by _auto_named_ and the
            // timestamp, and then the .mp3 extension.
            Assert.Matches(@"^" + Regex.Escape(Path.Combine(this.folder, "song")) + @"_auto_named_\d{4}(_\d\d){5}_\d{3}\.mp3$", name);
        }

        [Fact]
        public void TheTimeRemainingIsShownAsHoursMinutesAndSeconds()
        {
            Open();
            Call("UpdateTimeRemaining", this.form, new TimeSpan(1, 2, 3));
            // 1 hour, 2 minutes and 3 seconds shows as 01:02:03, with each part two digits.
            Assert.Equal("Time remaining: 01:02:03", Control<Label>("TimeRemaining").Text);
        }
    }
}
