namespace ch.AlraBex.Lantaria.Client.Filters.Toolbars
{
  partial class CountItemsBar
  {
    #region Components

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.BarButtonItem m_btnCount;
    private DevExpress.XtraBars.BarButtonItem m_txtItemsCount;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_txtEditItemsCount;
    private DevExpress.XtraBars.BarStaticItem m_lblItems;

    #endregion Components

    #region Methods

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(CountItemsBar));
      this.m_btnCount = new DevExpress.XtraBars.BarButtonItem();
      this.m_txtItemsCount = new DevExpress.XtraBars.BarButtonItem();
      this.m_txtEditItemsCount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.m_lblItems = new DevExpress.XtraBars.BarStaticItem();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtEditItemsCount)).BeginInit();
      this.m_btnCount.Appearance.Options.UseImage = true;
      this.m_btnCount.Appearance.Options.UseTextOptions = true;
      this.m_btnCount.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.m_btnCount.Caption = "Count";
      this.m_btnCount.Glyph = ((System.Drawing.Image)(resources.GetObject("m_btnCount.Glyph")));
      this.m_btnCount.Id = 0;
      this.m_btnCount.ImageIndex = 0;
      this.m_btnCount.Name = "m_btnCount";
      this.m_btnCount.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.m_btnCount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCountClick);
      this.m_txtItemsCount.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
      this.m_txtItemsCount.Caption = "barEditItem1";
      this.m_txtItemsCount.Enabled = false;
      this.m_txtItemsCount.Id = 11;
      this.m_txtItemsCount.Name = "m_txtItemsCount";
      this.m_txtItemsCount.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
      this.m_txtEditItemsCount.Name = "m_txtEditItemsCount";
      // 
      // m_lblItems
      // 
      this.m_lblItems.Caption = "Items";
      this.m_lblItems.Id = 12;
      this.m_lblItems.Name = "m_lblItems";
      this.m_lblItems.TextAlignment = System.Drawing.StringAlignment.Near;
      ((System.ComponentModel.ISupportInitialize)(this.m_txtEditItemsCount)).EndInit();
    }

    #endregion Methods
  }
}
