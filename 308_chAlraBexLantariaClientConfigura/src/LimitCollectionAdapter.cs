using System;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides a <see cref="DocumentGridAdapter"/> implementation which converts the the source type, <see cref="LimitCollection"/>, 
    /// of a <see cref="GridDocument"/>, into a <see cref="string"/>, that can be displayed in the cell editor control.
    /// </summary>
    public class LimitCollectionAdapter : DocumentGridAdapter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitCollectionAdapter"/> class.
        /// </summary>
        /// <param name="bindableControl">The bindable control.</param>
        public LimitCollectionAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Transforms the <see cref="LimitCollection"/> into its corresponding <see cref="string"/>.
        /// </summary>
        /// <param name="value">The value of type <see cref="LimitCollection"/></param>
        /// <returns>A <see cref="string"/> which represents the <see cref="LimitCollection"/> that is being passed into the method.</returns>
        protected override object AdaptValue(object value)
        {
            // A value that is not a LimitCollection becomes null and is shown as an empty string.
            return Adapt(value as LimitCollection);
        }

        /// <summary>
        /// Returns the type that the source type converts into.
        /// </summary>
        /// <param name="sourceType">Input type <see cref="LimitCollection"/> which is converted into a <see cref="string"/>.</param>
        /// <returns><see cref="string"/> which represents the output type.</returns>
        /// <exception cref="NotSupportedException"></exception>
        protected override Type AdaptType(Type sourceType)
        {
            if (sourceType.Equals(typeof(LimitCollection)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Public so other code can format limits exactly as the grid does. Example: limits 10 and
        /// 20 with a unit whose symbol is "mm" give "10 [mm], 20 [mm]".
        /// </summary>
        public static string Adapt(LimitCollection limits)
        {
            if (limits != null)
            {
                // A single unit is applied to every limit; when there is none, the numbers appear
                // without brackets.
                var limitsUnit = limits.GetLimitsUnit();
                // The symbol is inserted into a format string, so a symbol containing braces would
                // break string.Format.
                var limitStringFormat = limitsUnit != null ? "{0} [" + limitsUnit.Symbol + "]" : "{0}";

                var builder = new StringBuilder();

                for (var i = 0; i < limits.Count; i++)
                {
                    // A separator goes only between items, so an empty collection gives an empty
                    // string and one item has no comma.
                    if (i > 0)
                    {
                        builder.Append(", ");
                    }

                    // string.Format uses the current culture, so decimal separators follow the UI
                    // locale.
                    builder.Append(
                        string.Format(limitStringFormat, limits[i])
                        );
                }

                return builder.ToString();
            }

            return string.Empty;
        }

        #endregion
    }
}
