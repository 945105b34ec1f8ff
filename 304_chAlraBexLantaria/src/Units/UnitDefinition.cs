/*
 * Describes one unit of measurement as a linear mapping onto its group's reference unit: reference
 * = value × Ratio + Offset. Construction registers the unit with its group and with UnitManager.
 * The constructor that takes no ratio creates a reference unit with ratio 1 and offset 0, which
 * also becomes the group's reference unit. The conversion methods apply this mapping or its
 * inverse, and leave out Offset when isAbsolute is false.
 */
namespace ch.AlraBex.Lantaria.Units;

using System;

/// <summary>
/// Defines a Unit of Measurement
/// </summary>
[Serializable]
public class UnitDefinition
{
	#region Fields
	/// <summary>
	/// Assigned at most once through the UnitsGroup setter; a second assignment throws.
	/// </summary>
	private UnitsGroupDefinition _unitsGroup;
	private readonly bool _isReferenceUnit;
	#endregion

	#region Properties

	internal Guid Id { get; }

	internal string SystemName { get; }

	internal double Ratio { get; set; }

	internal double Offset { get; set; }

	public UnitDefinition ReferenceUnit
	{
		get
		{
			return _unitsGroup.ReferenceUnit;
		}
	}

	/// <summary>
	/// True only when Offset is exactly zero, so values scale proportionally. For example, with
	/// Ratio 2, 5 maps to 10 and 0 still maps to 0.
	/// </summary>
	public bool CanConvertForCalculation => Offset.Equals(0);

	internal UnitsFamily UnitsFamily { get; }

	public UnitsGroupDefinition UnitsGroup
	{
		get
		{
			return _unitsGroup;
		}

		internal set
		{
			if (_unitsGroup == null)
			{
				_unitsGroup = value;
			}
			else
			{
				throw new InvalidOperationException("Group cannot be defined twice, UnitDefinition '" + this.SystemName + "'");
			}
		}
	}
	#endregion

	#region CTOR
	/// <summary>
	/// The group is resolved by id through UnitManager's dictionary indexer, so it must already be
	/// registered, otherwise a KeyNotFoundException is thrown. An unparsable unitId makes new Guid
	/// throw a FormatException.
	/// </summary>
	internal UnitDefinition(string unitId, string systemName, UnitsGroup group, UnitsFamily unitsFamily)
		: this(new Guid(unitId), systemName, UnitManager.GetUnitsGroup(group.Id), 1.0, 0.0, true, unitsFamily)
	{ }
	internal UnitDefinition(string unitId, string systemName, UnitsGroup group, double ratio, double offset, UnitsFamily unitsFamily)
		: this(new Guid(unitId), systemName, UnitManager.GetUnitsGroup(group.Id), ratio, offset, false, unitsFamily)
	{ }
	internal UnitDefinition(Guid unitId, string systemName, UnitsGroupDefinition group, double ratio, double offset, bool isReferenceUnit, UnitsFamily unitsFamily)
	{
		Id = unitId;
		SystemName = systemName;
		Ratio = ratio;
		Offset = offset;
		_isReferenceUnit = isReferenceUnit;
		UnitsFamily = unitsFamily;

		// The reference-unit branch below reads _unitsGroup, which this constructor never assigns
		// itself, so it depends on this registration having set it.
		group.AddUnit(this);
		if (_isReferenceUnit)
		{
			_unitsGroup.ReferenceUnit = this;
		}

		// If an identical unit with the same Id or SystemName already exists, this instance is not
		// stored. One with a different Ratio or Offset makes the call throw.
		UnitManager.AddUnit(this);
	}
	#endregion

	#region Conversions Methods
	/// <summary>
	/// With Ratio 2 and Offset 10, an absolute 3 becomes 3 × 2 + 10 = 16, while a relative 3
	/// becomes 6. The arithmetic is done in double and then cast to float.
	/// </summary>
	public float ConvertToReference(float value, bool isAbsolute = true)
	{
		if (_isReferenceUnit)
		{
			return value;
		}

		if (isAbsolute)
		{
			return (float)((value * Ratio) + Offset);
		}
		else
		{
			return (float)(value * Ratio);
		}
	}

	/// <summary>
	/// A new array is returned even for a reference unit, so the caller's input is never aliased. A
	/// null values argument throws.
	/// </summary>
	public float[] ConvertToReference(float[] values, bool isAbsolute = true)
	{
		float[] results = new float[values.Length];

		if (_isReferenceUnit)
		{
			Array.Copy(values, results, values.Length);
		}
		else
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (isAbsolute)
				{
					results[i] = (float)((values[i] * Ratio) + Offset);
				}
				else
				{
					results[i] = (float)(values[i] * Ratio);
				}
			}
		}

		return results;
	}

	/// <summary>
	/// Inverts the forward mapping: with Ratio 2 and Offset 10, (16 − 10) / 2 = 3. A zero Ratio
	/// yields infinity or NaN rather than an exception.
	/// </summary>
	public float ConvertFromReference(float value, bool isAbsolute = true)
	{
		if (_isReferenceUnit)
		{
			return value;
		}

		if (isAbsolute)
		{
			return (float)((value - Offset) / Ratio);
		}
		else
		{
			return (float)(value / Ratio);
		}
	}

	public float[] ConvertFromReference(float[] values, bool isAbsolute = true)
	{
		float[] results = new float[values.Length];

		if (_isReferenceUnit)
		{
			Array.Copy(values, results, values.Length);
		}
		else
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (isAbsolute)
				{
					results[i] = (float)((values[i] - Offset) / Ratio);
				}
				else
				{
					results[i] = (float)(values[i] / Ratio);
				}
			}
		}

		return results;
	}
	#endregion


}
