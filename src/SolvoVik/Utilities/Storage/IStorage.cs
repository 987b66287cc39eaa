namespace SolvoVik.Utilities.Storage
{
    /// <summary>
    /// Where save records are kept: strings by key.
    /// </summary>
    public interface IStorage
    {
        void SetString(string key, string value);

        /// <summary>
        /// Returns defaultValue when nothing is kept under key.
        /// </summary>
        string GetString(string key, string defaultValue);

        /// <summary>
        /// Writes what was set so far to lasting storage.
        /// </summary>
        void Save();
    }
}
