using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox
{
  using System.ComponentModel;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Drawing;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
  using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
  using ch.AlraBex.Lantaria.Forms;
  using System.Linq;

  /// <summary>
  /// UI control to select an entity or an physical quantity or a unit with a <see cref="SelectionTreeListDialog" />
  /// </summary>
  public class LantariaSelectionTreeListBox : ButtonEdit, IBindingConsumer
  {
    #region Properties

    /// <see cref="ButtonEdit.EditorTypeName" />
    public override string EditorTypeName
    {
      get { return EDITOR_TYPE_NAME; }
    } // End of EditorTypeName

    /// <see cref="ButtonEdit.Properties" />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new LantariaRepositoryItemSelectionTreeListBox Properties
    {
      // Null if the base item is of another type; PerformAction checks for this.
      get { return base.Properties as LantariaRepositoryItemSelectionTreeListBox; }
    } // End of Properties

    /// <see cref="IBindingConsumer.BindingPropertyName" />
    public string BindingPropertyName
    {
      get { return this.m_bridge.PropertyName; }
      set { this.m_bridge.PropertyName = value; }
    } // End of BindingPropertyName

    /// <see cref="IBindingConsumer.BindingPropertyValue" />
    public object BindingPropertyValue
    {
      get { return this.m_bridge.Value; }
    } // End of BindingPropertyValue

    /// <see cref="IBindingConsumer.BindingSource" />
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IBindingSource BindingSource
    {
      get { return this.m_bridge.Source; }
      set { this.m_bridge.Source = value; }
    } // End of BindingSource

    #endregion

    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaSelectionTreeListBox" />
    /// </summary>
    public LantariaSelectionTreeListBox()
      : base()
    {
      this.InitializeComponent();

      this.m_bridge = new BindingBridge<object>();
      this.m_bridge.ValueChanged += this.OnBridgeValueChanged;
    } // End of LantariaSelectionTreeListBox

    static LantariaSelectionTreeListBox()
    {
      // Registration must happen before the first instance builds its repository item.
      LantariaRepositoryItemSelectionTreeListBox.RegisterCustomEdit();
    } // End of LantariaSelectionTreeListBox

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the value has changed
    /// </summary>
    public event EventHandler ValueChanged;

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the LantariaSelectionTreeListBox with necessary information if the given value type doesn't
    /// already implement IDataEntity
    /// </summary>
    public void Initialize<T>(Func<T, string> textGetter)
    {
      if (textGetter == null)
      {
        throw new System.ArgumentNullException("textGetter");
      }

      // The cast throws if a value of another type arrives. The clear button passes null, so for a
      // reference T the getter must accept null, and for a value type T the cast throws.
      this.m_textGetter = new Func<object, string>(o => textGetter((T)o));
    } // End of Initialize

    /// <see cref="ButtonEdit.OnClickButton" />
    protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
    {
      // The Delete button clears the value; any other button opens the dialog.
      if (buttonInfo.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
      {
        // Choosed clear button
        this.ChangeValue(null);
      }
      else
      {
        this.PerformAction();
      }
    } // End of OnClickButton

    /// <see cref="ButtonEdit.OnDoubleClick" />
    protected override void OnDoubleClick(EventArgs e)
    {
      this.PerformAction();
    } // End of OnDoubleClick

    private void PerformAction()
    {
      if (this.Properties != null)
      {
        SelectionTreeListDialog dialog = this.Properties.Dialog;
        if (dialog != null)
        {
          ISelectionTreeListModel model = dialog.Model;
          if (model != null)
          {
            // Preselects the current value so the dialog opens on it. Even null is wrapped as one
            // element.
            model.SelectedItems = new object[] { this.m_bridge.Value };

            // Cancelling leaves the value untouched.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
              // Only the first selected item is used. An empty selection yields null and clears
              // the value.
              object value = dialog.Model.SelectedItems.Cast<object>().FirstOrDefault();
              this.ChangeValue(value);
            }
          }
        }
      }
    } // End of PerformAction

    /// <summary>
    /// Applies a value picked by the user and writes it to the bridge, so the bound property
    /// follows the user.
    /// </summary>
    private void ChangeValue(object value)
    {
      if (this.m_textGetter != null)
      {
        base.Text = this.m_textGetter(value);
        this.m_bridge.Value = value;
      }
      else
      {
        base.EditValue = value;
        this.m_bridge.Value = value;
      }

      this.OnValueChanged();
      // Only user-driven changes mark the configuration as changed.
      Helper.HasChanges = true;
    }

    /// <summary>
    /// Applies a value coming from the binding. It neither writes back to the bridge nor sets
    /// HasChanges.
    /// </summary>
    private void OnBridgeValueChanged(BindingBridge<object> sender, EventArgs<object> args)
    {
      if (this.m_textGetter != null)
      {
        base.Text = this.m_textGetter(args.Data);
      }
      else
      {
        base.EditValue = args.Data;
      }

      this.OnValueChanged();
    } // End of OnBridgeValueChanged

    private void OnValueChanged()
    {
      if (this.ValueChanged != null)
      {
        this.ValueChanged(this, EventArgs.Empty);
      }
    } // End of OnValueChanged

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

    private readonly BindingBridge<object> m_bridge;
    private Func<object, string> m_textGetter = null;

    /// <summary>
    /// Name of the editor
    /// </summary>
    public const string EDITOR_TYPE_NAME = "LantariaSelectionTreeListBox";

    private System.ComponentModel.IContainer components = null;

    #endregion
  }
}
