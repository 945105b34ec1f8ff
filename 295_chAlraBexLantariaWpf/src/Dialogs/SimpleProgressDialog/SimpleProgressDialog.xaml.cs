using DevExpress.Xpf.Core;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.SimpleProgressDialog;

public partial class SimpleProgressDialog : ThemedWindow
{
    public SimpleProgressDialog()
    {
        InitializeComponent();
    }
}
