/*
 * Filter that passes only LantariaListNodeCheckBoxSubItem cells whose Checked value equals the
 * filter's Checked setting, which starts as true; other sub item types never pass.
 */
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    public class LantariaTreeListCheckboxColumnFilter : NTreeListColumnFilter
    {
        public LantariaTreeListCheckboxColumnFilter()
        {
            Checked = true;
        }

        public bool Checked { get; set; }
        protected override bool FilterCore(NTreeListNodeSubItem item)
        {
            return item is LantariaListNodeCheckBoxSubItem checkBoxItem && checkBoxItem.Checked == Checked;
        }
    }
}
