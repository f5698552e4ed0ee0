/*
 * A component holding four localizable text properties that the designer can set per culture
 * through resources. The constructor that takes a container adds the component to it, so it is
 * disposed along with that container.
 */
using System.ComponentModel;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    public partial class StringProvider : Component
    {
        public StringProvider()
        {
            InitializeComponent();
        }

        public StringProvider(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        [Localizable(true)]
        public string StartReceiving { get; set; }

        [Localizable(true)]
        public string StopReceiving { get; set; }

        [Localizable(true)]
        public string Ready { get; set; }

        [Localizable(true)]
        public string DeviceRefreshed { get; set; }
    }
}
