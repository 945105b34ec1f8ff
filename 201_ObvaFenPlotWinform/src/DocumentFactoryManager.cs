/*
 * Keeps a process-wide registry of document factories keyed by the Id of each factory's
 * DocumentType. Factories must be registered before GetDocumentFactory can return them.
 */
using System.Collections.Generic;
using System;
using ch.AlraBex.Lantaria.Client.Plot;
namespace ObvaFen.Plot.Winform;

public static class DocumentFactoryManager
{
    /// <summary>
    /// This static state is shared by all callers for the life of the process.
    /// </summary>
    private static readonly Dictionary<Guid, IDocumentFactory> m_documentFactories = new Dictionary<Guid, IDocumentFactory>();

    #region Methods for document factories ===============================

    public static IDocumentFactory GetDocumentFactory(Guid id)
    {
        // An Id that was never registered throws KeyNotFoundException from the dictionary indexer.
        return m_documentFactories[id];
    }

    public static void RegisterDocumentFactory(IDocumentFactory documentFactory)
    {
        // A second factory for the same document type Id is refused instead of replacing the first
        // one.
        if (m_documentFactories.ContainsKey(documentFactory.DocumentType.Id))
        {
            throw new ArgumentException(StringTable.Get(9270));
        }
        m_documentFactories.Add(documentFactory.DocumentType.Id, documentFactory);
    }

    public static void UnregisterDocumentType(IDocumentFactory documentFactory)
    {
        // Removing a factory that is not registered does nothing. Removal is by type Id, so any
        // factory with that Id is dropped.
        if (!m_documentFactories.ContainsKey(documentFactory.DocumentType.Id))
        {
            return;
        }
        m_documentFactories.Remove(documentFactory.DocumentType.Id);
    }

    #endregion
}
