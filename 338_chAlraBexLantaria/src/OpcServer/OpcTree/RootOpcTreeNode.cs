/*
 * Acts as the parentless, identifier-less top of the tag tree. Every measurement-related member
 * returns null. It coordinates conflict detection across its children and also supplies a string
 * comparer that treats two tag names as equal when one is a dot-separated prefix of the other.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

public class RootOpcTreeNode : OpcTreeNode, IEqualityComparer<string>
{
    public override string Identifier => null;

    public override bool IsMeasurement => false;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override PhysicalQuantity PhysicalQuantity => null!;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override Unit Unit => null!;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override Rectifier Rectifier => null!;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override Rectifier PreferredRectifier => null!;

    public RootOpcTreeNode() : base(null, null, null, null)
    {
    }

    /// <summary>
    /// The passes must run in this order. The first pass lets every subtree record its measurement
    /// paths into one shared map. The second pass only starts once that map is complete, so each
    /// child sees paths from all of its siblings.
    /// </summary>
    public void UpdateConflictingPath()
    {
        var conflictingPaths = new Dictionary<string, List<OpcTreeNode>>();
        foreach (var child in Children)
        {
            child.FindAllMeasurementPaths(conflictingPaths);
        }

        foreach (var child in Children)
        {
            child.UpdateConflictingNodes(conflictingPaths, this);
        }
    }

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override object GetValue(ILantariaDataItem dataItem) => null!;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override object GetInitialValue() => null!;

    // ReSharper disable once NullableWarningSuppressionIsUsed
    public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem) => null!;

    /// <summary>
    /// Identical strings, including two nulls, are equal. Different strings of the same length are
    /// never equal. Otherwise the longer name is checked against the shorter. For example, "A.B"
    /// and "A.B.C" are equal, while "A.B" and "A.BC" are not. A single null argument reaches
    /// .Length and throws NullReferenceException.
    /// </summary>
    bool IEqualityComparer<string>.Equals(string? fullTagNameA, string? fullTagNameB)
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        if (fullTagNameA == fullTagNameB) return true;
        // ReSharper disable once AssignNullToNotNullAttribute
        if (fullTagNameA.Length == fullTagNameB.Length) return false;

        // ReSharper disable once AssignNullToNotNullAttribute
        if (fullTagNameA.Length > fullTagNameB.Length) return CompareNamesWithDifferentLength(fullTagNameA, fullTagNameB);
        return CompareNamesWithDifferentLength(fullTagNameB, fullTagNameA);
    }

    /// <summary>
    /// Every string gets the same hash, so hash-based collections must call Equals for each pair.
    /// Prefix equality cannot give related names like "A.B" and "A.B.C" different hashes.
    /// </summary>
    int IEqualityComparer<string>.GetHashCode(string obj)
    {
        return 0;
    }

    /// <summary>
    /// Expects fullTagNameA to be strictly longer, so indexing at fullTagNameB.Length stays in
    /// range. The match needs the exact prefix followed by a '.' separator.
    /// </summary>
    private bool CompareNamesWithDifferentLength(string fullTagNameA, string fullTagNameB)
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        if (fullTagNameA.Substring(0, fullTagNameB.Length) == fullTagNameB && fullTagNameA[fullTagNameB.Length] == '.') return true;
        return false;
    }
}
