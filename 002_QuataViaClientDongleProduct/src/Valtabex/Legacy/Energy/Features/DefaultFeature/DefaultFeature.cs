/*
 * Tracks two licensed quantities of the legacy energy product: the current data-point and
 * measurement-point counts read from license memory. It also tracks the values the user requests
 * in the editor. A "no change" request is a sentinel: uint.MaxValue for data points and 0 for
 * measurement points. A PropertyChanged handler keeps IsDirty true whenever either request differs
 * from its sentinel. Summary, GetRequestXmlInformation and UpdateAndAddToCart all read or write
 * these requests, and Update and Reset restore the license-side and request-side values
 * respectively.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using QuataVia.Dongle;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.DefaultFeature
{
    public class DefaultFeature : AbstractProductFeature
    {

        private uint _DataPoints;
        private uint _MeasurementPoints;
        /// <summary>
        /// uint.MaxValue here means "no data point change requested". Assigning this public field
        /// directly skips ChangeAndNotify, so no notification or dirty check follows.
        /// </summary>
        public uint _DataPointsRequest = uint.MaxValue;
        /// <summary>
        /// A value of 0 means no measurement point request. Summary adds this value to
        /// MeasurementPoints, while the setter validates it against MeasurementPoints.
        /// </summary>
        private uint _MeasurementPointsRequest;

        private DefaultFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 11001;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyDefaultFeatureLegacy");
            }
        }

        public DefaultFeature()
        {
            // Each property notification raised on this feature re-runs the dirty check in
            // DefaultFeature_PropertyChanged.
            PropertyChanged += DefaultFeature_PropertyChanged;
        }

        /// <summary>
        /// Update to match values stored in the license memory.
        /// </summary>
        public override void Update()
        {
            base.Update();

            int error = 0;

            // Both values are read from license memory keyed by file and this feature's Id. The
            // measurement count is read as a ushort and widened to uint, so it is at most 65535.
            this.DataPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
            this.MeasurementPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_MeasurementPoints, this.Id, out error);
        }

        /// <summary>
        /// Reset the values requested in the editor.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // The sentinels are set through the properties so the change notification can
            // re-evaluate IsDirty.
            DataPointsRequest = uint.MaxValue;
            MeasurementPointsRequest = 0;
        }

        /// <summary>
        /// Performs the same two license memory reads as Update, but without calling base.Update.
        /// </summary>
        private void Dongle_OnLicenseInfoUpdate()
        {
            int error = 0;

            this.DataPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Legacy_DataPoints, this.Id, out error);
            this.MeasurementPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Legacy_MeasurementPoints, this.Id, out error);
        }

        private void DefaultFeature_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The feature is dirty when either request leaves its sentinel. For example,
            // DataPointsRequest 500 or MeasurementPointsRequest 3 sets the flag, and restoring
            // uint.MaxValue and 0 clears it.
            if (DataPointsRequest < uint.MaxValue || MeasurementPointsRequest > 0)
            {
                // IsDirty is assigned only when it actually changes. If the IsDirty setter itself
                // raises PropertyChanged, this guard stops the handler from re-entering without
                // end.
                if (! IsDirty)
                {
                    IsDirty = true;
                }
            }
            else
            {
                if (IsDirty)
                {
                    IsDirty = false;
                }
            }
        }

        public uint DataPoints
        {
            get
            {
                return _DataPoints;
            }
            // The private setter means only the license memory reads in this class change this
            // value.
            private set
            {
                ChangeAndNotify(ref _DataPoints, value, () => DataPoints);
            }
        }

        public uint MeasurementPoints 
        {
            get
            {
                return _MeasurementPoints;
            }
            set
            {
                ChangeAndNotify(ref _MeasurementPoints, value, () => MeasurementPoints);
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
                ChangeAndNotify(ref _DataPointsRequest, value, () => DataPointsRequest);
            }
        }

        public uint MeasurementPointsRequest
        {
            get
            {
                return _MeasurementPointsRequest;
            }
            set
            {
                // The lower bound is the currently licensed count. For example, with
                // MeasurementPoints 20, a request of 10 is flagged as an error and 25 is not.
                uint minMeasurementPoints = MeasurementPoints;
                // The exemption depends on the runtime type's exact class name. Renaming that
                // class would bring the lower bound back.
                if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager") // No count at all for this type of license manager
                {
                    minMeasurementPoints = 0;
                }

                var error = value < minMeasurementPoints;

                // The error entry is recorded or cleared under the property name before the value
                // is stored. An invalid value is still stored.
                MaintainPropertyErrorList("MeasurementPointsRequest", LicenseManagerWindow.FindStringResource("ValtabexEnergyDefaultFeatureMeasruementPointsErrorText"), error);
                                      
                ChangeAndNotify(ref _MeasurementPointsRequest, value, () => MeasurementPointsRequest);
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

        /// <summary>
        /// Is the feature editable
        /// </summary>
        public override bool IsEditable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Text summary of this feature with changed in the editor
        /// </summary>
        public override string Summary
        {
            get
            {
                // The summary is built from the name plus two formatted parts. For example,
                // DataPointsRequest 1000 uses the "with changes" text with 1000, while the
                // sentinel uses the current DataPoints. With MeasurementPoints 20 and a request of
                // 5, the measurement part shows 25.
                string summary = Name;

                if (DataPointsRequest < uint.MaxValue)
                {
                    summary += string.Format(LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergySummaryWithDpChanges"), DataPointsRequest);
                } 
                else
                {
                    summary += string.Format(LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergySummaryWithNoDpChanges"), DataPoints);
                }


                if (MeasurementPointsRequest > 0)
                {
                    summary += string.Format(LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergySummaryWithMeasurementPointChanges"), MeasurementPoints + MeasurementPointsRequest);
                }
                else
                {
                    summary += string.Format(LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergySummaryWithNoMeasurementPointChanges"), MeasurementPoints);
                }

                return summary;
            }
        }

        /// <summary>
        /// Create XML fragment of request data
        /// </summary>
        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            var featureNode = base.GetRequestXmlInformation(doc);

            // The raw request values are written as attributes. With no data point change, that
            // attribute carries the sentinel 4294967295.
            featureNode.SetAttribute("dataPointsRequested", DataPointsRequest.ToString());
            featureNode.SetAttribute("measurementPointsRequested", MeasurementPointsRequest.ToString());

            return featureNode;
        }

        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            // Request values are applied only when the base call succeeds. The indexer then
            // requires an entry for this feature's Id and throws KeyNotFoundException if it is
            // absent.
            bool result = base.UpdateAndAddToCart(updateData);
            if (result)
            {
                Dictionary<string, string> thisFeaturesData = updateData[(uint)Id];

                if (thisFeaturesData.ContainsKey("measurementPointsRequested"))
                {
                    // ushort.Parse throws on non-numeric text or values above 65535. The value
                    // then passes through the validating setter.
                    MeasurementPointsRequest = ushort.Parse(thisFeaturesData["measurementPointsRequested"]);
                }

                if (thisFeaturesData.ContainsKey("dataPointsRequested"))
                {
                    DataPointsRequest = uint.Parse(thisFeaturesData["dataPointsRequested"]);
                }
            }

            return result;
        }
    }
}
