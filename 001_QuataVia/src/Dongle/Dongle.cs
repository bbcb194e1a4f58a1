/*
 * Wraps the Sentinel HASP runtime behind ILicensingApi. The static methods forward to a lazily
 * created singleton, and its explicit interface members do the work: they query the local license
 * manager, check feature logins, apply update data and read typed values from a key's read-only
 * memory. Creating any Dongle instance starts a one-second timer that re-reads the
 * licensed-products XML and raises OnDongleStatusChange whenever that text changes, so the first
 * static call also starts polling. Query results come back as raw XML strings, and each call
 * reports its numeric HaspStatus through an out int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Xml;

using Aladdin.HASP;
using QuataVia.Interfaces;

namespace QuataVia.Dongle
{
    /// <summary>
    /// Signature of OnDongleStatusChange; sender is the instance whose poll saw the change.
    /// </summary>
    public delegate void DongleStatusChange(Dongle sender);
    public class Dongle : ILicensingApi
    {
        /// <summary>
        /// Each value is assigned directly to HaspFile.FilePos in the GetMemoryData methods, so it
        /// is the position where the read starts. For example, Bms_WebClients makes the read start
        /// at 24. The values are not consecutive, so a new member needs its real position, not
        /// simply the next number.
        /// </summary>
        public enum Files
        {
            Legacy_DataPoints = 0,
            Legacy_Clients = 4,
            Legacy_MeasurementPoints = 6,
            Bms_CommonDatapoints = 10,
            Bms_BacNetDatapoints = 14,
            Bms_MeasurementPoints = 18,
            Bms_NativeClients = 22,
            Bms_WebClients = 24,
            Energy_CommonDatapoints = 26,
            Energy_BacNetDatapoints = 30,
            Energy_MeasurementPoints = 34,
            Energy_NativeClients = 38,
            Energy_WebClients = 40
        }

        #region private Field

        /// <summary>
        /// Taken only by WriteV2C, so concurrent updates through any instance run one at a time;
        /// queries, logins and memory reads don't take it.
        /// </summary>
        private static object _DongleLock = new object();

        /// <summary>
        /// Created on first use of Instance; every static wrapper below reaches the explicit
        /// implementations through it.
        /// </summary>
        private static Dongle _Instance = null;

        private static Dictionary<int, int> _LicensedDict = null;

        /// <summary>
        /// Static, so the CheckDongle ticks of every Dongle instance share one lock, not just the
        /// ticks of one timer.
        /// </summary>
        private static object _LockObj = new object();


        #endregion private Field

        #region private Property

        /// <summary>
        /// Vendor code passed to each GetInfo and Login call in this class.
        /// </summary>
        private static string VendorString
        {
            get
            {
                return "VENDOR_CODE_PLACEHOLDER";
            }
        }

        /// <summary>
        /// Scope XML that limits searches to the license manager on localhost; GetMemoryDataBool
        /// and GetMemoryDataByte log in without it.
        /// </summary>
        private static string AccessScope
        {
            get
            {
                  return "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope>    <license_manager hostname=\"localhost\" /></haspscope>";
            }
        }

        /// <summary>
        /// Creating the singleton runs the constructor, which starts the poll timer as a side
        /// effect.
        /// </summary>
        private static Dongle Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Dongle();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Returns the singleton typed as ILicensingApi, because explicit interface members can
        /// only be called through an interface reference.
        /// </summary>
        private static ILicensingApi LicensingApiInstance
        {
            get
            {
                return Dongle.Instance;
            }
        }

        #endregion private Property

        #region public Field

        /// <summary>
        /// Kept in a field so the timer stays referenced for the instance's lifetime; a
        /// System.Threading.Timer with no live reference can be collected and stop firing.
        /// </summary>
        public Timer CheckTimer = null;

        /// <summary>
        /// Last XML text seen by CheckDongle. Because it starts empty, the first tick raises the
        /// event as soon as the key answers with any XML at all.
        /// </summary>
        private string _LastDongleState = string.Empty;

        /// <summary>
        /// Raised on a thread-pool thread while _LockObj is held, so a slow handler delays every
        /// later poll.
        /// </summary>
        public event DongleStatusChange OnDongleStatusChange;

        #endregion public Field
        #region Constructor

        public Dongle()
        {
            // A due time of 0 runs CheckDongle at once on a pool thread and then every 1000 ms;
            // the constructor returns before that first check finishes.
            CheckTimer = new Timer(CheckDongle, null, 0, 1000);
        }

        #endregion Constructor
        #region private Method

        /// <summary>
        /// Compares the dongle's present state with the last one seen and raises
        /// OnDongleStatusChange when it differs. No answer counts as an empty state.
        /// </summary>
        private void CheckDongle(object state)
        {
            // Serializes ticks: a slow GetInfo can outlast the 1000 ms period, and overlapping
            // ticks would race on _LastDongleState.
            lock (_LockObj)
            {
                // A null answer maps to empty. Going from some XML to no answer therefore raises
                // the event, while no answer on the first tick raises nothing.
                string dongleState = GetAllLicensedProducts() ?? string.Empty;
                if (dongleState != _LastDongleState)
                {
                    _LastDongleState = dongleState;
                    // The new state is stored whether or not anyone is subscribed; the
                    // null-conditional call just skips invoking an empty event.
                    OnDongleStatusChange?.Invoke(this);
                }
            }
        }

        #endregion private Method
        #region public Method

        /// <summary>
        /// Asks the license manager in scope for each product's id and name and each feature's id,
        /// license and name. The status is not checked, so the result is whatever GetInfo wrote, or
        /// null if it wrote nothing. CheckDongle compares this text verbatim, so any textual
        /// difference counts as a status change.
        /// </summary>
        public string GetAllLicensedProducts()
        {
            string XML = null;
            string queryData = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\"><product><attribute name=\"id\" /><attribute name=\"name\" />    <feature>        <attribute name=\"id\" />        <attribute name=\"license\" />        <attribute name=\"name\" />    </feature></product></haspformat>";
            HaspStatus resultStatus = Hasp.GetInfo(AccessScope, queryData, VendorString, ref XML);
            return XML;
        }

        #region Ilicensing members
        /// <summary>
        /// Static wrappers like this one forward to the singleton's explicit member; the first such
        /// call creates the singleton and starts its poll timer.
        /// </summary>
        public static string GetC2VData(out int status)
        {
            return LicensingApiInstance.GetC2VData(out status);
        }
        /// <summary>
        /// Requests the updateinfo format. XML stays null if GetInfo writes nothing, and status
        /// carries the HaspStatus as an int.
        /// </summary>
        string ILicensingApi.GetC2VData(out int status)
        {
            string queryData = "<haspformat format=\"updateinfo\"/>";
            string XML = null;

            status = (int)Hasp.GetInfo(AccessScope, queryData, VendorString, ref XML);
            return XML;
        }

        public static string GetRecipient(out int status)
        {
            return LicensingApiInstance.GetRecipient(out status);
        }
        /// <summary>
        /// Describes the license manager found in scope: its id and time attributes, plus host
        /// name, OS name and version, manager version and host fingerprint as elements.
        /// </summary>
        string ILicensingApi.GetRecipient(out int status)
        {
            string queryData = "<haspformat root=\"location\">    <license_manager>        <attribute name=\"id\" />        <attribute name=\"time\" />        <element name=\"hostname\" />        <element name=\"osname\"/>        <element name=\"osversion\"/>        <element name=\"version\" />        <element name=\"host_fingerprint\" />     </license_manager></haspformat>";
            string XML = null;
            
            status = (int)Hasp.GetInfo(AccessScope, queryData, VendorString, ref XML);
            
            return XML;
        }

        public static string GetHostFingerprint(out int status)
        {
            return LicensingApiInstance.GetHostFingerprint(out status);
        }
        /// <summary>
        /// Requests the standalone host_fingerprint format, rather than the location XML that
        /// GetRecipient builds.
        /// </summary>
        string ILicensingApi.GetHostFingerprint(out int status)
        {
            string queryData = "<haspformat format=\"host_fingerprint\"/>";
            string XML = null;

            status = (int)Hasp.GetInfo(AccessScope, queryData, VendorString, ref XML);

            return XML;
        }

        /// <summary>
        /// Applies update data with Hasp.Update under _DongleLock. The acknowledgement XML that
        /// Update returns is dropped, so callers get only the status.
        /// </summary>
        void ILicensingApi.WriteV2C(string data, out int status)
        {
            lock (Dongle._DongleLock)
            {
                string XML = null;
                HaspStatus resultstatus = Hasp.Update(data, ref XML);
                status = (int)resultstatus;
            }
        }

        public static void WriteV2C(string data, out int status)
        {
            LicensingApiInstance.WriteV2C(data, out status);
        }

        /// <summary>
        /// Lists each key visible in scope with its id, type, firmware version, hardware version
        /// and model. Any status other than StatusOk yields an empty array, never null.
        /// </summary>
        KeyInfo[] ILicensingApi.GetAccessibleKeys(out int status)
        {
            string queryData = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">    <hasp>        <attribute name=\"id\" />        <attribute name=\"type\" />        <attribute name=\"version\" />        <attribute name=\"hw_version\" />        <attribute name=\"key_model\" />    </hasp></haspformat>";

            KeyInfo[] infos;
            List<KeyInfo> foundKeys = new List<KeyInfo>();

            string result = null;

            HaspStatus resultStatus = Hasp.GetInfo(AccessScope, queryData, VendorString, ref result);
            status = (int)resultStatus;
            if (resultStatus == HaspStatus.StatusOk)
            {
                XmlDocument document = new XmlDocument();
                // LoadXml throws XmlException if the returned text is not well-formed; nothing in
                // this method catches it.
                document.LoadXml(result);
                XmlNodeList haspInfoList = document.SelectNodes("/hasp_info/hasp");

                foreach (XmlNode haspInfo in haspInfoList)
                {
                    UInt64 id = UInt64.Parse(haspInfo.SelectSingleNode("./@id").Value);
                    string typestr = haspInfo.SelectSingleNode("./@type").Value;
                    // InvariantCulture keeps '.' as the decimal point. For example, version "3.25"
                    // gives 3.25 even under a culture that uses a comma, where a plain Parse could
                    // read it as 325.
                    double firmware = double.Parse(haspInfo.SelectSingleNode("./@version").Value, CultureInfo.InvariantCulture);
                    double hardware = -1;
                    // TryParse with NumberStyles.Any means an odd hw_version string does not
                    // throw, unlike the version parse above.
                    double.TryParse(haspInfo.SelectSingleNode("./@hw_version").Value, NumberStyles.Any, CultureInfo.InvariantCulture, out hardware);
                    string keyModel = haspInfo.SelectSingleNode("./@key_model").Value;
                    // Keys found here are always reported as not virtual.
                    foundKeys.Add(new KeyInfo(id, typestr, hardware, firmware, keyModel, false));
                }
            }

            infos = foundKeys.ToArray();

            return infos;
        }

        public static KeyInfo[] GetAccessibleKeys(out int status)
        {
            return LicensingApiInstance.GetAccessibleKeys(out status);
        }


        /// <summary>
        /// Discards the status. The call resolves to the static IsLicensed(int, out int), which
        /// goes back through the singleton rather than this instance.
        /// </summary>
        bool ILicensingApi.IsLicensed(int id)
        {
            int status = 0;
            return IsLicensed(id, out status);
        }
        public static bool IsLicensed(int id)
        {
            return LicensingApiInstance.IsLicensed(id);
        }

        public static bool IsLicensed(int id, out int status)
        {
            return LicensingApiInstance.IsLicensed(id, out status);
        }
        /// <summary>
        /// Licensed means Login to feature id succeeded within AccessScope. Any other HaspStatus
        /// returns false, and that status is passed out as an int.
        /// </summary>
        bool ILicensingApi.IsLicensed(int id, out int status)
        {
            bool licensed = false;
            HaspStatus haspStatus = HaspStatus.StatusOk;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(id));
            haspStatus = hasp.Login(VendorString, AccessScope);
            licensed = haspStatus == HaspStatus.StatusOk;
            status = (int)haspStatus;
            return licensed;
        }

        public static bool GetMemoryDataBool(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataBool(file, featureId, out status);
        }
        /// <summary>
        /// Logs in to featureId with the vendor code only, then reads a bool at the Files position
        /// in the read-only file. A failed login returns false; status reports only the login,
        /// never the outcome of the read.
        /// </summary>
        bool ILicensingApi.GetMemoryDataBool(Files file, int featureId, out int status)
        {
            bool value = false;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                // Convert.ToInt32 yields the enum's numeric value; for example,
                // Files.Energy_NativeClients becomes position 38.
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }

        public static byte GetMemoryDataByte(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataByte(file, featureId, out status);
        }
        /// <summary>
        /// Same steps as GetMemoryDataBool, also logging in without AccessScope; returns 0 when
        /// login fails.
        /// </summary>
        byte ILicensingApi.GetMemoryDataByte(Files file, int featureId, out int status)
        {
            byte value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }

        public static char GetMemoryDataChar(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataChar(file, featureId, out status);
        }
        /// <summary>
        /// Logs in within AccessScope, then reads a char at the Files position; returns '\0' when
        /// login fails.
        /// </summary>
        char ILicensingApi.GetMemoryDataChar(Files file, int featureId, out int status)
        {
            char value = '\0';
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }

        /// <summary>
        /// The remaining readers repeat these steps with AccessScope and differ only in the type
        /// read and the default returned on a failed login: 0.0 here.
        /// </summary>
        double ILicensingApi.GetMemoryDataDouble(Files file, int featureId, out int status)
        {
            double value = 0.0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static double GetMemoryDataDouble(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataDouble(file, featureId, out status);
        }

        /// <summary>
        /// Returns 0f when login fails; status holds the login result, not the read's.
        /// </summary>
        float ILicensingApi.GetMemoryDataFloat(Files file, int featureId, out int status)
        {
            float value = 0f;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static float GetMemoryDataFloat(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataFloat(file, featureId, out status);
        }

        /// <summary>
        /// Returns 0 when login fails.
        /// </summary>
        int ILicensingApi.GetMemoryDataInt(Files file, int featureId, out int status)
        {
            int value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static int GetMemoryDataInt(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataInt(file, featureId, out status);
        }

        long ILicensingApi.GetMemoryDataLong(Files file, int featureId, out int status)
        {
            long value = 0L;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static long GetMemoryDataLong(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataLong(file, featureId, out status);
        }

        short ILicensingApi.GetMemoryDataShort(Files file, int featureId, out int status)
        {
            short value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static short GetMemoryDataShort(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataShort(file, featureId, out status);
        }

        /// <summary>
        /// Returns null when login fails, so callers should check status before using the text.
        /// </summary>
        string ILicensingApi.GetMemoryDataString(Files file, int featureId, out int status)
        {
            string value = null;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static string GetMemoryDataString(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataString(file, featureId, out status);
        }

        uint ILicensingApi.GetMemoryDataUInt(Files file, int featureId, out int status)
        {
            uint value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static uint GetMemoryDataUInt(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataUInt(file, featureId, out status);
        }

        ulong ILicensingApi.GetMemoryDataULong(Files file, int featureId, out int status)
        {
            ulong value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static ulong GetMemoryDataULong(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataULong(file, featureId, out status);
        }

        /// <summary>
        /// Returns 0 when login fails; status again reflects only the login.
        /// </summary>
        ushort ILicensingApi.GetMemoryDataUShort(Files file, int featureId, out int status)
        {
            ushort value = 0;
            Hasp hasp = new Hasp(HaspFeature.FromFeature(featureId));
            HaspStatus haspStatus = hasp.Login(VendorString, AccessScope);
            status = (int)haspStatus;
            if (haspStatus == HaspStatus.StatusOk)
            {
                HaspFile haspFile = hasp.GetFile(HaspFileId.ReadOnly);
                haspFile.FilePos = Convert.ToInt32(file);
                haspFile.Read(ref value);
            }
            return value;
        }
        public static ushort GetMemoryDataUShort(Files file, int featureId, out int status)
        {
            return LicensingApiInstance.GetMemoryDataUShort(file, featureId, out status);
        }
        #endregion Ilicensing members

        #endregion public Method
    }
}
