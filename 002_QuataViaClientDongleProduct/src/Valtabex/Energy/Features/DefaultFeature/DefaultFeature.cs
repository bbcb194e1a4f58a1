/*
 * Models the base feature of the energy product, which, unlike the plain modules, carries counts
 * and change requests. Update reads the current data point and measurement point counts from
 * license memory under this feature's Id. The two request properties hold what the user asks for,
 * with uint.MaxValue and 0 meaning "no change". A handler on the object's own PropertyChanged
 * turns those requests into IsDirty. Summary, the request XML and UpdateAndAddToCart all report or
 * restore the requests.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.DefaultFeature {
	public class DefaultFeature : AbstractProductFeature {
		public override int Id {
			get { return 11001; }
		}

		public override string Name {
			get { return "B-CON Energy"; }
		}

		/// <summary>
		/// Current licensed counts. They are filled by Update, not by the user.
		/// </summary>
		private uint _DataPoints = default(uint);
		private uint _MeasurementPoints = default(uint);
		/// <summary>
		/// Sentinel values: uint.MaxValue for data points and 0 for measurement points mean nothing
		/// has been requested. Reset and the dirty check depend on exactly these values.
		/// </summary>
		public uint _DataPointsRequest = uint.MaxValue;
		private uint _MeasurementPointsRequest = 0;

		private DefaultFeatureDescriptivePanel _DescriptivePanel;

		public DefaultFeature() {
			// Subscribing to its own change events lets every property change recompute IsDirty.
			this.PropertyChanged += DefaultFeature_PropertyChanged;
		}

		public override void Update() {
			base.Update();

			int error;
			// Both reads use this feature's Id, 11001, as the key. The error output is not
			// consulted.
			this.DataPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
			this.MeasurementPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_MeasurementPoints, this.Id, out error);
		}

		public override void Reset() {
			base.Reset();
			// Restores the sentinels. The setters raise change notifications, and those clear
			// IsDirty through the handler below.
			this.DataPointsRequest = UInt32.MaxValue;
			this.MeasurementPointsRequest = 0;
		}

		void Dongle_OnLicenseInfoUpdate() {
			int error;
			this.DataPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
			this.MeasurementPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_MeasurementPoints, this.Id, out error);
		}

		void DefaultFeature_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			// Dirty when either request differs from its sentinel. For example, DataPointsRequest
			// 5000 makes the feature dirty. IsDirty is only written when its value would actually
			// change.
			if (this.DataPointsRequest < uint.MaxValue || MeasurementPointsRequest > 0) {
				if (!this.IsDirty) {
					this.IsDirty = true;
				}
			} else {
				if (this.IsDirty) {
					this.IsDirty = false;
				}
			}
		}

		public uint DataPoints {
			get { return _DataPoints; }
			private set {
				this.ChangeAndNotify(ref this._DataPoints, value, () => this.DataPoints);
			}
		}

		public uint MeasurementPoints {
			get { return _MeasurementPoints; }
			set {
				this.ChangeAndNotify(ref this._MeasurementPoints, value, () => this.MeasurementPoints);
			}
		}

		public uint DataPointsRequest {
			get { return _DataPointsRequest; }
			set {
				this.ChangeAndNotify(ref this._DataPointsRequest, value, () => this.DataPointsRequest);
			}
		}

		public uint MeasurementPointsRequest {
			get { return _MeasurementPointsRequest; }
			set {
				// The lower bound is the current licensed count, or 0 when the license manager's
				// runtime type is named AdminLicenseManager. With MeasurementPoints 20, a value of
				// 10 is flagged as an error but is still stored by the next lines.
				uint minMeasPoints = this.MeasurementPoints;
				if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager") {
					minMeasPoints = 0;
				}
				bool error = value < minMeasPoints;
				MaintainPropertyErrorList("MeasurementPointsRequest", "Der Wert muss größer {0} sein!", error);
				this.ChangeAndNotify(ref this._MeasurementPointsRequest, value, () => this.MeasurementPointsRequest);
			}
		}

		public override UserControl DescriptiveUserControl {
			get {
				if (this._DescriptivePanel == null) {
					this._DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}

		public override bool IsEditable {
			get {
				return (true);
			}
		}

		public override string Summary {
			get {
				string summary = this.Name;
				// A data point request is shown as the new absolute value. A measurement request
				// is shown as the current count plus the request, so 20 current and a request of 5
				// reads "Messstellenänderung auf 25".
				if (this.DataPointsRequest < UInt32.MaxValue) {
					summary += "\r\n  • Datenpunktänderung auf " + this.DataPointsRequest;
				} else {
					summary += string.Format("\r\n  • {0} Datenpunkte", DataPoints);
				}
				if (this.MeasurementPointsRequest > 0) {
					summary += "\r\n  • Messstellenänderung auf " + (this.MeasurementPoints + this.MeasurementPointsRequest);
				} else {
					summary += string.Format("\r\n  • {0} Messstellen", MeasurementPoints);
				}

				return (summary);
			}
		}

		public override System.Xml.XmlElement GetRequestXmlInformation(XmlDocument doc) {
			var element = base.GetRequestXmlInformation(doc);
			// The sentinel values are written unchanged when nothing was requested, for example
			// 4294967295 and 0.
			element.SetAttribute("dataPointsRequested", this.DataPointsRequest.ToString());
			element.SetAttribute("measurementPointsRequested", this.MeasurementPointsRequest.ToString());
			return (element);
		}

		public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData) {
			var update = base.UpdateAndAddToCart(updateData);
			if (update) {
				// Restores requests from the data stored under this feature's Id. The indexer
				// throws if that key is absent. A missing attribute leaves its request unchanged.
				// The measurement value is parsed as UInt16, so text above 65535 or non-numeric
				// text throws. Setting through the properties reruns validation and the dirty
				// check.
				var data = updateData[(uint)this.Id];
				if (data.ContainsKey("measurementPointsRequested")) {
					this.MeasurementPointsRequest = UInt16.Parse(data["measurementPointsRequested"]);
				}
				if (data.ContainsKey("dataPointsRequested")) {
					this.DataPointsRequest = UInt32.Parse(data["dataPointsRequested"]);
				}
			}
			return (update);
		}
	}
}
