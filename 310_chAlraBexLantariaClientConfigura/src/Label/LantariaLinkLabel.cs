using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.Label
{
    public class LantariaLinkLabel : LabelControl
    {
        public LantariaLinkLabel()
        {
            Cursor = Cursors.Hand;
        }
    }
}
