/*
 * Base user control for documents, supplying the IDocument implementation with an empty
 * DocumentName and a component container that Dispose releases.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;


namespace ch.AlraBex.Lantaria.Client.Documents;

[Serializable]
public class DocumentBase : UserControl, IDocument
{
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Virtual so that derived documents can supply a name; the base has none.
    /// </summary>
    public  virtual  string DocumentName
    {
      get
      {
          return string.Empty;
      }
       
    }

    #region constructors

    public DocumentBase()
    {
        InitializeComponent();
    }

    #endregion

    #region Control creation

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.AutoScaleMode = AutoScaleMode.Font;
    }

    #endregion
}
