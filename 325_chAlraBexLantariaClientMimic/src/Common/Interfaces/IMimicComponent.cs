/*
 * Base contract for mimic components: a settable id, a name, type-descriptor access, navigation
 * targets and group memberships, with property and designer change events, SetValue writing
 * through a PropertyDescriptor, and Serializing/Deserialized hooks around persistence.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicComponent : INotifyPropertyChanged
	{
		event ComponentChangedEventHandler ComponentChangedByDesigner;

		long Id { get; set; }

		string ComponentName { get; }

		ICustomTypeDescriptor CustomTypeDescriptor { get; }

		List<IMimicNavigationTarget> NavigationTargets { get; set; }

		List<IMimicGroup> Groups { get; set; }
		void SetValue(PropertyDescriptor descriptor, object value);

		void Deserialized();

		void Serializing();
	}
}
