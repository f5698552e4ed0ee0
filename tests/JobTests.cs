/*
 * Drives MainForm end to end through Session. Each test writes a recording named Board.hex, whose
 * reports the device manager replays one every 40 ms once receiving starts. The test clicks
 * buttons by name and polls with Until while the window catches up. The checks follow the window
 * from idle through receiving and back, the live rows for touch and pen sources, the auto-saved
 * log and the messages in the status line.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;
using Xunit;
using static Gardenor.Otd.Client.BinaryMonitor.Tests.Session;

namespace Gardenor.Otd.Client.BinaryMonitor.Tests
{
    /// <summary>
    /// One test a job of ../shared/SCOPE.md, through the main window and the device stand-in.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Idle: the choice and Start open, Stop closed, the live view hidden; receiving the reverse.
        /// </summary>
        private static void AssertIdle(Session s, bool idle = true)
        {
            // Calling with idle false checks the receiving state: the choice and Start locked,
            // Stop open and the live view shown.
            Assert.Equal(idle, Find<Control>(s.Form, "DeviceComboListControl").Enabled);
            Assert.Equal(idle, Find<Control>(s.Form, "MainAutoSaveControl").Enabled);
            Assert.Equal(idle, Find<Button>(s.Form, "StartButton").Enabled);
            Assert.Equal(!idle, Find<Button>(s.Form, "StopButton").Enabled);
            Assert.Equal(!idle, Find<Control>(s.Form, "MainBindataGroupControl").Visible);
        }

        [Fact]
        public void J1_StartOpensTheWindowIdleWithReady()
        {
            using (Session s = new Session())
            {
                Assert.Equal("BinaryMonitor", s.Form.Text);
                Assert.Equal("Ready", s.Status);
                AssertIdle(s);
            }
        }

        [Fact]
        public void J2_RefreshListsOneEntryPerDeviceBySerialNumber()
        {
            using (Session s = new Session(Touch(DeviceID.Fcb0, 0, 0x0D)))
            {
                // The device list follows the sorted file names, so the empty Another.hex comes
                // before Board and, as the first item, is selected.
                File.WriteAllText(Path.Combine(s.Folder, "Another.hex"), "");
                s.Click("RequestButton");

                ComboBox box = Find<ComboBox>(s.Form, "ComboBox");
                // GetItemText yields each item's key, because the combo box shows the Key member.
                Assert.Equal(new[] { "Another", "Board" }, box.Items.Cast<object>().Select(box.GetItemText));
                Assert.Equal("Another", box.Text);
                Assert.Equal("Device list refreshed", s.Status);
            }
        }

        [Fact]
        public void J3_StartReceivingLocksTheChoiceAndShowsFrames()
        {
            using (Session s = new Session(Touch(DeviceID.Fcb0, 0, 0x0D), Touch(DeviceID.Fcb0, 1, 0x0D)))
            {
                s.Start();

                Assert.Equal("Receiving", s.Status);
                AssertIdle(s, idle: false);
            }
        }

        [Fact]
        public void J4_TouchRowsShowTheLatestCodeAndFramesPerSecond()
        {
            // Fcb0 sends frames 0 and 1, so its rate reaches 2, while Fcb1 sends one frame. The
            // touch strip shows only the latest code: 0x1C leaves pixels 0 to 7 unset and 0x0D
            // sets pixels 8 to 11, so pixel 2 stays white and pixel 10 is blue. Had the first code
            // 0x0D remained, pixel 2 would be blue. For the pen point, 0x0E sets pixels 0 to 3 in
            // green.
            using (Session s = new Session(Touch(DeviceID.Fcb0, 0, 0x0D), PenPoint(DeviceID.Fcb1, 0, 0x0E), Touch(DeviceID.Fcb0, 1, 0x1C, 0x0D)))
            {
                s.Start();
                Assert.True(Until(() => Fps(s.Rows[0]) == "2" && Fps(s.Rows[1]) == "1"));
                // One row per source, in the order each source first appears in the recording.
                Assert.Equal(new[] { "Fcb0", "Fcb1" }, s.Rows.Select(r => r.Text));

                // DrawToBitmap renders each strip off screen, so its pixels can be read at any
                // height inside it, such as y = 5.
                Bitmap touch = Strip(s.Rows[0]), pen = Strip(s.Rows[1]);
                Assert.Equal(640, touch.Width);
                Assert.Equal(Color.White.ToArgb(), touch.GetPixel(2, 5).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), touch.GetPixel(10, 5).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), pen.GetPixel(2, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), pen.GetPixel(10, 5).ToArgb());
            }
        }

        private static Bitmap Strip(Control row)
        {
            Control strip = Find<Control>(row, "processedImageCodeDemonstrationControl");
            Bitmap bitmap = new Bitmap(strip.Width, strip.Height);
            strip.DrawToBitmap(bitmap, new Rectangle(Point.Empty, strip.Size));
            return bitmap;
        }

        [Fact]
        public void J5_PenRowsShowKeysPressureBatteryAndColour()
        {
            // The first report sets WINDOW, Key0 and Key2, pressure 321, battery 77 and colour
            // 0x0000FF00. The second report takes the pen away.
            using (Session s = new Session(
                PenStatus(DeviceID.Pen0, 0, PenState.PenConnected, EnumStylusFlag.WINDOW, 321, 77, EnumExtensionButton.Key0 | EnumExtensionButton.Key2, 0x0000FF00),
                PenStatus(DeviceID.Pen0, 1, PenState.NoPen, 0, 0, 0, 0, 0)))
            {
                s.Start();
                Control row = s.Rows.Single();
                // The NoPen report hides ContainerPanel. The labels checked afterwards still hold
                // the values of the first report.
                Assert.True(Until(() => Fps(row) == "2" && !Find<Control>(row, "ContainerPanel").Visible));

                Assert.Equal("Pen0", row.Text);
                Assert.Equal("321", Find<Label>(row, "labelPressure").Text);
                Assert.Equal("77", Find<Label>(row, "labelBatteryStrengthValue").Text);
                Assert.Equal(new[] { true, false, true, false, true, false },
                    new[] { "KeyWinLabel", "KeyEraserLabel", "Key0Label", "Key1Label", "Key2Label", "Key3Label" }.Select(n => Find<Label>(row, n).Enabled));
                // The expected colour is opaque Lime even though the reported value's top byte is
                // zero.
                Assert.Equal(Color.Lime.ToArgb(), Find<Control>(row, "colorImagePanel").BackColor.ToArgb());
            }
        }

        [Fact]
        public void J6_AutoSaveLogsEveryFrameAndTheLostFrames()
        {
            // Sources first appear as Fcb0, Pen0, Fcb1, which gives the Include line. Fcb0 counts
            // 01, 02 and then 05, so the jump from 02 to 05 is logged as a lost frame. The rows
            // run Fcb0 01, Pen0 00, Fcb1 00, Fcb0 02, Fcb0 05, the note, and then Pen0 01.
            using (Session s = new Session(
                Touch(DeviceID.Fcb0, 1, 0x0D),
                PenStatus(DeviceID.Pen0, 0, PenState.PenConnected, 0, 512, 90, 0, 0x0000FF00),
                PenPoint(DeviceID.Fcb1, 0, 0x1D),
                Touch(DeviceID.Fcb0, 2, 0x0D),
                Touch(DeviceID.Fcb0, 5, 0x0D),
                PenStatus(DeviceID.Pen0, 1, PenState.NoPen, 0, 0, 0, 0, 0)))
            {
                s.Start(log: true);
                // Rows[1] is Pen0, and its second frame is the last report in the file, so a rate
                // of 2 means all six reports have arrived.
                Assert.True(Until(() => Fps(s.Rows[1]) == "2"));
                s.Stop();

                string file = Directory.GetFiles(s.LogFolder).Single();
                Assert.Matches(@"^\d{14}\.txt$", Path.GetFileName(file));

                string[] lines = File.ReadAllLines(file);
                Assert.StartsWith("Product: BinaryMonitor", lines[0]);
                Assert.StartsWith("Version: ", lines[1]);
                Assert.StartsWith("Date time: ", lines[2]);
                Assert.Equal("Include: Fcb0,Pen0,Fcb1", lines[3]);
                Assert.Matches(@"^ +Time +Source +Frame index +Data$", lines[5]);

                string[] rows = lines.Skip(7).ToArray();
                // Six frames and the note on the gap from 02 to 05.
                Assert.Equal(7, rows.Length);
                // The 4 is the first character of code 0x0D, whose four set pixels fall in the
                // first group.
                Assert.Matches(@"^\S+ +Fcb0 +05 +4", rows[4]);
                Assert.Matches(@"^ +MONITOR +Fcb0 Frame lost\.", rows[5]);
            }
        }

        [Fact]
        public void J7_StopShutsTheDeviceAndCompletesTheLog()
        {
            // A hundred reports at 40 ms each last about four seconds, so Stop comes while the
            // stream is still running.
            using (Session s = new Session(Enumerable.Range(0, 100).Select(i => Touch(DeviceID.Fcb0, (byte)i, 0x0D)).ToArray()))
            {
                s.Start(log: true);
                s.Stop();

                AssertIdle(s);
                Assert.Empty(s.Rows);
                Assert.Null(s.Device);

                string file = Directory.GetFiles(s.LogFolder).Single();
                // The length is taken now and compared after 200 ms, which is five report
                // intervals. Opening the file with FileShare.None only succeeds once nothing else
                // holds it, and an equal length shows no rows were written after Stop.
                long length = new FileInfo(file).Length;
                Thread.Sleep(200);
                using (FileStream closed = File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.Equal(length, closed.Length);
                // The last line must be a whole Fcb0 row, whatever its frame index.
                Assert.Matches(@" Fcb0 +[0-9A-F]{2} +4-+ *$", File.ReadAllLines(file).Last());
            }
        }

        [Fact]
        public void J8_ClosingWhileReceivingShutsTheDevice()
        {
            using (Session s = new Session(Enumerable.Range(0, 100).Select(i => Touch(DeviceID.Fcb0, (byte)i, 0x0D)).ToArray()))
            {
                // Closing the form in the middle of the stream has to release the device and
                // finish the log as Stop does.
                s.Start(log: true);
                s.Form.Close();

                Assert.True(s.Form.IsDisposed);
                Assert.Null(s.Device);
                // The log is flushed and closed with the device.
                Assert.Matches(@" Fcb0 +[0-9A-F]{2} +4-+ *$", File.ReadAllLines(Directory.GetFiles(s.LogFolder).Single()).Last());
            }
        }

        [Fact]
        public void NoLogWhileAutoSaveIsUnchecked()
        {
            using (Session s = new Session(Touch(DeviceID.Fcb0, 0, 0x0D)))
            {
                // Start still types the log path, but with the box unchecked the control's Path is
                // empty, so no logs folder may appear.
                Find<CheckBox>(s.Form, "AutoSaveCheckBox").Checked = false;
                s.Start(log: true);
                s.Stop();

                Assert.False(Directory.Exists(s.LogFolder));
            }
        }

        [Fact]
        public void ErrorPaths_NoDeviceChosenADeviceThatCannotOpenAMissingFolder()
        {
            using (Session s = new Session())
            {
                // Start with no device chosen: nothing happens.
                s.Click("StartButton");
                // Until is expected to time out after 0.3 s here, because neither a device nor a
                // locked Start button may show up.
                Assert.False(Until(() => s.Device != null || !Find<Button>(s.Form, "StartButton").Enabled, 0.3));
                Assert.Equal("Ready", s.Status);

                // The device can't be opened: its error, the device gone, back to idle.
                File.WriteAllText(Path.Combine(s.Folder, "Board.hex"), "00 10 ZZ");
                s.Click("RequestButton");
                s.Click("StartButton");
                Assert.True(Until(() => s.Status == "Board line 1: not a report of hex bytes." && Find<Button>(s.Form, "StartButton").Enabled));
                AssertIdle(s);
                Assert.Null(s.Device);

                // A recordings folder that doesn't exist: its message.
                System.Environment.SetEnvironmentVariable("OTD_DEVICES", Path.Combine(s.Folder, "missing"));
                s.Click("RequestButton");
                Assert.Contains("missing", s.Status);
            }
        }
    }
}
