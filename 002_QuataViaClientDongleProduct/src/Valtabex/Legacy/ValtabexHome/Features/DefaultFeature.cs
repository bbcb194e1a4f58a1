/*
 * Models the editable base license of the legacy home product. The current datapoint count is read
 * from the dongle, and the user may set a requested count. That request drives IsDirty, the cart
 * summary, the request XML and cart updates. Unlike the BMS variant, no client count is read or
 * requested here; Clients is just a settable property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome.Features {
    public class DefaultFeature: AbstractProductFeature {
        /// <summary>
        /// 12001 is the key for dongle reads and for the entry looked up in the cart update data.
        /// </summary>
        public override int Id => 12001;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexHomeDefaultFeatureLegacy");

        /// <summary>
        /// uint.MaxValue means no datapoint change is requested. Any smaller value,
        /// including 0, counts as a request.
        /// </summary>
        public uint _DataPointsRequest = uint.MaxValue;

        private uint _DataPoints;
        private ushort _Clients;

        public DefaultFeature() {
            // Update runs before the PropertyChanged handler is attached, so the initial load
            // leaves IsDirty alone.
            this.Update();
            this.PropertyChanged += DefaultFeature_PropertyChanged;
        }

        public override void Update() {
            base.Update();

            int PcError = 0;
            // This feature's Id is passed to the Legacy_DataPoints read, so changing Id changes which
            // stored count is shown.
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out PcError);
        }

        public override void Reset() {
            base.Reset();

            // Restoring the sentinel lets the PropertyChanged handler clear IsDirty.
            this.DataPointsRequest = uint.MaxValue;
        }

        private void Dongle_OnLicenseInfoUpdate() {
            int error;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
        }

        private void DefaultFeature_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Example: setting DataPointsRequest to 0 makes the feature dirty, and only
            // uint.MaxValue leaves it clean; the guards write IsDirty only when it would change.
            if(this.DataPointsRequest < uint.MaxValue) {
                if(!this.IsDirty)
                    this.IsDirty = true;
            }
            else {
                if(this.IsDirty)
                    this.IsDirty = false;
            }
        }

        public uint DataPointsRequest {
            get => _DataPointsRequest;
            set => this.ChangeAndNotify(ref _DataPointsRequest, value, () => this.DataPointsRequest);
        }

        public uint DataPoints {
            get => _DataPoints;
            // Only this class sets the current count, from dongle reads.
            private set => this.ChangeAndNotify(ref _DataPoints, value, () => this.DataPoints);
        }

        public ushort Clients {
            get => _Clients;
            set => this.ChangeAndNotify(ref _Clients, value, () => this.Clients);
        }

        private DefaultFeatureDescriptivePanel _DescriptivePanel;
        public override UserControl DescriptiveUserControl {
            get {
                if(_DescriptivePanel == null) {
                    // Created once on first access and then reused, with this feature as its data
                    // context.
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };
                }

                return _DescriptivePanel;
            }
        }

        public override bool IsEditable => true;

        public override string Summary {
            get {
                string summary = Name;

                // Shows the requested count when a change is pending, otherwise the count read
                // from the dongle.
                if(this.DataPointsRequest < uint.MaxValue) {
                    summary += String.Format(LicenseManagerWindow.FindStringResource("ValtabexHomeDefaultFeatureSummaryWithChanges"), this.DataPointsRequest);
                }
                else {
                    summary += String.Format(LicenseManagerWindow.FindStringResource("ValtabexHomeDefaultFeatureSummaryWithNoChanges"), DataPoints);
                }
                
                return summary;
            }

        }

        public override XmlElement GetRequestXmlInformation(XmlDocument doc) {
            XmlElement result = base.GetRequestXmlInformation(doc);
            // Written even when nothing changed, in which case the attribute holds 4294967295.
            result.SetAttribute("dataPointsRequested", this.DataPointsRequest.ToString());
            return result;
        }

        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData) {
            bool result = base.UpdateAndAddToCart(updateData);
            if(result) {
                // Assumes an entry for this Id exists whenever the base call succeeds, since the
                // indexer throws otherwise. The key itself is optional, but a value that is not a
                // valid uint makes uint.Parse throw.
                var data = updateData[(uint)this.Id];

                if(data.ContainsKey("dataPointsRequested"))
                    this.DataPointsRequest = uint.Parse(data["dataPointsRequested"]);
            }
            return result;
        }

    }
}
