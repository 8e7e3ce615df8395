// Stand-in for System.IO.IsolatedStorage.IsolatedStorageSettings of Silverlight for Windows
// Phone 7, with the members the engine calls. The values are kept in memory, read on first use
// from a file of the program's own isolated store, and written back when the process exits, as
// the phone does when an app closes. The phone app builds against the real one.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage {
    public sealed class IsolatedStorageSettings {
        private const String FileName = "ApplicationSettings.xml";
        private static readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<String, Object>));
        private static IsolatedStorageSettings _applicationSettings;
        private Dictionary<String, Object> _settings = new Dictionary<String, Object>();

        public static IsolatedStorageSettings ApplicationSettings {
            get {
                if (_applicationSettings == null) {
                    _applicationSettings = new IsolatedStorageSettings();
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => _applicationSettings.Save();
                }
                return _applicationSettings;
            }
        }

        private IsolatedStorageSettings() {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication()) {
                if (store.FileExists(FileName)) {
                    using (Stream stream = store.OpenFile(FileName, FileMode.Open)) {
                        _settings = (Dictionary<String, Object>)_serializer.ReadObject(stream);
                    }
                }
            }
        }

        public Object this[String key] {
            get {
                return _settings[key];
            }

            set {
                _settings[key] = value;
            }
        }

        public bool Contains(String key) {
            return _settings.ContainsKey(key);
        }

        public bool Remove(String key) {
            return _settings.Remove(key);
        }

        private void Save() {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication()) {
                using (Stream stream = store.OpenFile(FileName, FileMode.Create)) {
                    _serializer.WriteObject(stream, _settings);
                }
            }
        }
    }
}
