#region Using Directives

using System;

using ch.AlraBex.Lantaria.Common.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Controls.Binding
{
    /// <summary>
    /// EventArgs class used to signal a value changed on a physical node and its relations.
    /// </summary>
    public class BindableValueChangedArgs : EventArgs
    {
        #region Properties

        public object Value
        {
            get
            {
                return m_value;
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Carries only the changed value. The previous value is not included.
        /// </summary>
        public BindableValueChangedArgs(object value)
        {
            m_value = value;
        }
        #endregion

        #region Fields

        private readonly object m_value;
        #endregion
    }
}
