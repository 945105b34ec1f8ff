/*
 * Wraps any object so it can be handled as an ISelectable and IPastable, forwarding each call to
 * the wrapped object when it implements the matching interface. When it does not, or the object is
 * null, the checks return false, Copy and Cut return null, the text is empty, and setting IsCut or
 * pasting does nothing.
 */
using ch.AlraBex.Lantaria.Controls.Interfaces;

namespace ch.AlraBex.Lantaria.Controls.Utils
{
    public class SelectedObjectForEditing : ISelectable, IPastable
    {
        #region Fields

        readonly object m_data;
        string m_definitionText = string.Empty;

        #endregion

        #region Constructor

        public SelectedObjectForEditing(object data)
        {
            m_data = data;
        }

        public SelectedObjectForEditing()
        {
            m_data = null;
        }

        #endregion

        #region Properties

        public object Data
        {
            get { return m_data; }
        }

        public virtual bool CanCut
        {
            get
            {
                // The type check comes first, so a null or non-selectable object yields false
                // instead of a call on null.
                return m_data is ISelectable && (m_data as ISelectable).CanCut;
            }
        }

        public virtual bool CanCopy
        {
            get
            {
                return m_data is ISelectable && (m_data as ISelectable).CanCopy;
            }
        }

        public bool IsCut
        {
            get { return m_data is ISelectable && (m_data as ISelectable).IsCut; }
            set
            {
                if (m_data is ISelectable)
                {
                    (m_data as ISelectable).IsCut = value;
                }
            }
        }

        #endregion

        #region Public methods

        public virtual ISelectable Copy()
        {
            if (m_data is ISelectable)
            {
                return (m_data as ISelectable).Copy();
            }

            return null;
        }

        public virtual ISelectable Cut()
        {
            ISelectable selectable = m_data as ISelectable;

            if (selectable != null)
            {
                // IsCut is set on the wrapped object before its own Cut runs, so the object is
                // already marked when Cut is called.
                selectable.IsCut = true;
                return selectable.Cut();
            }
            return null;
        }

        public string GetRepresentationText()
        {
            if (m_data is ISelectable)
            {
                return (m_data as ISelectable).GetRepresentationText();
            }
            return string.Empty;
        }

        public bool CanPaste(ISelectable sourceObject)
        {
            return m_data is IPastable && (m_data as IPastable).CanPaste(sourceObject);
        }

        public void PerformPaste(ISelectable sourceObject)
        {
            if (m_data is IPastable)
            {
                (m_data as IPastable).PerformPaste(sourceObject);
                // The source's cut mark is cleared only after a paste into IPastable data; with
                // any other wrapped data the source stays marked.
                sourceObject.IsCut = false;
            }
        }

        #endregion
    }
}
