/*
 * One monitor row for a touch device: an ID label, a display of the latest processed image code,
 * and a frame-rate label. SetCode forwards the code and queues its timestamp. The queue and last
 * are touched only on the UI thread, through BeginInvoke or the timer. The label shows how many
 * frames are left after old ones are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    public partial class FcbControl : UserControl
    {
        private readonly TimeSpan one_second = new TimeSpan(TimeSpan.TicksPerSecond);   //1 second
        /// <summary>
        /// Arrival times of recent frames, oldest first; 240 is only the initial capacity.
        /// </summary>
        private Queue<DateTime> queue;
        /// <summary>
        /// Time of the last dropped frame, or the construction time before any drop.
        /// </summary>
        private DateTime last;

        public FcbControl()
        {
            InitializeComponent();

            queue = new Queue<DateTime>(240);
            last = DateTime.Now;

            FpsTimer.Start();
        }

        public Color TextForeColor 
        {
            set { idLabel.ForeColor = value; }
            get { return idLabel.ForeColor; }
        }

        public Color TextBackColor
        {
            set { idLabel.BackColor = value; }
            get { return idLabel.BackColor; }
        }

        /// <summary>
        /// get from outside send to the inside
        /// </summary>
        public void SetCode(ProcessedImageCode code, byte pollingDataType, DateTime timeStamp)
        {
            processedImageCodeDemonstrationControl.SetValue(code, pollingDataType);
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

        private void FpsTimer_Tick(object sender, EventArgs e)
        {
            FpsRefresh(DateTime.Now);
        }

        /// <summary>
        /// Run by the timer so the count falls when frames stop arriving. With last 0.0 s, frames
        /// at 0.2, 0.4 and 0.6 s, and now 1.3 s, the loop drops 0.2 and 0.4, last becomes 0.4, and
        /// the label shows 1.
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
                    break;
            }

            FpsLabel.Text = queue.Count.ToString();
        }

        /// <summary>
        /// The loop needs no empty check: at worst it dequeues the frame just added, and that makes
        /// the difference zero.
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
    }
}
