/*
 * Contract for data consumers: Open with the device list, then SetValue for each report, then
 * Close.
 */
using System;
using System.Collections.Generic;
using Gardenor.Otd.ProcessedImageCodeHelper;

namespace Gardenor.Otd.Client.BinaryMonitor
{
    interface IDataReceiver : IDisposable
    {
        void Open(List<DeviceID> deviceID);

        void Close();

        void SetValue(byte pollingIndex, DeviceID deviceId, byte frameIndex, PollingData data);
    }
}
