// Stand-in for the maker's Mivolix.PCC resources, file crypto and tracing.
// CryptoHelper uses a format of its own (no real firmware file can be read): "MVXC", 16-byte salt,
// 16-byte IV, then AES-256-CBC of the content with a key derived from the password (PBKDF2-SHA1,
// 10000 rounds). EncryptFile makes such files (for tests and samples).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Mivolix.PCC
{
	public static class GlobalResources
	{
		/// <summary>Keys the agent formats with a value (alert mail lines, report sort header): their text carries it.</summary>
		static readonly string[] FormatKeys =
		{
			"AlertMailEWS", "AlertMailDevice", "AlertMailHostName", "AlertMailIPAddress", "AlertMailMAC",
			"AlertMailFWVersion", "AlertMailSerialNumber", "AlertMailDepartment", "AlertMailOffice",
			"AlertMailContact", "AlertMailContact2", "PrimarySort", "SecondarySort",
		};

		/// <summary>The text of a resource key; there is no localized table here, so the key itself (never null),
		/// followed by " {0}" for the keys formatted with a value.</summary>
		public static string GetString(string key)
		{
			if (Array.IndexOf(FormatKeys, key) >= 0) return key + " {0}";
			return key ?? string.Empty;
		}
	}

	public static class CryptoHelper
	{
		static readonly byte[] Magic = Encoding.ASCII.GetBytes("MVXC");

		public static void EncryptFile(Stream input, Stream output, string password)
		{
			byte[] salt = new byte[16];
			using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
			using (Aes aes = Create(password, salt))
			{
				aes.GenerateIV();
				output.Write(Magic, 0, Magic.Length);
				output.Write(salt, 0, salt.Length);
				output.Write(aes.IV, 0, aes.IV.Length);
				using (var crypto = new CryptoStream(new NonClosing(output), aes.CreateEncryptor(), CryptoStreamMode.Write))
					input.CopyTo(crypto);
			}
		}

		/// <summary>Throws InvalidDataException for another format, CryptographicException for a wrong password.
		/// A seekable output is left at its start.</summary>
		public static void DecryptFile(Stream input, Stream output, string password)
		{
			byte[] magic = ReadExactly(input, 4), salt = ReadExactly(input, 16), iv = ReadExactly(input, 16);
			if (Encoding.ASCII.GetString(magic) != "MVXC") throw new InvalidDataException("Not an encrypted file.");
			using (Aes aes = Create(password, salt))
			{
				aes.IV = iv;
				using (var crypto = new CryptoStream(new NonClosing(input), aes.CreateDecryptor(), CryptoStreamMode.Read))
					crypto.CopyTo(output);
			}
			if (output.CanSeek) output.Position = 0;
		}

		public static void DecryptFile(string inputPath, Stream output, string password)
		{
			using (var input = File.OpenRead(inputPath))
				DecryptFile(input, output, password);
		}

		static Aes Create(string password, byte[] salt)
		{
			Aes aes = Aes.Create();
			using (var kdf = new Rfc2898DeriveBytes(password ?? string.Empty, salt, 10000))
				aes.Key = kdf.GetBytes(32);
			return aes;
		}

		static byte[] ReadExactly(Stream s, int count)
		{
			byte[] b = new byte[count];
			int read = 0, n;
			while (read < count && (n = s.Read(b, read, count - read)) > 0) read += n;
			if (read < count) throw new InvalidDataException("Not an encrypted file.");
			return b;
		}

		/// <summary>Keeps the caller's stream open when the crypto stream closes.</summary>
		class NonClosing : Stream
		{
			readonly Stream m_Inner;
			public NonClosing(Stream inner) { m_Inner = inner; }
			public override bool CanRead { get { return m_Inner.CanRead; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return m_Inner.CanWrite; } }
			public override long Length { get { throw new NotSupportedException(); } }
			public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
			public override void Flush() { m_Inner.Flush(); }
			public override int Read(byte[] buffer, int offset, int count) { return m_Inner.Read(buffer, offset, count); }
			public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { m_Inner.Write(buffer, offset, count); }
		}
	}

	public static class Tracer
	{
		/// <summary>No tracing runs in the stand-in, so there is nothing to stop.</summary>
		public static void Stop() { }
	}
}
