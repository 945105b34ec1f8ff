/*
 * Ties a component to configuration nodes: Bind resolves nodes through a caller-supplied Guid
 * lookup, ReplaceId swaps one Guid for another, and drops arrive as DragDropArgs.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicConfigurationNodeComponent
	{
		IEnumerable<IConfigurationNode> ConfigurationNodes { get; set; }

		void Bind(Func<Guid, IConfigurationNode> findFunc);

		void PrepareForSerialization();

		void HandleDrop(DragDropArgs args);

		void ReplaceId(Guid oldId, Guid newId);
	}
}
