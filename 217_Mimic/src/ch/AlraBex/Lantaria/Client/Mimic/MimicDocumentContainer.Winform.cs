/*
 * Hosts one MimicDocumentArea as a document built from a MimicConfiguration, with a view model
 * created from that configuration. Three events flow through it. The area's selection changes are
 * raised again with this container as sender. A view-model name change updates Text and raises
 * DocumentNameChanged. A configuration id replacement is pushed into every id-aware control inside
 * the area. Both the public Dispose and the Disposed handler unregister the view model's
 * configuration events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.Mimic.Core;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
   public partial class MimicDocumentContainer : XtraUserControl, IDocument, IDisposable
   {
      public MimicDocumentContainerViewModel MimicDocumentContainerViewModel { get; set; }

      public IDocumentViewModel ViewModel { get { return MimicDocumentContainerViewModel; } }

      public MimicDocumentArea DocumentArea { get; private set; }

      /// <summary>
      /// Returns the tool list held by the shared MimicDocumentManager instance, so every container
      /// exposes the same list.
      /// </summary>
      public List<IMimicToolDescriptor> Descriptors { get { return MimicDocumentManager.Instance.AvailableTools; } }

      public override sealed string Text
      {
         get { return base.Text; }
         set { base.Text = value; }
      }

      public ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayModeDefinition { get; set; }

      public event EventHandler<EventArgs<IEnumerable<IComponent>>> ComponentSelectionChanged;

      public event EventHandler<IDocument, EventArgs> DocumentNameChanged;

      /// <summary>
      /// The view model is created and its events are hooked before InitializeComponent runs, so
      /// those handlers can fire while DocumentArea is still null.
      /// </summary>
      public MimicDocumentContainer(MimicConfiguration mimicConfig)
      {
         MimicDocumentContainerViewModel = new MimicDocumentContainerViewModel(mimicConfig);
         MimicDocumentContainerViewModel.DocumentNameChanged += OnDocumentContainerViewModelDocumentNameChanged;
         MimicDocumentContainerViewModel.MimicConfigurationIdReplaced += OnDocumentContainerViewModelConfigurationIdReplaced;
         Disposed += OnMimicDocumentContainerDisposed;

         InitializeComponent();

         Name = mimicConfig.Id.ToString();
         Text = mimicConfig.Name;
         ChannelIdentificationDisplayModeDefinition = ChannelIdentificationDisplayModeDefinition.Auto;
      }

      public void HandleActiveConfigurationChanged()
      {
      }

      public void HandleActivation()
      {
      }

      public void HandleDeactivation()
      {
      }

      /// <summary>
      /// base.Dispose raises Disposed, so the unregister step runs twice on this path: once here
      /// and once in the handler below.
      /// </summary>
      public void Dispose()
      {
         MimicDocumentContainerViewModel.UnregisterMimicConfigurationEvents();
         base.Dispose();
      }

      /// <summary>
      /// Runs on every disposal, including calls made through a Component or Control reference that
      /// never reach the Dispose method above.
      /// </summary>
      private void OnMimicDocumentContainerDisposed(object sender, EventArgs e)
      {
         MimicDocumentContainerViewModel.UnregisterMimicConfigurationEvents();
      }

      /// <summary>
      /// Passes the area's event args on unchanged; if nothing has subscribed, the notification is
      /// dropped.
      /// </summary>
      private void OnMimicDocumentAreaComponentSelectionChanged(object sender, EventArgs<IEnumerable<IComponent>> e)
      {
         if (ComponentSelectionChanged != null)
         {
            ComponentSelectionChanged(this, e);
         }
      }

      /// <summary>
      /// The new name becomes the container's Text before subscribers are told, so they read the
      /// updated title.
      /// </summary>
      private void OnDocumentContainerViewModelDocumentNameChanged(IDocumentViewModel sender, EventArgs<string> args)
      {
         Text = args.Data;

         if (DocumentNameChanged != null)
            DocumentNameChanged(this, args);
      }

      private void OnDocumentContainerViewModelConfigurationIdReplaced(MimicConfiguration sender, MimicConfigurationIdReplacedEventArgs args)
      {
         // Guards the window before InitializeComponent has created the area, because the handler
         // is already registered by then.
         if (DocumentArea == null)
            return;

         // Walks every control that GetAllControls returns for the area; only those implementing
         // IMimicConfigurationNodeComponent are asked to swap the old id for the new one.
         foreach (IMimicConfigurationNodeComponent childControl in MimicDocumentArea.GetAllControls(DocumentArea).OfType<IMimicConfigurationNodeComponent>())
         {
            childControl.ReplaceId(args.OldId, args.NewId);
         }
      }
   }
}
