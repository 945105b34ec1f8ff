using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public abstract partial class Vm600Card
	{
		protected void HandleSlotEventsSubscriptions(ISlotCollection previousCollection, ISlotCollection newCollection)
		{
			if (previousCollection != null)
			{
				previousCollection.ActiveElementsChanged -= OnSlotCollectionActiveElementsChanged;
			}
			if (newCollection != null)
			{
				newCollection.ActiveElementsChanged += OnSlotCollectionActiveElementsChanged;
			}
		}

		private void OnSlotCollectionActiveElementsChanged(ISlotCollection sender, SlotCollectionActiveElementsChangedEventArgs args)
		{
			RaiseCardElementChanged();
		}
	}
}
