/*
 * Holds the jumpers behind one input/output identifier and the jumper combinations allowed for it,
 * both checked on construction, and turns the combinations that fit a given bus into connections.
 * Matrix is set by the owning JumperMatrix and must be set before GetPossibleConnections is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class JumperGroup
{
    public InputOutputIdentifier InputOutputIdentifier { get; set; }

    public IEnumerable<Jumper> Jumpers { get; set; }

    public JumperMatrix Matrix { get; set; }

    private readonly IList<IList<JumperConfiguration>> _possibleJumperCombinations;

    public JumperGroup(InputOutputIdentifier inputOutputIdentifier, IEnumerable<Jumper> jumpers,
        IList<IList<JumperConfiguration>> possibleJumperCombinations)
    {
        // Duplicates are found with the jumpers' own equality.
        if (jumpers.Distinct().Count() != jumpers.Count())
        {
            throw new ArgumentOutOfRangeException(nameof(jumpers), "Jumpers must be distinct.");
        }

        // A configuration naming a jumper outside this group rejects the whole set.
        if (possibleJumperCombinations.Any(jcl => jcl.Any(jc => !jumpers.Contains(jc.Jumper))))
        {
            throw new ArgumentOutOfRangeException(nameof(possibleJumperCombinations),
                "Combinations must only use jumpers of the group.");
        }

        _possibleJumperCombinations = possibleJumperCombinations;
        InputOutputIdentifier = inputOutputIdentifier;
        Jumpers = jumpers;
    }

    public override string ToString()
    {
        return $"Id: {InputOutputIdentifier.Id}, Jumpers: {Jumpers.Count()}, Combinations: {_possibleJumperCombinations.Count()}";
    }

    public IEnumerable<Connection> GetPossibleConnections(SystemBusDescriptor systemBusDescriptor)
    {
        // A combination is kept only if all its configurations target the bus's type; an empty
        // combination passes All and is kept.
        return _possibleJumperCombinations
            .Where(pc => pc.All(jc => jc.BusType == systemBusDescriptor.BusType))
            .Select(jc => new Connection(
                Matrix.ConnectionType,
                systemBusDescriptor,
                jc)).ToList();
    }
}
