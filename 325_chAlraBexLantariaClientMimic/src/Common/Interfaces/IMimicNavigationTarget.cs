/*
 * Cloneable navigation target reporting its target type and a display label through GetLabel.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicNavigationTarget : ICloneable
	{
		MimicNavigationTargetType TargetType { get; }

		string GetLabel();
	}
}
