/*
 * Observable cart of features that keeps each feature's IsInCart flag matching its membership on
 * add, delete and clear.
 */
namespace QuataVia.Client
{
	using System.Collections.ObjectModel;

	using QuataVia.Client.Dongle;

	public class FeatureCollection : ObservableCollection<AbstractProductFeature>
	{
		public void AddProductFeature(AbstractProductFeature feature)
		{
			// Adding a feature that is already present does nothing, so IsInCart is set only on a
			// new add.
			if (!Contains(feature))
			{
				Add(feature);
				feature.IsInCart = true;
			}
		}

		public void DeleteFromCart(AbstractProductFeature feature)
		{
			if (this.Contains(feature))
			{
				for (int i = 0; i < Count; i++)
				{
					if (this[i] == feature)
					{
						this[i].IsInCart = false;
						Remove(feature);
						return;
					}
				}
			}
		}

		public void ClearCart()
		{
			// The flags are reset before Clear removes the items.
			foreach (var Feature in this)
			{
				Feature.IsInCart = false;
			}

			Clear();
		}
	}
}
