using System.IO;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// File and folder helpers.
	/// </summary>
	public static class FileUtility
	{
		/// <summary>
		/// Copies the files of src into dst (created when missing), sub-folders too when recursive.
		/// deleteExtra removes files and folders of dst that src does not have; keepExisting leaves
		/// a file already in dst as it is instead of overwriting it.
		/// </summary>
		public static void SyncDirectory(string src, string dst, bool recursive, bool deleteExtra, bool keepExisting)
		{
			Directory.CreateDirectory(dst);

			foreach (var file in Directory.GetFiles(src))
			{
				var target = Path.Combine(dst, Path.GetFileName(file));
				if (!keepExisting || !File.Exists(target))
				{
					File.Copy(file, target, true);
				}
			}

			if (recursive)
			{
				foreach (var dir in Directory.GetDirectories(src))
				{
					SyncDirectory(dir, Path.Combine(dst, Path.GetFileName(dir)), true, deleteExtra, keepExisting);
				}
			}

			if (deleteExtra)
			{
				foreach (var file in Directory.GetFiles(dst))
				{
					if (!File.Exists(Path.Combine(src, Path.GetFileName(file))))
					{
						File.Delete(file);
					}
				}
				foreach (var dir in Directory.GetDirectories(dst))
				{
					if (!Directory.Exists(Path.Combine(src, Path.GetFileName(dir))))
					{
						Directory.Delete(dir, true);
					}
				}
			}
		}
	}
}
