/*
 * Adds a settable Inverted flag to a logical function gate.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
  public interface IInvertibleLogicalFunctionGate : ILogicalFunctionGate
  {
    Boolean Inverted { get; set; }
  }
}
