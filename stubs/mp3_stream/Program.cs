// Stand-in for mp3_stream.exe, the outside encoder that the Record window drives. The sound card is a
// device that can't be had here: its devices and their lines come from devices.txt beside this
// program ("[device]" then one line a row), and what they hear is silence. The encoding is real:
// music.mp3 is an MPEG-1 Layer III stream of silent mono frames.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace mp3_stream
{
    static class Program
    {
        private static readonly int[] BitRates = { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
        private static readonly int[] SampleRates = { 44100, 48000, 32000 };
        private const int SamplesPerFrame = 1152;
        private const int SideInfoLength = 17;

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            foreach (var arg in args)
            {
                var parts = arg.Split(new[] { '=' }, 2);
                options[parts[0]] = parts.Length > 1 ? parts[1] : "";
            }

            var devices = ReadDevices(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            if (options.ContainsKey("-devices"))
            {
                foreach (var name in devices.Keys)
                {
                    Console.WriteLine(name);
                }
                return 0;
            }

            string device, line, text;
            if (!options.TryGetValue("-device", out device) || !devices.ContainsKey(device))
                return Refuse("Unknown device: " + device);
            if (!options.TryGetValue("-line", out line))
            {
                foreach (var name in devices[device])
                {
                    Console.WriteLine(name);
                }
                return 0;
            }
            if (!devices[device].Contains(line))
                return Refuse("Unknown line: " + line);

            int bitRate, sampleRate;
            options.TryGetValue("-br", out text);
            if (!int.TryParse(text, out bitRate) || Array.IndexOf(BitRates, bitRate) < 0)
                return Refuse("MPEG-1 Layer III has no bit rate " + text);
            options.TryGetValue("-sr", out text);
            if (!int.TryParse(text, out sampleRate) || Array.IndexOf(SampleRates, sampleRate) < 0)
                return Refuse("MPEG-1 Layer III has no sample rate " + text);

            // Records until "quit!", or until the caller closes standard input.
            var watch = Stopwatch.StartNew();
            for (string input; (input = Console.In.ReadLine()) != null && input.Trim() != "quit!"; )
            {
            }
            var frames = (int)Math.Round(watch.Elapsed.TotalSeconds * sampleRate / SamplesPerFrame);
            File.WriteAllBytes("music.mp3", EncodeSilence(bitRate, sampleRate, frames));
            return 0;
        }

        private static Dictionary<string, List<string>> ReadDevices(string path)
        {
            var devices = new Dictionary<string, List<string>>();
            List<string> lines = null;
            foreach (var row in File.ReadAllLines(path))
            {
                var text = row.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    lines = new List<string>();
                    devices[text.Substring(1, text.Length - 2)] = lines;
                }
                else if (text != "" && lines != null)
                {
                    lines.Add(text);
                }
            }
            return devices;
        }

        private static int Refuse(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }

        /// <summary>
        /// Each frame is a header and zeroed side information and main data, which decodes to
        /// silence. A frame holds 144 * bit rate / sample rate bytes; where that is not whole, the
        /// padding bit adds a byte to enough frames to keep the stream at the bit rate.
        /// </summary>
        private static byte[] EncodeSilence(int bitRate, int sampleRate, int frames)
        {
            var stream = new MemoryStream();
            var frameBytesTimesRate = 144000 * bitRate;
            var rates = ((Array.IndexOf(BitRates, bitRate) + 1) << 4) | (Array.IndexOf(SampleRates, sampleRate) << 2);
            var remainder = 0;
            for (var i = 0; i < frames; i++)
            {
                remainder += frameBytesTimesRate % sampleRate;
                var padding = remainder >= sampleRate ? 1 : 0;
                remainder -= padding * sampleRate;
                var frame = new byte[frameBytesTimesRate / sampleRate + padding];
                frame[0] = 0xFF;
                // MPEG-1, Layer III, no CRC.
                frame[1] = 0xFB;
                frame[2] = (byte)(rates | (padding << 1));
                // Single channel.
                frame[3] = 0xC0;
                stream.Write(frame, 0, frame.Length);
            }
            return stream.ToArray();
        }
    }
}
