namespace Record
{
    partial class Record
    {
        
        private System.Windows.Forms.TextBox Volume;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button StartRecordingButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox FileName;
        private System.Windows.Forms.Button StopRecordingButton;
        private System.Windows.Forms.DateTimePicker Duration;
        private System.Windows.Forms.Timer Timer;
        private System.Windows.Forms.ProgressBar Progress;
        private System.Windows.Forms.Label TimeRemaining;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox Lines;
        private System.Windows.Forms.ComboBox Devices;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox BitRate;
        private System.Windows.Forms.Button Browse;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Record));
            this.Volume = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.StartRecordingButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.FileName = new System.Windows.Forms.TextBox();
            this.StopRecordingButton = new System.Windows.Forms.Button();
            this.Duration = new System.Windows.Forms.DateTimePicker();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.Progress = new System.Windows.Forms.ProgressBar();
            this.TimeRemaining = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Lines = new System.Windows.Forms.ComboBox();
            this.Devices = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.BitRate = new System.Windows.Forms.TextBox();
            this.Browse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Volume
            // 
            this.Volume.Location = new System.Drawing.Point(72, 16);
            this.Volume.Name = "Volume";
            this.Volume.Size = new System.Drawing.Size(103, 20);
            this.Volume.TabIndex = 6;
            this.Volume.Text = "15";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Volume";
            // 
            // StartRecordingButton
            // 
            this.StartRecordingButton.Location = new System.Drawing.Point(208, 136);
            this.StartRecordingButton.Name = "StartRecordingButton";
            this.StartRecordingButton.Size = new System.Drawing.Size(75, 23);
            this.StartRecordingButton.TabIndex = 4;
            this.StartRecordingButton.Text = "Record";
            this.StartRecordingButton.UseVisualStyleBackColor = true;
            this.StartRecordingButton.Click += new System.EventHandler(this.StartRecording_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "File Name";
            // 
            // FileName
            // 
            this.FileName.Location = new System.Drawing.Point(72, 103);
            this.FileName.Name = "FileName";
            this.FileName.Size = new System.Drawing.Size(257, 20);
            this.FileName.TabIndex = 1;
            // 
            // StopRecordingButton
            // 
            this.StopRecordingButton.Enabled = false;
            this.StopRecordingButton.Location = new System.Drawing.Point(289, 136);
            this.StopRecordingButton.Name = "StopRecordingButton";
            this.StopRecordingButton.Size = new System.Drawing.Size(75, 23);
            this.StopRecordingButton.TabIndex = 5;
            this.StopRecordingButton.Text = "Stop";
            this.StopRecordingButton.UseVisualStyleBackColor = true;
            this.StopRecordingButton.Click += new System.EventHandler(this.StopRecording_Click);
            // 
            // Duration
            // 
            this.Duration.CustomFormat = "HH:mm:ss";
            this.Duration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Duration.Location = new System.Drawing.Point(72, 132);
            this.Duration.Name = "Duration";
            this.Duration.ShowUpDown = true;
            this.Duration.Size = new System.Drawing.Size(70, 20);
            this.Duration.TabIndex = 3;
            this.Duration.Value = new System.DateTime(2010, 1, 30, 0, 0, 0, 0);
            // 
            // Timer
            // 
            this.Timer.Interval = 1000;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // Progress
            // 
            this.Progress.Location = new System.Drawing.Point(12, 182);
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(352, 12);
            this.Progress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.Progress.TabIndex = 10;
            // 
            // TimeRemaining
            // 
            this.TimeRemaining.AutoSize = true;
            this.TimeRemaining.Location = new System.Drawing.Point(12, 165);
            this.TimeRemaining.Name = "TimeRemaining";
            this.TimeRemaining.Size = new System.Drawing.Size(81, 13);
            this.TimeRemaining.TabIndex = 8;
            this.TimeRemaining.Text = "Time remaining:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Durarion";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Device";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Line";
            // 
            // Lines
            // 
            this.Lines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Lines.FormattingEnabled = true;
            this.Lines.Location = new System.Drawing.Point(72, 74);
            this.Lines.Name = "Lines";
            this.Lines.Size = new System.Drawing.Size(292, 21);
            this.Lines.TabIndex = 9;
            // 
            // Devices
            // 
            this.Devices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Devices.FormattingEnabled = true;
            this.Devices.Location = new System.Drawing.Point(72, 45);
            this.Devices.Name = "Devices";
            this.Devices.Size = new System.Drawing.Size(292, 21);
            this.Devices.TabIndex = 8;
            this.Devices.SelectedIndexChanged += new System.EventHandler(this.Devices_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(207, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Bit Rate";
            // 
            // BitRate
            // 
            this.BitRate.Location = new System.Drawing.Point(261, 16);
            this.BitRate.Name = "BitRate";
            this.BitRate.Size = new System.Drawing.Size(103, 20);
            this.BitRate.TabIndex = 7;
            this.BitRate.Text = "128";
            // 
            // Browse
            // 
            this.Browse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Browse.Location = new System.Drawing.Point(335, 102);
            this.Browse.Name = "Browse";
            this.Browse.Size = new System.Drawing.Size(29, 23);
            this.Browse.TabIndex = 2;
            this.Browse.Text = "...";
            this.Browse.UseVisualStyleBackColor = true;
            this.Browse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // Record
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 206);
            this.Controls.Add(this.Browse);
            this.Controls.Add(this.Devices);
            this.Controls.Add(this.Lines);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TimeRemaining);
            this.Controls.Add(this.Progress);
            this.Controls.Add(this.Duration);
            this.Controls.Add(this.FileName);
            this.Controls.Add(this.StopRecordingButton);
            this.Controls.Add(this.StartRecordingButton);
            this.Controls.Add(this.BitRate);
            this.Controls.Add(this.Volume);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Record";
            this.Text = "Record";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Record_FormClosing);
            this.Load += new System.EventHandler(this.Record_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
