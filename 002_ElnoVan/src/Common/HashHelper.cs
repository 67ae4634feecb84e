/*
 * Computes keyed HMAC digests of a file's contents and returns them as uppercase hexadecimal text.
 * Both public methods first check that the file exists and the key is non-empty, then share one
 * hex formatter.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElnoVan.Common
{
    public static class HashHelper
    {
        /// <summary>
        /// Calculates the HMAC SHA1.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="key">The key.</param>
        /// <returns>hash value</returns>
        public static string CalculateHMACSHA1(string filePath, string key)
        {
            FileHelper.CheckIfFileExists(filePath);
            Argument.CheckIfNullOrEmpty(key, "key");

            // The key is read as ASCII, so each non-ASCII character in it becomes a '?' byte.
            var encoding = new ASCIIEncoding();
            var keyByte = encoding.GetBytes(key);

            byte[] hashValue;
            using (var hmacsha1 = new HMACSHA1(keyByte))
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // ComputeHash reads the stream to its end, so the whole file is hashed without
                // loading it into memory at once.
                hashValue = hmacsha1.ComputeHash(fileStream);
            }
            return ByteToString(hashValue);
        }

        /// <summary>
        /// Calculates the HMAC SHA256.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="key">The key.</param>
        /// <returns>hash value</returns>
        public static string CalculateHMACSHA256(string filePath, string key)
        {
            FileHelper.CheckIfFileExists(filePath);
            Argument.CheckIfNullOrEmpty(key, "key");

            var encoding = new ASCIIEncoding();
            var keyByte = encoding.GetBytes(key);

            byte[] hashValue;
            using (var hmacsha256 = new HMACSHA256(keyByte))
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                hashValue = hmacsha256.ComputeHash(fileStream);
            }
            return ByteToString(hashValue);
        }

        private static string ByteToString(byte[] buff)
        {
            string strHex = "";
            for (int i = 0; i < buff.Length; i++)
            {
                // X2 gives two uppercase hex digits per byte, e.g. 0x0A becomes "0A", so a 20-byte
                // SHA1 result yields 40 characters and a 32-byte SHA256 result yields 64.
                strHex += buff[i].ToString("X2");
            }
            return strHex;
        }
    }
}
