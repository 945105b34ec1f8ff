/*
 * A DevExpress SimpleButton whose only change is to build its view info as a
 * SimpleButtonViewInfoDescendant bound to this button.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;


namespace ch.AlraBex.Lantaria.Controls.SimpleButtonExtension;

public class SimpleButtonExtension : SimpleButton
{
	protected override BaseStyleControlViewInfo CreateViewInfo()
	{
		return new SimpleButtonViewInfoDescendant( this );
	}
}
