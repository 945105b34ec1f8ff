using System.ComponentModel;


namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Provides a parent class common to all components that need translations.
    /// </summary>
    public class Text : Component
    {
        /// <summary>
        /// Gets or sets the value to be translated.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        public string Value { get; set; }
    }
}
