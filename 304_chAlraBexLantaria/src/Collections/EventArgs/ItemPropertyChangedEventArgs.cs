using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Collections.EventArgs
{
	public class ItemPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		public ItemPropertyChangedEventArgs(object item, string propertyName)
			: base(propertyName)
		{
			Item = item;
		}

		public object Item { get; }
	}
}
