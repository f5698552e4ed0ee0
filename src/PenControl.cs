/*
 * One monitor row for a pen device: an ID label, a panel of pen state and a frame-rate label
 * counted as in the touch row. SetCode(PenDockStatus, DateTime) queues both the panel update and
 * the timestamp through BeginInvoke. It can therefore be called from any thread once the control's
 * handle exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    public partial class PenControl : UserControl
    {
        private readonly TimeSpan one_second = new TimeSpan(TimeSpan.TicksPerSecond);   //1 second
        private Queue<DateTime> queue;
        private DateTime last;

        public PenControl()
        {
            InitializeComponent();

            queue = new Queue<DateTime>(240);
            last = DateTime.Now;

            FpsTimer.Start();
        }

        #region properties

        public void SetCode(PenDockStatus code, DateTime timeStamp)
        {
            SetCode(code);
            FpsFrameIn(timeStamp);
        }

        public override string Text
        {
            get
            {
                return idLabel.Text;
            }
            set
            {
                idLabel.Text = value;
            }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// When the pen is connected, shows the panel and enables each key label whose flag bit is
        /// set, so a disabled label means that bit is clear; any other state hides the whole panel.
        /// </summary>
        private void SetCode(PenDockStatus value)
        {
            this.BeginInvoke((Action<PenDockStatus>)
                delegate(PenDockStatus _value)
                {
                    if (_value.State == PenState.PenConnected)
                    {
                        ContainerPanel.Visible = true;

                        KeyWinLabel.Enabled = ((_value.Stylus.StylusFlag & EnumStylusFlag.WINDOW) == EnumStylusFlag.WINDOW);
                        KeyEraserLabel.Enabled = ((_value.Stylus.StylusFlag & EnumStylusFlag.ERASER) == EnumStylusFlag.ERASER);

                        Key3Label.Enabled = ((_value.ExtensionButton & EnumExtensionButton.Key3) == EnumExtensionButton.Key3);
                        Key2Label.Enabled = ((_value.ExtensionButton & EnumExtensionButton.Key2) == EnumExtensionButton.Key2);
                        Key1Label.Enabled = ((_value.ExtensionButton & EnumExtensionButton.Key1) == EnumExtensionButton.Key1);
                        Key0Label.Enabled = ((_value.ExtensionButton & EnumExtensionButton.Key0) == EnumExtensionButton.Key0);

                        labelPressure.Text = _value.Stylus.Pressure.ToString();
                        labelBatteryStrengthValue.Text = value.BatteryStrength.ToString();

                        // Forces the alpha byte to 0xFF so the swatch is always opaque, whatever
                        // the top byte of ColorArgb; for example, 0x00336699 becomes 0xFF336699.
                        Color newColor = Color.FromArgb((int)_value.ColorArgb | unchecked((int)0xFF000000));
                        colorImagePanel.Clear(newColor);
                    }
                    else
                    {
                        ContainerPanel.Visible = false;
                    }
                }, value
            );
        }

        private void FpsTimer_Tick(object sender, EventArgs e)
        {
            FpsRefresh(DateTime.Now);
        }

        /// <summary>
        /// Timer path: drops the oldest frames while now is more than a second past last, so the
        /// count falls to 0 when data stops. With frames at 0.2, 0.4 and 0.6 s, last 0 and now 1.3
        /// s, two frames are dropped and the label shows 1.
        /// </summary>
        private void FpsRefresh(DateTime timeStamp)
        {
            while (queue.Count > 0)
            {
                if (timeStamp - last > one_second)
                {
                    last = queue.Dequeue();
                }
                else
                {
                    break;
                }
            }

            FpsLabel.Text = queue.Count.ToString();
        }

        /// <summary>
        /// Enqueues on the UI thread; the loop ends no later than when it dequeues this frame,
        /// because the difference is then zero.
        /// </summary>
        private void FpsFrameIn(DateTime timeStamp)
        {
            this.BeginInvoke((MethodInvoker)delegate() 
            {
                queue.Enqueue(timeStamp);

                while (timeStamp - last > one_second)
                {
                    last = queue.Dequeue();
                }

                FpsLabel.Text = queue.Count.ToString();
                FpsTimer.Start();
            });
        }

        #endregion methods
    }
}
