/*
 * Shows live polling data for a list of devices as a vertical stack of rows, one per device. Open
 * and Close both go through SetDeviceID, which runs on the UI thread, disposes the current rows
 * and builds new ones: touch-usage devices get an FcbControl, pen devices a PenControl, each
 * stored in a dictionary keyed by DeviceID. SetValue is the data path: it finds a device's row in
 * those dictionaries and hands it the sample with one timestamp. The two dictionaries are shared
 * by these paths and are read or changed only under thisLock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    public partial class BindataGroupControl : UserControl, IDataReceiver
    {
        private const int IMAGE_WIDTH = 640;

        /// <summary>
        /// Rows by device ID; within one build a device sits in at most one of the two maps, chosen
        /// by its usage type.
        /// </summary>
        private Dictionary<DeviceID, FcbControl> fcbs;
        private Dictionary<DeviceID, PenControl> pens;
        /// <summary>
        /// Guards fcbs and pens, since SetValue can reach them from a thread other than the UI
        /// thread that rebuilds them.
        /// </summary>
        private object thisLock;

        public BindataGroupControl()
        {
            InitializeComponent();

            thisLock = new System.Object();
            lock (thisLock)
            {
                fcbs = new Dictionary<DeviceID, FcbControl>();
                pens = new Dictionary<DeviceID, PenControl>();
            }
        }

        public Color EmptyColor { get; set; }

        public Color NonTouchColor { get; set; }

        public Color TouchedColor { get; set; }

        /// <summary>
        /// Replaces every row with one per entry of data; null (from Close) or an empty list leaves
        /// the panel empty. It runs synchronously through Invoke, so the caller waits until the new
        /// rows exist.
        /// </summary>
        private void SetDeviceID(List<DeviceID> data)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action<List<DeviceID>>)SetDeviceID, new object[] { data });
                return;
            }

            foreach (Control c in flowLayoutPanelMain.Controls)
            {
                if (c != null)
                {
                    c.Dispose();
                }
            }
            flowLayoutPanelMain.Controls.Clear();

            // Clears the maps under the lock so a concurrent SetValue cannot reach a disposed row
            // through them.
            lock (thisLock)
            {
                foreach (KeyValuePair<DeviceID, FcbControl> pair in fcbs)
                {
                    pair.Value.Dispose();
                }
                fcbs.Clear();

                foreach (KeyValuePair<DeviceID, PenControl> pair in pens)
                {
                    pair.Value.Dispose();
                }
                pens.Clear();
            }

            GC.Collect();

            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // Devices of any usage other than Touch or Pen get no row; TabIndex still
                    // takes the list position i, so tab indexes can have gaps.
                    DeviceUsageType deviceUsageType = DeviceIDHelper.GetDeviceUsageType(data[i]);

                    switch (deviceUsageType)
                    {
                        case DeviceUsageType.Touch: // Fcb
                            {
                                FcbControl fcbControl = new FcbControl();
                                try
                                {
                                    // Rows are 16 pixels narrower than this control and 20 high;
                                    // for example, 705 wide when this control is 721 wide.
                                    fcbControl.Size = new System.Drawing.Size(this.Width - 16, 20);
                                    fcbControl.TabIndex = i;
                                    // Only rows after the first are anchored left and right; in a
                                    // top-down FlowLayoutPanel such a control stretches to the
                                    // widest control in its column, so the first row's fixed width
                                    // sets the width of all of them.
                                    if (flowLayoutPanelMain.Controls.Count != 0)
                                    {
                                        fcbControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                    }
                                    fcbControl.TextBackColor = Color.FromArgb(128, 128, 255);
                                    fcbControl.TextForeColor = SystemColors.ControlText;
                                    fcbControl.Text = data[i].ToString();
                                    flowLayoutPanelMain.Controls.Add(fcbControl);

                                    lock (thisLock)
                                    {
                                        // A device ID listed twice makes Add throw; the catch
                                        // disposes the new row, which also removes it from the
                                        // panel, so only the first row for that ID stays.
                                        fcbs.Add(data[i], fcbControl);
                                    }
                                }
                                catch
                                {
                                    fcbControl.Dispose();
                                }

                                break;
                            }

                        case DeviceUsageType.Pen:
                            {
                                PenControl penControl = new PenControl();
                                try
                                {
                                    penControl.Size = new System.Drawing.Size(this.Width - 16, 20);
                                    penControl.TabIndex = i;
                                    if (flowLayoutPanelMain.Controls.Count != 0)
                                    {
                                        penControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                    }
                                    penControl.Text = data[i].ToString();
                                    flowLayoutPanelMain.Controls.Add(penControl);

                                    lock (thisLock)
                                    {
                                        // Duplicate IDs are handled the same way as for touch
                                        // rows.
                                        pens.Add(data[i], penControl);
                                    }
                                }
                                catch
                                {
                                    penControl.Dispose();
                                }

                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Data for a device ID that has no row is dropped.
        /// </summary>
        public void SetValue(
            byte pollingIndex, 
            DeviceID deviceId, 
            byte frameIndex, 
            PollingData data)
        {
            // One timestamp per sample, taken before waiting for the lock, feeds the row's frame
            // count.
            DateTime now = DateTime.Now;

            lock (thisLock)
            {
                if (fcbs.ContainsKey(deviceId))
                {
                    fcbs[deviceId].SetCode(data.Data.ProcessedImageCodeTouch, data.Type, now);
                }

                // Pen rows take only pen-status polling data; touch rows take every type and
                // receive it alongside the code.
                if (pens.ContainsKey(deviceId) && data.Type == PollingType.PenStatus)
                {
                    pens[deviceId].SetCode(data.Data.PenDockStatus, now);
                }
            }
        }

        #region IDataReceiver members

        /// <summary>
        /// Builds a fresh set of rows for the given devices, replacing any earlier ones.
        /// </summary>
        public void Open(List<DeviceID> deviceID)
        {
            SetDeviceID(deviceID);
        }

        /// <summary>
        /// Removes and disposes all rows.
        /// </summary>
        public void Close()
        {
            SetDeviceID(null);
        }

        #endregion
    }
}
