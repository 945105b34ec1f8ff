using DevExpress.XtraPrinting.Localization;

namespace ch.AlraBex.Lantaria.Print
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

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
