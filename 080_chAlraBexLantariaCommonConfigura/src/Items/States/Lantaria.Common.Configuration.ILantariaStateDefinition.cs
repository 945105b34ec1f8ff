using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  /// <summary>
  /// A state definition lists its possible values and names the initial one.
  /// </summary>
  public interface ILantariaStateDefinition : IEquatable<ILantariaStateDefinition>, IUniqueItem
  {
    Guid Id { get; set; }

    string Name { get; }

    string ShortName { get; }

    DataDomain DataDomain { get; }

    IEnumerable<ILantariaStateValue> StateValues { get; }

    ILantariaStateValue InitialStateValue { get;  }

    ILantariaStateValue GetStateValue(Guid id);

    /// <summary>
    /// Maps a state value to a float, while ILantariaStateValue.GetNumericValue returns a double.
    /// </summary>
    float GetStateNumericValue(ILantariaStateValue stateValue);
  }
}
