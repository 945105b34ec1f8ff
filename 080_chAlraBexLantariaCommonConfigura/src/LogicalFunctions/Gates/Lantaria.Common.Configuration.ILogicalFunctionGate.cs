/*
 * Describes a logical function gate by shape name and settable HashSets of input and output
 * connectors, which hold each equal connector once.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
  public interface ILogicalFunctionGate : IIdentifiableDefinedObject
  {
    String ShapeName { get; }

    HashSet<LogicalFunctionConnector> InputConnectors { get; set; }

    HashSet<LogicalFunctionConnector> OutputConnectors { get; set; }
  }
}
