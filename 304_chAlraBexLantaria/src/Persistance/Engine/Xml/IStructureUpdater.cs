using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml;

/// <summary>
/// Interface to be implemented by all xml path update classes.
/// </summary>
public interface IStructureUpdater
{
    /// <summary>
    /// Gets a boolean indicating whether the document given requires this path to
    /// be applied or not.
    /// </summary>
    /// <param name="document">The document to evaluate.</param>
    /// <returns>A boolean indicating whether this document requires this path or not to be applied.</returns>
    bool IsExecutionRequired(XDocument document);

    /// <summary>
    /// Executes the update given the document given.
    /// <remarks>
    /// The implementing class should correctly advance it's internal state to
    /// indicate that the path has been applied to this document.
    /// </remarks>
    /// </summary>
    /// <param name="document">The document on which to execute this path.</param>
    /// <returns>An updated document.</returns>
    XDocument Execute(XDocument document);
}
