/*
 * Assembles the energy product with Id 11. It exposes the base feature separately from a fixed
 * array of six extension modules, and each of them has this product set as its host.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Energy {
	/// <summary>
	/// The product class for B-CON Energy
	/// </summary>
	class ValtabexEnergyProduct : AbstractProduct {

		public ValtabexEnergyProduct() {

			// The base feature is kept outside ProductFeatures, so code that walks the array does
			// not see it.
			this._DefaultFeature = new Features.DefaultFeature.DefaultFeature {
				HostingProduct = this
			};

			this._ProductFeatures = new AbstractProductFeature[] {
				new Features.ReportingFeature.ReportingFeature() { HostingProduct = this },
				new Features.MeasurementPointConfigurationFeature.MeasurementPointConfigurationFeature() { HostingProduct = this },
				new Features.AlarmingFeature.AlarmingFeature() { HostingProduct = this },
				new Features.ManualDataLoggingFeature.ManualDataLoggingFeature() { HostingProduct = this },
				new Features.DataImportFeature.DataImportFeature() { HostingProduct = this },
				new Features.WeatherDataServiceFeature.WeatherDataServiceFeature() { HostingProduct = this }
			};
		}

		public override int Id {
			get { return 11; }
		}

		public override string Name {
			get { return "B-CON Energy"; }
		}

		private Features.DefaultFeature.DefaultFeature _DefaultFeature;
		public override AbstractProductFeature DefaultFeature {
			get {
				return (_DefaultFeature);
			}
		}

		private AbstractProductFeature[] _ProductFeatures;
		public override AbstractProductFeature[] ProductFeatures {
			get {
				// Returns the array built in the constructor itself, not a copy.
				return (this._ProductFeatures);
			}
		}
	}
}
