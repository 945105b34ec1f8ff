/*
 * Keeps a process-wide registry, reached through Instance, that maps a type key to one
 * FileVersionManager. Register rejects an empty key, a null manager and a key that is already
 * present. Unregister removes a key, and GetFileVersionManager looks a key up and returns null
 * when nothing is registered under it. All three methods take the same lock around the dictionary,
 * so calls from several threads run one at a time.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.FileVersionManagement {
    public class FileVersionManagerProvider {
        private readonly Dictionary<string, FileVersionManager> _fileVersionManagers = new Dictionary<string, FileVersionManager>();
        private readonly object _lockObject = new object();
        public static FileVersionManagerProvider Instance { get; } = new FileVersionManagerProvider();

        public void Register(string type, FileVersionManager fileVersionManager) {
            if (string.IsNullOrEmpty(type)) {
                throw new ArgumentException(EncryptedStrings.Get(56533));
            }
            if (fileVersionManager == null) {
                throw new ArgumentException(EncryptedStrings.Get(56367));
            }

            lock (_lockObject) {
                // Only one version converter needs to exist
                if (_fileVersionManagers.ContainsKey(type)) {
                    throw new Exception(EncryptedStrings.Get(56329) + type + EncryptedStrings.Get(57293));
                }

                _fileVersionManagers.Add(type, fileVersionManager);
            }
        }

        public void Unregister(string type) {
            lock (_lockObject) {
                _fileVersionManagers.Remove(type);
            }
        }

        public FileVersionManager GetFileVersionManager(string key) {
            if (string.IsNullOrEmpty(key)) {
                throw new ArgumentException(EncryptedStrings.Get(57250));
            }

            FileVersionManager fileVersionManager;
            lock (_lockObject) {
                // On a miss, TryGetValue sets the out value to null, and that null is what the
                // caller gets back.
                _fileVersionManagers.TryGetValue(key, out fileVersionManager);
            }

            return fileVersionManager;
        }
    }
}
