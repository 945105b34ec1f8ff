using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf
{
    /// <summary>
    /// The subtitle is shown only when it is non-empty and differs from the title.
    /// IsSubtitleVisible declares both Title and Subtitle as the properties it depends on.
    /// </summary>
    public class TitleBlockViewModel : LantariaViewModel
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get => GetValue<string>(nameof(Title));
            set => SetValue(value, nameof(Title));
        }

        /// <summary>
        /// Gets or sets the subtitle.
        /// </summary>
        /// <value>The subtitle.</value>
        public string Subtitle
        {
            get => GetValue<string>(nameof(Subtitle));
            set => SetValue(value, nameof(Subtitle));
        }

        /// <summary>
        /// Gets a value indicating whether the subtitle is visible.
        /// </summary>
        /// <value><c>true</c> if the subtitle is visible; otherwise, <c>false</c>.</value>
        [DependsOnProperty(nameof(Title))]
        [DependsOnProperty(nameof(Subtitle))]
        public bool IsSubtitleVisible => Subtitle != Title &&
                                       !string.IsNullOrEmpty(Subtitle);
    }
}
