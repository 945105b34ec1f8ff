/*
 * Creates logical function gates from their element names, using a table of constructor delegates
 * that the static constructor fills once. Each GetGate call invokes the delegate and so returns a
 * new gate. The keys for the Or, Output and vote gates match the element names in their
 * persistence definitions, with XOutOfYGate mapping to the vote gate.
 */
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Factory
{
    public class LogicalFunctionGateFactory
    {
        private static readonly Dictionary<string, Func<LogicalFunctionGate>> _gates;

        static LogicalFunctionGateFactory()
        {
            LogicalFunctionGateFactory._gates = new Dictionary<string, Func<LogicalFunctionGate>>();
            LogicalFunctionGateFactory._gates.Add("XOutOfYGate", () => new LogicalFunctionVoteGate());
            LogicalFunctionGateFactory._gates.Add("AndGate", () => new LogicalFunctionAndGate());
            LogicalFunctionGateFactory._gates.Add("OrGate", () => new LogicalFunctionOrGate());
            LogicalFunctionGateFactory._gates.Add("InputGate", () => new LogicalFunctionInputGate());
            LogicalFunctionGateFactory._gates.Add("OutputGate", () => new LogicalFunctionOutputGate());
            LogicalFunctionGateFactory._gates.Add("NotGate", () => new LogicalFunctionNotGate());
        }

        public static LogicalFunctionGate GetGate(string name)
        {
            // Lookup uses the default string comparer, so it is case-sensitive. An unknown name
            // throws NotSupportedException, and a null name makes ContainsKey throw
            // ArgumentNullException.
            if (!LogicalFunctionGateFactory._gates.ContainsKey(name))
                throw new NotSupportedException("This kind of logical function gate doesn't exist");
            return LogicalFunctionGateFactory._gates[name].Invoke();
        }
    }
}
