/*
 * Base license of the home product, keyed by Id 12001 when it reads dongle memory. It loads the
 * licensed data point count and keeps one requested count, where uint.MaxValue means no change.
 * Any property change re-evaluates IsDirty from that request alone. The request is written to
 * request XML, read back from update data in UpdateAndAddToCart, and shown in Summary.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features
{
    public class DefaultFeature : AbstractProductFeature
    {
        /// <summary>
        /// uint.MaxValue is the no-change value that Reset restores and that the dirty check and
        /// Summary test for.
        /// </summary>
        public uint _DataPointsRequest = uint.MaxValue;
        #region Fields

        private uint _DataPoints;
        private ushort _Clients;
        private UserControl _DescriptivePanel;

        #endregion

        #region Constructor

        /// <summary>
        /// The count is loaded before the PropertyChanged handler is attached, so construction does
        /// not set IsDirty.
        /// </summary>
        public DefaultFeature()
            : base()
        {
            this.Update();
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DefaultFeature_PropertyChanged);
        }

        #endregion

        #region Methods

        public override void Update()
        {
            base.Update();

            int errCode = 0;
            // The count comes from the Legacy_DataPoints file, keyed by this feature's Id (12001).
            // errCode is not inspected, and the returned value is taken as it is.
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out errCode);
        }

        /// <summary>
        /// Only the data point request is reset here; Clients is not touched.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.DataPointsRequest = uint.MaxValue;
        }

        void Dongle_OnLicenseInfoUpdate()
        {
            int errCode;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out errCode);
        }

        /// <summary>
        /// Fires for every property, so IsDirty follows DataPointsRequest however it was changed;
        /// for example, 200 sets the flag and uint.MaxValue clears it.
        /// </summary>
        void DefaultFeature_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.DataPointsRequest < uint.MaxValue )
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
            get { return 12001; }
        }

        public override string Name
        {
            get
            {
                return "B-CON Home";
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

        public override UserControl DescriptiveUserControl
        {
            get
            {
                if (_DescriptivePanel == null)
                {
                    // Created once and reused; the panel type is the home variant from this
                    // namespace.
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }


        public override bool IsEditable
        {
            get
            {
                return true;
            }
        }

        public override string Summary
        {
            get
            {
                string summary = this.Name;
                // For example, no request with 40 licensed points gives "B-CON Home" followed by a
                // line with the count 40.
                if (this.DataPointsRequest < uint.MaxValue)
                    summary += "\r\n  • Datenpunktänderung auf " + this.DataPointsRequest;
                else
                    summary += string.Format("\r\n  • {0} Datenpunke", this.DataPoints);

                return summary;
            } 
        }

        #endregion

        #region Methods

        /// <summary>
        /// The request is written even when none is set, and in that case appears as 4294967295.
        /// </summary>
        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement result = base.GetRequestXmlInformation(doc);
            result.SetAttribute("dataPointsRequested", this.DataPointsRequest.ToString());
            return result;
        }

        /// <summary>
        /// Values are read back only when the base call succeeds; updateData must then contain this
        /// Id or the indexer throws, and a missing dataPointsRequested key leaves the request
        /// unchanged.
        /// </summary>
        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            bool result = base.UpdateAndAddToCart(updateData);
            if (result)
            {
                var updateBunch = updateData[(uint)this.Id];
                if (updateBunch.ContainsKey("dataPointsRequested"))
                {
                    // uint.Parse throws on text that is not numeric or is out of range.
                    this.DataPointsRequest = uint.Parse(updateBunch["dataPointsRequested"]);
                }
            }
            return result;
        }

        #endregion
    }
}
