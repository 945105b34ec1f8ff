/*
 * Keeps a process-wide registry that groups pairs of a data type and its identifier by package.
 * Registration checks its arguments, creates a package's list the first time that package is seen,
 * and rejects an identifier already present in that package. Enumeration flattens all the lists
 * into one sequence of pairs.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataManagement;

public static class DataTypeIdentifierProvider
{
    private static readonly Dictionary<PackageIdentifier, List<Tuple<DataType, DataTypeIdentifier>>> m_identifiers = new();

    public static IEnumerable<Tuple<DataType, DataTypeIdentifier>> GetDataTypeIdentifiers()
    {
        foreach (var keyValuePair in m_identifiers)
        {
            foreach (var pair in keyValuePair.Value)
            {
                yield return pair;
            }
        }
    }

    public static void RegisterDataTypeIdentifier(DataTypeIdentifier identifier, DataType dataType, PackageIdentifier package)
    {
        if (identifier == null) throw new ArgumentNullException(nameof(identifier));
        if (dataType == null) throw new ArgumentNullException(nameof(dataType));
        if (package is null) throw new ArgumentNullException(nameof(package));

        if (!m_identifiers.ContainsKey(package))
        {
            m_identifiers.Add(package, new List<Tuple<DataType, DataTypeIdentifier>>());
        }

        // The duplicate check is per package and compares DataTypeIdentifier instances by
        // reference, because that class defines no equality of its own, so the same identifier can
        // be registered under two packages.
        if (m_identifiers[package].Select(x => x.Item2).Contains(identifier))
        {
            throw new ArgumentException(string.Format(Properties.Resources.CopyJobIdentifierAlreadyAdded, identifier.Name));
        }

        m_identifiers[package].Add(new Tuple<DataType, DataTypeIdentifier>(dataType, identifier));
    }
}
