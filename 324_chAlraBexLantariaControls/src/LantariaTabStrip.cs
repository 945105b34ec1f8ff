using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
   /// <summary>
   /// A tab strip exposing its tabs as LantariaTab, with arrows and a close button turned on.
   /// </summary>
   public class LantariaTabStrip : NTabStrip
   {
      #region Private Members

      private readonly LantariaTabCollection m_tabs;

      #endregion

      /// <summary> 
      /// Variable nécessaire au concepteur.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private ImageList m_images;

      #region Public Properties

      /// <summary>
      /// Gets the collection of LantariaTab in this tabstrip.
      /// </summary>
      public LantariaTabCollection Tabs
      {
         get { return m_tabs; }
      }

      /// <summary>
      /// Gets the currently selected LantariaTab in this LantariaTabStrip.
      /// </summary>
      public LantariaTab SelectedTab
      {
          // Returns null when the selected tab is not an LantariaTab.
          get { return base.SelectedTab as LantariaTab; }
          set { base.SelectedTab = value; }
      }

      /// <summary>
      /// Gets the LantariaTab being deleted.
      /// </summary>
      /// <remarks>
      /// This property is only set during the deletion phase and is
      /// set to null right after.
      /// </remarks>
      public LantariaTab LantariaTabInDeletion { get; private set; }

      #endregion

      #region Constructors

      public LantariaTabStrip()
      {
         InitializeComponent();

         // Built after InitializeComponent, wrapping the base tab collection so both views share
         // the same tabs.
         m_tabs = new LantariaTabCollection(base.Tabs, this);
      }

      #endregion

      #region Protected Methods

      protected override void OnButtonCloseClicked(NTabEventArgs e)
      {
          // Records the selected tab before base close handling runs, so code reached from that
          // handling can tell which tab is being closed.
          LantariaTabInDeletion = SelectedTab;
          base.OnButtonCloseClicked(e);
      }
      #endregion

      /// <summary> 
      /// Nettoyage des ressources utilisées.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code généré par le Concepteur de composants

      /// <summary>
      /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
      /// le contenu de cette méthode avec l'éditeur de code.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaTabStrip));
          this.m_images = new System.Windows.Forms.ImageList(this.components);
          this.SuspendLayout();
          // 
          // m_images
          // 
          this.m_images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_images.ImageStream")));
          this.m_images.TransparentColor = System.Drawing.Color.Transparent;
          this.m_images.Images.SetKeyName(0, "ch_alrabex_lantaria_controls_filteroff_small.png");
          // 
          // LantariaTabStrip
          // 
          this.HasArrows = true;
          this.HasClose = true;
          this.ImageList = this.m_images;
          this.TabSpace = 2;
          this.ResumeLayout(false);

      }
      #endregion
   }
}
