/*
 * Describes a tool category by label, icon and sort position, and requires implementers to define
 * equality between categories.
 */
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors
{
	public interface IMimicCategoryDescriptor : IEquatable<IMimicCategoryDescriptor>
	{
		string Text { get; }

		Image Icon { get; }

		int SortIndex { get; }
	}
}
