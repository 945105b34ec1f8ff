/*
 * Supplies the text for three document manager commands from the Vision resources: close, close
 * all, and close all but this. Every other string ID falls through to the base DevExpress
 * localizer, so its default text is kept.
 */
using System;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Vision.StringLocalizer
{
	using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
	internal class StringLocalizer : DocumentManagerLocalizer
	{
		public override String GetLocalizedString(DocumentManagerStringId id)
		{
			switch (id)
			{
				case DocumentManagerStringId.CommandClose:
					return Resources.DocumentManagerString_CommandClose;

				case DocumentManagerStringId.CommandCloseAll:
					return Resources.DocumentManagerString_CommandCloseAll;

				case DocumentManagerStringId.CommandCloseAllButThis:
					return Resources.DocumentManagerString_CommandCloseAllButThis;

				default:
					return base.GetLocalizedString(id);
			}
		}
	}
}
