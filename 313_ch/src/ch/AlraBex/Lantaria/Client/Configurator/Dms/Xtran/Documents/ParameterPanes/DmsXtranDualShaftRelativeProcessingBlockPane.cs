/*
 * Lets the user edit a dual-shaft relative processing block. Both the X and Y channel selectors
 * get the module's processing blocks that implement the dual-shaft compatible interface, and each
 * selector reads and writes one of the block's two sides. Two binding watchers follow the TimeMode
 * of whichever blocks are currently chosen, and any change there re-announces the outer block's
 * own TimeMode. BindParameters sets this up before calling the base class, and UnbindParameters
 * tears it down after calling the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Controls;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Documents.ParameterPanes
{
   [ToolboxItem(false)]
   public partial class DmsXtranDualShaftRelativeProcessingBlockPane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
   {
      public DmsXtranDualShaftRelativeProcessingBlockPane()
      {
         InitializeComponent();
      }

      protected override void BindParameters()
      {
         DmsXtranDualShaftRelativeProcessingBlock xDualShaftRelativeProcessingBlock = GetObject<DmsXtranDualShaftRelativeProcessingBlock>();
         List<DmsXtranProcessingBlock> allProcessingBlocks = new List<DmsXtranProcessingBlock>();
         // The module fills the list with every processing block, and the next line keeps only
         // those implementing the compatible interface, so both selectors offer the same
         // candidates.
         xDualShaftRelativeProcessingBlock.Module.GetProcessingBlocks<DmsXtranProcessingBlock>(allProcessingBlocks, null);
         List<DmsXtranProcessingBlock> processingBlocks = allProcessingBlocks.OfType<IDmsXtranDualShaftRelativeCompatibleProcessingBlock>().Cast<DmsXtranProcessingBlock>().ToList();

         m_spXChannelSetup.PopulateProcessingBlocks(processingBlocks);
         m_spYChannelSetup.PopulateProcessingBlocks(processingBlocks);

         // After assigning the new block, the setter calls the handler directly so the outer
         // TimeMode is pulsed at once; the handler ignores both arguments, so passing nulls is
         // harmless.
         m_spXChannelSetup.Bind(() => xDualShaftRelativeProcessingBlock.XProcessingBlock, pb =>
         {
            xDualShaftRelativeProcessingBlock.XProcessingBlock = pb;
            OnXProcessingBlockWatcherValueChanged(null, null);
         });
         m_spYChannelSetup.Bind(() => xDualShaftRelativeProcessingBlock.YProcessingBlock, pb =>
         {
            xDualShaftRelativeProcessingBlock.YProcessingBlock = pb;
            OnYProcessingBlockWatcherValueChanged(null, null);
         });
         // The nested path makes the watcher react when the TimeMode of the currently referenced X
         // block changes, not just when the outer object changes.
         Binder.Bind(xDualShaftRelativeProcessingBlock, "XProcessingBlock.TimeMode", m_xProcessingBlockWatcher);
         Binder.Bind(xDualShaftRelativeProcessingBlock, "YProcessingBlock.TimeMode", m_yProcessingBlockWatcher);

         base.BindParameters();
      }

      protected override void UnbindParameters()
      {
         // Teardown runs in the reverse order of BindParameters, with the base class unbound
         // first.
         base.UnbindParameters();

         DmsXtranDualShaftRelativeProcessingBlock processingBlock = GetObject<DmsXtranDualShaftRelativeProcessingBlock>();
         // Path and watcher must match the Bind call exactly for the same binding to be removed.
         Binder.Unbind(processingBlock, "XProcessingBlock.TimeMode", m_xProcessingBlockWatcher);
         Binder.Unbind(processingBlock, "YProcessingBlock.TimeMode", m_yProcessingBlockWatcher);

         m_spXChannelSetup.Unbind();
         m_spYChannelSetup.Unbind();
      }

      protected override void RegisterControls()
      {
         ControlsManager.RegisterControl(m_txtName, "Name", LantariaRole.Installer);
         ControlsManager.RegisterControl(m_txtDescription, "Description", LantariaRole.Installer);
         // State is registered with both LantariaRole.Installer and LantariaRole.Any, while Name and
         // Description get only LantariaRole.Installer.
         ControlsManager.RegisterControl(m_edbState, "State", LantariaRole.Installer, LantariaRole.Any);

         m_spXChannelSetup.RegisterControls(ControlsManager);
         m_spYChannelSetup.RegisterControls(ControlsManager);
      }

      private void OnXProcessingBlockWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
      {
         // Re-raises the TimeMode notification on the outer block, so anything bound to it reads
         // the value again.
         Binder.Pulse(GetObject<DmsXtranDualShaftRelativeProcessingBlock>(), "TimeMode");
      }

      private void OnYProcessingBlockWatcherValueChanged(IBindable sender, BindableValueChangedArgs args)
      {
         Binder.Pulse(GetObject<DmsXtranDualShaftRelativeProcessingBlock>(), "TimeMode");
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// X is explicitly 1, so Y follows as 2.
      /// </summary>
      private enum Channel
      {
         /// <summary>
         /// Channel X
         /// </summary>
         X = 1,

         /// <summary>
         /// Channel Y
         /// </summary>
         Y
      }
   }
}
