/*
 * Describes one value of a state definition: id, name, owning definition and a numeric form as
 * double.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateValue : IEquatable<ILantariaStateValue>, ICustomDefinedObject
  {
    Guid Id { get; }

    string Name { get; }

    ILantariaStateDefinition Definition { get; }

    double GetNumericValue();
  }
}
