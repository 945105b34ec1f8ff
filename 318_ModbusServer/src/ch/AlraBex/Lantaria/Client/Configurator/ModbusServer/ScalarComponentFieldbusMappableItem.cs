/*
 * Wraps an IScalarComponent so it can be offered as a fieldbus mappable item, taking its name and
 * type text from the component. Equality and hashing use only the wrapped component, so two
 * wrappers of the same component count as equal.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
	/// <summary>
	///     Represents a scalar component that can be mapped to a fieldbus.
	/// </summary>
	public class ScalarComponentFieldbusMappableItem : IScalarIFieldbusMappableItem
	{
		public IScalarComponent ScalarComponent { get; }
		public string TypeDescription => ScalarComponent.DataEntity.Type.ToString();
		public string Name => ScalarComponent.Name;

		public ScalarComponentFieldbusMappableItem(IScalarComponent scalarComponent)
		{
			ScalarComponent = scalarComponent;
		}

		#region IEquatable Members

		public bool Equals(ScalarComponentFieldbusMappableItem other)
		{
			// The static object.Equals treats two null components as equal and a null on one side
			// as unequal.
			return other != null && Equals(ScalarComponent, other.ScalarComponent);
		}

		public bool Equals(IFieldbusMappableItem other)
		{
			// Items of any other IFieldbusMappableItem type are never equal to this one.
			return Equals(other as ScalarComponentFieldbusMappableItem);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ScalarComponentFieldbusMappableItem);
		}

		public override int GetHashCode()
		{
			// Matches Equals, so equal wrappers land in the same hash bucket.
			return ScalarComponent.GetHashCode();
		}

		#endregion
	}
}
