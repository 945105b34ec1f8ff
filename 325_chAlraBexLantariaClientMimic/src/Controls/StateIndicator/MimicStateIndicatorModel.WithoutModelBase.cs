/*
 * Holds a state indicator's appearance settings (caption text, caption behavior and two visibility
 * flags) and raises PropertyChanged whenever one of them is set, so bound views can refresh. Each
 * setter stores the value in its backing field first and then calls NotifyChange, which reports
 * the property's name to subscribers.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public class MimicStateIndicatorModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as null until a caption is assigned.
        /// </summary>
        private string _caption;
        private bool _showCaption;
        private bool _showStateValueCaption;
        /// <summary>
        /// Not set by the constructor, so it starts as the enum's zero value.
        /// </summary>
        private MimicAutomaticManual _captionBehavior;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Category from System.ComponentModel groups this property under Appearance in
        /// property-grid style editors.
        /// </summary>
        [MimicUserProperty(nameof(Properties.Resources.StateIndicatorCaption))]
        [Category("Appearance")]
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
                // Raised on every assignment, even when the new value equals the old one, so
                // listeners can receive repeated notifications.
                NotifyChange(nameof(Caption));
            }
        }

        [MimicUserProperty(nameof(Properties.Resources.StateIndicatorCaptionBehavior))]
        [Category("Appearance")]
        public MimicAutomaticManual CaptionBehavior
        {
            get
            {
                return _captionBehavior;
            }
            set
            {
                _captionBehavior = value;
                NotifyChange(nameof(CaptionBehavior));
            }
        }

        [MimicUserProperty(nameof(Properties.Resources.StateIndicatorShowCaption))]
        [Category("Appearance")]
        public bool ShowCaption
        {
            get
            {
                return _showCaption;
            }
            set
            {
                _showCaption = value;
                NotifyChange(nameof(ShowCaption));
            }
        }

        [MimicUserProperty(nameof(Properties.Resources.StateIndicatorShowStateValueCaption))]
        [Category("Appearance")]
        public bool ShowStateValueCaption
        {
            get
            {
                return _showStateValueCaption;
            }
            set
            {
                _showStateValueCaption = value;
                NotifyChange(nameof(ShowStateValueCaption));
            }
        }

    /// <summary>
    /// Both visibility flags default to true, and they are written through the fields, so
    /// PropertyChanged is not raised during construction.
    /// </summary>
    public MimicStateIndicatorModel(){
            this._showCaption = true;
            this._showStateValueCaption = true;
        }
        public void NotifyChange(string propertyName)
        {
            // The null-conditional call does nothing when there are no subscribers. Because the
            // method is public, other code can raise a notification for any name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
