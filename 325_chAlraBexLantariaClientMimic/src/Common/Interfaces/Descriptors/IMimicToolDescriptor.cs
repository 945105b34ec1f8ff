/*
 * Describes a toolbox entry by label, icon, sort position, owning category and visibility;
 * GetComponentType returns the component Type the entry stands for, and implementers must define
 * equality between entries.
 */
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors
{
	public interface IMimicToolDescriptor : IEquatable<IMimicToolDescriptor>
	{
		string Text { get; }

		Image Icon { get; }

		int SortIndex { get; }

		IMimicCategoryDescriptor Category { get; }

		bool IsVisible { get;  }

		Type GetComponentType();
	}
}
