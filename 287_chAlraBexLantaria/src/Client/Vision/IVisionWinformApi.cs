namespace ch.AlraBex.Lantaria.Client.Vision
{
    using ch.AlraBex.Lantaria.Client.Plot;
    using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
    using System.Collections.Generic;

    /// <summary>
    /// Used by the Application loaders to initiate specific behaviors not supported
    /// by the Services api calls.
    /// </summary>
    public interface IVisionWinformApi
    {
        /// <returns>true, if a file was opened</returns>
        bool CreateNewProject(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers, string projectName);

        /// <summary>
        /// Returns all active documents in the active view.
        /// </summary>
        DocumentModel[] GetActiveViewDocumentsFromActivationHistory();

        /// <summary>
        /// Try and set the visible state for requested tool window
        /// </summary>
        void SetToolWindowVisibleState(string toolWindowSystemName, ToolWindowVisibleState visibleState);

        /// <summary>
        /// Brings the Vision App to front
        /// </summary>
        void BringApplicationToFront();
    }
}
