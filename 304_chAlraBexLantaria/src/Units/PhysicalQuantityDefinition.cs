/*
 * Describes a physical quantity bound to one unit group, with a default unit and a list of
 * preferred units. Construction registers the new quantity with its group and with UnitManager
 * before reading the group, so those registration calls must leave UnitsGroup set. The
 * constructors that take string ids parse the id as a Guid and look up the group through
 * UnitManager.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Units
{
  /// <summary>
  /// This class describes the PhysicalQuantity
  /// </summary>
  [Serializable]
  public class PhysicalQuantityDefinition
  {
    public const string RESOURCE_KEY = "PhysicalQuantity";
    private readonly Guid m_quantityId;
    private readonly String m_systemName;
    private readonly bool m_isAbsolute;

    private UnitsGroupDefinition m_unitsGroup;
    private UnitDefinition m_defaultUnit;

    private readonly List<UnitDefinition> m_preferredUnits;

    internal Guid Id
    {
      get { return m_quantityId; }
    }

    internal string SystemName
    {
      get { return m_systemName; }
    }

    public bool IsAbsolute
    {
      get
      {
        return m_isAbsolute;
      }
    }

    public UnitsGroupDefinition UnitsGroup
    {
      get
      {
        return m_unitsGroup;
      }
      internal set
      {
        // Write-once: the first assignment sticks, and any later one throws
        // InvalidOperationException, even when it passes the same group.
        if (m_unitsGroup == null)
        {
          m_unitsGroup = value;
          return;
        }
        throw new InvalidOperationException("Can not reassign units group to '" + m_systemName + "' quantity");
      }
    }

    public bool IsPreferred { get; set; }

    public UnitDefinition DefaultUnit
    {
      get
      {
        return m_defaultUnit;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }
        // Only a unit whose group Id matches this quantity's group is accepted; any other unit
        // throws ArgumentException.
        if (value.UnitsGroup.Id.Equals(m_unitsGroup.Id))
        {
          m_defaultUnit = value;
        }
        else
        {
          throw new ArgumentException("Default unit must belong to the same units group as the physical quantity");
        }
      }
    }

    public List<UnitDefinition> PreferredUnits
    {
      get
      {
        // Returns the live list, so changes made by callers edit this quantity's preferences
        // directly.
        return m_preferredUnits;
      }
    }

    /// <summary>
    /// Defaults isAbsolute to true.
    /// </summary>
    internal PhysicalQuantityDefinition(string quantityId, String systemName, UnitsGroup group)
      : this(quantityId, systemName, group, true)
    {
    }

    /// <summary>
    /// new Guid throws FormatException when quantityId is not a valid Guid string.
    /// </summary>
    internal PhysicalQuantityDefinition(string quantityId, String systemName, UnitsGroup group, bool isAbsolute)
      : this(new Guid(quantityId), systemName, UnitManager.GetUnitsGroup(group.Id), isAbsolute)
    {
    }

    internal PhysicalQuantityDefinition(Guid quantityId, String systemName, UnitsGroupDefinition group, bool isAbsolute)
    {
      m_quantityId = quantityId;
      m_systemName = systemName;
      m_isAbsolute = isAbsolute;

      // m_unitsGroup is assigned only through the UnitsGroup setter, so one of these two calls
      // must set it; otherwise the reads of m_unitsGroup below fail on null.
      group.AddPhysicalQuantity(this);
      UnitManager.AddPhysicalQuantity(this);

      IsPreferred = true;

      m_defaultUnit = m_unitsGroup.ReferenceUnit;
      // The preferred list starts as a copy of the group's units as they are at this moment, and
      // the group's reference unit becomes the default unit.
      m_preferredUnits = new List<UnitDefinition>(m_unitsGroup.Units);
    }
  }
}
