/*
 * Describes the Admin-only standard action that opens the data repository statistics wizard. The
 * single instance takes its caption from the statistics operations of the data management service
 * when it is created, and Execute shows the wizard modally over the given owner.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DataRepositoryStatistics;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    internal class DataRepositoryStatisticsDescriptor : BaseStandardActionDescriptor
    {
        /// <summary>
        /// Created on first use of the type, which also runs the service lookup in the constructor.
        /// </summary>
        public static DataRepositoryStatisticsDescriptor Instance { get; } =
            new DataRepositoryStatisticsDescriptor();

        public override string Text { get; }

        public override Image Icon
        {
            get { return DataRepositoryStatisticsResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category
        {
            get { return StandardCategory.Instance; }
        }

        private DataRepositoryStatisticsDescriptor() 
            : base(StandardActionId.DataRepositoryStatistics, 
                  new[] { LantariaRole.Admin })
        {
            Text = GenericServiceProvider.Instance.GetService<ILantariaDataManagementService>().StatisticsOperations.DataManagementOperationName;
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // Unlike copy and purge, no job options are built here: the wizard receives only the
            // caption, and the selected nodes are not used.
            new GuiDataRepositoryStatisticsWizard(Text).ShowDialog(owner);
        }
    }
}
