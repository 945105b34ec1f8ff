using DevExpress.XtraPrinting.Localization;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Print
{
    public class PrintPreviewLocalizer : PreviewLocalizer
    {
        public override string GetLocalizedString(PreviewStringId id)
        {
            switch (id)
            {
                case PreviewStringId.PreviewForm_Caption:
                    return Resources.PreviewStringId_PreviewFormCaption;
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
