// Replacement for the maker's Gardenor.Common.Controls.ImagePaint: a swatch filled with one colour.
using System.Drawing;
using System.Windows.Forms;

namespace Gardenor.Common.Controls
{
    public class ImagePaint : Control
    {
        public void Clear(Color color)
        {
            this.BackColor = color;
            this.Refresh();
        }
    }
}
