using System;
using System.IO;
using System.Text;
using ElnoVan.Common;
using Xunit;

namespace ElnoVan.Tests
{
	public class FirmwareFileTests
	{
		/// <summary>A firmware file made as the README's 004 section makes one: EDFirmUpdateUtility
		/// reads its model and its version (newer than the printer's; unknown against a printer without one).</summary>
		[Fact]
		public void ReadsModelAndVersionOfAFirmwareFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "elnovan-fw-" + Guid.NewGuid().ToString("N") + ".rcx");
			try
			{
				using (var plain = new MemoryStream(Encoding.UTF8.GetBytes("model = Mivolix LX-4200\nversion = 1.10\n")))
				using (var output = File.Create(file))
				{
					Mivolix.PCC.CryptoHelper.EncryptFile(plain, output, "CRYPTO_KEY_PLACEHOLDER");
				}

				string version;
				_eDicCmp_Type_ compare;
				EDFirmUpdateUtility.GetMainFWVersion(file, "1.02", out version, out compare);

				Assert.Equal("1.10", version);
				Assert.Equal(_eDicCmp_Type_.eDicCmp_Up, compare);
				Assert.Equal("Mivolix LX-4200", EDFirmUpdateUtility.GetRcxInfoString(file, string.Empty, "model"));

				EDFirmUpdateUtility.GetMainFWVersion(file, string.Empty, out version, out compare);
				Assert.Equal(_eDicCmp_Type_.eDicCmp_Unknown, compare);
				Assert.False(EDFirmUpdateUtility.IsNewerFWVersion(file, string.Empty, string.Empty));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
