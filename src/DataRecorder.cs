/*
 * Writes a plain-text log of received polling data to a new file. Open appends a preamble and a
 * column header, then each SetValue call adds one fixed-width row with the time, source device,
 * hex frame index and a rendering of the payload. Touch and pen point payloads are run-length
 * decoded into a 640-pixel line and shrunk to 80 characters; pen status becomes a short text. A
 * FrameRecorder per listed device, built in Open, checks frame indexes and adds a MONITOR row when
 * a frame looks skipped. Open must come before SetValue, since rows go through the writer it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    class DataRecorder : IDataReceiver
    {
        /// <summary>
        /// Tracks one device's last frame index and the smallest positive step seen between
        /// consecutive indexes; a step larger than that smallest step counts as a lost frame.
        /// </summary>
        private class FrameRecorder
        {
            /// <summary>
            /// Guards index and delta so concurrent SetIndex calls read and update them as a pair.
            /// </summary>
            private object _lock;

            /// <summary>
            /// Last index seen, starting at 0.
            /// </summary>
            private byte index;
            /// <summary>
            /// Smallest positive step so far; it starts at 255 so the first step always passes, and
            /// it only ever shrinks.
            /// </summary>
            private byte delta;

            public FrameRecorder()
            {
                this._lock = new object();
                this.delta = byte.MaxValue;
            }

            public bool SetIndex(byte index)
            {
                lock (this._lock)
                {
                    // Byte arithmetic wraps, so 0xFF followed by 0x00 gives a step of 1, and the
                    // first call's step equals the index itself.
                    byte step = (byte)(index - this.index);
                    // The index is stored even when the check fails, so the next step is measured
                    // from this frame.
                    this.index = index;
                    // Example: 0x10 sets delta to 16, 0x11 lowers it to 1, then 0x13 gives step 2,
                    // which is greater than 1, so false is returned.
                    if (step > this.delta)
                        return false;
                    else
                    {
                        // A repeated index gives step 0, which passes without changing delta.
                        if (step > 0)
                            this.delta = step;
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Column titles; each title's length sets its column's width.
        /// </summary>
        private static readonly string[] Fields;
        /// <summary>
        /// Composite format for one row, such as "{0,-14} {1,-8} {2,-13} {3,-N}" with N the Data
        /// title's length; values are left-aligned and padded but never cut.
        /// </summary>
        private static readonly string Format;
        /// <summary>
        /// Title line followed by a dashed rule as wide as each column.
        /// </summary>
        private static readonly string Head;

        /// <summary>
        /// Pixels per decoded line; at 8 pixels per output character this gives 80 characters.
        /// </summary>
        private const Int32 IMAGE_WIDTH = 640;
        private const Int32 CHAR_CAPACITY = 8;

        /// <summary>
        /// Indexed by the count of set pixels in a group, 0 to 8: '-' for none, otherwise the
        /// digit.
        /// </summary>
        private const string TouchFillString = "-12345678";
        private const string PenPointFillString = "=12345678";

        private readonly string filename;
        private StreamWriter streamWriter;
        /// <summary>
        /// Per-device loss checker; it is null when Open got no device list, which turns loss
        /// checking off.
        /// </summary>
        private Dictionary<DeviceID, FrameRecorder> tracer;

        static DataRecorder()
        {
            DataRecorder.Fields = new string[] { "      Time    ", " Source ", " Frame index ", " Data                                                                             " };

            StringBuilder f = new StringBuilder();
            StringBuilder h = new StringBuilder();
            StringBuilder b = new StringBuilder();
            StringBuilder line = new StringBuilder();

            for (int i = 0; i < DataRecorder.Fields.Length; i++)
            {
                string field = DataRecorder.Fields[i];

                // Doubled braces emit literal braces, so field 1 with length 8 yields "{1,-8}".
                f.AppendFormat("{{{0},-{1}}}", i, field.Length);
                f.Append(' ');

                h.AppendFormat("{0} ", field);

                b.AppendFormat("{0} ", new string('-', field.Length));
            }

            // TrimEnd removes the separator space left after the last column.
            DataRecorder.Format = f.ToString().TrimEnd(' ');

            line.AppendLine(h.ToString().TrimEnd(' '));
            line.Append(b.ToString().TrimEnd(' '));
            DataRecorder.Head = line.ToString();
        }


        /// <summary>
        /// Throws if the file already exists, so a recorder never starts on an existing log.
        /// </summary>
        public DataRecorder(string filename)
        {
            if (File.Exists(filename))
                throw new Exception();

            this.filename = filename;
        }

        public DataRecorder()
            : this(null)
        {
        }


        /// <summary>
        /// Reopening drops any writer still open and appends to the file, so no earlier session is
        /// lost; the header is written before any frame row.
        /// </summary>
        public void Open(List<DeviceID> deviceID)
        {
            if (this.streamWriter != null)
            {
                this.streamWriter.Dispose();
                this.streamWriter = null;
            }

            this.streamWriter = new StreamWriter(this.filename, true);

            this.streamWriter.WriteLine(String.Format("Product: {0}", Application.ProductName));
            this.streamWriter.WriteLine(String.Format("Version: {0}", Application.ProductVersion));
            this.streamWriter.WriteLine(String.Format("Date time: {0}", DateTime.Now));

            StringBuilder s = new StringBuilder();
            // A null list gives an empty Include line.
            if (deviceID != null)
                foreach (DeviceID did in deviceID)
                    s.AppendFormat("{0},", did.ToString());
            // The trailing comma is removed, so two devices are written as "first,second".
            this.streamWriter.WriteLine("Include: {0}", s.ToString().TrimEnd(','));

            this.streamWriter.WriteLine();
            this.streamWriter.WriteLine(DataRecorder.Head);

            // Each listed device gets a fresh FrameRecorder, so loss checking restarts on every
            // Open; a duplicated ID makes Add throw after the header is already written.
            if (deviceID == null)
                this.tracer = null;
            else
            {
                this.tracer = new Dictionary<DeviceID, FrameRecorder>(deviceID.Count);
                foreach (DeviceID did in deviceID)
                    this.tracer.Add(did, new FrameRecorder());
            }
        }

        /// <summary>
        /// A second call does nothing, because the writer is cleared after closing.
        /// </summary>
        public void Close()
        {
            if (this.streamWriter != null)
            {
                this.streamWriter.Flush();
                this.streamWriter.Close();
                this.streamWriter.Dispose();

                this.streamWriter = null;
            }
        }

        public void SetValue(byte pollingIndex, DeviceID deviceId, byte frameIndex, PollingData data)
        {
            StringBuilder text = null;

            // Other polling types leave text null, which prints as an empty Data column.
            switch (data.Type)
            {
                case PollingType.Touch:
                    text = DataRecorder.GetTouchString(data.Data.ProcessedImageCodeTouch);
                    break;

                case PollingType.PenPoint:
                    text = DataRecorder.GetPenPointString(data.Data.ProcessedImageCodePen);
                    break;

                case PollingType.PenStatus:
                    text = DataRecorder.GetPenStatusString(data.Data.PenDockStatus);
                    break;
            }

            // The row is written before the loss check so that a Frame lost note follows the row
            // that revealed the gap; the index is printed as two hex digits.
            this.streamWriter.WriteLine(DataRecorder.Format, DateTime.Now.ToString("HH:mm:ss.ffff"), deviceId, frameIndex.ToString("X2"), text);

            // Devices missing from the list given to Open are logged but never checked.
            if (tracer != null && tracer.ContainsKey(deviceId))
            {
                if (!tracer[deviceId].SetIndex(frameIndex))
                {
                    // Null time and index print as blank padded columns.
                    this.streamWriter.WriteLine(DataRecorder.Format, null, "MONITOR", null, String.Format("{0} Frame lost.", deviceId));
                }
            }
        }

        /// <summary>
        /// Run-length decodes the touch code into one 640-pixel line, then reports each group of 8
        /// pixels as one character.
        /// </summary>
        private static StringBuilder GetTouchString(ProcessedImageCode code)
        {
            byte[] imageData = new byte[IMAGE_WIDTH];
            Int32 beginIndex = 0;
            // Entries from index 2 up to CodeLength are runs: the length is entry/4 + 1 (1 to 64
            // pixels), and the pixels are set when the low two bits are non-zero; for example 0x1D
            // gives 8 set pixels and 0x1C gives 8 clear ones.
            for (int i = 2; i < code.CodeLength; i++)
            {
                byte value = 0;
                byte length = (byte)(code.SequentialData[i] / 4 + 1);
                if ((code.SequentialData[i] % 4) != 0)
                    value = 1;

                // Runs that add up to more than 640 pixels make this write throw
                // IndexOutOfRangeException; a shorter total leaves the rest of the line clear.
                for (int j = 0; j < length; j++)
                    imageData[beginIndex + j] = value;

                beginIndex += length;
            }

            StringBuilder s = new StringBuilder(IMAGE_WIDTH / CHAR_CAPACITY);
            for (int i = 0; i < IMAGE_WIDTH; i += CHAR_CAPACITY)
            {
                byte value = 0;
                for (int j = 0; j < CHAR_CAPACITY; j++)
                {
                    if (imageData[i + j] != 0)
                        value++;
                }
                // Example: a group with 3 set pixels appends '3', and an empty group appends '-'.
                s.Append(DataRecorder.TouchFillString[value]);
            }
            return s;
        }

        /// <summary>
        /// Same decoding as GetTouchString; only the empty-group character differs, '=' instead of
        /// '-'.
        /// </summary>
        private static StringBuilder GetPenPointString(ProcessedImageCode code)
        {
            byte[] imageData = new byte[IMAGE_WIDTH];
            Int32 beginIndex = 0;
            for (int i = 2; i < code.CodeLength; i++)
            {
                byte value = 0;
                byte length = (byte)(code.SequentialData[i] / 4 + 1);
                if ((code.SequentialData[i] % 4) != 0)
                    value = 1;

                for (int j = 0; j < length; j++)
                    imageData[beginIndex + j] = value;

                beginIndex += length;
            }

            StringBuilder s = new StringBuilder(IMAGE_WIDTH / CHAR_CAPACITY);
            for (int i = 0; i < IMAGE_WIDTH; i += CHAR_CAPACITY)
            {
                byte value = 0;
                for (int j = 0; j < CHAR_CAPACITY; j++)
                {
                    if (imageData[i + j] != 0)
                        value++;
                }
                s.Append(DataRecorder.PenPointFillString[value]);
            }
            return s;
        }

        /// <summary>
        /// Only the Normal state adds pressure, the color as '#' followed by eight hex digits, and
        /// battery strength.
        /// </summary>
        private static StringBuilder GetPenStatusString(PenDockStatus status)
        {
            StringBuilder s = new StringBuilder();

            s.AppendFormat("{0}", status.State);
            if (status.State == PenState.Normal)
                s.AppendFormat(", {0}, #{1,8:X8}, {2}", status.Stylus.Pressure, status.ColorArgb, status.BatteryStrength);

            return s;
        }


        /// <summary>
        /// Disposing only closes the file.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}
