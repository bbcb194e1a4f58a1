/*
 * Models the base license of the BMS product. It reads the licensed data point and client counts
 * from dongle memory through LicenseManagement, using this feature's Id as the key, and it holds
 * requested new values that the user edits in its panel. A requested data point count of
 * uint.MaxValue and a requested client count of 0 mean that no change is requested; any other
 * value marks the feature dirty through its own PropertyChanged handler. Requests leave as XML
 * attributes through GetRequestXmlInformation, come back through UpdateAndAddToCart, and Summary
 * shows, for each count, either the request or the current value.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature
{
    public class DefaultFeature : AbstractProductFeature
    {

        #region Fields

        private uint _DataPoints;
        private ushort _Clients;
        /// <summary>
        /// 0 means no client change is requested, and that is the value Reset restores.
        /// </summary>
        private ushort _ClientsRequest;
        public uint _DataPointsRequest = uint.MaxValue;

        #endregion

        #region Constructor

        /// <summary>
        /// Update runs before the handler is attached, so loading the initial counts does not
        /// trigger the dirty check.
        /// </summary>
        public DefaultFeature()
            : base()
        {
            this.Update();
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DefaultFeature_PropertyChanged);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Re-reads both counts from the dongle with this.Id as the key; errCode is written but not
        /// checked, so whatever value is returned is used.
        /// </summary>
        public override void Update()
        {
            base.Update();

            int errCode = 0;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out errCode);
            // Clients comes from the Legacy_Clients file under the same Id (10001).
            this.Clients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_Clients, this.Id, out errCode);
        }

        /// <summary>
        /// Puts both requests back to their no-change values, which the dirty check in
        /// DefaultFeature_PropertyChanged treats as nothing requested.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.DataPointsRequest = uint.MaxValue;
            this.ClientsRequest = 0;
        }

        void Dongle_OnLicenseInfoUpdate()
        {
            int errCode = 0;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out errCode);
            this.Clients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_Clients, this.Id, out errCode);
        }

        /// <summary>
        /// Runs on every property change, not only on the request properties, and recomputes
        /// IsDirty from the two no-change values; IsDirty is written only when its value would
        /// change.
        /// </summary>
        void DefaultFeature_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // For example, DataPointsRequest 500 with ClientsRequest 0 makes the feature dirty,
            // while uint.MaxValue with 0 clears the flag.
            if (this.DataPointsRequest < uint.MaxValue || this.ClientsRequest > 0)
            {
                if (!this.IsDirty)
                    this.IsDirty = true;
            }
            else if (this.IsDirty)
            {
                this.IsDirty = false;
            }
        }

        #endregion

        #region Properties

        public override int Id
        {
            get { return 10001; }
        }

        public override string Name
        {
            get
            {
                return "B-CON BMS";
            }
        }

        public uint DataPoints
        {
            get
            {
                return _DataPoints;
            }
            private set
            {
                this.ChangeAndNotify(ref _DataPoints, value, () => this.DataPoints);
            }
        }

        public ushort Clients
        {
            get
            {
                return _Clients;
            }
            set
            {
                this.ChangeAndNotify(ref _Clients, value, () => this.Clients);
            }
        }

        public uint DataPointsRequest
        {
            get
            {
                return _DataPointsRequest;
            }
            set
            {
                this.ChangeAndNotify(ref _DataPointsRequest, value, () => this.DataPointsRequest);
            }
        }

        public ushort ClientsRequest
        {
            get
            {
                return _ClientsRequest;
            }
            set
            {
                // The lower bound is the currently licensed client count, so a request below it is
                // flagged unless the admin rule below applies.
                uint minValue = Clients;

                // Spezialregelung: AdminLicenseManager darf auf 0 herunter
                if(LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager")
                {
                    minValue = 0;
                }

                // The flag is true when the value is too small: with Clients 3, a request of 2
                // gives true and a request of 3 gives false; with minValue 0, no ushort can be
                // below it, so the flag is always false.
                bool validated = value < minValue;

                MaintainPropertyErrorList("ClientsRequest", "Der Wert muss größer {0} sein!", validated);
                
                // ChangeAndNotify is called whatever the flag says, so a flagged value still
                // becomes the current ClientsRequest.
                this.ChangeAndNotify(ref _ClientsRequest, value, () => this.ClientsRequest);
            }
        }
        
        public override bool IsEditable
        {
            get
            {
                return true;
            }
        }

        private DefaultFeatureDescriptivePanel _DescriptiveUserControl;
        public override UserControl DescriptiveUserControl
        {
            get
            {
                if (_DescriptiveUserControl == null)
                {
                    // Built once on first access. The feature is set as both Tag and DataContext,
                    // so the panel's handlers can reach it.
                    _DescriptiveUserControl = new DefaultFeatureDescriptivePanel() { Tag = this, DataContext = this };
                }
                return _DescriptiveUserControl;
            }
        }

        public override string Summary
        {
            get
            {
                string summary = this.Name;
                // Each line shows the request if one is set and the current count otherwise; for
                // example, DataPointsRequest 500 gives "B-CON BMS" followed by "•
                // Datenpunktänderung auf 500".
                if (this.DataPointsRequest < uint.MaxValue)
                    summary += "\r\n  • Datenpunktänderung auf " + this.DataPointsRequest;
                else
                    summary += string.Format("\r\n  • {0} Datenpunkte", this.DataPoints);

                if (this.ClientsRequest > 0)
                    summary += "\r\n  • Bedienplatzänderung auf " + this.ClientsRequest;
                else
                    summary += string.Format("\r\n  • {0} Bedienplätz(e)", this.Clients);

                return summary;
            }
        }  
        
        #endregion

        #region Methods
        
        /// <summary>
        /// Adds both requests to the element built by the base class; the no-change values are
        /// written as well, as 4294967295 and 0.
        /// </summary>
        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement result = base.GetRequestXmlInformation(doc);
            result.SetAttribute("dataPointsRequested", this.DataPointsRequest.ToString());
            result.SetAttribute("clientsRequested", this.ClientsRequest.ToString());

            return result;
        }

        /// <summary>
        /// The request values are read back only when the base call returns true; updateData must
        /// then hold an entry under this Id, or the indexer throws KeyNotFoundException.
        /// </summary>
        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            bool result = base.UpdateAndAddToCart(updateData);
            if(result)
            {
                var updateBunch = updateData[(uint)this.Id];
                if (updateBunch.ContainsKey("clientsRequested"))
                {
                    // This goes through the ClientsRequest setter, so the minimum check also runs
                    // on returned values; Parse throws on text that is not a number in the type's
                    // range.
                    this.ClientsRequest = ushort.Parse(updateBunch["clientsRequested"]);
                }
                if (updateBunch.ContainsKey("dataPointsRequested"))
                {
                    this.DataPointsRequest = uint.Parse(updateBunch["dataPointsRequested"]);
                }
            }
            return result;
        }

        #endregion

    }
}
