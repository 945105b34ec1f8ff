using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
  /// <summary>Event argument class supporting the ChangeEntityTypeSelection event when the data entity type selection has changed.</summary>
  public class DataEntityTypeSelectionChangeEventArgs : EventArgs
  {
    #region properties

    /// <summary>Gets the data entity change mode.</summary>
    /// <value>The change mode.</value>
    public DataEntityTypeChangeMode ChangeMode
    {
      get { return m_changeMode; }
    }

    /// <summary>Gets a value indicating whether to change all.</summary>
    /// <value><c>true</c> if change all; otherwise, <c>false</c>.</value>
    public bool ChangeAll
    {
      get { return m_changeAll; }
    }

    /// <summary>Gets the entity type selection.</summary>
    /// <value>The type selection.</value>
    public Dictionary<KeyValuePair<Type, string>, bool> EntityTypeSelection
    {
      // Keys pair an entity type with a string; the bool value is that pair's new selection state.
      // The dictionary is the caller's instance, not a copy, and may be null if null was passed.
      get { return m_entityTypeSelection; }
    }

    #endregion

    #region construction / destruction

    /// <summary>Initializes a new instance of the
    ///   <see cref="DataEntityTypeSelectionChangeEventArgs"/> class.</summary>
    /// <param name="changeMode">The change mode.</param>
    /// <param name="changeAll">if set to <c>true</c> [change all].</param>
    /// <param name="typeSelection">The type selection.</param>
    public DataEntityTypeSelectionChangeEventArgs(
      DataEntityTypeChangeMode changeMode,
      bool changeAll,
      Dictionary<KeyValuePair<Type, string>, bool> typeSelection)
    {
      m_changeMode = changeMode;
      m_changeAll = changeAll;
      m_entityTypeSelection = typeSelection;
    }

    /// <summary>Initializes a new instance of the
    ///   <see cref="DataEntityTypeSelectionChangeEventArgs"/> class.</summary>
    /// <param name="changeMode">The change mode.</param>
    /// <param name="typeSelection">The type selection.</param>
    public DataEntityTypeSelectionChangeEventArgs(
      DataEntityTypeChangeMode changeMode,
      Dictionary<KeyValuePair<Type, string>, bool> typeSelection)
      : this(changeMode, false, typeSelection) { }

    #endregion

    #region data

    /// <summary>
    /// This initializer is always overwritten by both constructors, which assign the caller's
    /// change mode.
    /// </summary>
    private readonly DataEntityTypeChangeMode m_changeMode = DataEntityTypeChangeMode.Unchanged;

    private readonly bool m_changeAll;
    private readonly Dictionary<KeyValuePair<Type, string>, bool> m_entityTypeSelection;

    #endregion
  }
}
