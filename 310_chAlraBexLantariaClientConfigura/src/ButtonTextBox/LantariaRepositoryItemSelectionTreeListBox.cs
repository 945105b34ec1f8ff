using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox
{
  using System.ComponentModel;
  using DevExpress.Utils;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Registrator;
  using DevExpress.XtraEditors.Repository;
  using ch.AlraBex.Lantaria.Common.Configuration;
  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.Forms;

  /// <summary>
  /// <see cref="RepositoryItem" /> for the <see cref="LantariaSelectionTreeListBox" />
  /// </summary>
  [UserRepositoryItem("RegisterCustomEdit")]
  public class LantariaRepositoryItemSelectionTreeListBox : RepositoryItemButtonEdit
  {
    #region Properties

    /// <see cref="RepositoryItemButtonEdit.TextEditStyle" />
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override TextEditStyles TextEditStyle
    {
      // Typing is always disabled; the value can come only from the dialog or the clear button.
      get { return DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor; }
      // Ignored, so the designer or Assign cannot turn text editing back on.
      set { }
    }

    /// <summary>
    /// Gets or sets the custom formatter
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Func<FormatInfo, object, string> CustomFormatter { get; set; }

    /// <summary>
    /// Gets or sets the dialog
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SelectionTreeListDialog Dialog { get; set; }

    /// <see cref="RepositoryItem.EditorTypeName" />
    public override string EditorTypeName
    {
      // This name must match the one used in RegisterCustomEdit and by the editor, or the pairing
      // breaks.
      get { return LantariaSelectionTreeListBox.EDITOR_TYPE_NAME; }
    } // End of EditorTypeName

    #endregion

    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaRepositoryItemSelectionTreeListBox" />
    /// </summary>
    public LantariaRepositoryItemSelectionTreeListBox()
      : base()
    {
      InitializeComponent();

      // Also sets the base's own stored style, so base code that reads it directly sees the same
      // mode.
      base.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    } // End of LantariaRepositoryItemSelectionTreeListBox

    static LantariaRepositoryItemSelectionTreeListBox()
    {
      // Runs before first use, so the editor type is known to DevExpress before any instance is
      // created.
      LantariaRepositoryItemSelectionTreeListBox.RegisterCustomEdit();
    } // End of LantariaRepositoryItemSelectionTreeListBox

    #endregion

    #region Methods

    /// <see cref="RepositoryItemPopupBase.GetDisplayText" />
    public override string GetDisplayText(FormatInfo format, object editValue)
    {
      // When set, the formatter replaces the default display text completely.
      if (this.CustomFormatter != null)
      {
        return this.CustomFormatter(format, editValue);
      }
      else
      {
        return base.GetDisplayText(format, editValue);
      }
    } // End of GetDisplayText

    /// <see cref="RepositoryItem.Assign" />
    public override void Assign(RepositoryItem item)
    {
      // DevExpress calls Assign when it copies a repository item. Without the lines below, copies
      // would lose the dialog and the formatter.
      base.Assign(item);

      var casted = item as LantariaRepositoryItemSelectionTreeListBox;
      if (casted != null)
      {
        // These are copied by reference, so every copy shares one dialog instance.
        this.Dialog = casted.Dialog;
        this.CustomFormatter = casted.CustomFormatter;
      }
    } // End of Assign

    /// <summary>
    /// Registers this editor / repository item in the editor registrator
    /// </summary>
    public static void RegisterCustomEdit()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
        LantariaSelectionTreeListBox.EDITOR_TYPE_NAME,
        typeof(LantariaSelectionTreeListBox),
        typeof(LantariaRepositoryItemSelectionTreeListBox),
        typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo),
        new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
    } // End of RegisterCustomEdit

    /// <summary>
    /// Returns the display name of the specified data entity
    /// </summary>
    public static string FormatDataEntity(FormatInfo format, object editValue)
    {
      // Null and values that are not data entities show an empty text.
      string result = string.Empty;

      IDataEntity dataEntity = editValue as IDataEntity;
      if (dataEntity != null)
      {
        // Assumes every IDataEntity is also an IConfigurationNode. Any other entity throws
        // InvalidCastException here.
        result = dataEntity.Name;
      }

      return result;
    } // End of FormatDataEntity

    /// <summary>
    /// Clean up any resources being used
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    } // End of Dispose

    #endregion

    #region Generated Code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    } // End of InitializeComponent

    #endregion

    #region Fields

    private System.ComponentModel.IContainer components = null;

    #endregion
  }
}
