// Stand-in for the touch device behind the maker's Gardenor.Otd.ProcessedImageCodeHelper.DeviceManager:
// each device is a recording file in the folder named by OTD_DEVICES, replayed report by report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Gardenor.Otd.ProcessedImageCodeHelper.CodedImagePack;

namespace Gardenor.Otd.ProcessedImageCodeHelper
{
    public class DeviceManager : IDisposable
    {
        private const string FolderVariable = "OTD_DEVICES";
        private const string Extension = ".hex";
        private const int Interval = 40;

        private static readonly int ReportSize = Marshal.SizeOf(typeof(HidDiagnosisData));

        private readonly List<byte[]> reports;
        private readonly Thread thread;

        private TouchScreenDataMode dataMode = TouchScreenDataMode.Close;
        private bool strokeImage;
        private volatile bool sending;
        private volatile bool disposed;

        private DeviceManager(List<byte[]> reports)
        {
            this.reports = reports;

            this.DeviceIDCollection = new List<DeviceID>();
            foreach (byte[] report in reports)
            {
                if (!this.DeviceIDCollection.Contains((DeviceID)report[1]))
                    this.DeviceIDCollection.Add((DeviceID)report[1]);
            }

            this.thread = new Thread(this.Send) { IsBackground = true };
            this.thread.Start();
        }

        public event Action<ReportDiagnosisData> ReceiveDiagnosis;

        /// <summary>
        /// The distinct sources of the recording's reports, in the order first seen.
        /// </summary>
        public List<DeviceID> DeviceIDCollection { get; private set; }

        /// <summary>
        /// One device per recording file; none while OTD_DEVICES is unset.
        /// </summary>
        public static DeviceDescription[] EnumDevices()
        {
            List<DeviceDescription> devices = new List<DeviceDescription>();
            string folder = Environment.GetEnvironmentVariable(FolderVariable);

            if (!String.IsNullOrEmpty(folder))
            {
                string[] files = Directory.GetFiles(folder, "*" + Extension);
                Array.Sort(files);

                foreach (string file in files)
                    devices.Add(new DeviceDescription { SN = Path.GetFileNameWithoutExtension(file) });
            }

            return devices.ToArray();
        }

        /// <summary>
        /// Reads the recording: one report a line as hex bytes, padded with zero bytes.
        /// </summary>
        public static DeviceManager Create(DeviceDescription device)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable(FolderVariable), device.SN + Extension);
            List<byte[]> reports = new List<byte[]>();
            int number = 0;

            foreach (string line in File.ReadAllLines(file))
            {
                number++;
                string[] hex = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (hex.Length == 0)
                    continue;

                byte[] report = new byte[ReportSize];
                try
                {
                    for (int i = 0; i < hex.Length; i++)
                        report[i] = Convert.ToByte(hex[i], 16);
                }
                catch (Exception)
                {
                    throw new FormatException(String.Format("{0} line {1}: not a report of hex bytes.", device.SN, number));
                }

                reports.Add(report);
            }

            return new DeviceManager(reports);
        }

        public void SetTouchScreenDataMode(TouchScreenDataMode mode)
        {
            this.dataMode = mode;
            this.sending = this.dataMode == TouchScreenDataMode.NonProcessedImageCodeReport && this.strokeImage;
        }

        public void SetTouchScreenWorkingMode(TouchScreenWorkingMode mode)
        {
            this.strokeImage = mode == TouchScreenWorkingMode.StrokeImage;
            this.sending = this.dataMode == TouchScreenDataMode.NonProcessedImageCodeReport && this.strokeImage;
        }

        /// <summary>
        /// Sends each report once, in order, while the modes allow and a handler is attached.
        /// </summary>
        private void Send()
        {
            int next = 0;

            while (!this.disposed && next < this.reports.Count)
            {
                Thread.Sleep(Interval);

                Action<ReportDiagnosisData> handler = this.ReceiveDiagnosis;
                if (this.sending && handler != null)
                    handler(new ReportDiagnosisData { Data = this.reports[next++] });
            }
        }

        public void Dispose()
        {
            this.disposed = true;

            if (Thread.CurrentThread != this.thread)
                this.thread.Join();
        }
    }
}
