using System;
using System.Text;
using System.Security.Cryptography;
using System.Reflection;

namespace ElnoVan.Common {
    /// <summary>
    /// Derives the password bytes and key string from this assembly's AssemblyProduct attribute.
    /// Changing that attribute changes both values.
    /// </summary>
    public static class AuthenticationUtility {
        /// <summary>
        /// Gets the password.
        /// </summary>
        public static byte[] GetPassword() {
            return _pass;
        }

        /// <summary>
        /// The numeric value is the number of extra MD5 rounds. TEMPLATE (0) does no extra rounds
        /// and KEY (1) does one. KEY also serves as the hashTable index to uppercase.
        /// </summary>
        private enum TIMES {
            TEMPLATE,   // 0  
            KEY,        // 1
        }
        private static readonly int CRYPTO_ELEMENT_COUNT = 3;
        private static readonly string _key = CreateKey();
        /// <summary>
        /// Static initialization runs CreateKey first, then builds _pass, in declaration order.
        /// </summary>
        private static readonly byte[] _pass = MakeFunctionHash((int)TIMES.TEMPLATE);

        /// <summary>
        /// Makes the function hash.
        /// </summary>
        /// <param name="times">The times.</param>
        private static byte[] MakeFunctionHash(int times) {
            string[] elements = new string[CRYPTO_ELEMENT_COUNT];
            for (int i = 0; i < elements.Length; i++) {
                elements[i] = "";
            }

            // The first three words of the product name are the elements (as the agent takes them
            // for its key); further words are ignored, unused elements stay as "".
            string[] _prod = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute))).Product.Split(' ');
            for (int idx = 0; idx < _prod.Length && idx < elements.Length; idx++) {
                elements[idx] = _prod[idx];
            }
            
            string[] hashTable = new string[CRYPTO_ELEMENT_COUNT];

            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++) {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(elements[i]));
                    for (int times2 = 0; times2 < times; times2++) {
                        hash = md5.ComputeHash(hash);
                    }
                    // Each entry is 32 lowercase hex characters. For example, bytes 0xAB 0x01
                    // become "ab01".
                    hashTable[i] = BitConverter.ToString(hash).ToLower().Replace("-", "");
                }
                md5.Clear();
            }

            hashTable[(int)TIMES.KEY] = hashTable[(int)TIMES.KEY].ToUpper();
			int[] cutList = new int[CRYPTO_ELEMENT_COUNT];
            // Each cut length is one hex digit of the third hash, 0 to 15. With a prefix of "a3f",
            // it takes 10, 3 and 15 characters from the three hashes.
            cutList[0] = Convert.ToInt32(hashTable[2][0].ToString(), 16);
            cutList[1] = Convert.ToInt32(hashTable[2][1].ToString(), 16);
            cutList[2] = Convert.ToInt32(hashTable[2][2].ToString(), 16);
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++) {
                // Entry 1 was uppercased above, so the text being hashed depends on that casing.
                builder.Append(hashTable[i].Substring(0, cutList[i]));
            }

            byte[] hash2 = new byte[] {};
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                hash2 = md5.ComputeHash(Encoding.UTF8.GetBytes(builder.ToString()));
            }
            return hash2;
        }

        /// <summary>
        /// Creates the key.
        /// </summary>
        private static string CreateKey() {
            string output = "";
            // Any failure leaves the key as an empty string.
            // Construction of _pass is not guarded in the same way and would fail the type
            // initializer.
            try {
                byte[] hash = MakeFunctionHash((int)TIMES.KEY);
                output = BitConverter.ToString(hash).ToLowerInvariant().Replace("-", "");
            } catch (Exception) {
            }
            return output;
        }

		/// <summary>
		/// Gets the key.
		/// </summary>
		public static string GetKey() {
            return _key;
        }
	}
}
