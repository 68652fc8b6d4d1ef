/*
 * Records audio by running an external mp3_stream.exe encoder from a Windows Forms window. The
 * constructor runs the encoder once with -devices and once per device to build a device-to-lines
 * map that feeds the two drop-downs, then restores saved settings. Record starts the encoder with
 * the chosen device, line, volume and bit rate and awaits a static semaphore that the process
 * Exited event releases. Stop, the timer reaching the end time, or closing the form writes quit!
 * to the encoder's input. Once the encoder exits, the temporary music.mp3 is moved to the chosen
 * file name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Record
{
    public partial class Record : Form
    {
        /// <summary>
        /// Starts at zero with a maximum of one. Each encoder exit releases it once so the awaiting
        /// click handler can continue.
        /// </summary>
        private static SemaphoreSlim RecordingCompletedSignal { get; } = new SemaphoreSlim(0, 1);
        private Process RecordingProcess { get; set; }
        private DateTime StartTime { get; set; }
        private DateTime EndTime { get; set; }
        /// <summary>
        /// Filled once in PopulateDevices and keyed by device names exactly as the encoder prints
        /// them. A duplicate name would make Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, List<string>> DeviceLines { get; } = new Dictionary<string, List<string>>();

        public Record()
        {
            this.InitializeComponent();
            this.Progress.Value = 0;
            this.Progress.Minimum = 0;
            this.Progress.Maximum = 100;
            this.Progress.Style = ProgressBarStyle.Continuous;
            // Devices must be listed before the restore, because the restore only selects items
            // that already exist in the drop-downs.
            this.PopulateDevices();
            this.RestorePreviousConfiguration();
        }

        private void RestorePreviousConfiguration()
        {
            var currentConfig = Properties.Settings.Default;
            this.Volume.Text = currentConfig.Volume;
            this.BitRate.Text = currentConfig.BitRate;
            this.FileName.Text = currentConfig.FileName;
            // Setting SelectedItem raises SelectedIndexChanged, which fills Lines. The Line check
            // below then sees that device's lines, so Device must be restored before Line.
            if (this.Devices.Items.Contains(currentConfig.Device))
            {
                this.Devices.SelectedItem = currentConfig.Device;
            }

            if (this.Lines.Items.Contains(currentConfig.Line))
            {
                this.Lines.SelectedItem = currentConfig.Line;
            }
        }

        private void SaveCurrentConfiguration()
        {
            var currentConfig = Properties.Settings.Default;
            currentConfig.Volume = this.Volume.Text;
            currentConfig.BitRate = this.BitRate.Text;
            currentConfig.FileName = this.FileName.Text;
            // With nothing selected, the previously saved device and line are kept rather than
            // cleared.
            if (this.Devices.SelectedItem != null)
            {
                currentConfig.Device = this.Devices.SelectedItem.ToString();
            }

            if (this.Lines.SelectedItem != null)
            {
                currentConfig.Line = this.Lines.SelectedItem.ToString();
            }

            currentConfig.Save();
        }

        private static Process InitiateMp3StreamProcess(string arguments, EventHandler onExecutionCompleted)
        {
            // Standard input is redirected so quit! can be written to the encoder.
            // EnableRaisingEvents is required for Exited to fire at all.
            var process = new Process
            {
                StartInfo =
                {
                    CreateNoWindow = true,
                    WorkingDirectory = Application.StartupPath,
                    FileName = "mp3_stream.exe",
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true,
                },
                EnableRaisingEvents = true
            };
            if (onExecutionCompleted != null)
                process.Exited += onExecutionCompleted;
            process.Start();
            return process;
        }

        private static IEnumerable<string> Execute(string command)
        {
            var recorder = InitiateMp3StreamProcess(command, null);
            recorder.WaitForExit();
            return ReadResponseLines(recorder);
        }

        private static IEnumerable<string> ReadResponseLines(Process process)
        {
            // ReadLine returns null at end of stream, ending the sequence; the read is lazy and
            // happens only when the caller enumerates, and the process is released at its end.
            using (process)
            {
                for (string line; (line = process.StandardOutput.ReadLine()) != null; )
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Doubles any backslashes before a quote and escapes the quote. It then doubles trailing
        /// backslashes so the value survives inside the double quotes the caller adds. For example,
        /// C:\dir\ becomes C:\dir\\, so the closing quote is not read as escaped.
        /// </summary>
        private static string EscapeArgument(object value)
        {
            var text = Convert.ToString(value);
            text = Regex.Replace(text, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(text, @"(\\+)$", "$1$1");
        }

        private void PopulateDevices()
        {
            // Each Execute blocks until its encoder run exits, and all of this runs in the
            // constructor. The window therefore appears only after every device has been queried.
            var devices = Execute("-devices");
            foreach (var device in devices)
            {
                this.Devices.Items.Add(device);
                this.DeviceLines.Add(device, new List<string>());
                var lines = Execute(string.Format(@"-device=""{0}""", EscapeArgument(device)));
                foreach (var line in lines)
                {
                    this.DeviceLines[device].Add(line);
                }
            }
        }

        private void PopulateLines(string device)
        {
            this.Lines.Items.Clear();
            foreach (var line in this.DeviceLines[device])
            {
                this.Lines.Items.Add(line);
            }
        }
        
        /// <summary>
        /// The handler returns at the await, which keeps the UI responsive. The continuation
        /// resumes on the UI thread after Exited releases the semaphore, so StopRecording can touch
        /// controls.
        /// </summary>
        private async void StartRecording_Click(object sender, EventArgs e)
        {
            this.StartRecording();
            await RecordingCompletedSignal.WaitAsync();
            this.StopRecording();
        }

        private void StartRecording()
        {
            // When no device or line is selected, Convert.ToString(null) yields an empty string
            // and an empty quoted value is passed. The sample rate is fixed at 32000.
            var command =
                string.Format(@"-device=""{0}"" ", EscapeArgument(this.Devices.SelectedItem)) +
                string.Format(@"-line=""{0}"" ", EscapeArgument(this.Lines.SelectedItem)) +
                string.Format(@"-v=""{0}"" ", EscapeArgument(this.Volume.Text)) +
                string.Format(@"-br=""{0}"" -sr=32000", EscapeArgument(this.BitRate.Text));

            this.RecordingProcess = InitiateMp3StreamProcess(command, (s, e) => RecordingCompletedSignal.Release());
            this.StartRecordingButton.Enabled = false;
            this.StopRecordingButton.Enabled = true;
            this.UseTimedRecordingIfNecessary();
        }

        private void UseTimedRecordingIfNecessary()
        {
            // Only the picker's time of day counts, plus 500 ms. A setting of 00:00:00 gives 0.5
            // s, truncated to 0, so the recording is untimed. A setting of 00:01:30 gives 90.5 s.
            var duration = new TimeSpan(0, this.Duration.Value.Hour, this.Duration.Value.Minute, this.Duration.Value.Second, 500);
            var totalSeconds = (int)duration.TotalSeconds;
            if (totalSeconds == 0)
            {
                // An untimed recording shows a marquee and runs until Stop or form closing.
                this.Progress.Style = ProgressBarStyle.Marquee;
                return;
            }

            this.StartTime = DateTime.Now;
            this.EndTime = this.StartTime.Add(duration);
            this.Timer.Start();
        }

        private void StopRecording()
        {
            // The encoder may have exited on its own before a timed recording's end, so the timer
            // must not go on to send it quit!.
            this.Timer.Stop();
            // This runs only after the exit signal, so WaitForExit returns promptly. Close then
            // releases the process handle before the file is moved.
            this.RecordingProcess.WaitForExit();
            this.RecordingProcess.Close();
            this.SaveRecording();
            // The label is zeroed and the bar filled however the recording ended.
            this.UpdateTimeRemaining(TimeSpan.Zero);
            this.Progress.Style = ProgressBarStyle.Continuous;
            this.Progress.Value = 100;
            this.StartRecordingButton.Enabled = true;
            this.StopRecordingButton.Enabled = false;
        }

        private void StopRecording_Click(object sender, EventArgs e)
        {
            this.OnStopRecording();
        }

        private void OnStopRecording()
        {
            // Stopping the timer first keeps a later tick from writing quit! a second time. The
            // encoder's exit then drives StopRecording through the semaphore.
            this.Timer.Stop();
            this.RecordingProcess.StandardInput.WriteLine("quit!");
        }

        private void SaveRecording()
        {
            var temp = string.Format("{0}\\music.mp3", Application.StartupPath);
            // With no target name the recording stays at the temporary path and is overwritten by
            // the next one; an encoder that exited without recording leaves nothing to move.
            if (this.FileName.Text == string.Empty || !File.Exists(temp)) return;

            var file = this.FileName.Text;
            // An existing target is never overwritten; a timestamped name is used instead.
            if (File.Exists(this.FileName.Text))
            {
                file = this.GenerateAutoFileName();
            }

            File.Move(temp, file);
        }

        private string GenerateAutoFileName()
        {
            var extension = Path.GetExtension(this.FileName.Text);
            // For C:\rec\show.mp3 the extension .mp3 has length 4, leaving C:\rec\show. That gives
            // C:\rec\show_auto_named_yyyy_MM_dd_HH_mm_ss_fff.mp3. With no extension the whole name
            // is kept and nothing is appended after the stamp.
            var pathWithoutExtension = this.FileName.Text.Substring(0, this.FileName.Text.Length - extension.Length);
            var file = pathWithoutExtension + "_auto_named" + DateTime.Now.ToString("_yyyy_MM_dd_HH_mm_ss_fff") + extension;
            return file;
        }
        
        private void UpdateTimeRemaining(TimeSpan timeSpan)
        {
            // Only hours, minutes and seconds are shown, each padded to two digits. For example, 1
            // h 5 min 3 s reads 01:05:03.
            this.TimeRemaining.Text = "Time remaining: " +
                string.Format("{0}:", timeSpan.Hours.ToString().PadLeft(2, '0')) +
                string.Format("{0}:", timeSpan.Minutes.ToString().PadLeft(2, '0')) +
                string.Format("{0}", timeSpan.Seconds.ToString().PadLeft(2, '0'));
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            var timeNow = DateTime.Now;
            // Once the end time is reached, quit! is sent instead of another progress update.
            if (timeNow >= this.EndTime)
            {
                this.OnStopRecording();
            }
            else
            {
                this.UpdateProgressIndicators(timeNow);
            }
        }

        private void UpdateProgressIndicators(DateTime timeNow)
        {
            var timeRemaining = this.EndTime - timeNow;
            this.UpdateTimeRemaining(timeRemaining);

            var timePassed = timeNow - this.StartTime;
            var fullDuration = this.EndTime - this.StartTime;
            // Example: 30 s into a 60.5 s recording gives 30000 / 60500 × 100 ≈ 49.6, shown as 49.
            // A negative value, such as after the clock moves back, is clamped to 0. Ticks only
            // reach here before EndTime, so the value stays under 100.
            var fullPercentage = timePassed.TotalMilliseconds / fullDuration.TotalMilliseconds * 100;
            if (fullPercentage > 0)
                this.Progress.Value = (int)fullPercentage;
            else
                this.Progress.Value = 0;
        }

        private void Devices_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PopulateLines(this.Devices.SelectedItem.ToString());
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (var resultDialog = new SaveFileDialog())
            {
                resultDialog.Filter = "mp3 files|*.mp3";
                resultDialog.Title = "Save File As";
                resultDialog.DefaultExt = "mp3";
                // The overwrite prompt is off because SaveRecording picks a new name rather than
                // replacing an existing file.
                resultDialog.OverwritePrompt = false;
                if (resultDialog.ShowDialog() == DialogResult.OK)
                {
                    this.FileName.Text = resultDialog.FileName;
                }
            }
        }

        private void Record_Load(object sender, EventArgs e)
        {
            this.RestorePreviousConfiguration();
        }

        private void Record_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A recording still running is stopped, so the encoder does not outlive the window.
            if (this.StopRecordingButton.Enabled)
            {
                this.OnStopRecording();
            }

            this.SaveCurrentConfiguration();
        }
    }
}
