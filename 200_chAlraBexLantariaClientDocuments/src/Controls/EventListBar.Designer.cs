using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
  public partial class EventListBar
  {
    private IContainer components;
    private DevExpress.XtraBars.BarButtonItem m_btnNewUserEvent;
    private DevExpress.XtraBars.BarButtonItem m_btnDeleteEvent;
    private DevExpress.XtraBars.BarButtonItem m_btnShowFilter;
    private DevExpress.XtraBars.BarButtonItem m_btnAcknowledgeEvent;
    private DevExpress.XtraBars.BarEditItem m_cmbAcknowledgedby;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_cmbEditAcknowledgedby;
    private DevExpress.XtraBars.BarButtonItem m_btnPrevious;
    private DevExpress.XtraBars.BarButtonItem m_btnNext;
    private DevExpress.XtraBars.BarButtonItem m_btnPopup;
    private System.Windows.Forms.ImageList m_popupImageList;

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (EventListBar));
      this.m_btnNewUserEvent = new BarButtonItem();
      this.m_btnDeleteEvent = new BarButtonItem();
      this.m_btnShowFilter = new BarButtonItem();
      this.m_btnAcknowledgeEvent = new BarButtonItem();
      this.m_cmbAcknowledgedby = new BarEditItem();
      this.m_cmbEditAcknowledgedby = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.m_btnPrevious = new BarButtonItem();
      this.m_btnNext = new BarButtonItem();
      this.m_btnPopup = new BarButtonItem();
      this.m_popupImageList = new ImageList(this.components);
      this.m_cmbEditAcknowledgedby.BeginInit();
      componentResourceManager.ApplyResources((object) this.m_btnNewUserEvent, "m_btnNewUserEvent");
      this.m_btnNewUserEvent.Glyph = (Image) componentResourceManager.GetObject("m_btnNewUserEvent.Glyph");
      this.m_btnNewUserEvent.Id = -1;
      this.m_btnNewUserEvent.Name = "m_btnNewUserEvent";
      this.m_btnNewUserEvent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewUserEventClick);
      componentResourceManager.ApplyResources((object) this.m_btnDeleteEvent, "m_btnDeleteEvent");
      this.m_btnDeleteEvent.Glyph = (Image) componentResourceManager.GetObject("m_btnDeleteEvent.Glyph");
      this.m_btnDeleteEvent.Id = -1;
      this.m_btnDeleteEvent.Name = "m_btnDeleteEvent";
      this.m_btnDeleteEvent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteClick);
      componentResourceManager.ApplyResources((object) this.m_btnShowFilter, "m_btnShowFilter");
      this.m_btnShowFilter.Glyph = (Image) componentResourceManager.GetObject("m_btnShowFilter.Glyph");
      this.m_btnShowFilter.Id = -1;
      this.m_btnShowFilter.Name = "m_btnShowFilter";
      this.m_btnShowFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFilterClick);
      componentResourceManager.ApplyResources((object) this.m_btnAcknowledgeEvent, "m_btnAcknowledgeEvent");
      this.m_btnAcknowledgeEvent.Glyph = (Image) componentResourceManager.GetObject("m_btnAcknowledgeEvent.Glyph");
      this.m_btnAcknowledgeEvent.Id = -1;
      this.m_btnAcknowledgeEvent.Name = "m_btnAcknowledgeEvent";
      this.m_btnAcknowledgeEvent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAcknowledgeClick);
      this.m_cmbAcknowledgedby.AutoFillWidth = true;
      componentResourceManager.ApplyResources((object) this.m_cmbAcknowledgedby, "m_cmbAcknowledgedby");
      this.m_cmbAcknowledgedby.Edit = (RepositoryItem) this.m_cmbEditAcknowledgedby;
      this.m_cmbAcknowledgedby.Id = -1;
      this.m_cmbAcknowledgedby.ItemAppearance.Normal.Options.UseBorderColor = true;
      this.m_cmbAcknowledgedby.Name = "m_cmbAcknowledgedby";
      this.m_cmbAcknowledgedby.PaintStyle = BarItemPaintStyle.Caption;
      this.m_cmbAcknowledgedby.EditValueChanged += new System.EventHandler(this.OnAcknowledmentUserNameChanged);
      this.m_cmbEditAcknowledgedby.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton((ButtonPredefines) componentResourceManager.GetObject("m_cmbEditAcknowledgedby.Buttons"))
      });
      this.m_cmbEditAcknowledgedby.ButtonsStyle = BorderStyles.Office2003;
      this.m_cmbEditAcknowledgedby.DropDownRows = 10;
      this.m_cmbEditAcknowledgedby.Name = "m_cmbEditAcknowledgedby";
      componentResourceManager.ApplyResources((object) this.m_btnPrevious, "m_btnPrevious");
      this.m_btnPrevious.Glyph = (Image) componentResourceManager.GetObject("m_btnPrevious.Glyph");
      this.m_btnPrevious.Id = 2;
      this.m_btnPrevious.ImageIndex = 2;
      this.m_btnPrevious.Name = "m_btnPrevious";
      this.m_btnPrevious.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPreviousClick);
      componentResourceManager.ApplyResources((object) this.m_btnNext, "m_btnNext");
      this.m_btnNext.Glyph = (Image) componentResourceManager.GetObject("m_btnNext.Glyph");
      this.m_btnNext.Id = 3;
      this.m_btnNext.ImageIndex = 1;
      this.m_btnNext.Name = "m_btnNext";
      this.m_btnNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNextClick);
      componentResourceManager.ApplyResources((object) this.m_btnPopup, "m_btnPopup");
      this.m_btnPopup.Glyph = (Image) componentResourceManager.GetObject("m_btnPopup.Glyph");
      this.m_btnPopup.Id = 3;
      this.m_btnPopup.ImageIndex = 1;
      this.m_btnPopup.Name = "m_btnPopup";
      this.m_btnPopup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBtPopupClick);
      this.m_popupImageList.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("m_popupImageList.ImageStream");
      this.m_popupImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_popupImageList.Images.SetKeyName(0, "playzoom-16.gif");
      this.m_popupImageList.Images.SetKeyName(1, "playzoom-ON-16.gif");
      this.BarName = "MainMenu";
      this.OptionsBar.DisableClose = true;
      this.OptionsBar.MultiLine = true;
      componentResourceManager.ApplyResources((object) this, "$this");
      this.m_cmbEditAcknowledgedby.EndInit();
    }
  }
}
