namespace ch.AlraBex.Lantaria.Client.Filters.Toolbars
{
  partial class LoadItemsBar
  {
    #region Components

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.BarButtonItem m_btnLoad;
    private DevExpress.XtraBars.BarButtonItem m_btnStop;
    private System.Windows.Forms.ImageList m_images;
    private DevExpress.XtraBars.BarButtonItem m_btnAutorun;
    private System.Windows.Forms.Timer m_timer;
    private ch.AlraBex.Lantaria.Controls.Text m_txtAutorunOn;
    private ch.AlraBex.Lantaria.Controls.Text m_txtAutorunOff;

    #endregion Components

    #region Methods

    protected override void Dispose(bool disposing)
    {
      this.m_timer.Enabled = false;

      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(LoadItemsBar));
      this.m_btnLoad = new DevExpress.XtraBars.BarButtonItem();
      this.m_btnStop = new DevExpress.XtraBars.BarButtonItem();
      this.m_images = new System.Windows.Forms.ImageList(this.components);
      this.m_btnAutorun = new DevExpress.XtraBars.BarButtonItem();
      this.m_timer = new System.Windows.Forms.Timer(this.components);
      this.m_txtAutorunOn = new ch.AlraBex.Lantaria.Controls.Text();
      this.m_txtAutorunOff = new ch.AlraBex.Lantaria.Controls.Text();
      // 
      // m_btnLoad
      // 
      resources.ApplyResources(this.m_btnLoad, "m_btnLoad");
      this.m_btnLoad.CategoryGuid = new System.Guid("184938b0-2b02-4fb3-a66b-9cbd4494f845");
      this.m_btnLoad.Glyph = ((System.Drawing.Image)(resources.GetObject("m_btnLoad.Glyph")));
      this.m_btnLoad.Id = 16;
      this.m_btnLoad.Name = "m_btnLoad";
      this.m_btnLoad.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.m_btnLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadClick);
      // 
      // m_btnStop
      // 
      resources.ApplyResources(this.m_btnStop, "m_btnStop");
      this.m_btnStop.CategoryGuid = new System.Guid("184938b0-2b02-4fb3-a66b-9cbd4494f845");
      this.m_btnStop.Enabled = false;
      this.m_btnStop.Id = 4;
      this.m_btnStop.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
      this.m_btnStop.Name = "m_btnStop";
      this.m_btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnStopClick);
      // 
      // m_images
      // 
      this.m_images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_images.ImageStream")));
      this.m_images.TransparentColor = System.Drawing.Color.Transparent;
      this.m_images.Images.SetKeyName(0, "RedRound_20x15_A.ico");
      this.m_images.Images.SetKeyName(1, "GrayRound_20x15_A.ico");
      // 
      // m_btnAutorun
      // 
      resources.ApplyResources(this.m_btnAutorun, "m_btnAutorun");
      this.m_btnAutorun.Id = 28;
      this.m_btnAutorun.Name = "m_btnAutorun";
      this.m_btnAutorun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAutorunClick);
      // 
      // m_timer
      // 
      this.m_timer.Interval = 600;
      this.m_timer.Tick += new System.EventHandler(this.OnTimerTick);
      // 
      // m_txtAutorunOn
      // 
      resources.ApplyResources(this.m_txtAutorunOn, "m_txtAutorunOn");
      // 
      // m_txtAutorunOff
      // 
      resources.ApplyResources(this.m_txtAutorunOff, "m_txtAutorunOff");
    }

    #endregion Methods
  }
}
