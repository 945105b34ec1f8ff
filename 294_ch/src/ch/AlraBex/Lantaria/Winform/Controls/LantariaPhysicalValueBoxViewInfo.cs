using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    /// <summary>
    /// View info registered for the LantariaPhysicalValueBox editor; layout is that of a plain text
    /// edit.
    /// </summary>
    public class LantariaPhysicalValueBoxViewInfo : TextEditViewInfo
    {
        public LantariaPhysicalValueBoxViewInfo(RepositoryItem item) : base(item) { }
    }
}
