/*
 * Keeps one shared selection and one pending piece of data for copy, cut and paste. Assigning
 * EditOperation carries out the action on the current SelectedObject at once: data is taken from a
 * selected ISelectable or handed to a selected IPastable. CanCopy, CanCut and CanPaste let callers
 * check first, and SelectedObjectChanged fires after selection changes and after each copy or cut.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Interfaces;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
    public class EditingHelper
    {
        public event EventHandler SelectedObjectChanged;

        public EditOperation EditOperation
        {
            get
            {
                return m_operation;
            }
            set
            {
                // The setter acts on every assignment, even of the same value, so setting Copy
                // twice copies twice. Values other than Copy, Cut and Paste are only stored.
                m_operation = value;

                if (m_operation == EditOperation.Copy || m_operation == EditOperation.Cut)
                {
                    // A new copy or cut replaces any earlier cut, so the earlier data loses its
                    // cut mark first.
                    if (m_dataToPaste != null && m_dataToPaste.IsCut)
                    {
                        m_dataToPaste.IsCut = false;
                    }

                    // A selection that is not ISelectable, including null, drops the pending data.
                    // An ISelectable that refuses the operation asked for, such as Copy when only
                    // CanCut is true, leaves the earlier data in place.
                    if (m_selectedObject is ISelectable)
                    {
                        var selectable = m_selectedObject as ISelectable;
                        if (selectable.CanCopy || selectable.CanCut)
                        {
                            if (m_operation == EditOperation.Copy && selectable.CanCopy)
                            {
                                m_dataToPaste = (m_selectedObject as ISelectable).Copy();
                            }
                            else if (m_operation == EditOperation.Cut && selectable.CanCut)
                            {
                                m_dataToPaste = (m_selectedObject as ISelectable).Cut();
                            }
                        }
                    }
                    else
                    {
                        m_dataToPaste = null;
                    }

                    // Raised after every copy or cut, even though the selection itself did not
                    // change.
                    if (SelectedObjectChanged != null)
                    {
                        SelectedObjectChanged(this, EventArgs.Empty);
                    }
                }
                else if (m_operation == EditOperation.Paste && m_selectedObject is IPastable)
                {
                    var pastable = m_selectedObject as IPastable;
                    // m_dataToPaste may be null here, and the IPastable decides whether that can
                    // be pasted. A refusal only shows a localized warning.
                    if (pastable.CanPaste(m_dataToPaste))
                    {
                        pastable.PerformPaste(m_dataToPaste);
                        // Cut data is dropped after one paste, while copied data stays for further
                        // pastes.
                        if (m_dataToPaste != null && m_dataToPaste.IsCut)
                        {
                            m_dataToPaste.IsCut = false;
                            m_dataToPaste = null;
                        }
                    }
                    else
                    {
                        LantariaMessageBox.ShowWarning(LocalizationHelper.GetString(StringTable.Get(9179)));
                    }
                }
            }
        }

        public static EditingHelper Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new EditingHelper();
                }
                return m_instance;
            }
        }

        public bool CanPaste
        {
            get
            {
                // Pending internal data takes priority, and the clipboard is consulted only
                // without it. A clipboard object that is not ISelectable is passed on as null.
                if (m_dataToPaste != null)
                {
                    return m_selectedObject is IPastable && (m_selectedObject as IPastable).CanPaste(m_dataToPaste);
                }

                var clipboardData = Clipboard.GetDataObject() as ISelectable;
                return m_selectedObject is IPastable && (m_selectedObject as IPastable).CanPaste(clipboardData);
            }
        }

        public bool CanCut
        {
            get
            {
                return m_selectedObject is ISelectable && (m_selectedObject as ISelectable).CanCut;
            }
        }

        public bool CanCopy
        {
            get
            {
                return m_selectedObject is ISelectable && (m_selectedObject as ISelectable).CanCopy;
            }
        }

        public object SelectedObject
        {
            get
            {
                return m_selectedObject;
            }
            set
            {
                m_selectedObject = value;
                if (SelectedObjectChanged != null)
                {
                    SelectedObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Resets selection and pending data without raising SelectedObjectChanged, and the current
        /// EditOperation is kept.
        /// </summary>
        public void Clear()
        {
            if (m_dataToPaste != null)
            {
                m_dataToPaste = null;
            }
            if (m_selectedObject != null)
            {
                m_selectedObject = null;
            }
        }

        private object m_selectedObject;
        private ISelectable m_dataToPaste;
        private EditOperation m_operation;
        private static EditingHelper m_instance;
    }
}
