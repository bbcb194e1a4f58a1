/*
 * Holds one key's details as reported by Dongle.GetAccessibleKeys; private setters fix every value
 * at construction.
 */
using System;

namespace QuataVia.Dongle
{
    public class KeyInfo
    {
         /// <summary>
         /// Hardware version comes before firmware version, matching the argument order in
         /// GetAccessibleKeys.
         /// </summary>
         public KeyInfo(UInt64 id, String keyType, double hardwareVersion, double firmwareVersion, String keyModel, bool isVirtual)
        {
            Id = id;
            KeyType = keyType;
            HardwareVersion = hardwareVersion;
            FirmwareVersion = firmwareVersion;
            KeyModel = keyModel;
            IsVirtual = isVirtual;
        }

        public UInt64 Id { get; private set; }
        public String KeyType { get; private set; }
        public double HardwareVersion { get; private set; }
        public double FirmwareVersion { get; private set; }
        public String KeyModel { get; private set; }
        public bool IsVirtual { get; private set; }
    }
}
