using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Collections.EventArgs
{
	public class ItemPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		public object Item { get; }

		public ItemPropertyChangedEventArgs(object item, string propertyName)
			: base(propertyName)
		{
			Item = item;
		}
	}
}
