namespace Shimmy.Lib.Utils
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Provides helper methods for manipulating and working with strings.
    /// </summary>
    static class StringUtils
    {
        /// <summary>
        /// Generates a MD5 hash of the supplied string and removes dashes.
        /// </summary>
        /// <param name="inputString">The string a hash should be generated for.</param>
        /// <returns>A MD5 hash of the supplied string.</returns>
        public static string GenerateHash(string inputString)
        {
            // UTF-8 bytes are hashed, so the result does not depend on the system code page.
            byte[] inputStringBytes = Encoding.UTF8.GetBytes(inputString);
            var hashedBytes = MD5.Create().ComputeHash(inputStringBytes);
            // Yields 32 uppercase hexadecimal characters, since the 16 hash bytes are joined
            // without dashes.
            return BitConverter.ToString(hashedBytes).Replace("-", string.Empty);
        }
    }
}
