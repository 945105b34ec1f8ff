using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;

/// <summary>
/// Interface for a service that executes a action right after a copy but before the pasted node is added to its parent, so the action must not care about this.
/// </summary>
public interface IPostCopyAction
{
    /// <summary>
    /// Executes an action (that may modify the copiedObject) before the pasted object is added to its parent if the PostCopyAction is applicable for the type of the copiedObject.
    /// </summary>
    /// <param name="copiedObject">The copiedObject</param>
    void ExecuteAction(ICopyableObject copiedObject);
}
