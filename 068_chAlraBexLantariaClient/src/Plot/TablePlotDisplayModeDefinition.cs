/*
 * Describes the table plot display modes as immutable pairs of a fixed GUID and a localized name.
 * Three shared instances cover the known modes. Equality and hashing use only the GUID, and
 * GetDefinition turns a GUID back into the matching shared instance.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public class TablePlotDisplayModeDefinition : IEquatable<TablePlotDisplayModeDefinition>
	{
		public Guid DefinitionId { get; }

		public String Name { get; }

		public TablePlotDisplayModeDefinition(Guid definitionId, String name)
		{
			DefinitionId = definitionId;
			Name = name;
		}

		/// <summary>
		/// Each predefined instance has its own hard-coded GUID, which GetDefinition compares
		/// against. Changing one means an id taken from the old value no longer resolves.
		/// </summary>
		public static TablePlotDisplayModeDefinition Auto { get; } = new TablePlotDisplayModeDefinition(
				new Guid("71318db5-83a1-4301-8c48-2ccf8a1f397a"),
				Resources.TablePlotDisplayModeDefinition_Auto);

		public static TablePlotDisplayModeDefinition MeasurementsAsColumn { get; } = new TablePlotDisplayModeDefinition(
				new Guid("3a4e2cc9-24b3-4e54-8266-411203daf0e5"),
				Resources.TablePlotDisplayModeDefinition_MeasurementAsColumn);

		public static TablePlotDisplayModeDefinition MeasurementsAsRow { get; } = new TablePlotDisplayModeDefinition(
				new Guid("d576e3c5-9146-4026-95d4-6a730cd05ff3"),
				Resources.TablePlotDisplayModeDefinition_MeasurementAsRow);

		public override String ToString()
		{
			return Name;
		}

		#region IEquatable<TablePlotDisplayModeDefinition> Members

		/// <summary>
		/// Names are ignored here: an instance built with Auto's DefinitionId and any other name
		/// equals Auto.
		/// </summary>
		public Boolean Equals(TablePlotDisplayModeDefinition other)
		{
			if (other == null)
			{
				return false;
			}
			if (!ReferenceEquals(this, other))
			{
				return DefinitionId.Equals(other.DefinitionId);
			}
			return true;
		}

		public override Boolean Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// The object overload also requires the exact same runtime type before it compares
			// ids.
			return obj.GetType() == GetType() && Equals((TablePlotDisplayModeDefinition)obj);
		}

		public override int GetHashCode()
		{
			// Hashes only the GUID, consistent with Equals ignoring Name.
			return DefinitionId.GetHashCode();
		}

		public static TablePlotDisplayModeDefinition GetDefinition(Guid definitionId)
		{
			if (definitionId.Equals(Auto.DefinitionId))
			{
				return Auto;
			}
			if (definitionId.Equals(MeasurementsAsColumn.DefinitionId))
			{
				return MeasurementsAsColumn;
			}
			if (definitionId.Equals(MeasurementsAsRow.DefinitionId))
			{
				return MeasurementsAsRow;
			}

			// Reached by any GUID other than the three predefined ids.
			throw new NotSupportedException("Unknown definition id");
		}

		#endregion
	}
}
