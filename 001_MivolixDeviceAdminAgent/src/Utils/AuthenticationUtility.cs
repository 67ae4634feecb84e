/*
 * Derives two fixed secrets from the assembly's product name and wraps a native encryption
 * library. CreatePassword and CreateKey run once while the type initializes, and their hex results
 * are cached in static fields that GetPassword and GetKey return. GetByteArrayPassword repeats a
 * similar split, hash, truncate and rehash scheme to produce a 16-byte MD5 digest. EncryptPassword
 * and DecryptPassword pass that digest as the key to the native EncryptData and DecryptData calls.
 * Native result buffers are released through FreeCyptoBuffer after their text has been copied into
 * a managed string.
 */
using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// Component for encrypt/decrypt a password
	/// </summary>
	static internal class AuthenticationUtility
	{
		// The number of hash values used to generate the password
		static readonly int CRYPTO_ELEMENT_COUNT = 4;
		/// <summary>
		/// Static readonly fields initialize in textual order, so CRYPTO_ELEMENT_COUNT must stay
		/// declared above this line; placed below it, CreatePassword would read the count as 0.
		/// </summary>
		static readonly string _password = CreatePassword();
		/// <summary>
		/// Holds the 32-character lowercase hex form of GetByteArrayPassword(1); if that derivation
		/// throws, CreateKey leaves this empty.
		/// </summary>
		static readonly string _key = CreateKey();
		/// <summary>
		/// Status codes returned by the native EncryptData and DecryptData; the code tests only
		/// SUCCESS and treats any other value as not successful.
		/// </summary>
		enum EDAComBaseReturnCode
		{
			EDACOMBASE_STATUS_SUCCESS = 0,
			EDACOMBASE_STATUS_ERROR = -1,
			EDACOMBASE_STATUS_TIMEOUT = -2,
			EDACOMBASE_STATUS_RESOURCE_NOT_FOUND = -3,
			EDACOMBASE_STATUS_NOT_CONNECTED = -4
		}
		#region 暗号化DLL
		/// <summary>
		/// CharSet.Unicode marshals the source string as UTF-16, and the output pointer refers to a
		/// UTF-16 buffer owned by the library that has to be handed back to FreeCyptoBuffer.
		/// </summary>
		[DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern int EncryptData(byte[] keyData, int KeyLength, string szSourceData, out System.IntPtr szDestData);
		[DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern int DecryptData(byte[] keyData, int KeyLength, string szSourceData, out System.IntPtr szDestData);
		[DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void FreeCyptoBuffer(System.IntPtr szData);
		#endregion
		/// <summary>
		/// 暗号化パスワードを作成する
		/// </summary>
		/// <returns>暗号化されたパスワード</returns>
		static string CreatePassword()
		{
			string password;
			// Preparing an array for a calculation
			string[] hashSeed = new string[CRYPTO_ELEMENT_COUNT];
			for (int i = 0; i < hashSeed.Length; i++)
			{
				hashSeed[i] = "";
			}
			// Set product name divided into each
			var assemblyProductAttribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
			// Product words fill hashSeed in order, and slots beyond the word count keep the empty
			// string set above.
			string[] onlyAssemblyProduct = assemblyProductAttribute.Product.Split(' ');
			for (int i = 0; i < onlyAssemblyProduct.Length; i++)
			{
				hashSeed[i] = onlyAssemblyProduct[i];
			}
			// Generate MD5
			string[] hashVal = new string[CRYPTO_ELEMENT_COUNT];
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++)
				{
					var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(hashSeed[i]));
					// Each seed becomes a 32-character lowercase hex MD5 string, with the dashes
					// that BitConverter inserts removed.
					hashVal[i] = BitConverter.ToString(hash).ToLowerInvariant().Replace("-", "");
				}
				md5.Clear();
			}
			// Upper case characters
			hashVal[0] = hashVal[0].ToUpperInvariant();
			hashVal[2] = hashVal[2].ToUpperInvariant();
			// Get a chopping number based on a hash value "4" in the tail.
			// with values from 0 to 9.
			int[] cutLengthVal = new int[CRYPTO_ELEMENT_COUNT];
			// The first four characters of the fourth hash, parsed as decimal digits, become the
			// prefix lengths taken from each of the four hashes in turn.
			cutLengthVal[0] = int.Parse(hashVal[3][0].ToString());
			cutLengthVal[1] = int.Parse(hashVal[3][1].ToString());
			cutLengthVal[2] = int.Parse(hashVal[3][2].ToString());
			cutLengthVal[3] = int.Parse(hashVal[3][3].ToString());
			StringBuilder builder = new StringBuilder();
			// Minced by the proposed method more than a character string.
			for (int i = 0; i < CRYPTO_ELEMENT_COUNT; i++)
			{
				// For example, cut lengths 2, 0, 5 and 1 append the first 2 characters of
				// hashVal[0], nothing from hashVal[1], 5 from hashVal[2] and 1 from hashVal[3],
				// and the concatenation is hashed again below.
				builder.Append(hashVal[i].Substring(0, cutLengthVal[i]));
			}
			// Generate MD5
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				// The password is this second MD5, again as 32 lowercase hex characters.
				password = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(builder.ToString()))).ToLowerInvariant().Replace("-", "");
				md5.Clear();
			}
			return password;
		}
		/// <summary>
		/// 暗号化キーを作成する
		/// </summary>
		/// <returns>暗号化キー</returns>
		static string CreateKey()
		{
			string key = "";
			try
			{
				// Passing 1 applies one extra MD5 round to each seed hash, so this key differs
				// from the bytes that GetPasswordForOption, EncryptPassword and DecryptPassword
				// obtain with 0.
				key = BitConverter.ToString(GetByteArrayPassword(1)).ToLowerInvariant().Replace("-", "");
			}
			catch (Exception)
			{
			}
			return key;
		}
		/// <summary>
		/// 暗号化パスワードを取得
		/// </summary>
		/// <returns>暗号化パスワード</returns>
		public static string GetPassword()
		{
			return _password;
		}
		/// <summary>
		/// 暗号化キー取得
		/// </summary>
		/// <returns>暗号化キー</returns>
		public static string GetKey()
		{
			return _key;
		}
		/// <summary>
		/// Key of the option passwords (EDADBMigration)
		/// </summary>
		public static byte[] GetPasswordForOption()
		{
			// Zero extra rounds gives the same 16 bytes that EncryptPassword and DecryptPassword
			// use as their key.
			return GetByteArrayPassword(0);
		}
		/// <summary>
		/// 暗号化キーから作ったByte型のパスワードを取得する
		/// </summary>
		/// <param name="times">暗号化キーを指定された回数分ハッシュをかける</param>
		/// <returns>暗号化パスワード</returns>
		public static byte[] GetByteArrayPassword(int times)
		{
			// Preparing an array for a calculation
			string[] hashSeed = new string[CRYPTO_ELEMENT_COUNT - 1];
			for (int i = 0; i < hashSeed.Length && i < hashSeed.Length; i++)
			{
				hashSeed[i] = "";
			}
			// Set product name divided into each
			var assemblyProductAttribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
			string[] onlyAssemblyProduct = assemblyProductAttribute.Product.Split(' ');
			// Only the first three product words are used here; extra words are ignored, and
			// missing ones leave that seed empty.
			for (int i = 0; (i < onlyAssemblyProduct.Length && i < hashSeed.Length); i++)
			{
				hashSeed[i] = onlyAssemblyProduct[i];
			}
			// Gerenate MD5
			string[] hashVal = new string[CRYPTO_ELEMENT_COUNT - 1];
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				for (int i = 0; i < CRYPTO_ELEMENT_COUNT - 1; i++)
				{
					var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(hashSeed[i]));
					// times adds that many further MD5 passes over the raw 16-byte hash, so the
					// same product name yields a different result for each value of times.
					for (int j = 0; j < times; j++)
					{
						hash = md5.ComputeHash(hash);
					}
					hashVal[i] = BitConverter.ToString(hash).ToLower().Replace("-", "");
				}
				md5.Clear();
			}
			// Upper case characters
			hashVal[1] = hashVal[1].ToUpper();
			// Get a chopping number based on a hash value "3" in the tail.
			// with values from 0 to 0xf.
			int[] cutLengthVal = new int[CRYPTO_ELEMENT_COUNT - 1];
			// Here the first three characters of the third hash are parsed as hexadecimal, so each
			// prefix length is between 0 and 15; for instance "a3f" gives lengths 10, 3 and 15.
			cutLengthVal[0] = Convert.ToInt32(hashVal[2][0].ToString(), 16);
			cutLengthVal[1] = Convert.ToInt32(hashVal[2][1].ToString(), 16);
			cutLengthVal[2] = Convert.ToInt32(hashVal[2][2].ToString(), 16);
			StringBuilder builder = new StringBuilder();
			// Minced by the proposed method more than a character string.
			for (int i = 0; i < CRYPTO_ELEMENT_COUNT - 1; i++)
			{
				builder.Append(hashVal[i].Substring(0, cutLengthVal[i]));
			}
			// Generate MD5
			var byteArrayHashCode = new byte[0];
			using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
			{
				// The result is the raw 16-byte digest, not hex text, so callers pass
				// KeyData.Length, which is 16, as the key length.
				byteArrayHashCode = md5.ComputeHash(Encoding.UTF8.GetBytes(builder.ToString()));
			}
			return byteArrayHashCode;
		}
		/// <summary>
		/// パスワードを複合化する
		/// </summary>
		/// <returns>true-成功/false-失敗</returns>
		public static bool DecryptPassword(string encryptPass, out string decryptPass)
		{
			byte[] KeyData = AuthenticationUtility.GetByteArrayPassword(0);
			string decData = "";
			decryptPass = string.Empty;
			// A null or empty input fails before any native call, with decryptPass left as
			// string.Empty.
			if (string.IsNullOrEmpty(encryptPass))
			{
				return false;
			}
			if (AuthenticationUtility.GetDecryptData(encryptPass, out decData, KeyData, KeyData.Length))
			{
				decryptPass = decData;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 複合化手順
		/// </summary>
		/// <returns>true-成功/false-失敗</returns>
		public static bool GetDecryptData(string sourceData, out string destData, byte[] keyData, int keyLength)
		{
			// Starting at IntPtr.Zero lets the finally block tell whether the native call produced
			// a buffer that needs freeing.
			IntPtr pstr = IntPtr.Zero;
			destData = null;
			//暗号キーまたは複合する暗号データが存在しないまたは、長さが0なら複合できないため失敗
			if (sourceData == null || keyData == null || keyLength == 0)
			{
				return (false);
			}
			try
			{
				int ret = DecryptData(keyData, keyLength, sourceData, out pstr);
				if (ret == (int)EDAComBaseReturnCode.EDACOMBASE_STATUS_SUCCESS)
				{
					// PtrToStringUni copies the UTF-16 text into a managed string, so freeing the
					// buffer in the finally block does not affect destData.
					destData = Marshal.PtrToStringUni(pstr);
					return (true);
				}
				return (false);
			}
			catch
			{
				return (false);
			}
			finally
			{
				// The buffer is released on every exit from the try block: success, a non-success
				// status, or an exception after the pointer was set.
				if (IntPtr.Zero != pstr)
				{
					FreeCyptoBuffer(pstr);
				}
			}
		}
		/// <summary>
		/// パスワードを暗号化する
		/// </summary>
		/// <returns>true-成功/false-失敗</returns>
		public static bool EncryptPassword(string srcPW, out string encPW)
		{
			bool ret = false;
			encPW = string.Empty;
			if (string.IsNullOrEmpty(srcPW))
			{
				return ret;
			}
			byte[] KeyData = AuthenticationUtility.GetByteArrayPassword(0);
			// Success requires both a true result from GetEncryptData and non-empty output;
			// otherwise the method returns false.
			if (AuthenticationUtility.GetEncryptData(srcPW, out encPW, KeyData, KeyData.Length))
			{
				if (!string.IsNullOrEmpty(encPW))
				{
					return true;
				}
			}
			return ret;
		}
		/// <summary>
		/// 暗号化手順
		/// </summary>
		/// <returns>true-成功/false-失敗</returns>
		static bool GetEncryptData(string SourceData, out string DestData, byte[] KeyData, int KeyLength)
		{
			DestData = null;
			//暗号キーまたは暗号化元のデータが存在しないまたは、長さが0なら暗号化できないため失敗
			if (SourceData == null || KeyData == null || KeyLength == 0)
			{
				return (false);
			}
			try
			{
				IntPtr pstr;
				int ret = EncryptData(KeyData, KeyLength, SourceData, out pstr);
				if (ret == (int)EDAComBaseReturnCode.EDACOMBASE_STATUS_SUCCESS)
				{
					DestData = Marshal.PtrToStringUni(pstr);
				}
				// Freeしないとメモリリークの可能性があります
				FreeCyptoBuffer(pstr);
				return true;
			}
			catch
			{
				return (false);
			}
		}
	}
}
