/*
 * Maps each content identifier to a creator of a data row parser. Callers register a creator once,
 * and each later lookup returns whatever that creator produces.
 */
using ch.AlraBex.Lantaria.DataRepository;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  public static class DataCsvTransferablePackageImporterFactory
  {
    #region Public Properties
    #endregion

    #region Public Methods

    /// <summary>
    /// Dictionary.Add throws ArgumentException when the same identifier is registered twice.
    /// </summary>
    public static void RegisterCsvPackageImporter(DataRepositoryContentIdentifier identifier, Func<IDataCsvTransferablePackageRowParser> parserCreator) =>
      m_identifiers.Add(identifier, parserCreator);

    /// <summary>
    /// Returns false with a null parser for an unregistered identifier; otherwise it invokes the
    /// stored creator again on every call.
    /// </summary>
    public static bool TryCreateRowParser(DataRepositoryContentIdentifier identifier, out IDataCsvTransferablePackageRowParser rowParser)
    {
      if (m_identifiers.TryGetValue(identifier, out var fn))
      {
        rowParser = fn.Invoke();
        return true;
      }

      rowParser = null;
      return false;
    }

    #endregion

    #region Private Methods
    #endregion

    #region Public Fields
    #endregion

    #region Protected Fields
    #endregion

    #region Private Fields
    #endregion

    private static readonly Dictionary<DataRepositoryContentIdentifier, Func<IDataCsvTransferablePackageRowParser>> m_identifiers =
      new Dictionary<DataRepositoryContentIdentifier, Func<IDataCsvTransferablePackageRowParser>>();
  }
}
