// Replacement for the maker's Gardenor.Otd.ProcessedImageCodeHelper.CodedImagePack: the report layout
// (documented byte by byte in the README) and its decoding.
using System;
using System.Runtime.InteropServices;

namespace Gardenor.Otd.ProcessedImageCodeHelper.CodedImagePack
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HidDiagnosisData
    {
        public byte PollingIndex;
        public byte Source;
        public byte FrameIndex;
        public byte PollingType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
        public byte[] Payload;
    }

    public static class PollingDataPackInvoker
    {
        public static void Unpack(HidDiagnosisData report, out byte pollingIndex, out byte source, out byte frameIndex, out PollingData data)
        {
            pollingIndex = report.PollingIndex;
            source = report.Source;
            frameIndex = report.FrameIndex;

            byte[] p = report.Payload;
            data = new PollingData();
            data.Type = report.PollingType;

            if (data.Type == PollingType.PenStatus)
            {
                data.Data.PenDockStatus.State = (PenState)p[0];
                data.Data.PenDockStatus.Stylus.StylusFlag = (EnumStylusFlag)p[1];
                data.Data.PenDockStatus.Stylus.Pressure = (ushort)(p[2] | p[3] << 8);
                data.Data.PenDockStatus.BatteryStrength = p[4];
                data.Data.PenDockStatus.ExtensionButton = (EnumExtensionButton)p[5];
                data.Data.PenDockStatus.ColorArgb = (uint)(p[6] | p[7] << 8 | p[8] << 16 | p[9] << 24);
            }
            else
            {
                data.Data.ProcessedImageCodeTouch = new ProcessedImageCode { CodeLength = p[0], SequentialData = p };
            }
        }
    }
}
