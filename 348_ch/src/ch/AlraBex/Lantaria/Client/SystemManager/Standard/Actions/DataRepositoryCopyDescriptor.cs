/*
 * Describes the standard-category action that opens the data repository copy wizard for the Admin
 * role. One shared instance is built once, its caption is taken from the data management service
 * at that time, and Execute shows the wizard modally.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DataRepositoryCopy;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    internal class DataRepositoryCopyDescriptor : BaseStandardActionDescriptor
    {
        /// <summary>
        /// Built during type initialization, so the data management service must already be
        /// registered when Instance is first read.
        /// </summary>
        public static DataRepositoryCopyDescriptor Instance { get; } =
            new DataRepositoryCopyDescriptor();

        public override string Text { get; }

        public override Image Icon
        {
            get { return DataRepositoryCopyResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category
        {
            get { return StandardCategory.Instance; }
        }

        private DataRepositoryCopyDescriptor()
            : base(StandardActionId.DataRepositoryCopy, 
                  new[] { LantariaRole.Admin })
        {
            // The caption is read once here and is not refreshed afterwards.
            Text = GenericServiceProvider.Instance.GetService<ILantariaDataManagementService>().CopyOperations.DataManagementOperationName;
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // The manual trigger marks a copy started by the user; the selected nodes are not
            // used.
            var options = new CopyDataManagementJobOptions(CopyJobTriggerType.Manual);

            new GuiDataRepositoryCopyWizard(Text, options).ShowDialog(owner);
        }
    }
}
