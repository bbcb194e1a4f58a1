/*
 * Contract for the licensing calls that Dongle implements explicitly. Every int status is a
 * HaspStatus value cast to int, and the typed readers take a Dongle.Files position plus a feature
 * id.
 */
using QuataVia.Dongle;
using Aladdin.HASP;

namespace QuataVia.Interfaces
{
    public delegate void ConfigurationChange(ILicensingApi sender);
    public interface ILicensingApi
    {
        KeyInfo[] GetAccessibleKeys(out int status);
        /// <summary>
        /// Each typed reader returns its type's default when login fails, and only the login result
        /// reaches status.
        /// </summary>
        bool GetMemoryDataBool(Dongle.Dongle.Files file, int featureId, out int status);
        byte GetMemoryDataByte(Dongle.Dongle.Files file, int featureId, out int status);
        char GetMemoryDataChar(Dongle.Dongle.Files file, int featureId, out int status);
        double GetMemoryDataDouble(Dongle.Dongle.Files file, int featureId, out int status);
        float GetMemoryDataFloat(Dongle.Dongle.Files file, int featureId, out int status);
        int GetMemoryDataInt(Dongle.Dongle.Files file, int featureId, out int status);
        long GetMemoryDataLong(Dongle.Dongle.Files file, int featureId, out int status);
        short GetMemoryDataShort(Dongle.Dongle.Files file, int featureId, out int status);
        string GetMemoryDataString(Dongle.Dongle.Files file, int featureId, out int status);
        uint GetMemoryDataUInt(Dongle.Dongle.Files file, int featureId, out int status);
        ulong GetMemoryDataULong(Dongle.Dongle.Files file, int featureId, out int status);
        ushort GetMemoryDataUShort(Dongle.Dongle.Files file, int featureId, out int status);
        bool IsLicensed(int id, out int status);
        /// <summary>
        /// This overload gives only the yes-or-no answer and drops the status.
        /// </summary>
        bool IsLicensed(int id);
        string GetC2VData(out int status);
        string GetRecipient(out int status);
        string GetHostFingerprint(out int status);
        /// <summary>
        /// Returns nothing but status; any XML the update produces is dropped.
        /// </summary>
        void WriteV2C(string data, out int status);
 

    }
}
