using Newtonsoft.Json;
using Opus.Encodings;
using SolvoVik.Utilities.Storage;

namespace SolvoVik.Utilities.Save
{
    /// <summary>
    /// Keeps records by key: each record is written as JSON, encoded by the encoder given to
    /// Initialize, and stored through PlayerPrefs. Initialize must run before any load or save.
    /// </summary>
    public class SaveHelper : Singleton<SaveHelper>
    {
        /// <summary>
        /// Replace: a record's lists and dictionaries are read into new ones, not added to the
        /// ones its constructor made, so defaults never mix with what was saved.
        /// </summary>
        static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        private IStorage storage;
        private SaveEncoder encoder;

        public void Initialize(SaveEncoder saveEncoder)
        {
            encoder = saveEncoder;
            storage = new PlayerPrefsStorage();
        }

        /// <summary>
        /// Stores the record under key and writes the storage to disk at once.
        /// </summary>
        public void SaveFile<T>(T data, string key)
        {
            string json = JsonConvert.SerializeObject(data, jsonSettings);
            storage.SetString(key, encoder.Encode(json));
            storage.Save();
        }

        /// <summary>
        /// Returns default(T) (null for a class) when nothing is stored under key. A stored value
        /// that does not decode throws.
        /// </summary>
        public T LoadFile<T>(string key)
        {
            string data = storage.GetString(key, string.Empty);
            if (string.IsNullOrEmpty(data))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(encoder.Decode(data), jsonSettings);
        }
    }
}
