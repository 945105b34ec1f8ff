/*
 * Shows a static warning pane for a server: a rich-text label whose text and 32×32 image are
 * loaded from this type's resources, with no server data bound. The nested Descriptor is a lazily
 * created shared instance that identifies the pane type by class name and builds new panes on
 * request, and PaneType hands that same descriptor back from every pane.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server
{
   /// <summary>
   /// Pane displaying a warning that the server version is incompatible.
   /// </summary>
   public class ServerIncompatibleVersionPane : SingleServerBasePane
   {
      #region Client Definitions

      internal class Descriptor : BasePaneDescriptor
      {
         #region Singleton

         private static Descriptor m_instance;

         public static Descriptor Instance
         {
            get
            {
               // Created on first access; later calls return the same object.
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
            // Fixed sort position of 0, compared with 15 for the events pane descriptor.
            get { return (0); }
         }

         /// <summary>
         /// The pane's full type name is passed to the base descriptor as its identifier.
         /// </summary>
         private Descriptor()
            : base(typeof(ServerIncompatibleVersionPane).FullName)
         {
         }
         public override SystemManagerNodePane CreateInstance()
         {
            // Each call builds a fresh pane, while the descriptor stays shared.
            return (new ServerIncompatibleVersionPane());
         }
      }

      #endregion

      #region Construction, Initialization and Destruction

      /// <summary>
      /// Constructor.
      /// </summary>
      public ServerIncompatibleVersionPane()
      {
         // Designer
         InitializeComponent();
      }
      #endregion

      #region Public Properties

      /// <summary>
      /// The type of pane.
      /// </summary>
      public override IPaneDescriptor PaneType
      {
         get
         {
            return (Descriptor.Instance);
         }
      }

      #endregion

      #region Disposal

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">Whether managed resources will be disposed.</param>
      protected override void Dispose(bool disposing)
      {
         // The container is never assigned by InitializeComponent, so it is disposed only if set
         // elsewhere.
         if (disposing && (components != null))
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerIncompatibleVersionPane));
         this.m_lblHostServiceWarning = new Nevron.UI.WinForm.Controls.NRichTextLabel();
         ((System.ComponentModel.ISupportInitialize)(this.m_lblHostServiceWarning)).BeginInit();
         this.SuspendLayout();
         // 
         // m_lblHostServiceWarning
         // 
         this.m_lblHostServiceWarning.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right);
         this.m_lblHostServiceWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
         this.m_lblHostServiceWarning.FillInfo.Color = System.Drawing.SystemColors.Control;
         this.m_lblHostServiceWarning.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Solid;
         this.m_lblHostServiceWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.m_lblHostServiceWarning.Item.Image = ((System.Drawing.Image)(resources.GetObject("m_lblHostServiceWarning.Item.Image")));
         this.m_lblHostServiceWarning.Item.ImageSize = new Nevron.GraphicsCore.NSize(32F, 32F);
         this.m_lblHostServiceWarning.Location = new System.Drawing.Point(20, 20);
         this.m_lblHostServiceWarning.Name = "m_lblHostServiceWarning";
         this.m_lblHostServiceWarning.ShadowInfo.Draw = false;
         this.m_lblHostServiceWarning.ShadowInfo.Style = Nevron.UI.WinForm.Controls.ShadowStyle.Style3D;
         this.m_lblHostServiceWarning.Size = new System.Drawing.Size(560, 79);
         this.m_lblHostServiceWarning.StrokeInfo.Draw = false;
         this.m_lblHostServiceWarning.TabIndex = 5;
         this.m_lblHostServiceWarning.Text = resources.GetString("m_lblHostServiceWarning.Text");
         // 
         // ServerIncompatibleVersionPane
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_lblHostServiceWarning);
         this.Name = "ServerIncompatibleVersionPane";
         this.Size = new System.Drawing.Size(600, 482);
         ((System.ComponentModel.ISupportInitialize)(this.m_lblHostServiceWarning)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      #region Designer generated members
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Text and image come from resource entries keyed by this control's name.
      /// </summary>
      private Nevron.UI.WinForm.Controls.NRichTextLabel m_lblHostServiceWarning;
      #endregion
   }
}
