using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.ReportingFeature
{
	/// <summary>
	/// Legacy reporting feature; its panel binds to this instance.
	/// </summary>
	public class ReportingFeature : AbstractProductFeature
	{
		#region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportingFeature"/> class.
		/// </summary>
		public ReportingFeature()
		{			
		}

		#endregion Constructors 

		#region Properties (3) 

		/// <summary>
		/// Gets the id, see: AbstractProductFeature.Id for more details.
		/// </summary>
		/// <value>The id.</value>
		public override int Id { get { return 11002; } }

		/// <summary>
		/// Gets the (localized) name of the feature, see: AbstractProductFeature.Name for more details.
		/// </summary>
		/// <value>The name.</value>
		public override string Name
		{
			// Looked up on every read, so the name follows the current string resources.
			get
			{
				return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyReportingLegacy");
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
				// The panel is created once, on first access, and the same instance is returned
				// afterwards.
				if (_DescriptivePanel == null)
				{
					_DescriptivePanel = new ReportingFeatureDescriptivePanel() { DataContext = this };					
				}

				return _DescriptivePanel;
			}
		}

		#endregion Properties 

		#region Fields (1) 

		/// <summary>
		/// The descriptive panel
		/// </summary>
		private ReportingFeatureDescriptivePanel _DescriptivePanel;

		#endregion Fields 
	}
}
