/*
 * Persists objects as JSON strings in the application's isolated storage settings under string
 * keys, and keeps an in-memory cache of each value read or written. GetObject reads from settings
 * only on the first request for a key. SaveObject and DeleteObject update both the cache and the
 * settings, so the two stay in step. Serialization uses DataContractJsonSerializer in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ZaldeNo.SimpleFootball.Engine {
    public static class IsolatedStorageHelper {
        /// <summary>
        /// Holds the object for each key, including the default value for keys that were never
        /// saved, so later reads skip deserialization.
        /// </summary>
        private static Dictionary<String, Object> _objectCache = new Dictionary<string,object>();
        public static T GetObject<T>(String key) {
            if (!_objectCache.ContainsKey(key)) {
                // A key absent from settings caches default(T), so GetObject keeps returning that
                // default until SaveObject or DeleteObject runs for the key.
                T value = default(T);

                if (IsolatedStorageSettings.ApplicationSettings.Contains(key)) {
                    String json = IsolatedStorageSettings.ApplicationSettings[key].ToString();
                    value = Deserialize<T>(json);
                }

                _objectCache.Add(key, value);
            }

            return (T)_objectCache[key];
        }

        public static void SaveObject<T>(String key, T objectToSave) {
            // The cache holds the caller's own instance, so changes made to a reference type after
            // saving show up in GetObject but not in the stored JSON until the next save.
            _objectCache[key] = objectToSave;

            string json = Serialize(objectToSave);
            IsolatedStorageSettings.ApplicationSettings[key] = json;
        }

        /// <summary>
        /// Clears both storage and the cache, so GetObject no longer returns the deleted value.
        /// </summary>
        public static void DeleteObject(String key) {
            _objectCache.Remove(key);
            IsolatedStorageSettings.ApplicationSettings.Remove(key);
        }

        private static String Serialize(Object objectToSerialize) {
            using (MemoryStream stream = new MemoryStream()) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(objectToSerialize.GetType());
                serializer.WriteObject(stream, objectToSerialize);

                // WriteObject leaves the position at the end of the stream; without rewinding,
                // ReadToEnd would return an empty string.
                stream.Position = 0;

                using (StreamReader sr = new StreamReader(stream)) {
                    return sr.ReadToEnd();
                }
            }
        }

        private static T Deserialize<T>(String jsonString) {
            // The JSON text is passed to the serializer as UTF-16 bytes.
            using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(jsonString))) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
