/*
 * Product 20 with a localized name, one default feature and an empty list of further features; the
 * constructor sets the default feature's HostingProduct back to this product.
 */
namespace QuataVia.Client.Dongle.Product.KnxOpcServer
{
	using QuataVia.Client.Dongle.Product.KnxOpcServer.Features;

	internal class KnxOpcServerProduct : AbstractProduct
	{
		private AbstractProductFeature _DefaultFeature;
		/// <summary>
		/// Starts as an empty array rather than null, so the ProductFeatures getter never returns
		/// null.
		/// </summary>
		private AbstractProductFeature[] _ProductFeatures = new AbstractProductFeature[0];

		public KnxOpcServerProduct()
			: base()
		{
			_DefaultFeature = new DefaultFeature() { HostingProduct = this };
		}

		public override int Id { get { return 20; } }

		public override string Name
		{
			get { return LicenseManagerWindow.FindStringResource("ProductNameKnxOpcServer"); }
		}

		public override AbstractProductFeature DefaultFeature
		{
			get { return _DefaultFeature; }
		}

		public override AbstractProductFeature[] ProductFeatures
		{
			get { return _ProductFeatures; }
		}
	}
}
