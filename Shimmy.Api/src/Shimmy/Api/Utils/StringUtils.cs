namespace Shimmy.Api.Utils
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Implements utility methods for string data.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Generates a commonly used hash value based on the provided input string.
        /// </summary>
        /// <param name="inputString">
        /// The data that hash value is based on.
        /// </param>
        /// <returns>
        /// The generated hash value
        /// </returns>
        public static string GenerateHash(string inputString)
        {
            // UTF-8 is used so that the same text gives the same bytes, and so the same hash, on
            // every machine; a null input makes GetBytes throw.
            byte[] bytes = Encoding.UTF8.GetBytes(inputString);
            byte[] hashValue = MD5.Create().ComputeHash(bytes);
            // BitConverter writes "AB-CD-..." pairs, so removing the dashes leaves 32 uppercase
            // hex characters for the 16-byte MD5 value.
            return BitConverter.ToString(hashValue).Replace("-", String.Empty);
        }
    }
}
