/*
 * Defines paired calls that add and remove a tree node view model, so an implementer can track
 * nodes between registration and unregistration.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
    #region Interfaces - Public

    #region Interface - IProjectExplorerTreeNodeListener

    public interface IProjectExplorerTreeNodeListener
    {
        void RegisterNode(TreeNodeViewModel node);

        void UnregisterNode(TreeNodeViewModel node);
    }
    #endregion Interface

    #endregion Interfaces - Public
}
