/*
 * Models the editable base license of the legacy BMS product. It loads the current datapoint and
 * client counts from the dongle and tracks the counts the user wants to request, turning them into
 * a summary, request XML and cart updates. Requests use sentinels to mean no change: uint.MaxValue
 * for datapoints and 0 for clients. A PropertyChanged handler compares the requests against those
 * sentinels to keep IsDirty in step. Two small display-text/value classes serve as combo box
 * items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature {
    public class ClientsComboBoxItem {
        public string DisplayText { get; set; }
        public ushort Value { get; set; }
    }

    public class DataPointsComboBoxItem {
        public string DisplayText { get; set; }
        public uint Value { get; set; }
    }

    public class DefaultFeature: AbstractProductFeature {
        /// <summary>
        /// 0x2711 is 10001 in decimal; it is the key for both dongle memory reads and the cart
        /// update dictionary lookup.
        /// </summary>
        public override int Id => 0x2711;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsDefaultFeatureNameLegacy");

        /// <summary>
        /// uint.MaxValue means no datapoint change is requested; any smaller value, 0 included, is
        /// a request.
        /// </summary>
        public uint _DataPointsRequest = uint.MaxValue;

        private uint _DataPoints;
        private ushort _Clients;
        private ushort _ClientsRequest = 0;

        public DefaultFeature() {
            // Dongle values are loaded before the handler is attached, so the property changes
            // from that first load never reach the dirty check.
            this.Update();
            this.PropertyChanged += DefaultFeature_PropertyChanged;
        }

        public override void Update() {
            base.Update();

            int PcError = 0;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out PcError);
            // Datapoints are read from Legacy_DataPoints and clients from Legacy_Clients, both using this Id.
            this.Clients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_Clients, this.Id, out PcError);
        }

        public override void Reset() {
            base.Reset();

            // Returning both requests to their sentinels lets the PropertyChanged handler clear
            // IsDirty.
            this.DataPointsRequest = uint.MaxValue;
            this.ClientsRequest = 0;
        }

        private void Dongle_OnLicenseInfoUpdate() {
            int error = 0;
            this.DataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
            this.Clients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_Clients, this.Id, out error);
        }

        private void DefaultFeature_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Runs after any property change. For example, DataPointsRequest 500 with
            // ClientsRequest 0 marks the feature dirty, and resetting both to their sentinels
            // clears it; the inner guards write IsDirty only when it would actually change.
            if(this.DataPointsRequest < uint.MaxValue || this.ClientsRequest > uint.MinValue) {
                if(!this.IsDirty)
                    this.IsDirty = true;
            }
            else {
                if(this.IsDirty)
                    this.IsDirty = false;
            }

        }

        public uint DataPoints {
            get => _DataPoints;
            private set => this.ChangeAndNotify(ref _DataPoints, value, () => this.DataPoints);
        }

        public ushort Clients {
            get => _Clients;
            set => this.ChangeAndNotify(ref _Clients, value, () => this.Clients);
        }

        public uint DataPointsRequest {
            get => _DataPointsRequest;
            set => this.ChangeAndNotify(ref _DataPointsRequest, value, () => this.DataPointsRequest);
        }

        public ushort ClientsRequest {
            get => _ClientsRequest;
            set {
                // A request may normally not go below the clients already licensed; when the
                // license manager's runtime type is named AdminLicenseManager, the floor drops to
                // 0.
                uint minimumClients = this.Clients;
                if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager") {
                    minimumClients = 0;
                }

                // Example: with Clients 5, a request of 3 records the error text under
                // ClientsRequest, yet the next line still stores the value.
                bool hasErrors = value < minimumClients;
                this.MaintainPropertyErrorList("ClientsRequest", LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsDefaultFeatureClientsErrorText"), hasErrors);
                this.ChangeAndNotify(ref _ClientsRequest, value, () => this.ClientsRequest);
            }
        }

        public override bool IsEditable => true;

        private DefaultFeatureDescriptivePanel _DescriptiveUserControl;
        public override UserControl DescriptiveUserControl {
            get {
                // One panel per feature, created on first read; Tag and DataContext both point at
                // this feature.
                if(_DescriptiveUserControl == null) {
                    _DescriptiveUserControl = new DefaultFeatureDescriptivePanel() { Tag = this, DataContext = this };
                }
                return _DescriptiveUserControl;
            }
        }

        public override string Summary {
            get {
                string result = this.Name;

                // Shows the requested datapoint count when one is set, otherwise the count read
                // from the dongle; clients follow the same pattern below.
                if(this.DataPointsRequest < uint.MaxValue) {
                    result += String.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryWithDpChanges"), this.DataPointsRequest);
                }
                else {
                    result += String.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryWithNoDpChanges"), this.DataPoints);
                }

                if (this.ClientsRequest > uint.MinValue) {
                    result += String.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryWithClientChanges"), this.ClientsRequest);
                }
                else {
                    result += String.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryWithNoClientChanges"), this.Clients);
                }

                return result;
            }
        }

        public override XmlElement GetRequestXmlInformation(XmlDocument doc) {
            XmlElement result = base.GetRequestXmlInformation(doc);
            // Both requests are written even when unchanged, so a no-change datapoint request
            // appears as 4294967295 and a no-change client request as 0.
            result.SetAttribute("dataPointsRequested", this.DataPointsRequest.ToString());
            result.SetAttribute("clientsRequested", this.ClientsRequest.ToString());
            return result;
        }

        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData) {
            bool result = base.UpdateAndAddToCart(updateData);
            if(result) {
                // Reached only when the base call succeeds, and it then assumes the dictionary
                // holds an entry for this Id; the indexer throws KeyNotFoundException otherwise.
                var data = updateData[(uint)this.Id];

                // Each key is optional. Out-of-range or non-numeric text makes Parse throw, and
                // the clients value still goes through the minimum check in the setter.
                if(data.ContainsKey("clientsRequested"))
                    this.ClientsRequest = ushort.Parse(data["clientsRequested"]);

                if(data.ContainsKey("dataPointsRequested"))
                    this.DataPointsRequest = uint.Parse(data["dataPointsRequested"]);
            }
            return result;
        }
    }
}
