/*
 * Holds the editable default feature of an energy product: the licensed measurement-point and
 * concurrent-web-client counts read from dongle memory, plus the requested new values for both. A
 * request counts as pending when the measurement-point request is below UInt32.MaxValue or the
 * web-client request is above zero. Each property change re-evaluates IsDirty from those two
 * rules. Requests are written out as XML attributes and read back from update data through the
 * same attribute names, and the summary text shows either the requested or the licensed values.
 */
using Files = QuataVia.Dongle.Dongle.Files;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.DefaultFeature
{
    public class DefaultFeature : AbstractProductFeature
    {
        #region Private members
        /// <summary>
        /// Attribute names used both when writing the request XML and when reading update data
        /// back, so the two stay matched.
        /// </summary>
        const string XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED = "measurementPointsRequested";
        const string XML_FRAGMENT_CONCURRENT_WEBCLIENTS_REQUESTED = "concurrentWebClientsRequested";

        uint _EnergyMeasurementPoints;
        /// <summary>
        /// UInt32.MaxValue marks "no measurement-point change requested"; Reset, the dirty check
        /// and Summary all test against it.
        /// </summary>
        public uint _EnergyMeasurementPointsRequest = UInt32.MaxValue;

        ushort _EnergyConcurrentWebClients;
        /// <summary>
        /// Zero marks "no web-client change requested", so any positive value counts as a pending
        /// request.
        /// </summary>
        ushort _EnergyConcurrentWebClientsRequest;

        DefaultFeatureDescriptivePanel _DescriptivePanel;
        #endregion

        #region Public properties

        public override int Id
        {
            get { return 14001; }
        }
        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyDefaultFeature"); }
        }

        #endregion

        #region Constructor

        public DefaultFeature()
        {
            //Register for Property changed because the dirty flag is set in the LicenseManager
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DefaultFeature_PropertyChanged);
        }

        #endregion

        #region Interface

        /// <summary>
        /// Reads the licensed counts from dongle memory, keyed by file and this feature's Id.
        /// Assigning them through the properties raises change notifications, which also re-runs
        /// the dirty check.
        /// </summary>
        public override void Update()
        {
            base.Update();
            int error;
            EnergyMeasurementPoints = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUInt(Files.Energy_MeasurementPoints, Id, out error);
            EnergyConcurrentWebClients = LicenseManagerWindow.LicenseManagerWindowInstance.LicenseManagement.GetMemoryDataUShort(Files.Energy_WebClients, Id, out error);
        }

        /// <summary>
        /// Puts both requests back to their "nothing requested" sentinels, after which the
        /// PropertyChanged handler clears IsDirty.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            EnergyMeasurementPointsRequest = UInt32.MaxValue;
            EnergyConcurrentWebClientsRequest = 0;
        }

        void Dongle_OnLicenseInfoUpdate()
        {
            this.Update();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Runs on every property change. IsDirty is only written when it differs from the computed
        /// state, so if that write raises PropertyChanged again, the second pass finds nothing to
        /// change. Example: a measurement-point request of 500 sets dirty, and going back to
        /// MaxValue with a web-client request of 0 clears it.
        /// </summary>
        void DefaultFeature_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (EnergyMeasurementPointsRequest < UInt32.MaxValue || EnergyConcurrentWebClientsRequest > 0)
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

        #endregion

        #region Public properties

        public uint EnergyMeasurementPoints
        {
            get { return _EnergyMeasurementPoints; }
            private set { this.ChangeAndNotify(ref _EnergyMeasurementPoints, value, () => EnergyMeasurementPoints); }
        }

        public uint EnergyMeasurementPointsRequest
        {
            get { return _EnergyMeasurementPointsRequest; }
            set { this.ChangeAndNotify(ref _EnergyMeasurementPointsRequest, value, () => EnergyMeasurementPointsRequest); }
        }

        public ushort EnergyConcurrentWebClients
        {
            get { return _EnergyConcurrentWebClients; }
            set { this.ChangeAndNotify(ref _EnergyConcurrentWebClients, value, () => EnergyConcurrentWebClients); }
        }

        public ushort EnergyConcurrentWebClientsRequest
        {
            get { return _EnergyConcurrentWebClientsRequest; }
            // Validates against the licensed web-client count, or against 0 when the runtime type
            // of LicenseManagement is named "AdminLicenseManager". Example: licensed 5 with
            // request 3 gives an error entry. The value is stored whether it is valid or not, and
            // the error list is updated before the change is announced.
            set
            {
                //Hier sind wir im Dilemma;-) Die Berechung basiert auf EnergyConcurrentWebClients
                //...wurde aber noch nicht gesetzt ergo 0=>Ist ungültig
                uint minValue = EnergyConcurrentWebClients;
                if (LicenseManagerWindow.Instance.LicenseManagement.GetType().Name == "AdminLicenseManager")
                {
                  minValue = 0;
                }
                bool isInvalid = value < minValue;

                //Schiebe die Fehler in die zentrale Violations-List
                this.MaintainPropertyErrorList("EnergyConcurrentWebClientsRequest", LicenseManagerWindow.FindStringResource("ValtabexEnergyDefaultFeatureMeasruementPointsErrorText"), isInvalid);

                //Ändere und informiere...
                this.ChangeAndNotify(ref _EnergyConcurrentWebClientsRequest, value, () => EnergyConcurrentWebClientsRequest);
            }
        }

        /// <summary>
        /// Built once on first access with this feature as DataContext, and reused afterwards.
        /// </summary>
        public override UserControl DescriptiveUserControl
        {
            get
            {
                if (_DescriptivePanel == null)
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };
                return _DescriptivePanel;
            }
        }

        public override bool IsEditable
        {
            get { return true; }
        }

        /// <summary>
        /// Starts from Name and adds the requested value when one is pending, or else the licensed
        /// value formatted into a resource string. Example: a measurement-point request of 500
        /// appends its resource text followed by "500".
        /// </summary>
        public override string Summary
        {
            get
            {
                string summary = Name;

                if (EnergyMeasurementPointsRequest < UInt32.MaxValue)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexEnergyDefaultFeatureSummaryWithDpChanges") + EnergyMeasurementPointsRequest;
                else
                    summary += String.Format(LicenseManagerWindow.FindStringResource("ValtabexDefaultFeatureSummaryWithNoDpChanges"), EnergyMeasurementPoints);

                if (EnergyConcurrentWebClientsRequest > 0)
                    summary += LicenseManagerWindow.FindStringResource("ValtabexEnergyDefaultFeatureSummaryWithConcurrentWebClientChanges") + EnergyConcurrentWebClientsRequest;
                else
                    summary += String.Format(LicenseManagerWindow.FindStringResource("ValtabexDefaultFeatureSummaryWithNoConcurrentWebClientDpChanges"), EnergyConcurrentWebClients);

                return summary;
            }
        }
        #endregion

        #region Update Interface

        /// <summary>
        /// Adds both requests to the base element as decimal text, including the sentinels
        /// ("4294967295" and "0") when nothing is requested.
        /// </summary>
        public override XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement root = base.GetRequestXmlInformation(doc);
            root.SetAttribute(XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED, EnergyMeasurementPointsRequest.ToString());
            root.SetAttribute(XML_FRAGMENT_CONCURRENT_WEBCLIENTS_REQUESTED, EnergyConcurrentWebClientsRequest.ToString());
            return root;
        }
        /// <summary>
        /// Reads the requests only when the base call succeeds. Indexing updateData throws if there
        /// is no entry for this Id, and Parse throws on text that is not numeric or is out of
        /// range, for example a web-client value above 65535. The requests are set through their
        /// properties so validation and dirty tracking run.
        /// </summary>
        public override bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            bool retVal = base.UpdateAndAddToCart(updateData);
            if (retVal)
            {
                Dictionary<string, string> updateInfo = updateData[(uint)Id];
                if (updateInfo.ContainsKey(XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED))
                    EnergyMeasurementPointsRequest = UInt32.Parse(updateInfo[XML_FRAGMENT_MEASUREMENT_POINTS_REQUESTED]);
                if (updateInfo.ContainsKey(XML_FRAGMENT_CONCURRENT_WEBCLIENTS_REQUESTED))
                    EnergyConcurrentWebClientsRequest = UInt16.Parse(updateInfo[XML_FRAGMENT_CONCURRENT_WEBCLIENTS_REQUESTED]);
            }
            return retVal;
        }

        #endregion
    }
}
