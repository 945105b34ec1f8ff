/*
 * Carries the check states of configuration entities to handlers of a selection change, in one of
 * two shapes: keyed by entity instance, or grouped by data type and then by a string key in sorted
 * order. Each constructor fills at most one of the two dictionaries, so the property it leaves
 * unset returns null.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
  /// <summary>
  ///   Event argument class
  ///   supporting the ChangeEntitySelection event when the configuration selection has changed
  /// </summary>
  public class ConfigurationSelectionChangeEventArgs : EventArgs
  {
    #region properties

    /// <summary>
    ///   Gets entity selection sates.
    /// </summary>
    public Dictionary<IDataEntity, ItemCheckState> EntitySelectionStates
    {
      get { return m_entitySelectionStates; }
    }

    /// <summary>
    ///   Gets entity selection map.
    /// </summary>
    public Dictionary<DataType, SortedList<string, ItemCheckState>> EntitySelectionMap
    {
      get { return m_entitySelectionMap; }
    }

    #endregion

    #region construction / destruction

    public ConfigurationSelectionChangeEventArgs(
      Dictionary<IDataEntity, ItemCheckState> entitySelectionStates)
    {
      m_entitySelectionStates = entitySelectionStates;
    }

    public ConfigurationSelectionChangeEventArgs(
      Dictionary<DataType, SortedList<string, ItemCheckState>>
      sortedEntitySelectionMap)
    {
      // The caller's map is kept by reference, not copied, so later changes the sender makes to it
      // are seen by handlers.
      m_entitySelectionMap = sortedEntitySelectionMap;
    }

    public ConfigurationSelectionChangeEventArgs() { }

    #endregion

    #region data

    /// <summary>
    /// Only the reference is readonly; the sender or any handler can still add, remove or change
    /// entries.
    /// </summary>
    readonly Dictionary<IDataEntity, ItemCheckState> m_entitySelectionStates;
    readonly Dictionary<DataType, SortedList<string, ItemCheckState>> m_entitySelectionMap;

    #endregion
  }
}
