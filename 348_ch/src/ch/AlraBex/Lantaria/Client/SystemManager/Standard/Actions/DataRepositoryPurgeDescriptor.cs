/*
 * Describes the standard-category action that opens the data repository purge wizard for the Admin
 * role. One shared instance exists, its caption comes from the purge operations of the data
 * management service when the type is first used, and Execute opens the wizard as a modal dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DataRepositoryPurge;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    internal class DataRepositoryPurgeDescriptor : BaseStandardActionDescriptor
    {
        public static DataRepositoryPurgeDescriptor Instance { get; } =
            new DataRepositoryPurgeDescriptor();

        public override string Text { get; }

        public override Image Icon
        {
            get { return DataRepositoryPurgeResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category
        {
            get { return StandardCategory.Instance; }
        }

        private DataRepositoryPurgeDescriptor()
            : base(StandardActionId.DataRepositoryPurge, 
                  new[] { LantariaRole.Admin })
        {
            // Resolved once at construction, so GenericServiceProvider must already hold the data
            // management service.
            Text = GenericServiceProvider.Instance.GetService<ILantariaDataManagementService>().PurgeOperations.DataManagementOperationName;
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // New default options are built on each run, so no settings carry over between wizard
            // sessions; the nodes are ignored.
            var options = new PurgeDataManagementJobOptions();

            new GuiDataRepositoryPurgeWizard(Text, options).ShowDialog(owner);
        }
    }
}
