/*
 * Checks the text log a DataRecorder writes. Record opens a recorder on a new temporary file with
 * Fcb0 as the only listed source and lets the test feed frames through SetValue. It then closes
 * the recorder and returns the trimmed rows under the header, deleting the file before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardenor.Otd.ProcessedImageCodeHelper;
using Xunit;
using static Gardenor.Otd.Client.BinaryMonitor.Tests.Session;

namespace Gardenor.Otd.Client.BinaryMonitor.Tests
{
    public class DataRecorderTests
    {
        /// <summary>
        /// Records the frames of Fcb0 and returns the rows below the column header.
        /// </summary>
        private static string[] Record(Action<DataRecorder> frames)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            DataRecorder recorder = new DataRecorder(file);
            recorder.Open(new List<DeviceID> { DeviceID.Fcb0 });
            frames(recorder);
            recorder.Close();

            // The first seven lines are the session header, ending under the column header line.
            // Trimming the line ends lets the EndsWith checks ignore trailing padding.
            string[] rows = File.ReadAllLines(file).Skip(7).Select(r => r.TrimEnd()).ToArray();
            File.Delete(file);
            return rows;
        }

        [Fact]
        public void LostFrames_OnlyAJumpBeyondTheLearnedStepIsNoted()
        {
            string[] rows = Record(r =>
            {
                // 0xFF to 0x00 wraps and 0x00 repeats: neither is a loss; 0x00 to 0x03 is.
                foreach (byte index in new byte[] { 0xFE, 0xFF, 0x00, 0x00, 0x03, 0x04 })
                    r.SetValue(0, DeviceID.Fcb0, index, Code(PollingType.Touch, 0x0D));
            });

            // Six frame rows and one note. Rows[4] is frame 03, and the note at rows[5] comes
            // straight after it, ahead of frame 04 in rows[6].
            Assert.Equal(7, rows.Length);
            Assert.Single(rows, row => row.Contains("MONITOR"));
            Assert.Matches(@" Fcb0 +03 ", rows[4]);
            Assert.EndsWith("MONITOR                Fcb0 Frame lost.", rows[5]);
        }

        [Fact]
        public void Rows_ShowCodesAsCharactersAndThePenStatusAsText()
        {
            // Each row ends in 80 characters, one for every eight of the 640 pixels. 0x1C decodes
            // to eight unset pixels, shown as '-'. 0x0D decodes to four set ones, shown as the
            // count 4. Empty groups show '-' in a touch row and '=' in a pen-point row, where 0x1D
            // fills the first group as 8.
            string[] rows = Record(r =>
            {
                // Eight unset pixels, then four set ones: the second character holds four.
                r.SetValue(0, DeviceID.Fcb0, 0, Code(PollingType.Touch, 0x1C, 0x0D));
                r.SetValue(0, DeviceID.Fcb1, 0, Code(PollingType.PenPoint, 0x1D));
                // PenConnected shares the value 1 with Normal, so the row names the state Normal.
                r.SetValue(0, DeviceID.Pen0, 0, Pen(PenState.PenConnected, 512, 0x0000FF00));
                r.SetValue(0, DeviceID.Pen0, 1, Pen(PenState.NoPen, 512, 0x0000FF00));
            });

            Assert.EndsWith(" -4" + new string('-', 78), rows[0]);
            Assert.EndsWith(" 8" + new string('=', 79), rows[1]);
            Assert.EndsWith(" Normal, 512, #0000FF00, 0", rows[2]);
            Assert.EndsWith(" NoPen", rows[3]);
        }

        [Fact]
        public void Reopen_KeepsTheEarlierSession()
        {
            // One file is used across two Open and Close rounds, and each round adds its own
            // header and frame row.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            DataRecorder recorder = new DataRecorder(file);
            for (byte index = 0; index < 2; index++)
            {
                recorder.Open(new List<DeviceID> { DeviceID.Fcb0 });
                recorder.SetValue(0, DeviceID.Fcb0, index, Code(PollingType.Touch, 0x0D));
                recorder.Close();
            }

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(2, lines.Count(l => l.StartsWith("Product: ")));
            Assert.Equal(2, lines.Count(l => l.Contains(" Fcb0 ")));
        }
    }
}
