/*
 * Shows two labeled text boxes inside a group box for editing the names of two processing blocks.
 * Each Bind method ties one text box to a named property of any object through Binder, and the
 * matching Unbind must get the same object and property name to detach it. The label texts are
 * exposed as localizable properties, while layout and the remaining texts come from the control's
 * resources.
 */
#region

using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

public partial class XmcDualProcessingBlockSetup : UserControl
{
    #region Contructors

    public XmcDualProcessingBlockSetup()
    {
        InitializeComponent();
    }

    #endregion

    #region Overriden Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Reads and writes the first label's text directly, so a change shows at once.
    /// </summary>
    [Localizable(true)]
    public string ProcessingBlock1Label
    {
        get => m_lblProcessingBlock1.Text;
        set => m_lblProcessingBlock1.Text = value;
    }

    [Localizable(true)]
    public string ProcessingBlock2Label
    {
        get => m_lblProcessingBlock2.Text;
        set => m_lblProcessingBlock2.Text = value;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Binds the first text box; the extra true argument is passed to Binder unchanged, and the
    /// second text box is bound the same way below.
    /// </summary>
    public void BindProcessingBlock1Name(object obj, string propertyName)
    {
        Binder.Bind(obj, propertyName, m_txtProcessingBlock1, true);
    }

    public void BindProcessingBlock2Name(object obj, string propertyName)
    {
        Binder.Bind(obj, propertyName, m_txtProcessingBlock2, true);
    }

    /// <summary>
    /// Must be given the same object and property name that were used in BindProcessingBlock1Name.
    /// </summary>
    public void UnbindProcessingBlock1Name(object obj, string propertyName)
    {
        Binder.Unbind(obj, propertyName, m_txtProcessingBlock1);
    }

    public void UnbindProcessingBlock2Name(object obj, string propertyName)
    {
        Binder.Unbind(obj, propertyName, m_txtProcessingBlock2);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The group box holds the table panel, which places each label and text box pair in the cells
    /// set here and in the resources.
    /// </summary>
    private System.Windows.Forms.GroupBox m_gbProcessingBlockSetup;
    private System.Windows.Forms.TableLayoutPanel m_tblProcessingBlockSetup;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtProcessingBlock2;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtProcessingBlock1;
    private System.Windows.Forms.Label m_lblProcessingBlock1;
    private System.Windows.Forms.Label m_lblProcessingBlock2;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(XmcDualProcessingBlockSetup));
        this.m_gbProcessingBlockSetup = new System.Windows.Forms.GroupBox();
        this.m_tblProcessingBlockSetup = new System.Windows.Forms.TableLayoutPanel();
        this.m_txtProcessingBlock2 = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        this.m_txtProcessingBlock1 = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        this.m_lblProcessingBlock1 = new System.Windows.Forms.Label();
        this.m_lblProcessingBlock2 = new System.Windows.Forms.Label();
        this.m_gbProcessingBlockSetup.SuspendLayout();
        this.m_tblProcessingBlockSetup.SuspendLayout();
        this.SuspendLayout();
        //
        // m_gbProcessingBlockSetup
        //
        this.m_gbProcessingBlockSetup.Controls.Add(this.m_tblProcessingBlockSetup);
        resources.ApplyResources(this.m_gbProcessingBlockSetup, "m_gbProcessingBlockSetup");
        this.m_gbProcessingBlockSetup.Name = "m_gbProcessingBlockSetup";
        this.m_gbProcessingBlockSetup.TabStop = false;
        //
        // m_tblProcessingBlockSetup
        //
        resources.ApplyResources(this.m_tblProcessingBlockSetup, "m_tblProcessingBlockSetup");
        this.m_tblProcessingBlockSetup.Controls.Add(this.m_txtProcessingBlock2, 3, 0);
        this.m_tblProcessingBlockSetup.Controls.Add(this.m_txtProcessingBlock1, 0, 0);
        this.m_tblProcessingBlockSetup.Controls.Add(this.m_lblProcessingBlock1, 0, 0);
        this.m_tblProcessingBlockSetup.Controls.Add(this.m_lblProcessingBlock2, 3, 0);
        this.m_tblProcessingBlockSetup.Name = "m_tblProcessingBlockSetup";
        //
        // m_txtProcessingBlock2
        //
        resources.ApplyResources(this.m_txtProcessingBlock2, "m_txtProcessingBlock2");
        this.m_txtProcessingBlock2.FieldReadOnly = false;
        this.m_txtProcessingBlock2.InformationMessage = "";
        this.m_txtProcessingBlock2.IsForwardNavigation = false;
        this.m_txtProcessingBlock2.Name = "m_txtProcessingBlock2";
        this.m_txtProcessingBlock2.NavigationName = null;
        this.m_txtProcessingBlock2.ReadOnly = false;
        this.m_txtProcessingBlock2.ShowNavigation = false;
        this.m_txtProcessingBlock2.UseSystemPasswordChar = false;
        //
        // m_txtProcessingBlock1
        //
        resources.ApplyResources(this.m_txtProcessingBlock1, "m_txtProcessingBlock1");
        this.m_txtProcessingBlock1.FieldReadOnly = false;
        this.m_txtProcessingBlock1.InformationMessage = "";
        this.m_txtProcessingBlock1.IsForwardNavigation = false;
        this.m_txtProcessingBlock1.Name = "m_txtProcessingBlock1";
        this.m_txtProcessingBlock1.NavigationName = null;
        this.m_txtProcessingBlock1.ReadOnly = false;
        this.m_txtProcessingBlock1.ShowNavigation = false;
        this.m_txtProcessingBlock1.UseSystemPasswordChar = false;
        //
        // m_lblProcessingBlock1
        //
        resources.ApplyResources(this.m_lblProcessingBlock1, "m_lblProcessingBlock1");
        this.m_lblProcessingBlock1.Name = "m_lblProcessingBlock1";
        //
        // m_lblProcessingBlock2
        //
        resources.ApplyResources(this.m_lblProcessingBlock2, "m_lblProcessingBlock2");
        this.m_lblProcessingBlock2.Name = "m_lblProcessingBlock2";
        //
        // XmcDualProcessingBlockSetup
        //
        this.Controls.Add(this.m_gbProcessingBlockSetup);
        this.Name = "XmcDualProcessingBlockSetup";
        resources.ApplyResources(this, "$this");
        this.m_gbProcessingBlockSetup.ResumeLayout(false);
        this.m_tblProcessingBlockSetup.ResumeLayout(false);
        this.m_tblProcessingBlockSetup.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
