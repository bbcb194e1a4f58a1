/*
 * Models an editable license feature with four licensed limits, read from dongle memory: common
 * data points, BACnet data points, native clients and concurrent web clients. Each limit has a
 * matching request value the user can set. Update loads the licensed values through the license
 * manager, and Reset returns the requests to their starting values. Each PropertyChanged event
 * reruns a dirty check, which marks the feature changed while any request differs from its "no
 * request" state. The requests feed the cart Summary text and the request XML attributes, and
 * UpdateAndAddToCart reads them back from parsed fragments keyed by this feature's Id.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Net.Mime;
using System.Security.Policy;
using System.Xml;
using QuataVia.Dongle;
using QuataVia.Dongle.Product.Valtabex.CsRelB;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.DefaultFeature
{
    public class DefaultFeature : AbstractProductFeature
    {
        /// <summary>
        /// These attribute names are used both when writing the request XML and when reading
        /// fragments back in UpdateAndAddToCart, so both sides depend on the same spelling.
        /// </summary>
        private const string XML_FRAGMENT_COMMON_DATAPOINTS_REQUESTED = "commonDataPointsRequested";
        private const string XML_FRAGMENT_BACNET_DATAPOINTS_REQUESTED = "bacnetDataPointsRequested";
        private const string XML_FRAGMENT_NATIVECLIENTS_REQUESTED = "nativeClientsRequested";
        private const string XML_FRAGMENT_CONCURRENTWEBCLIENTS_REQUESTED = "concurrentWebClientsRequested";

        /// <summary>
        /// Licensed values loaded by Update; the matching Request fields hold what the user asks
        /// for.
        /// </summary>
        private uint _BmsCommonDataPoints;
        private uint _BmsBacnetDataPoints;
        
        private ushort _BmsNativeClients;
        /// <summary>
        /// Client requests start at 0, which the dirty check and Summary read as no request; Reset
        /// later sets them to the licensed counts instead.
        /// </summary>
        private ushort _BmsNativeClientsRequest;
        private ushort _BmsConcurrentWebClients;
        private ushort _BmsConcurrentWebClientsRequest;

        /// <summary>
        /// Created on the first read of DescriptiveUserControl and reused after that.
        /// </summary>
        private DefaultFeatureDescriptivePanel _DescriptiveUserControl;
        /// <summary>
        /// uint.MaxValue (4294967295) is the "no request" marker tested in the dirty check and in
        /// Summary.
        /// </summary>
        public uint _BmsCommonDataPointsRequest = uint.MaxValue;
        public uint _BmsBacnetDataPointsRequest = uint.MaxValue;

        /// <summary>
        /// Id selects this feature's entry in each dongle memory read and keys its fragments in the
        /// update data passed to UpdateAndAddToCart.
        /// </summary>
        public override int Id => (int)ValtabexBmsDongle.Feature.CsRelFeatureTypeBmsDefaultFeature;
        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsDefaultFeatureName");

        public DefaultFeature()
        {
            // Update runs before the handler is attached, so loading the licensed values during
            // construction does not run this feature's dirty check.
            Update();

            this.PropertyChanged += DefaultFeature_PropertyChanged;
        }

        public override bool IsEditable => true;

        public override void Update()
        {
            base.Update();

            int ret = 0;
            // Each value comes from its own dongle memory file for this Id. Assigning through the
            // property setters raises change notifications, which after construction also rerun
            // the dirty check.
            BmsCommonDataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Bms_CommonDatapoints, Id, out ret);
            BmsBacnetDataPoints = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Bms_BacNetDatapoints, Id, out ret);
            BmsNativeClients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Bms_NativeClients, Id, out ret);
            BmsConcurrentWebClients = LicenseManagerWindow.Instance.LicenseManagement.GetMemoryDataUShort(QuataVia.Dongle.Dongle.Files.Bms_WebClients, Id, out ret);
        }

        /// <summary>
        /// Data point requests go back to the uint.MaxValue marker, while client requests are set
        /// to the currently licensed counts.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            BmsCommonDataPointsRequest = uint.MaxValue;
            BmsBacnetDataPointsRequest = uint.MaxValue;
            BmsNativeClientsRequest = BmsNativeClients;
            BmsConcurrentWebClientsRequest = BmsConcurrentWebClients;
        }

        void Dongle_OnLicenseInfoUpdate()
        {
            Update();
        }

        /// <summary>
        /// IsDirty becomes true when any data point request is below uint.MaxValue or any client
        /// request is above 0, and false otherwise. For example, a common data point request of 500
        /// with every other request at its marker makes the feature dirty; setting it back to
        /// uint.MaxValue clears the flag again.
        /// </summary>
        void DefaultFeature_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((BmsCommonDataPointsRequest < uint.MaxValue)
                || (BmsBacnetDataPointsRequest < uint.MaxValue)
                || (BmsNativeClientsRequest > 0)
                || (BmsConcurrentWebClientsRequest > 0))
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

        #region Properties
        /// <summary>
        /// Licensed common data points; the private setter means only this class changes it,
        /// through Update.
        /// </summary>
        public uint BmsCommonDataPoints
        {
            get { return _BmsCommonDataPoints; }
            private set
            {
                ChangeAndNotify(ref _BmsCommonDataPoints, value, () => BmsCommonDataPoints);
            }
        }

        /// <summary>
        /// Requested common data points. uint.MaxValue means no request; any smaller value is shown
        /// in Summary and makes the feature dirty.
        /// </summary>
        public uint BmsCommonDataPointsRequest
        {
            get { return _BmsCommonDataPointsRequest; }
            set
            {
                ChangeAndNotify(ref _BmsCommonDataPointsRequest, value, () => BmsCommonDataPointsRequest);
            }
        }

        public uint BmsBacnetDataPoints
        {
            get { return _BmsBacnetDataPoints; }
            private set
            {
                ChangeAndNotify(ref _BmsBacnetDataPoints, value, () => BmsBacnetDataPoints);
            }
        }
        
        public uint BmsBacnetDataPointsRequest
        {
            get { return _BmsBacnetDataPointsRequest; }
            set
            {
                ChangeAndNotify(ref _BmsBacnetDataPointsRequest, value, () => BmsBacnetDataPointsRequest);
            }
        }

        /// <summary>
        /// Licensed native clients; BmsNativeClientsRequest uses this value as its lower bound.
        /// </summary>
        public ushort BmsNativeClients
        {
            get { return _BmsNativeClients; }
            set
            {
                ChangeAndNotify(ref _BmsNativeClients, value, () => BmsNativeClients);
            }
        }

        public ushort BmsNativeClientsRequest
        {
            get { return _BmsNativeClientsRequest; }
            set
            {
                // Requested clients must not fall below the licensed clients, except for the admin license manager
                uint minValue = BmsNativeClients;
                // The lower bound is dropped by comparing the runtime type name of the license
                // manager, so the check depends on that exact class name.
                if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager")
                {
                    minValue = 0;
                }

                // The value is stored even when it is invalid; invalidity is only recorded in the
                // property error list under this property's name. For example, with 5 licensed
                // clients outside the admin manager, a request of 3 is flagged but still kept.
                bool isInvalid = (value < minValue);
                this.MaintainPropertyErrorList("BmsNativeClientsRequest", LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsDefaultFeatureClientsErrorText"), isInvalid);
                ChangeAndNotify(ref _BmsNativeClientsRequest, value, () => BmsNativeClientsRequest);
            }
        }

        public ushort BmsConcurrentWebClients
        {
            get { return _BmsConcurrentWebClients; }
            set
            {
                ChangeAndNotify(ref _BmsConcurrentWebClients, value, () => BmsConcurrentWebClients);
            }
        }

        /// <summary>
        /// Follows the same bound rule as BmsNativeClientsRequest, using the licensed web client
        /// count and its own error list entry.
        /// </summary>
        public ushort BmsConcurrentWebClientsRequest
        {
            get { return _BmsConcurrentWebClientsRequest; }
            set
            {
                // Requested web clients must not fall below the licensed web clients, except for the admin license manager
                uint minValue = BmsConcurrentWebClients;
                if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager")
                {
                    minValue = 0;
                }
                bool isInvalid = (value < minValue);
                this.MaintainPropertyErrorList("BmsConcurrentWebClientsRequest", LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsDefaultFeatureClientsErrorText"), isInvalid);
                ChangeAndNotify(ref _BmsConcurrentWebClientsRequest, value, () => BmsConcurrentWebClientsRequest);
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                if (_DescriptiveUserControl == null)
                    _DescriptiveUserControl = new DefaultFeatureDescriptivePanel() { Tag = this, DataContext = this };
                return _DescriptiveUserControl;
            }
        }

        /// <summary>
        /// Adds one line per limit after the feature name. If a request is set, the "with changes"
        /// text plus the requested number is appended; otherwise the "without changes" text is
        /// formatted with the licensed value. For example, a native client request of 0 with 4
        /// licensed gives the without-changes text filled with 4.
        /// </summary>
        public override string Summary
        {
            get
            {
                string summary = Name;
                if (BmsCommonDataPointsRequest < uint.MaxValue)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryGeneralDataPointsWithChanges") + BmsCommonDataPointsRequest;
                else
                    summary += string.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryGeneralDataPointsWithoutChanges"), BmsCommonDataPoints);

                if (BmsBacnetDataPointsRequest < uint.MaxValue)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryBacnetDataPointsWithChanges") + BmsBacnetDataPointsRequest;
                else
                    summary += string.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryBacnetDataPointsWithoutChanges"), BmsBacnetDataPoints);

                if (BmsNativeClientsRequest > 0)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryNativeClientsWithChanges") + BmsNativeClientsRequest;
                else
                    summary += string.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryNativeClientsWithoutChanges"), BmsNativeClients);

                if (BmsConcurrentWebClientsRequest > 0)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryConcurrentWebClientsWithChanges") + BmsConcurrentWebClientsRequest;
                else
                    summary += string.Format(LicenseManagerWindow.FindStringResource("ValtabexBmsDefaultFeatureSummaryConcurrentWebClientsWithoutChanges"), BmsConcurrentWebClients);

                return summary;
            }
        }
        #endregion Properties

        /// <summary>
        /// All four requests are written even when they hold their markers. An untouched data point
        /// request therefore appears as 4294967295, and an unset client request as 0.
        /// </summary>
        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement xl = base.GetRequestXmlInformation(doc);

            xl.SetAttribute(XML_FRAGMENT_COMMON_DATAPOINTS_REQUESTED, BmsCommonDataPointsRequest.ToString());
            xl.SetAttribute(XML_FRAGMENT_BACNET_DATAPOINTS_REQUESTED, BmsBacnetDataPointsRequest.ToString());
            xl.SetAttribute(XML_FRAGMENT_NATIVECLIENTS_REQUESTED, BmsNativeClientsRequest.ToString());
            xl.SetAttribute(XML_FRAGMENT_CONCURRENTWEBCLIENTS_REQUESTED, BmsConcurrentWebClientsRequest.ToString());
            return xl;
        }

        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            bool ret = base.UpdateAndAddToCart(updateData);

            if (ret)
            {
                // Runs only after the base call has accepted the update. The indexer throws
                // KeyNotFoundException if updateData has no entry for Id, and a missing attribute
                // leaves that request unchanged.
                Dictionary<string, string> fragments = updateData[(uint)Id];
                if (fragments.ContainsKey(XML_FRAGMENT_NATIVECLIENTS_REQUESTED))
                    BmsNativeClientsRequest = ushort.Parse(fragments[XML_FRAGMENT_NATIVECLIENTS_REQUESTED]);
                if (fragments.ContainsKey(XML_FRAGMENT_CONCURRENTWEBCLIENTS_REQUESTED))
                    BmsConcurrentWebClientsRequest = ushort.Parse(fragments[XML_FRAGMENT_CONCURRENTWEBCLIENTS_REQUESTED]);
                if (fragments.ContainsKey(XML_FRAGMENT_COMMON_DATAPOINTS_REQUESTED))
                    BmsCommonDataPointsRequest = uint.Parse(fragments[XML_FRAGMENT_COMMON_DATAPOINTS_REQUESTED]);
                if (fragments.ContainsKey(XML_FRAGMENT_BACNET_DATAPOINTS_REQUESTED))
                    BmsBacnetDataPointsRequest = uint.Parse(fragments[XML_FRAGMENT_BACNET_DATAPOINTS_REQUESTED]);
            }
            return ret;
        }
    }
}
