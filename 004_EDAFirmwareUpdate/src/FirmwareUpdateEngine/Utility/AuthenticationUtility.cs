using System;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using log4net;
using log4net.Config;

namespace EDAFirmwareUpdate.FirmwareUpdateEngine.Utility
{
    /// <summary>
    /// Authentication class
    /// </summary>
	public static class AuthenticationUtility
	{
        /// <summary>
        /// Encryption element number
        /// </summary>
		private static readonly int CRYPTO_ELEMENT_COUNT = 3;

		/// <summary>
		/// Get password
		/// </summary>
		/// <returns>password</returns>
		public static byte[] GetPassword()
		{
			// Key element
			string[] strPassword = new string[CRYPTO_ELEMENT_COUNT];
			for (int i = 0; i < strPassword.Length; i++)
			{
				strPassword[i] = "";
			}

			// The key depends on the product name of a DLL in the entry assembly's folder.
			// Changing that attribute changes every derived key and breaks decryption.
			string DLLPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Mivolix.PCC.USB.dll");

			// Acquire the product name of Mivolix.PCC.USB.dll (assuming that Mivolix.PCC.USB.dll exists in the same folder)
			string key = ((System.Reflection.AssemblyProductAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.LoadFrom(DLLPath), typeof(System.Reflection.AssemblyProductAttribute))).Product;

			// Set the key element
			string[] mData = key.Split(' ');

			// The product name must contain at least three space-separated words, otherwise
			// indexing mData throws.
			for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++)
			{
				strPassword[i] = mData[i];
			}

			// encryption
			string[] enKeys = new string[CRYPTO_ELEMENT_COUNT];

			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++)
				{
					byte[] enData = md5.ComputeHash(Encoding.UTF8.GetBytes(strPassword[i]));
					// Each element becomes a 32-character lowercase hex MD5 digest.
					enKeys[i] = BitConverter.ToString(enData).ToLower().Replace("-", "");
				}
				md5.Clear();
			}

			// Convert all the second element to uppercase
			enKeys[1] = enKeys[1].ToUpper();

			// Save the substring length because it joins
			int[] subValue = new int[CRYPTO_ELEMENT_COUNT];
			// The first three hex digits of the third digest give prefix lengths from 0 to 15. For
			// example, a digest starting "a3f" takes 10, 3 and 15 characters.
			subValue[0] = Convert.ToInt32(enKeys[2][0].ToString(), 16);
			subValue[1] = Convert.ToInt32(enKeys[2][1].ToString(), 16);
			subValue[2] = Convert.ToInt32(enKeys[2][2].ToString(), 16);

			// Substring
			StringBuilder sbkey = new StringBuilder();
			for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++)
			{
				sbkey.Append(enKeys[i].Substring(0, subValue[i]));
			}

			// encryption
			byte[] checkKey = new byte[0];
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				// The concatenated prefixes are hashed again, so the returned key is always 16
				// bytes long.
				checkKey = md5.ComputeHash(Encoding.UTF8.GetBytes(sbkey.ToString()));
			}

			// Passkey
			return checkKey;
		}
	}
}
