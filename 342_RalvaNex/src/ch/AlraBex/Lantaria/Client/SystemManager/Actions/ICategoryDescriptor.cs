using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public interface ICategoryDescriptor : IEquatable<ICategoryDescriptor>
	{
		string Identifier { get; }

		string Text { get; }

		Image Icon { get; }

		int SortIndex { get; }
	}
}
