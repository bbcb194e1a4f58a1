/*
 * Models the energy measurement license feature: one licensed measurement point count read from
 * dongle memory, plus a user request that uses uint.MaxValue to mean no request. Property changes
 * rerun a dirty check. Summary and the request XML report the request or the licensed count, and
 * UpdateAndAddToCart restores the request from parsed fragments keyed by Id. Its panel is created
 * lazily with this instance as DataContext.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Security.Policy;
using System.Windows.Controls;
using System.Xml;
using QuataVia.Dongle;
using QuataVia.Dongle.Product.Valtabex.CsRelB;
using System.Windows;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.EnmsFeature
{
    public class EnmsFeature : AbstractProductFeature
    {
        /// <summary>
        /// Attribute name shared by GetRequestXmlInformation and UpdateAndAddToCart.
        /// </summary>
        private const string XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED = "measurementPointsRequested";

        private EnmsFeatureDescriptivePanel _DescriptiveUserControl;

        private uint _BmsMeasurementPoints;

        public override int Id => (int)ValtabexBmsDongle.Feature.CsRelFeatureTypeBmsEnergyMeasurementManagement;
        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsEnergyManagement");

        public override bool IsEditable => true;
        /// <summary>
        /// uint.MaxValue is the "no request" marker, so a new feature starts with no request and is
        /// not dirty.
        /// </summary>
        public uint _BmsMeasurementPointsRequest = uint.MaxValue;

        public EnmsFeature()
        {
            // Update runs before the handler is attached, so loading the licensed count does not
            // run the dirty check.
            Update();
            this.PropertyChanged += EnmsFeature_PropertyChanged;
        }

        void EnmsFeature_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The feature is dirty exactly while a request below uint.MaxValue is set. For
            // example, a request of 200 marks it dirty, and Reset clears it again.
            if (BmsMeasurementPointsRequest < uint.MaxValue)
            {
                if (!IsDirty)
                    IsDirty = true;
            }
            else
            {
                if (IsDirty)
                    IsDirty = false;
            }
        }

        public override void Update()
        {
            base.Update();

            int ret = 0;
            // Reads the licensed count from the measurement points memory file for this feature's
            // Id.
            BmsMeasurementPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Bms_MeasurementPoints, Id, out ret);
        }

        public override void Reset()
        {
            base.Reset();
            BmsMeasurementPointsRequest = uint.MaxValue;
        }

        void Dongle_OnLicenseInfoUpdate()
        {
            Update();
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                // Created once and reused; only DataContext is set, not Tag.
                if (_DescriptiveUserControl == null)
                    _DescriptiveUserControl = new EnmsFeatureDescriptivePanel() { DataContext = this };
                return _DescriptiveUserControl;
            }
        }

        #region Properties
        public uint BmsMeasurementPoints { get { return _BmsMeasurementPoints; } private set { ChangeAndNotify(ref _BmsMeasurementPoints, value, () => BmsMeasurementPoints); } }

        public uint BmsMeasurementPointsRequest
        {
            get { return _BmsMeasurementPointsRequest; }
            set { ChangeAndNotify(ref _BmsMeasurementPointsRequest, value, () => BmsMeasurementPointsRequest); }
        }

        public override string Summary
        {
            get
            {
                string summary = Name;

                // Appends one bullet line: the requested count when a request is set, otherwise
                // the licensed count. For example, a request of 200 appends the line ending in
                // 200; with no request and 50 licensed, 50 is formatted into the other line.
                if (BmsMeasurementPointsRequest < uint.MaxValue)
                    summary += "\r\n  • Verbrauchsmesswertanzahl auf " + BmsMeasurementPointsRequest;
                else
                    summary += string.Format("\r\n  • {0} Verbrauchsmesswerte", BmsMeasurementPoints);

                return summary;
            }
        }
        #endregion Properties

        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement xl = base.GetRequestXmlInformation(doc);

            // The request is written even when unchanged, so the attribute holds 4294967295 when
            // no request is set.
            xl.SetAttribute(XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED, BmsMeasurementPointsRequest.ToString());
            return xl;
        }

        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            bool ret = base.UpdateAndAddToCart(updateData);

            if (ret)
            {
                // The indexer throws KeyNotFoundException if Id is absent. A missing attribute
                // leaves the request unchanged, and uint.Parse throws on non-numeric or
                // out-of-range text.
                Dictionary<string, string> fragments = updateData[(uint)Id];
                if (fragments.ContainsKey(XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED))
                    BmsMeasurementPointsRequest = uint.Parse(fragments[XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED]);
            }
            return ret;
        }
    }
}
