// Replacement for the maker's Gardenor.Otd.ProcessedImageCodeHelper: the data types of the diagnosis stream.
using System;

namespace Gardenor.Otd.ProcessedImageCodeHelper
{
    /// <summary>
    /// The source of a report: 0x1n is a touch board, 0x2n a pen.
    /// </summary>
    public enum DeviceID : byte
    {
        Fcb0 = 0x10,
        Fcb1 = 0x11,
        Fcb2 = 0x12,
        Fcb3 = 0x13,
        Pen0 = 0x20,
        Pen1 = 0x21,
        Pen2 = 0x22,
        Pen3 = 0x23
    }

    public enum DeviceUsageType
    {
        Unknown,
        Touch,
        Pen
    }

    public static class DeviceIDHelper
    {
        public static DeviceUsageType GetDeviceUsageType(DeviceID deviceID)
        {
            switch ((byte)deviceID >> 4)
            {
                case 1:
                    return DeviceUsageType.Touch;
                case 2:
                    return DeviceUsageType.Pen;
                default:
                    return DeviceUsageType.Unknown;
            }
        }
    }

    public static class PollingType
    {
        public const byte Touch = 0;
        public const byte PenPoint = 1;
        public const byte PenStatus = 2;
    }

    public class PollingData
    {
        public byte Type;
        public PollingDataUnion Data;
    }

    /// <summary>
    /// A touch and a pen-point frame share one code, a pen-status frame holds the pen status.
    /// </summary>
    public struct PollingDataUnion
    {
        public ProcessedImageCode ProcessedImageCodeTouch;
        public PenDockStatus PenDockStatus;

        public ProcessedImageCode ProcessedImageCodePen
        {
            get { return this.ProcessedImageCodeTouch; }
        }
    }

    /// <summary>
    /// Two header bytes, the first being CodeLength, then one run per byte: the upper six bits
    /// are the run length less one, the low two bits nonzero mean set.
    /// </summary>
    public class ProcessedImageCode
    {
        public int CodeLength;
        public byte[] SequentialData;
    }

    public enum PenState : byte
    {
        NoPen = 0,
        Normal = 1,
        PenConnected = 1
    }

    [Flags]
    public enum EnumStylusFlag : byte
    {
        WINDOW = 0x01,
        ERASER = 0x02
    }

    [Flags]
    public enum EnumExtensionButton : byte
    {
        Key0 = 0x01,
        Key1 = 0x02,
        Key2 = 0x04,
        Key3 = 0x08
    }

    public struct StylusStatus
    {
        public ushort Pressure;
        public EnumStylusFlag StylusFlag;
    }

    public struct PenDockStatus
    {
        public PenState State;
        public StylusStatus Stylus;
        public uint ColorArgb;
        public byte BatteryStrength;
        public EnumExtensionButton ExtensionButton;
    }

    public enum TouchScreenDataMode
    {
        Close,
        NonProcessedImageCodeReport
    }

    public enum TouchScreenWorkingMode
    {
        StrokeImage
    }

    public class DeviceDescription
    {
        public string SN;
    }

    /// <summary>
    /// One whole diagnosis report.
    /// </summary>
    public class ReportDiagnosisData
    {
        public byte[] Data;
    }
}
