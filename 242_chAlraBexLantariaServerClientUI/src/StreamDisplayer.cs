using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Annotations;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    /// <summary>
    /// Class StreamDisplayer.
    /// </summary>
    public class StreamDisplayer : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The DateTime fields start at DateTime.MinValue, which OpenedStreamViewModel reads as
        /// "not set" and uses to decide when a row can be removed.
        /// </summary>
        private bool m_cached;
        private DateTime m_fileOpenSince;
        private DateTime m_cachedSince;
        private DateTime m_cachedUntil;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The path.</value>
        public string Path { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StreamDisplayer"/> is cached.
        /// </summary>
        /// <value><c>true</c> if cached; otherwise, <c>false</c>.</value>
        public bool Cached
        {
            get => m_cached;
            set
            {
                m_cached = value;
                // PropertyChanged is raised on every set, even when the value is unchanged.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the file open since.
        /// </summary>
        /// <value>The file open since.</value>
        public DateTime FileOpenSince
        {
            get => m_fileOpenSince;
            set
            {
                m_fileOpenSince = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the cached since.
        /// </summary>
        /// <value>The cached since.</value>
        public DateTime CachedSince
        {
            get => m_cachedSince;
            set
            {
                m_cachedSince = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the cached until.
        /// </summary>
        /// <value>The cached until.</value>
        public DateTime CachedUntil
        {
            get => m_cachedUntil;
            set
            {
                m_cachedUntil = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor / Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamDisplayer"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public StreamDisplayer(string path)
        {
            Path = path;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raised on the thread that set the property, which may not be the UI thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
