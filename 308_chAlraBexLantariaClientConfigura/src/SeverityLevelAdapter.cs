using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides a <see cref="DocumentGridAdapter"/> implementation which converts the the source type, <see cref="SeverityLevel"/>, 
    /// of a <see cref="GridDocument"/>, into a <see cref="string"/>, that can be displayed in the cell editor control.
    /// </summary>
    public class SeverityLevelAdapter : DocumentGridAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SeverityLevelAdapter"/> class.
        /// </summary>
        /// <param name="bindableControl">The bindable control.</param>
        public SeverityLevelAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Transforms the <see cref="SeverityLevel"/> into its corresponding <see cref="string"/>.
        /// </summary>
        /// <param name="value">The value of type <see cref="SeverityLevel"/></param>
        /// <returns>A <see cref="string"/> which represents the <see cref="SeverityLevel"/> that is being passed into the method.</returns>
        protected override object AdaptValue(object value)
        {
            // The pattern check lets null and other types fall through to an empty cell.
            if (value is SeverityLevel)
            {
                // GetName(true) gives the same form of name that the region adapter requests.
                return ((SeverityLevel)value).GetName(true);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the type that the source type converts into.
        /// </summary>
        /// <param name="sourceType">Input type <see cref="SeverityLevel"/> which is converted into a <see cref="string"/>.</param>
        /// <returns><see cref="string"/> which represents the output type.</returns>
        /// <exception cref="NotSupportedException"></exception>
        protected override Type AdaptType(Type sourceType)
        {
            if (sourceType.Equals(typeof(SeverityLevel)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
