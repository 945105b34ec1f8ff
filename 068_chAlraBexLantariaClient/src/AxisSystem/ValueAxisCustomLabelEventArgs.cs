using System;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Arguments for the event signaling the addition of a custom label.
    /// </summary>
    public class ValueAxisCustomLabelEventArgs : EventArgs
    {
        /// <summary>
        /// May be null, since the constructor does not check its argument.
        /// </summary>
        public ValueAxisCustomLabel CustomLabel { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueAxisCustomLabelEventArgs"/> class.
        /// </summary>
        /// <param name="customLabel">The custom label.</param>
        public ValueAxisCustomLabelEventArgs(ValueAxisCustomLabel customLabel)
        {
            CustomLabel = customLabel;
        }
    }
}
