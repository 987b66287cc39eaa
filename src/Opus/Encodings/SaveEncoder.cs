using System;
using System.Text;

namespace Opus.Encodings
{
    /// <summary>
    /// The stored form of a save record: the record's text as UTF-8 bytes in Base64, so every
    /// record is one plain ASCII string whatever language the player's names are in.
    /// </summary>
    public class SaveEncoder
    {
        public string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// The reverse of Encode. A value that is not Base64 throws FormatException.
        /// </summary>
        public string Decode(string data)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(data));
        }
    }
}
