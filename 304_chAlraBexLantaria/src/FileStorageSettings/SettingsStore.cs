/*
 * Stores typed settings objects in the machine-level isolated storage of the current application
 * domain, one file per identifier, through a single shared PersistanceManager. Save writes through
 * a stream opened with FileMode.Create. GetSettings reads through a stream opened with
 * FileMode.Open. If the file is missing or loading throws, GetSettings returns the default
 * initialized by the registered definition. If loading reports a flag, the loaded object is
 * written straight back.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.FileStorageSettings
{
    public class SettingsStore
    {
        #region ReadOnly Members

        private static readonly Logger _logger = LoggerProvider.GetLogger( "ch.AlraBex.Lantaria.Xsi" );

        #endregion
        #region Properties

        public static SettingsStore Instance { get; } = new SettingsStore();
        public PersistanceManager PersistanceManager { get; } = new PersistanceManager( "Xsi" );

        #endregion
        #region C'Tor

        private SettingsStore() {}

        #endregion
        #region Public Methods

        public void Save<T>( string fileIdentifier, T settingsToSave ) where T : IDefinedObject
        {
            if( settingsToSave == null )
            {
                throw new ArgumentNullException( nameof( settingsToSave ) );
            }
            // FileMode.Create replaces any existing file for the same identifier, so the file only
            // ever holds the latest save.
            if( TryGetStorageStream( fileIdentifier, FileMode.Create, out var fileStream ) )
            {
                using( fileStream )
                {
                    PersistanceManager.Save( fileStream, settingsToSave, true );
                }
            }
        }

        public T GetSettings<T>( string fileIdentifier ) where T : IDefinedObject
        {
            try
            {
                if( TryGetStorageStream( fileIdentifier, FileMode.Open, out var fileStream ) )
                {
                    T retVal;
                    bool retFlags;
                    using( fileStream )
                    {
                        retVal = PersistanceManager.Load<T>( fileStream, out retFlags, true, true );
                    }

                    // A set flag makes the loaded value be saved back at once. If that save
                    // throws, the catch below logs it and the default is returned instead of
                    // retVal.
                    if( retFlags )
                    {
                        // : we have new settings to save since some error was encountered at loading
                        Instance.Save( fileIdentifier, retVal );
                    }

                    return retVal;
                }
            }
            catch( Exception )
            {
                _logger.Warning( $"The settings file ({fileIdentifier}) could not be loaded correctly." );
                // : going on to return the default initialized value:
            }
            // Reached when the file does not exist or anything above threw. The default comes from
            // the definition registered for T.
            return ((PersistedElementDefinition<T>)PersistanceManager.ElementDefinitionRegistry.GetDefinition(typeof(T))).Initialize();
        }
        #endregion
        #region Methods

        private bool TryGetStorageStream( string fileIdentifier, FileMode fileMode, out IsolatedStorageFileStream stream )
        {
            IsolatedStorageFile isoStoreFile = IsolatedStorageFile.GetMachineStoreForDomain();

            // An identifier such as "Main" maps to the isolated-storage file "Main.dat".
            string fileName = fileIdentifier + ".dat";

            // Only Open checks that the file exists, so a missing file yields false instead of an
            // exception. For Create a stream is always returned.
            if( fileMode == FileMode.Open && !isoStoreFile.FileExists( fileName ) )
            {
                stream = null;
                return false;
            }
            
            stream = new IsolatedStorageFileStream( fileName, fileMode, isoStoreFile );
            return true;
        }
        #endregion
    }
}
