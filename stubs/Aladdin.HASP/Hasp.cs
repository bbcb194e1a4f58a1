// Stand-in for the dongle vendor's Aladdin.HASP API, which no package registry serves. It holds
// only the members that QuataVia.Dongle calls and always answers that no key is attached: every
// call returns HaspStatus.NoKeyAttached and leaves the value it was given untouched.

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        NoKeyAttached = 1
    }

    public enum HaspFileId
    {
        ReadOnly
    }

    public sealed class HaspFeature
    {
        private HaspFeature()
        {
        }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature();
        }
    }

    public class HaspFile
    {
        public int FilePos { get; set; }

        public HaspStatus Read<T>(ref T value)
        {
            return HaspStatus.NoKeyAttached;
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.NoKeyAttached;
        }

        public HaspStatus Login(string vendorCode, string scope)
        {
            return HaspStatus.NoKeyAttached;
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile();
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            return HaspStatus.NoKeyAttached;
        }

        public static HaspStatus Update(string update, ref string acknowledge)
        {
            return HaspStatus.NoKeyAttached;
        }
    }
}
