/*
 * Makes the editing controls hosted by a node's sub items follow the row's hover state: they are
 * hot while the mouse moves over the node and normal once it leaves. It also disposes the node's
 * tag and sub items along with the node.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    public class LantariaListNode : NTreeListNode
    {
        protected override void ProcessMouseMove(MouseEventArgs e)
        {
            base.ProcessMouseMove(e);
            foreach (var subItem in SubItems)
            {
                if (subItem is LantariaTreeListSubItem lantariaItem)
                {
                    // Controls that are not INInteractiveControl, or that are already disposed,
                    // are skipped.
                    if (lantariaItem.EditingControl is INInteractiveControl control && lantariaItem.EditingControl.IsDisposed == false)
                    {
                        control.State = InteractiveState.Hot;
                    }
                }
            }
        }

        protected override void ProcessMouseLeave(EventArgs e)
        {
            base.ProcessMouseLeave(e);
            foreach (var subItem in SubItems)
            {
                if (subItem is LantariaTreeListSubItem lantariaItem)
                {
                    if (lantariaItem.EditingControl is INInteractiveControl control && lantariaItem.EditingControl.IsDisposed == false)
                    {
                        control.State = InteractiveState.Normal;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            (Tag as IDisposable)?.Dispose();
            // The tag is disposed only when it implements IDisposable, and then cleared; sub items
            // are disposed before the base node.
            Tag = null;

            SubItems.DisposeChildren();

            base.Dispose(disposing);
        }
    }
}
