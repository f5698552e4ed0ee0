/*
 * Runs one monitoring session from a form. The device list is filled from
 * DeviceManager.EnumDevices, Start opens the chosen device on a background thread, and Stop shuts
 * it down on another. Each decoded diagnosis report is passed to every IDataReceiver in
 * dataReceiver, which holds the on-screen display and, when an auto-save folder is set, a
 * DataRecorder writing a time-named file. The receiver list is rebuilt and opened on the UI thread
 * before the report handler is attached, so reports only reach opened receivers. Stop and form
 * closing detach the handler before disposing the device and closing the receivers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Gardenor.Otd.Client.BinaryMonitor.Properties;
using Gardenor.Common.Controls;
using System.Threading;
using Gardenor.Otd.ProcessedImageCodeHelper;
using System.IO;
using System.Runtime.InteropServices;
using Gardenor.Otd.ProcessedImageCodeHelper.CodedImagePack;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Set on the start thread and cleared when a stop or a form close succeeds.
        /// </summary>
        private DeviceManager deviceManager;

        /// <summary>
        /// Receivers fed each report; the list is cleared, filled, opened and closed only on the UI
        /// thread.
        /// </summary>
        private readonly List<IDataReceiver> dataReceiver;

        public MainForm()
        {
            this.InitializeComponent();
            this.ShowMessage(this.MainStringProvider.Ready);

            this.dataReceiver = new List<IDataReceiver>();
        }


        #region Status.

        /// <summary>
        /// Normal allows choosing a device, changing auto-save and starting; Receiving locks those,
        /// shows the data display and enables only Stop. Other statuses change no controls.
        /// </summary>
        protected override void OnStatusChanged(BaseForm.StatusChangedEventArgs e)
        {
            switch (e.Status)
            {
                case BaseForm.Status.Normal:
                    this.DeviceComboListControl.Enabled = true;
                    this.MainBindataGroupControl.Visible = false;
                    this.MainAutoSaveControl.Enabled = true;

                    this.StartButton.Enabled = true;
                    this.StopButton.Enabled = false;
                    break;

                case BaseForm.Status.Receiving:
                    this.DeviceComboListControl.Enabled = false;
                    this.MainBindataGroupControl.Visible = true;
                    this.MainAutoSaveControl.Enabled = false;

                    this.StartButton.Enabled = false;
                    this.StopButton.Enabled = true;
                    break;
            }

            base.OnStatusChanged(e);
        }

        #endregion


        #region Events.

        private void DeviceComboListControl_RequestButtonClick(object sender, EventArgs e)
        {
            try
            {
                List<KeyValuePair<string, DeviceDescription>> list = new List<KeyValuePair<string, DeviceDescription>>();

                // A device with no serial number is listed under an empty key.
                foreach (DeviceDescription d in DeviceManager.EnumDevices())
                    list.Add(new KeyValuePair<string, DeviceDescription>(d.SN ?? string.Empty, d));

                this.DeviceComboListControl.SetContent<DeviceDescription>(list);

                this.ShowMessage(this.MainStringProvider.DeviceRefreshed);
            }
            catch (Exception ex)
            {
                // An enumeration failure is shown as a message rather than thrown.
                this.ShowMessage(ex.Message);
            }
        }


        private void StartButton_Click(object sender, EventArgs e)
        {
            DeviceDescription device = this.DeviceComboListControl.SelectedValue as DeviceDescription;

            // Nothing happens when no device is selected.
            if (device != null)
            {
                // The status change is queued on the UI thread, and the device is opened on a
                // background thread that does not keep the process alive.
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.SetStatus(Status.Receiving);
                });

                new Thread(new ParameterizedThreadStart(this.StartReceiving))
                {
                    IsBackground = true
                }.Start(device);
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            // Shutdown runs off the UI thread, and its final step is queued back to it.
            new Thread(new ThreadStart(this.StopReceiving))
            {
                IsBackground = true
            }.Start();
        }


        private void StartReceiving(object device)
        {
            try
            {
                this.deviceManager = DeviceManager.Create(device as DeviceDescription);

                // Invoke waits for the UI thread, so every receiver is open before the handler is
                // attached below.
                this.Invoke((MethodInvoker)delegate()
                {
                    // The display control always receives reports; a file recorder is added only
                    // when an auto-save path is set.
                    this.dataReceiver.Clear();
                    this.dataReceiver.Add(this.MainBindataGroupControl);

                    try
                    {
                        this.ShowMessage(this.MainStringProvider.StartReceiving);

                        // 创建目录
                        string file = this.MainAutoSaveControl.Path;
                        if (!String.IsNullOrEmpty(file))
                        {
                            // The file is named by local time to the second, as
                            // yyyyMMddHHmmss.txt.
                            file = Path.Combine(file, DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");

                            // If that name already exists, no recorder is added, but the finally
                            // block still opens the display.
                            if (File.Exists(file))
                                return;

                            string dir = Path.GetDirectoryName(file);

                            if (!Directory.Exists(dir))
                                Directory.CreateDirectory(dir);

                            this.dataReceiver.Add(new DataRecorder(file));
                        }
                    }
                    finally
                    {
                        // Runs on that early return or on an error in file setup, so the display
                        // is always opened; such an error then propagates out of Invoke to the
                        // catch below.
                        foreach (IDataReceiver dr in this.dataReceiver)
                            dr.Open(this.deviceManager.DeviceIDCollection);
                    }
                });


                // Modes are set and the handler is attached only after the receivers are open.
                this.deviceManager.SetTouchScreenDataMode(TouchScreenDataMode.NonProcessedImageCodeReport);
                this.deviceManager.SetTouchScreenWorkingMode(TouchScreenWorkingMode.StrokeImage);

                this.deviceManager.ReceiveDiagnosis += this.deviceManager_ReceiveDiagnosis;
            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, true);

                // Cleanup and the status reset run on the UI thread; a failed close or dispose is
                // ignored so the status is always reset.
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    try
                    {
                        foreach (IDataReceiver dr in this.dataReceiver)
                            dr.Close();
                        this.deviceManager.Dispose();
                    }
                    catch { }

                    this.SetStatus(Status.Normal);
                });
            }
        }

        /// <summary>
        /// Converts one raw report into PollingData and hands it to each receiver in list order.
        /// </summary>
        private void deviceManager_ReceiveDiagnosis(ReportDiagnosisData data)
        {
            if (data.Data == null)
                return;

            HidDiagnosisData dd;
            // The bytes are copied to unmanaged memory so they can be read as a HidDiagnosisData
            // struct; the buffer is freed even when marshalling throws.
            IntPtr pHidDiagnosisData = Marshal.AllocHGlobal(data.Data.Length);

            try
            {
                Marshal.Copy(data.Data, 0, pHidDiagnosisData, data.Data.Length);
                dd = (HidDiagnosisData)Marshal.PtrToStructure(pHidDiagnosisData, typeof(HidDiagnosisData));
            }
            finally
            {
                Marshal.FreeHGlobal(pHidDiagnosisData);
            }

            Byte report, source, index;
            PollingData pd;
            PollingDataPackInvoker.Unpack(dd, out report, out source, out index, out pd);

            foreach (IDataReceiver dr in this.dataReceiver)
            {
                // The report byte is passed as pollingIndex, and the source byte is cast to
                // DeviceID.
                dr.SetValue(report, (DeviceID)source, index, pd);
            }
        }


        private void StopReceiving()
        {
            try
            {
                if (this.deviceManager != null)
                {
                    try
                    {
                        // The handler is detached first so no report reaches receivers that are
                        // about to close.
                        this.deviceManager.ReceiveDiagnosis -= this.deviceManager_ReceiveDiagnosis;
                        this.deviceManager.SetTouchScreenDataMode(TouchScreenDataMode.Close);
                        this.deviceManager.Dispose();

                        this.deviceManager = null;
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, true);
            }
            finally
            {
                // Closing the receivers, the message and the status reset are queued on the UI
                // thread even when shutdown fails; Close errors are ignored so the status is
                // always reset.
                BeginInvoke((MethodInvoker)delegate()
                {
                    try
                    {
                        foreach (IDataReceiver dr in this.dataReceiver)
                            dr.Close();
                    }
                    catch { }

                    this.ShowMessage(this.MainStringProvider.StopReceiving);
                    this.SetStatus(Status.Normal);
                });
            }
        }

        #endregion

        /// <summary>
        /// Shuts the device down and closes the receivers on close in the same order as
        /// StopReceiving, ignoring any failure.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.deviceManager != null)
            {
                try
                {
                    this.deviceManager.ReceiveDiagnosis -= this.deviceManager_ReceiveDiagnosis;
                    this.deviceManager.SetTouchScreenDataMode(TouchScreenDataMode.Close);
                    this.deviceManager.Dispose();

                    this.deviceManager = null;

                    // Receivers are closed here only while a device manager is still set, as when
                    // the form closes during a session.
                    foreach (IDataReceiver dr in this.dataReceiver)
                        dr.Close();
                }
                catch { }
            }
        }
    }
}
