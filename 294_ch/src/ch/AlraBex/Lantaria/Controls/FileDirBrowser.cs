using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;


namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// UserControl für die Anzeige & Auswahl eines Pfades
    /// </summary>
    public partial class FileDirBrowser : UserControl
    {

        /// <summary>
        /// Passes straight through to the inner editor, so the error shows on the path box itself.
        /// </summary>
        public string ErrorText {
            get { return m_buttonEditSelect.ErrorText; }
            set { m_buttonEditSelect.ErrorText = value; }
        }


        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public FileDirBrowser() {
            InitializeComponent();
        }


        /// <summary>
        /// Steuert, ob eine Datei oder ein Verzeichnis ausgewählt werden kann
        /// </summary>
        public bool IsBrowsingForFile { get; set; }


        /// <summary>
        /// Falls <see cref="IsBrowsingForFile"/>, gibt die Filter an, welche Dateitypen auswählbar sind 
        /// </summary>
        public string FileFilter { get; set; }

        /// <summary>
        /// Der gewählt Pfad
        /// </summary>
        public string SelectedPath {
            // The editor is read-only, so the path changes only through this setter or the dialog.
            get {
                return m_buttonEditSelect.Text;
            }
            set {
                m_buttonEditSelect.Text = value;
            }
        }


        /// <summary>
        /// Von aussen ladbarer Pfad, falls noch kein SelectedPath gesetzt wurde
        /// </summary>
        public string DefaultDirectory { get; set; }


        void OnButtonBrowseClick( object sender, ButtonPressedEventArgs e ) {
            // A path already chosen wins. DefaultDirectory is used only while SelectedPath is null
            // or empty.
            var currentDirectory = !string.IsNullOrEmpty( SelectedPath ) ?
                SelectedPath :
                DefaultDirectory;

            var newPath = IsBrowsingForFile ?
                BrowseFile( FileFilter, currentDirectory ) :
                BrowseDirectory( currentDirectory );

            // Null means the dialog was not confirmed with OK. The old path stays and no event is
            // raised.
            if ( newPath != null ) {
                SelectedPath = newPath;
                // Only a dialog selection raises the event. Setting SelectedPath from code does
                // not.
                NotifySelectedPathChanged( newPath );
            }
        }


        /// <summary>
        /// Event für Anwender, dass der Pfad geändert hat
        /// </summary>
        public event Action<FileDirBrowser, string> SelectedPathChanged;
        private void NotifySelectedPathChanged( string path ) {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // handler is removed in between.
            var handlers = SelectedPathChanged;
            if ( handlers != null ) {
                handlers( this, path );
            }
        }


        private string BrowseDirectory( string defaultDirectory ) {
            FolderBrowserDialog dialog = new FolderBrowserDialog( );

            // With no directory, the dialog opens at its own default location.
            if ( !string.IsNullOrEmpty( defaultDirectory ) ) {
                dialog.SelectedPath = defaultDirectory;
            }

            var result = dialog.ShowDialog( );

            if ( result == DialogResult.OK ) {
                return dialog.SelectedPath;
            }

            return null;
        }

        private string BrowseFile( string fileFilter, string defaultDirectory ) {
            var dialog = new OpenFileDialog( );

            if ( !string.IsNullOrEmpty( defaultDirectory ) ) {
                dialog.InitialDirectory = defaultDirectory;
            }

            // Without a filter, the dialog's default filter stays in place.
            if ( !string.IsNullOrEmpty( fileFilter ) ) {
                dialog.Filter = fileFilter;
            }

            if ( dialog.ShowDialog( ) == DialogResult.OK ) {
                return dialog.FileName;
            }

            return null;
        }
    }
}
