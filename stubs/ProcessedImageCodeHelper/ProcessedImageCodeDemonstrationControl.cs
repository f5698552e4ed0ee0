// Replacement for the maker's Gardenor.Otd.ProcessedImageCodeHelper.ProcessedImageCodeDemonstrationControl:
// a processed image code drawn as a strip of 640 pixel columns.
using System.Drawing;
using System.Windows.Forms;

namespace Gardenor.Otd.ProcessedImageCodeHelper
{
    public class ProcessedImageCodeDemonstrationControl : Control
    {
        private const int IMAGE_WIDTH = 640;

        private bool[] image = new bool[IMAGE_WIDTH];
        private Color setColor;

        public ProcessedImageCodeDemonstrationControl()
        {
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Called from the device's thread; the strip is repainted on the UI thread.
        /// </summary>
        public void SetValue(ProcessedImageCode code, byte pollingType)
        {
            bool[] decoded = new bool[IMAGE_WIDTH];
            int x = 0;
            for (int i = 2; i < code.CodeLength && x < IMAGE_WIDTH; i++)
            {
                int length = code.SequentialData[i] / 4 + 1;
                bool set = (code.SequentialData[i] % 4) != 0;

                for (int j = 0; j < length && x < IMAGE_WIDTH; j++)
                    decoded[x++] = set;
            }

            Color color = pollingType == PollingType.PenPoint ? Color.Green : Color.Blue;

            this.BeginInvoke((MethodInvoker)delegate()
            {
                this.image = decoded;
                this.setColor = color;
                this.Invalidate();
            });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Brush brush = new SolidBrush(this.setColor))
            {
                for (int x = 0; x < IMAGE_WIDTH; x++)
                {
                    if (this.image[x])
                        e.Graphics.FillRectangle(brush, x, 0, 1, this.Height);
                }
            }
        }
    }
}
