/*
 * Hosts a BindataGroupControl in a shown form and opens it with a touch ID, a pen ID and an
 * unnamed ID, expecting exactly two rows: an FcbControl and then a PenControl. It then sends
 * frames to the pen row and checks that its rate, pressure and panel visibility follow them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Gardenor.Otd.ProcessedImageCodeHelper;
using Xunit;
using static Gardenor.Otd.Client.BinaryMonitor.Tests.Session;

namespace Gardenor.Otd.Client.BinaryMonitor.Tests
{
    public class ViewTests
    {
        [Fact]
        public void BindataGroup_MakesTouchAndPenRowsAndHandsPensOnlyTheirStatus()
        {
            using (Form host = new Form())
            {
                BindataGroupControl view = new BindataGroupControl { Width = 790 };
                host.Controls.Add(view);
                host.Show();

                // The cast value is no named DeviceID, and the two-row assertion below shows that
                // it adds no row.
                view.Open(new List<DeviceID> { DeviceID.Fcb0, DeviceID.Pen0, (DeviceID)0x7F });
                Control[] rows = Find<Control>(view, "flowLayoutPanelMain").Controls.Cast<Control>().ToArray();
                Assert.Equal(2, rows.Length);
                Assert.IsType<FcbControl>(rows[0]);
                Assert.IsType<PenControl>(rows[1]);

                Control pen = rows[1], panel = Find<Control>(pen, "ContainerPanel");
                view.SetValue(0, DeviceID.Pen0, 0, Code(PollingType.PenPoint, 0x0D));
                view.SetValue(0, DeviceID.Pen0, 1, Pen(PenState.PenConnected, 512, 0));
                // The wait excludes both "N/A" and "0", so it ends only once a nonzero rate is
                // shown.
                Assert.True(Until(() => Fps(pen) != "N/A" && Fps(pen) != "0" && Find<Label>(pen, "labelPressure").Text == "512"));
                Assert.Equal("1", Fps(pen));
                Assert.True(panel.Visible);

                // A NoPen frame on the same pen must hide its container panel.
                view.SetValue(0, DeviceID.Pen0, 2, Pen(PenState.NoPen, 0, 0));
                Assert.True(Until(() => !panel.Visible));
            }
        }
    }
}
