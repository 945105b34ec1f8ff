using System.ComponentModel;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Base for view models bound through INotifyPropertyChanged.
    /// </summary>
    public abstract class BaseDataContext : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// occurs when a binded property is changed in the view model
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Force a notification event for property change
        /// </summary>
        /// <param name="propertyName"> The property to notify</param>
        public void ForceNotify(string propertyName)
        {
            // Lets outside code raise a change, e.g. after changing a value the class does not
            // track.
            NotifyChange(propertyName);
        }

        #endregion //INotifyPropertyChanged Members

        #region Private Methods

        /// <summary>
        /// Invoke the PropertyChanged Event
        /// </summary>
        /// <param name="propertyName"> The property to notify</param>
        protected void NotifyChange(string propertyName)
        {
            // Without subscribers raising a change does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
