/*
 * Manages per-template data directories under a fixed subfolder of the database directory.
 * GenerateExternalInfo pairs a new uid with its directory path, and BuildExternalDataPath rebuilds
 * that path from a stored uid. CheckExternalDataPath limits directory creation in
 * CloneExternalData and deletion in DeleteExternalData to paths under that subfolder. Copy and
 * delete failures surface as ConfigurationServiceHelperException, which carries a fixed code
 * message and wraps the original error.
 */
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.IO;


namespace Mivolix.DeviceAdmin.Agent.Services
{
    public class ConfigurationServiceHelperException : Exception
    {
        public ConfigurationServiceHelperException() : base() { }
        public ConfigurationServiceHelperException(string message) : base(message) { }
        public ConfigurationServiceHelperException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ConfigrationExternalInfo
    {
        public string TemplateUid { get; set; }
        public string ExternalDataPath { get; set; }
    }

    public class ConfigTemplateEx
    {
        public ConfigTemplate Entity { get; set; }
        public ConfigrationExternalInfo ExInfo { get; set; }
    }

    public static class ConfigurationServiceHelper
    {
        /// <summary>
        /// Subfolder name under the database directory. It is a public static field that is not
        /// readonly, so changing it moves every path built here afterwards.
        /// </summary>
        public static string DATA_DIR = "config_template_bin";

        public static ConfigrationExternalInfo GenerateExternalInfo()
        {
            // Format "N" gives 32 hex digits with no hyphens, so the uid can serve directly as a
            // folder name.
            var uid = Guid.NewGuid().ToString("N");

            return new ConfigrationExternalInfo
            {
                TemplateUid = uid,
                ExternalDataPath = Path.Combine(DBAccessCore.GetDatabaseDirectory(), DATA_DIR, uid),
            };
        }

        public static string BuildExternalDataPath(string uid)
        {
            return Path.Combine(DBAccessCore.GetDatabaseDirectory(), DATA_DIR, uid);
        }

        public static bool CheckExternalDataPath(string target)
        {
            // Plain string prefix test against the combined base path. The target is compared as
            // given, without being resolved first.
            return target.StartsWith(Path.Combine(DBAccessCore.GetDatabaseDirectory(), DATA_DIR));
        }

        public static void CloneExternalData(string src, string dst)
        {
            try
            {
                // A null, empty or whitespace source copies nothing and raises no error.
                if (!string.IsNullOrWhiteSpace(src))
                {
                    // A missing source directory is created only when it lies under the data
                    // subfolder, so the sync that follows has an existing source.
                    if (CheckExternalDataPath(src) && !Directory.Exists(src))
                    {
                        Directory.CreateDirectory(src);
                    }

                    FileUtility.SyncDirectory(src, dst, true, false, false);
                }
            }
            catch (Exception ex)
            {
                throw new ConfigurationServiceHelperException("CANNOT_COPY_DIR", ex);
            }
        }

        public static void DeleteExternalData(string target)
        {
            try
            {
                // Paths outside the data subfolder and paths that do not exist are skipped
                // silently. Otherwise the directory is removed recursively.
                if (CheckExternalDataPath(target) && Directory.Exists(target))
                {
                    Directory.Delete(target, true);
                }
            }
            catch (Exception ex)
            {
                throw new ConfigurationServiceHelperException("CANNOT_DELETE_DIR", ex);
            }
        }
    }
}
