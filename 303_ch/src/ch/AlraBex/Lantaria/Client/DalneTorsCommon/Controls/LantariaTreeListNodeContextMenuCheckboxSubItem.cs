/*
 * Specializes the button checkbox sub item with a three-state checkbox whose clicks are handled
 * here rather than by the control, since AutoCheck is off. A click on an indeterminate box first
 * notifies the owning LantariaTreeList, which can cancel the change or choose the resulting state;
 * other clicks toggle between Checked and Unchecked. CheckState and SubItemCheckState expose the
 * box's state in Windows Forms and Nevron terms. Once the checkbox is destroyed, both report
 * Unchecked and ignore writes. The sub item also carries an NContextMenu, empty at first, which
 * CustomContextMenuItems can replace.
 */
using w = System.Windows.Forms;
using System.Collections.Generic;
using Nevron.UI.WinForm.Controls;
using Nevron.GraphicsCore;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    public class LantariaTreeListNodeContextMenuCheckboxSubItem : LantariaTreeListNodeButtonCheckboxSubItem
    {
        public LantariaTreeListNodeContextMenuCheckboxSubItem()
        {
           // Runs after the base constructor, which has already created the checkbox through this
           // class's override of InitEditingControl.
           ContextMenu = new NContextMenu();
        }

        //*********************************************************************************************************
        //      Sets or gets the internal checked state of the NCheckbox
        //*********************************************************************************************************
        public w.CheckState CheckState {
            get
            {
                return Checkbox != null ? Checkbox.CheckState : w.CheckState.Unchecked;
            }
            set
            {
                if (Checkbox != null)
                {
                    Checkbox.CheckState = value;
                }
            }
        }
        //*********************************************************************************************************
        //      Sets the speciefied checkboxstate
        //*********************************************************************************************************
        public ItemCheckState SubItemCheckState {
            get
            {
                if(Checkbox == null)
                {
                    return ItemCheckState.Unchecked;
                }

                // Maps the three Windows Forms states one to one; any other value falls through to
                // Unchecked.
                switch (Checkbox.CheckState)
                {
                    case w.CheckState.Unchecked:
                        return(ItemCheckState.Unchecked);
                    case w.CheckState.Indeterminate:
                        return(ItemCheckState.Indeterminate);
                    case w.CheckState.Checked:
                        return(ItemCheckState.Checked);
                }
                return(ItemCheckState.Unchecked);
            }
            set
            {
                if (Checkbox != null)
                {
                    // Values outside the three known states leave the checkbox unchanged.
                    switch (value)
                    {
                        case ItemCheckState.Indeterminate:
                        Checkbox.CheckState = w.CheckState.Indeterminate;
                        break;
                        case ItemCheckState.Checked:
                        Checkbox.CheckState = w.CheckState.Checked;
                        break;
                        case ItemCheckState.Unchecked:
                        Checkbox.CheckState = w.CheckState.Unchecked;
                        break;
                    }
                }
            }
        }

        public List<NCommand> CustomContextMenuItems
        {
            set
            {
                // Null is ignored and keeps the current menu; otherwise a new menu holding the
                // given commands replaces the previous one.
                if (value == null)
                {
                    return;
                }

                var contextMenu = new NContextMenu();
                contextMenu.Commands.AddRange(value.ToArray());
                ContextMenu = contextMenu;
            }
        }

        public NContextMenu ContextMenu { get; set; }

        protected override void InitEditingControl()
        {
            // ThreeState allows the indeterminate state, and with AutoCheck off the box does not
            // change itself on click, so state changes on click come from OnMouseClick.
            Checkbox = new NCheckBox
            {
                ThreeState = true,
                AutoCheck = false
            };
            Checkbox.MouseClick += OnMouseClick;
        }

        public override void DestroyEditingControl()
        {
            if (Checkbox != null)
            {
                // The handler is detached before the base class disposes the checkbox and clears
                // the reference.
                Checkbox.MouseClick -= OnMouseClick;
            }
            base.DestroyEditingControl();
        }

        protected override void Dispose(bool disposing)
        {
            ContextMenu?.Commands.Clear();
            base.Dispose(disposing);
        }

        private void OnMouseClick(object sender, w.MouseEventArgs e)
        {
            if (Checkbox.ThreeState && CheckState == w.CheckState.Indeterminate)
            {
                var eventArgs = new TreeNodeCheckCancelEventArgs(true, this);
                // The owner is cast straight to NTreeNode; if the tree view is not an LantariaTreeList,
                // nobody is notified and the state still changes.
                if (Owner.TreeView is LantariaTreeList control)
                {
                    control.NotifyCheckStateChange(eventArgs);
                }

                // A handler that sets Cancel leaves the box indeterminate.
                if (eventArgs.Cancel)
                {
                    return;
                }

                // The Checked and Unchecked cases apply only if a handler changed the state during
                // notification. Normally the state is still Indeterminate and becomes Checked only
                // when the handler chose Checked as SelectedCheckState; otherwise it becomes
                // Unchecked.
                switch (CheckState)
                {
                    case w.CheckState.Indeterminate:
                        CheckState = eventArgs.SelectedCheckState == w.CheckState.Checked
                            ? w.CheckState.Checked
                            : w.CheckState.Unchecked;
                        break;
                    case w.CheckState.Checked:
                        CheckState = w.CheckState.Unchecked;
                        break;
                    case w.CheckState.Unchecked:
                        CheckState = w.CheckState.Checked;
                        break;
                }
            }
            else
            {
                // Plain toggle: Checked becomes Unchecked and anything else becomes Checked, so an
                // indeterminate box that is not three-state goes to Checked.
                CheckState = CheckState == w.CheckState.Checked
                    ? w.CheckState.Unchecked
                    : w.CheckState.Checked;
            }
        }
    }
}
