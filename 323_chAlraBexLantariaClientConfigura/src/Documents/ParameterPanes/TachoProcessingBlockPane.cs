/*
 * The pane edits one XmcTachoProcessingBlock, obtained through GetObject. RegisterControls ties
 * most controls to block properties and access roles. BindParameters fills the three combo boxes
 * from the block's card, binds the sensor check setup and runs the base binding. It then binds the
 * edge of detection, the input channel watcher and the ID box by hand. UnbindParameters undoes
 * those bindings, and a change of the bound input channel refreshes the ID box through
 * OnInputChannelChanged.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

/// <summary>
/// Pane for the parameters of the tacho processing block.
/// </summary>
[ToolboxItem(false)]
public partial class TachoProcessingBlockPane : ParameterBasePane
{
   #region Construction

   /// <summary>
   /// Initializes a new instance of the <see cref="TachoProcessingBlockPane"/> class.
   /// </summary>
   public TachoProcessingBlockPane()
   {
      InitializeComponent();
      // InitializeComponent leaves PhysicalQuantity null, so it is set here; from then on the
      // minimum tracked speed box treats its value as a rotation speed.
      m_txtMinimumTrackedSpeed.PhysicalQuantity =
         SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
   }

   #endregion

   #region Bind - Unbind

   /// <summary>
   /// Binds the objects.
   /// </summary>
   protected override void BindParameters()
   {
      var tacho = GetObject<XmcTachoProcessingBlock>();

      // Each populate method clears its own combo first, so binding the pane again rebuilds the
      // lists instead of adding duplicate items.
      PopulateCbxEdgeOfDetection();
      PopulateCbxTachoInputChannel();
      PopulateCbxPhaseTachoProcessingBlock();

      m_sensorOkCheckSetup.Bind(tacho);

      base.BindParameters();

      Binder.Bind(tacho, "EdgeOfDetection", typeof(XmcTachoProcessingBlock), m_cbxEdgeOfDetection);
      // The input channel goes to the watcher rather than the combo box, whose ValueChanged event
      // calls OnInputChannelChanged; the combo itself is tied to "TachoInputChannel" in
      // RegisterControls.
      Binder.Bind(tacho, "TachoInputChannel", m_inputChannelWatcher, true);
      // CanChange feeds the enabled state and Id the text of the ID box. DisabledText supplies what
      // the box shows when it is disabled.
      Binder.Bind(tacho, "CanChange", m_txtBlockId.EnabledBindableObj);
      Binder.Bind(tacho, "DisabledText", m_txtBlockId.DisabledTextBindableObj, true);
      Binder.Bind(tacho, "Id", m_txtBlockId.EnabledTextBindableObj);
   }

   /// <summary>
   /// Unbind the objects.
   /// </summary>
   protected override void UnbindParameters()
   {
      var tacho = GetObject<XmcTachoProcessingBlock>();

      // Each Unbind call repeats the property name and target of a Bind call above, so adding or
      // removing a binding means changing both methods.
      Binder.Unbind(tacho, "EdgeOfDetection", typeof(XmcTachoProcessingBlock), m_cbxEdgeOfDetection);
      Binder.Unbind(tacho, "TachoInputChannel", m_inputChannelWatcher);
      Binder.Unbind(tacho, "CanChange", m_txtBlockId.EnabledBindableObj);
      Binder.Unbind(tacho, "DisabledText", m_txtBlockId.DisabledTextBindableObj);
      Binder.Unbind(tacho, "Id", m_txtBlockId.EnabledTextBindableObj);

      base.UnbindParameters();
      // The sensor setup is unbound after the base call, the reverse of BindParameters, where it
      // is bound before.
      m_sensorOkCheckSetup.Unbind(tacho);

      // Empty combo boxes
      m_cbxTachoInputChannel.ListBoxItems.Clear();
      // The edge-of-detection list is left filled here; PopulateCbxEdgeOfDetection clears it at
      // the next bind.
      m_cbxPhaseTachoProcessingBlockReference.ListBoxItems.Clear();
   }

   #endregion

   #region Controls management

   /// <summary>
   /// Registers the controls.
   /// </summary>
   // ReSharper disable once FunctionComplexityOverflow
   // ReSharper disable RedundantNameQualifier
   protected override void RegisterControls()
   {
      Type blockType = typeof(XmcTachoProcessingBlock);

      ControlsManager.RegisterControl(
         m_txtName,
         "Name",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_txtDescription,
         "Description",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_edbState,
         "Enabled",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service,
         LantariaAccessRightsDefinitions.LantariaRole.Admin); // State is forced to enable when global process flow is changed. We need to be able to write it.

      ControlsManager.RegisterControl(
         m_txtBlockId,
         "Id",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_cbxTachoInputChannel,
         "TachoInputChannel",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_txtMinimumTrackedSpeed,
         "TachoMinSpeedTracked",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      // This registration gives only the control and a role, with no property name or binding
      // type; the edge value is bound by hand in BindParameters.
      ControlsManager.RegisterControl(
         m_cbxEdgeOfDetection,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_txtPulsesPerRev,
         "PulsesPerRev",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);

      ControlsManager.RegisterControl(
         m_cbxPhaseTachoProcessingBlockReference,
         "PhaseTachoProcessingBlock",
         blockType,
         BindingType.ReadWrite,
         LantariaAccessRightsDefinitions.LantariaRole.Service);


      // The sensor check controls are registered with the same manager and block type, so the same
      // role rules apply to them.
      m_sensorOkCheckSetup.RegisterControls(
         ControlsManager, blockType, string.Empty);
   }

   #endregion

   #region Populate, Pulse and Validate

   private void PopulateCbxEdgeOfDetection()
   {
      m_cbxEdgeOfDetection.ListBoxItems.Clear();
      var tacho = GetObject<XmcTachoProcessingBlock>();

      // One item is added per EdgeOfDetection value, in the order Enum.GetValues returns them
      // (ascending underlying value). The text is localized and the Tag holds the enum value
      // itself.
      foreach (EdgeOfDetection t in Enum.GetValues(typeof(EdgeOfDetection)))
      {
         var item = new NListBoxItem
         {
            Text = t.GetLocalizedString(),
            Tag = t
         };
         m_cbxEdgeOfDetection.ListBoxItems.Add(item);
      }
   }

   private void PopulateCbxTachoInputChannel()
   {
      m_cbxTachoInputChannel.ListBoxItems.Clear();
      var tacho = GetObject<XmcTachoProcessingBlock>();

      foreach (var channel in tacho.Card.InputChannels)
      {
         // Only channels of type XmcTachoInputChannel are offered; with none on the card the list
         // stays empty.
         if (channel is XmcTachoInputChannel)
         {
            var item = new NListBoxItem
            {
               Text = channel.Name,
               Tag = channel
            };
            m_cbxTachoInputChannel.ListBoxItems.Add(item);
         }
      }
   }

   private void PopulateCbxPhaseTachoProcessingBlock()
   {
      m_cbxPhaseTachoProcessingBlockReference.ListBoxItems.Clear();
      var tacho = GetObject<XmcTachoProcessingBlock>();

      foreach (var blocks in tacho.Card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>())
      {
         // The block being edited is compared by reference and left out, so it cannot be picked as
         // its own phase reference.
         if (blocks != tacho)
         {
            var item = new NListBoxItem
            {
               Text = blocks.Name,
               Tag = blocks
            };
            m_cbxPhaseTachoProcessingBlockReference.ListBoxItems.Add(item);
         }
      }

      //Add empty string item

      var itemEmptyString = new NListBoxItem
      {
         Text = string.Empty,
         Tag = null
      };
      // The empty item goes in after all block items, so it is always the last choice, and its Tag
      // is null.
      m_cbxPhaseTachoProcessingBlockReference.ListBoxItems.Add(itemEmptyString);
   }

   /// <summary>
   /// Called when measurement card input channel changed.
   /// </summary>
   /// <param name="sender">The sender.</param>
   /// <param name="args">The <see cref="BindableValueChangedArgs"/> instance containing the event data.</param>
   private void OnInputChannelChanged(IBindable sender, BindableValueChangedArgs args)
   {
      var tacho = GetObject<XmcTachoProcessingBlock>();

      // These are the three properties bound to the ID box in BindParameters; pulsing them after a
      // channel change makes the box show their current enabled state, disabled text and ID.
      Binder.Pulse(tacho, "CanChange");
      Binder.Pulse(tacho, "DisabledText");
      Binder.Pulse(tacho, "Id");
   }

   #endregion
}
