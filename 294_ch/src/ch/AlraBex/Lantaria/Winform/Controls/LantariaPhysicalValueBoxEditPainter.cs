using System.Drawing.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    /// <summary>
    /// Painter registered for the LantariaPhysicalValueBox editor; it keeps the plain text edit drawing
    /// and exists so the registration has its own painter type.
    /// </summary>
    public class LantariaPhysicalValueBoxEditPainter : TextEditPainter
    {
        public LantariaPhysicalValueBoxEditPainter() : base() { }
    }
}
