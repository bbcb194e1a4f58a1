using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.WeatherDataServiceFeature
{
    /// <summary>
    /// Legacy weather data service feature; its descriptive panel binds to this instance.
    /// </summary>
    public class WeatherDataServiceFeature : AbstractProductFeature
    {
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="WeatherDataServiceFeature"/> class.
        /// </summary>
        public WeatherDataServiceFeature()
        {
        }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        /// Gets the id, see: AbstractProductFeature.Id for more details.
        /// </summary>
        /// <value>The id.</value>
        public override int Id { get { return 11007; } }

        /// <summary>
        /// Gets the (localized) name of the feature, see: AbstractProductFeature.Name for more details.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            // Looked up on every read, so the name follows the current string resources.
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyWeatherDataServiceLegacy");
            }
        }

        /// <summary>
        /// Gets the user control for showing a more detailed information for this feature, see AbstractProductFeature.DescriptiveUserControl for more details.
        /// </summary>
        /// <value>The descriptive user control.</value>
        public override UserControl DescriptiveUserControl
        {
            get
            {
                // Built lazily on first access and then reused. DataContext is this feature, so
                // the panel's bindings read the feature's own properties.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new WeatherDataServiceDescriptivePanel() { DataContext = this };
                }

                return _DescriptivePanel;
            }
        }

        #endregion Properties 

        #region Fields (1) 

        /// <summary>
        /// The descriptive panel
        /// </summary>
        private WeatherDataServiceDescriptivePanel _DescriptivePanel;

        #endregion Fields
    }
}
