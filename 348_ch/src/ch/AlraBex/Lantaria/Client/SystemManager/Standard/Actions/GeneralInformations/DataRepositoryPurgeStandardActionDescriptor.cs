/*
 * Adds a system-category action that opens the data repository purge wizard. One instance is built
 * through the private constructor and exposed as Instance. The constructor passes a node name and
 * the Master role to the base class. It takes its display text from the data management service's
 * purge operations, so that service must be resolvable when the class is first used.
 */
using ch.AlraBex.Lantaria.Service;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DataRepositoryPurge;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Winform;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.GeneralInformations
{
   [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Reflection Instantiated")]
   internal class DataRepositoryPurgeStandardActionDescriptor : BaseStandardActionDescriptor
   {
      public override string Text { get; }

      public override Image Icon
      {
         get
         {
            return DataRepositoryPurgeResources.DescriptorIcon;
         }
      }

      public override ICategoryDescriptor Category
      {
         get
         {
            return SystemCategoryDescriptor.Instance;
         }
      }

      private DataRepositoryPurgeStandardActionDescriptor()
          : base(Strings.NodeName, LantariaRole.Master)
      {
         // Text is set once here and stays fixed for the lifetime of the instance.
         Text = GenericServiceProvider.Instance.GetService<ILantariaDataManagementService>().PurgeOperations.DataManagementOperationName;
      }

      public override void Execute(System.Windows.Forms.IWin32Window owner, IEnumerable<ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode> nodes)
      {
         // Each run starts from newly created options, so nothing carries over from an earlier
         // purge.
         PurgeDataManagementJobOptions options = new PurgeDataManagementJobOptions();

         // The selected nodes are ignored; the wizard is shown modally over the owner window.
         new GuiDataRepositoryPurgeWizard(Text, options).ShowDialog(owner);
      }

      /// <summary>
      /// The singleton is created on first access to the class, which is when the service lookup in
      /// the constructor runs.
      /// </summary>
      public static DataRepositoryPurgeStandardActionDescriptor Instance { get; } = new DataRepositoryPurgeStandardActionDescriptor();
   }
}
