/*
 * Tests BackupSupport by starting DoBackup and then polling GetProgress until it reports 100 or a
 * negative error code. Each test gets its own temp directory with a db folder, which Dispose
 * removes. The checks cover the encrypted zip's contents, writing to a relative output path, and
 * the error codes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using EDAInstallerSupport;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Installer.Tests
{
	public class BackupTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance keeps tests from sharing files.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "backup" + Guid.NewGuid().ToString("N"));

		public BackupTests() { Directory.CreateDirectory(Path.Combine(dir, "db")); }

		public void Dispose()
		{
			// a test may make dir the process's current directory
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(dir, true);
		}

		static int Wait(BackupSupport backup)
		{
			int progress;
			// Polls every 100 ms for at most 300 tries, about 30 seconds, and stops early on a
			// negative code or on 100. It returns the last reading either way, so a timeout shows
			// up as a value below 100.
			for (int i = 0; (progress = backup.GetProgress()) >= 0 && progress < 100 && i < 300; i++)
			{
				Thread.Sleep(100);
			}
			return progress;
		}

		[Fact]
		public void BackupZipsTheDbFilesWithThePassword()
		{
			var db = Path.Combine(dir, "db");
			File.WriteAllText(Path.Combine(db, "device.db"), "device rows");
			File.WriteAllText(Path.Combine(db, "group.db"), "group rows");
			File.WriteAllText(Path.Combine(db, "firmware_file_info.db"), "left out");
			var zipPath = Path.Combine(dir, "backup.zip");
			var backup = new BackupSupport();

			backup.DoBackup(zipPath, db, "secret", true);

			Assert.Equal(100, Wait(backup));
			using (var zip = new ZipFile(zipPath) { Password = "secret" })
			{
				var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
				Assert.Contains("device.db", names);
				Assert.Contains("group.db", names);
				// The firmware file sits in the db folder but must be left out of the archive.
				Assert.DoesNotContain("firmware_file_info.db", names);
				Assert.True(zip.GetEntry("device.db").IsCrypted);
				// A key size of 256 means AES-256 encryption.
				Assert.Equal(256, zip.GetEntry("device.db").AESKeySize);
				using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("device.db"))))
				{
					Assert.Equal("device rows", reader.ReadToEnd());
				}
			}
		}

		[Fact]
		public void RelativeBackupPathIsWrittenAndTheCurrentDirectoryComesBack()
		{
			var db = Path.Combine(dir, "db");
			File.WriteAllText(Path.Combine(db, "device.db"), "device rows");
			Directory.CreateDirectory(Path.Combine(dir, "out"));
			Directory.SetCurrentDirectory(dir);
			var backup = new BackupSupport();

			// The output path is relative, so it resolves against dir, which was made current just
			// above.
			backup.DoBackup(Path.Combine("out", "backup.zip"), db, "", false);

			Assert.Equal(100, Wait(backup));
			Assert.True(File.Exists(Path.Combine(dir, "out", "backup.zip")));
			// restored by the worker right after it reports 100
			for (int i = 0; i < 50 && Directory.GetCurrentDirectory() != dir; i++)
			{
				Thread.Sleep(100);
			}
			Assert.Equal(dir, Directory.GetCurrentDirectory());
		}

		[Fact]
		public void BackupErrorsAreReportedAsProgress()
		{
			var backup = new BackupSupport();

			backup.DoBackup(Path.Combine(dir, "backup.zip"), "", "", false);
			// An empty database folder path is reported as -4.
			Assert.Equal(-4, Wait(backup));

			// A missing target folder is reported as -2.
			backup.DoBackup(Path.Combine(dir, "no", "such", "backup.zip"), Path.Combine(dir, "db"), "", false);
			Assert.Equal(-2, Wait(backup));
		}
	}
}
