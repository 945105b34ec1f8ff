/*
 * Adds a system-category action that opens the data repository statistics wizard. It follows the
 * same pattern as the purge action. A single private-constructed instance is exposed as Instance,
 * with the Master role and node name passed to the base class. Its text comes from the data
 * management service's statistics operations.
 */
using ch.AlraBex.Lantaria.Service;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DataRepositoryStatistics;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.GeneralInformations
{
   [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Reflection Instantiated")]
   internal class DataRepositoryStatisticsStandardActionDescriptor : BaseStandardActionDescriptor
   {
      public override string Text { get; }

      public override Image Icon
      {
         get
         {
            return DataRepositoryStatisticsResources.DescriptorIcon;
         }
      }

      public override ICategoryDescriptor Category
      {
         get
         {
            return SystemCategoryDescriptor.Instance;
         }
      }

      private DataRepositoryStatisticsStandardActionDescriptor()
          : base(Strings.NodeName, LantariaRole.Master)
      {
         // The service must be resolvable here; the name is read once and never refreshed.
         Text = GenericServiceProvider.Instance.GetService<ILantariaDataManagementService>().StatisticsOperations.DataManagementOperationName;
      }

      public override void Execute(System.Windows.Forms.IWin32Window owner, IEnumerable<ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode> nodes)
      {
         // The selected nodes are ignored, and the wizard is shown modally with only the display
         // text as input.
         new GuiDataRepositoryStatisticsWizard(Text).ShowDialog(owner);
      }

      /// <summary>
      /// Created on first access to the class, triggering the service lookup above.
      /// </summary>
      public static DataRepositoryStatisticsStandardActionDescriptor Instance { get; } = new DataRepositoryStatisticsStandardActionDescriptor();
   }
}
