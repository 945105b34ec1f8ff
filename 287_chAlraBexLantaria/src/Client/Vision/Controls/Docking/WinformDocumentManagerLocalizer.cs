/*
 * Supplies the DevExpress document manager with the application's own resource strings for the
 * close, close-all and close-all-but-this commands, and leaves every other string id to the base
 * localizer.
 */
using DevExpress.XtraBars.Docking2010;
using ch.AlraBex.Lantaria.Client.Vision.Properties;

namespace ch.AlraBex.Lantaria.Client.Vision.Controls.Docking
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    internal class WinformDocumentManagerLocalizer : DocumentManagerLocalizer
    {
        public override string GetLocalizedString(DocumentManagerStringId id)
        {
            switch (id)
            {
                case DocumentManagerStringId.CommandClose : 
                    return Resources.DocumentManagerString_CommandClose;
                case DocumentManagerStringId.CommandCloseAll : 
                    return Resources.DocumentManagerString_CommandCloseAll;
                case DocumentManagerStringId.CommandCloseAllButThis : 
                    return Resources.DocumentManagerString_CommandCloseAllButThis;
                // Any id not matched above keeps the text the DevExpress base localizer returns.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
