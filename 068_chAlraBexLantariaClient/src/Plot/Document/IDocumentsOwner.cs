/*
 * Exposes an owner's document models as an enumerable sequence.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Document
{
    public interface IDocumentsOwner
    {
        IEnumerable<DocumentModel> DocumentModels { get; }
    }
}
