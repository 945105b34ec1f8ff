using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform
{
    public interface ITimeRangeModeUserControl
    {
        XtraUserControl UserControl { get; }

        string InformationMessage { get; set; }

        void Activate();

        void Deactivate();
    }
}
