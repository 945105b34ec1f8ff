/*
 * Exposes a design-time ModelItem, read-only, with property-change notification.
 */
using Microsoft.Windows.Design.Model;
using System.ComponentModel;

namespace DevExpress.Xpf.Design {
	public interface IAdornedElementProvider : INotifyPropertyChanged {
		ModelItem AdornedElement { get; }
	}
}
