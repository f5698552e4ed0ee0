/*
 * Sets up each UI test. A new temporary folder becomes OTD_DEVICES, holding Board.hex with the
 * given report lines when there are any, and a shown MainForm reads its devices from there. Tests
 * reach controls by name with Find, act through Click, Start and Stop, and wait with Until. Until
 * pumps the message loop, so work the device thread posts to the form gets run. The static
 * builders write a frame either as a recording line or as the PollingData a receiver gets. The
 * variable is process-wide and each session owns the window, so the assembly attribute turns off
 * parallel tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gardenor.Otd.Client.BinaryMonitor.Tests
{
    /// <summary>
    /// The main window over a recordings folder of its own (OTD_DEVICES), driven through its controls.
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly MainForm Form;

        public Session(params string[] reports)
        {
            Directory.CreateDirectory(this.Folder);
            // With no reports there is no recording file, so the device list stays empty.
            if (reports.Length > 0)
                File.WriteAllLines(Path.Combine(this.Folder, "Board.hex"), reports);
            Environment.SetEnvironmentVariable("OTD_DEVICES", this.Folder);

            this.Form = new MainForm();
            this.Form.Show();
            Until(() => this.Form.Visible);
        }

        /// <summary>
        /// The form creates this folder only when it writes a log, and it lies inside Folder, so
        /// Dispose removes it too.
        /// </summary>
        public string LogFolder => Path.Combine(this.Folder, "logs");

        public string Status => Find<Label>(this.Form, "StatusLabel").Text;

        public Control[] Rows => Find<Control>(this.Form, "flowLayoutPanelMain").Controls.Cast<Control>().ToArray();

        /// <summary>
        /// Reads the form's private deviceManager field by reflection; the tests expect it to be
        /// null once receiving ends.
        /// </summary>
        public object Device => typeof(MainForm).GetField("deviceManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);

        /// <summary>
        /// Single throws unless exactly one control in the whole tree has the name, so names
        /// searched from the form must be unique.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public void Click(string name)
        {
            Find<Button>(this.Form, name).PerformClick();
        }

        /// <summary>
        /// Refreshes the device list, starts, and waits until a frame is counted.
        /// </summary>
        public void Start(bool log = false)
        {
            // Only the path is typed here; the auto-save box keeps whatever state the test gave
            // it.
            if (log)
                Find<TextBox>(this.Form, "PathTextBox").Text = this.LogFolder;
            this.Click("RequestButton");
            this.Click("StartButton");
            // The wait ends once some row's rate is neither N/A nor 0, that is, once at least one
            // frame has been counted.
            Assert.True(Until(() => this.Rows.Any(r => Fps(r) != "N/A" && Fps(r) != "0")));
        }

        public void Stop()
        {
            this.Click("StopButton");
            Assert.True(Until(() => this.Status == "Receiving stopped"));
        }

        public static string Fps(Control row) => Find<Label>(row, "FpsLabel").Text;

        /// <summary>
        /// Pumps the messages until the condition holds, for five seconds at most.
        /// </summary>
        public static bool Until(Func<bool> condition, double seconds = 5)
        {
            // Returns false on timeout instead of throwing, so callers can assert either outcome,
            // as the error test does with a 0.3 s wait.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            if (!this.Form.IsDisposed)
                this.Form.Close();
            Directory.Delete(this.Folder, true);
        }

        // Reports as the README lays them out: polling index, source, frame index, type, payload.
        public static string Touch(DeviceID source, byte frame, params byte[] runs) => Report(source, frame, PollingType.Touch, CodeBytes(runs));

        public static string PenPoint(DeviceID source, byte frame, params byte[] runs) => Report(source, frame, PollingType.PenPoint, CodeBytes(runs));

        public static string PenStatus(DeviceID source, byte frame, PenState state, EnumStylusFlag flags, ushort pressure, byte battery, EnumExtensionButton keys, uint color)
        {
            // Pressure goes low byte first in two bytes and colour low byte first in four, the
            // order Unpack puts them back together. For example, 321 is written as 41 01.
            return Report(source, frame, PollingType.PenStatus, (byte)state, (byte)flags, (byte)pressure, (byte)(pressure >> 8), battery, (byte)keys,
                (byte)color, (byte)(color >> 8), (byte)(color >> 16), (byte)(color >> 24));
        }

        private static string Report(DeviceID source, byte frame, byte type, params byte[] payload)
        {
            // Each line is polling index 0, source, frame, type and payload, written as two-digit
            // hex bytes separated by spaces. For example, Touch(Fcb0, 1, 0x0D) gives 00 10 01 00
            // 03 00 0D.
            return String.Join(" ", new byte[] { 0, (byte)source, frame, type }.Concat(payload).Select(b => b.ToString("X2")));
        }

        // Frames as the receivers get them.
        public static PollingData Code(byte type, params byte[] runs)
        {
            PollingData data = new PollingData { Type = type };
            // CodeLength counts the two header bytes, matching the first byte CodeBytes writes;
            // decoding reads the runs from index 2 up to that length.
            data.Data.ProcessedImageCodeTouch = new ProcessedImageCode { CodeLength = runs.Length + 2, SequentialData = CodeBytes(runs) };
            return data;
        }

        // The code's two header bytes, its length and a reserved one, then the runs.
        private static byte[] CodeBytes(byte[] runs) => new byte[] { (byte)(runs.Length + 2), 0 }.Concat(runs).ToArray();

        public static PollingData Pen(PenState state, ushort pressure, uint color)
        {
            // Battery, flags and keys keep their zero defaults.
            PollingData data = new PollingData { Type = PollingType.PenStatus };
            data.Data.PenDockStatus.State = state;
            data.Data.PenDockStatus.Stylus.Pressure = pressure;
            data.Data.PenDockStatus.ColorArgb = color;
            return data;
        }
    }
}
