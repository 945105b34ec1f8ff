/*
 * Holds the registered creators of event row parsers, keyed by content identifier, for the events
 * importer to look up.
 */
using ch.AlraBex.Lantaria.DataRepository;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  internal static class EventsCsvTransferablePackageRowParserFactory
  {
    /// <summary>
    /// Registering the same identifier twice throws from Dictionary.Add.
    /// </summary>
    public static void RegisterCsvPackageImporter(DataRepositoryContentIdentifier identifier, Func<IEventsCsvTransferablePackageRowParser> parserCreator) =>
      m_identifiers.Add(identifier, parserCreator);

    /// <summary>
    /// An unknown identifier yields false and null; a known one invokes its creator anew on each
    /// call.
    /// </summary>
    public static Boolean TryCreateRowParser(DataRepositoryContentIdentifier identifier, out IEventsCsvTransferablePackageRowParser rowParser)
    {
      if (m_identifiers.TryGetValue(identifier, out var fn))
      {
        rowParser = fn.Invoke();
        return true;
      }

      rowParser = null;
      return false;
    }

    private static readonly Dictionary<DataRepositoryContentIdentifier, Func<IEventsCsvTransferablePackageRowParser>> m_identifiers = [];
  }
}
