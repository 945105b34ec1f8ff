/*
 * A group of mimic components that is itself a component, with a settable live-data group. Members
 * change through AddMember and RemoveMember, AcceptComponent answers whether a component may join
 * and returns a message, and SetDefaultValues applies defaults to a component.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicGroup : IMimicComponent, INotifyPropertyChanged
	{

		ILiveDataGroup LiveDataGroup { get; set; }

		List<IMimicComponent> Members { get; set; }

		/// <summary>
		/// Keyed by Type, so at most one constraint is held per type key.
		/// </summary>
		Dictionary<System.Type, IMimicGroupConstraint> Constraints { get; set; }

		bool AcceptComponent(IMimicComponent component, out string message);

		void SetDefaultValues(IMimicComponent component);

		void AddMember(IMimicComponent component);

		void RemoveMember(IMimicComponent component);
	}
}
