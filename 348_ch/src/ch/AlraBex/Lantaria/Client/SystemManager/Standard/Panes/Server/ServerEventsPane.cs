using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Controls;

using System;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server
{
   /// <summary>
   /// Events pane for a server.
   /// </summary>
   public class ServerEventsPane : SingleServerBasePane
   {

      #region Constructors

      /// <summary>
      /// Constructor.
      /// </summary>
      public ServerEventsPane()
      {
         // Designer
         InitializeComponent();
      }

      #endregion

      #region Implementation of abstract SingleServerBasePane members

      /// <summary>
      /// Additional processing when server got bound.
      /// </summary>
      protected override void OnServerBinded()
      {
         // get server
         var server = ServerNode;
         // Events are only wired when the server is connected and has a data interface; otherwise
         // the pane stays empty until the connection state changes.
         if(server.Connected && server.ServerDataInterface != null)
         {
            // server connected -> initialize events
            InitializeEvents(server);
         }
      }

      /// <summary>
      /// Additional processing when server gets unbound.
      /// </summary>
      protected override void OnServerUnbinding()
      {
         // Unbinding always detaches from the current server node, so a later bind to another
         // server cannot leave handlers on the old event manager.
         DisposeEvents(ServerNode);
      }

      /// <summary>
      /// Additional processing when the connection state of the server is about to change.
      /// </summary>
      protected override void OnServerConnectionStateChanging()
      {
         // The handlers are removed before the state changes, while the node still reports
         // connected; the changed handler then subscribes again if the new state allows it.
         if(ServerNode.Connected)
         {
            DisposeEvents(ServerNode);
         }
      }

      /// <summary>
      /// Additional processing when the connection state of the server changes.
      /// </summary>
      protected override void OnServerConnectionStateChanged()
      {
         // get server
         var server = ServerNode;
         // This matches the condition used on bind, so a reconnect subscribes exactly once after
         // the previous disposal.
         if(server.Connected && server.ServerDataInterface != null)
         {
            // server connected -> initialize events
            InitializeEvents(server);
         }
      }

      #endregion

      #region Event Initialization

      /// <summary>
      /// Handlers are attached before the current list is loaded, so an event raised in between is
      /// still seen; that event may then also appear in the snapshot.
      /// </summary>
      private void InitializeEvents(ServerNode server)
      {
         // subscribe to the events
         if(server.EventManager != null)
         {
            server.EventManager.EventsAdded += OnEventsAdded;
            server.EventManager.EventsUpdated += OnEventsUpdated;
            server.EventManager.EventsRemoved += OnEventsRemoved;

            // initialize view with the first list of events
            OnEventsAdded(server.EventManager, new ch.AlraBex.Lantaria.EventArgs<ILantariaEventItem[]>(server.EventManager.EventItems));
         }
      }

      /// <summary>
      /// If the event manager is null here, the tree is not cleared and keeps whatever it showed
      /// before.
      /// </summary>
      private void DisposeEvents(ServerNode server)
      {
         // unsubscribe from the events
         if(server.EventManager != null)
         {
            server.EventManager.EventsAdded -= OnEventsAdded;
            server.EventManager.EventsUpdated -= OnEventsUpdated;
            server.EventManager.EventsRemoved -= OnEventsRemoved;

            // clear view
            m_eventTreeList.EventItems.Clear();
         }
      }

      #endregion

      #region Events

      /// <summary>
      /// Called when events were added.
      /// </summary>
      /// <param name="sender">Sender.</param>
      /// <param name="args">Event arguments.</param>
      private void OnEventsAdded(object sender, ch.AlraBex.Lantaria.EventArgs<ILantariaEventItem[]> args)
      {
         // dispatch events to GUI thread
         this.InvokeIfRequired(() =>
         {
            // The handlers run on the GUI thread; the lock also serializes access with any other
            // code that locks on the tree list.
            lock(m_eventTreeList)
            {
               // add events to tree
               args.Data.ForEach(i => m_eventTreeList.EventItems.Add(i));

               // The order is re-established after each batch, not after each single add.
               m_eventTreeList.ApplySorting();
            }
         });
      }

      /// <summary>
      /// Called when events were updated.
      /// </summary>
      /// <param name="sender">Sender.</param>
      /// <param name="args">Event arguments.</param>
      private void OnEventsUpdated(object sender, ch.AlraBex.Lantaria.EventArgs<ILantariaEventItem[]> args)
      {
         // dispatch events to GUI thread
         this.InvokeIfRequired(() =>
         {
            lock(m_eventTreeList)
            {
               // update modified events in tree
               foreach(ILantariaEventItem item in args.Data)
               {
                  // An update for an identifier that is not in the tree is ignored rather than
                  // added.
                  m_eventTreeList.EventItems.TrySetValue(item.Identifier, item);
               }

               m_eventTreeList.ApplySorting();
            }
         });
      }

      /// <summary>
      /// Called when events were removed.
      /// </summary>
      /// <param name="sender">Sender.</param>
      /// <param name="args">Event arguments.</param>
      private void OnEventsRemoved(object sender, ch.AlraBex.Lantaria.EventArgs<ILantariaEventItemIdentifier[]> args)
      {
         // dispatch events to GUI thread
         this.InvokeIfRequired(() =>
         {
            // Removal is keyed by identifier, so identifiers that are not present are simply
            // skipped.
            lock(m_eventTreeList)
            {
               // remove events from tree
               args.Data.ForEach(i => m_eventTreeList.EventItems.RemoveKey(i));
            }
            // The list is re-sorted after removal; unlike the add and update handlers, this call
            // runs outside the lock.
            m_eventTreeList.ApplySorting();
         });
      }

      #endregion

      #region Implementation of abstract PaneNodeBase members

      /// <summary>
      /// The type of pane.
      /// </summary>
      public override IPaneDescriptor PaneType
      {
         get { return Descriptor.Instance; }
      }

      #endregion

      #region Dispose

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">Whether managed resources will be disposed.</param>
      protected override void Dispose(bool disposing)
      {
         if(disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Windows Form Designer generated code

      /// <summary>
      /// This method is required for Windows Forms designer support.
      /// Do not change the method contents inside the source code editor. The Forms designer might
      /// not be able to load this method if it was changed manually.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_eventTreeList = new ch.AlraBex.Lantaria.Controls.EventTreeList();
         this.SuspendLayout();
         // 
         // m_eventTreeList
         // 
         this.m_eventTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_eventTreeList.Location = new System.Drawing.Point(0, 0);
         this.m_eventTreeList.Name = "m_eventTreeList";
         this.m_eventTreeList.ShowAcknowledge = false;
         this.m_eventTreeList.ShowDataDomain = true;
         this.m_eventTreeList.ShowHardwareHierarchy = false;
         this.m_eventTreeList.ShowLevel = true;
         this.m_eventTreeList.ShowMachineryHierarchy = false;
         this.m_eventTreeList.ShowPoint = false;
         this.m_eventTreeList.ShowServer = false;
         this.m_eventTreeList.Size = new System.Drawing.Size(666, 584);
         this.m_eventTreeList.TabIndex = 1;
         // 
         // EventsPane
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_eventTreeList);
         this.Name = "EventsPane";
         this.Size = new System.Drawing.Size(666, 584);
         this.Text = "Events";
         this.ResumeLayout(false);

      }
      #endregion

      #region Designer generated members

      private System.ComponentModel.IContainer components;
      private ch.AlraBex.Lantaria.Controls.EventTreeList m_eventTreeList;

      #endregion

      /// <summary>
      /// Descriptor that registers this pane type and creates its instances; its base is keyed by
      /// the pane's full type name.
      /// </summary>
      internal class Descriptor : BasePaneDescriptor
      {
         #region Singleton

         private static Descriptor m_instance;

         public static Descriptor Instance
         {
            get
            {
               // The lazy creation is not synchronized, so it relies on being reached from a
               // single thread.
               if(m_instance == null)
               {
                  m_instance = new Descriptor();
               }

               return m_instance;
            }
         }

         #endregion

         public override Int32 SortIndex
         {
            // The sort index sets this pane's position among the other pane descriptors.
            get { return 15; }
         }

         private Descriptor()
            : base(typeof(ServerEventsPane).FullName)
         {
         }

         public override SystemManagerNodePane CreateInstance()
         {
            return new ServerEventsPane();
         }
      }
   }
}
