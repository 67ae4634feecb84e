/*
 * Describes one file offered as an update: its name, version, URL, optional model name and
 * arguments. It builds the update URL with a query that describes the local system, and it decides
 * whether the offered version is newer than the running assembly by comparing the major, minor and
 * build parts.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ElnoVan.Common.Update
{
    public class NewFileInfo
    {
        private const int OS_ANYSERVER = 29;

        private string m_FileName = string.Empty;

        private string m_FileVersion = string.Empty;

        private string m_TargetDir = string.Empty;

        private string m_Url = string.Empty;

        private string m_ModelName = string.Empty;

        private string m_RcxFirmVersion = string.Empty;

        private _eDicCmp_Type_ m_DicCmpResult = _eDicCmp_Type_.eDicCmp_Unknown;

        /// <summary>
        /// "#437" imports IsOS by ordinal, because shlwapi exports it by number; with OS_ANYSERVER
        /// it reports whether Windows is a server edition.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "#437", SetLastError = true)]
        private static extern bool IsOS(int os);

        /// <summary>
        /// An empty or null name or version throws ArgumentException; the URL may be null, and a
        /// null model name leaves ModelName as an empty string.
        /// </summary>
        internal NewFileInfo(string fileName, string fileVersion, string fileUrl, string modelName = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' cannot be null or empty.", "fileName"));
            }
            if (string.IsNullOrEmpty(fileVersion))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' cannot be null or empty.", "fileVersion"));
            }
            this.m_FileName = fileName;
            this.m_FileVersion = fileVersion;
            this.m_Url = fileUrl;
            if (!string.IsNullOrEmpty(modelName))
            {
                this.m_ModelName = modelName;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
        }
        
        public string FileVersion
        {
            get
            {
                return this.m_FileVersion;
            }
        }
        
        public string TargetDir
        {
            get
            {
                return this.m_TargetDir;
            }
            set
            {
                this.m_TargetDir = value;
            }
        }
        
        public string Url
        {
            get
            {
                return this.m_Url;
            }
        }
        
        public string ModelName
        {
            get
            {
                return this.m_ModelName;
            }
        }
        
        public string Arguments { get; set; }

        public string CreateUpdateURLWithAccessQuery()
        {
            string lcid = System.Globalization.CultureInfo.CurrentCulture.LCID.ToString("X");
            string geoId = System.Globalization.RegionInfo.CurrentRegion.GeoId.ToString("X");
            var os = Environment.OSVersion;
            string osVersion = string.Format("WIN{0}_{1}.{2}{3}", Environment.Is64BitOperatingSystem ? "64" : "32", os.Version.Major, os.Version.Minor, IsOS(OS_ANYSERVER) ? "S" : "");

            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            string exeName = asm.GetName().Name;
            string exeVer = asm.GetName().Version.ToString().Replace(".", "_");

            return m_Url + string.Format("?PR_LGW=0x{0}&PR_CNW=0x{1}&PR_OSV={2}&PR_EXE={3}&PR_VER={4}", lcid, geoId, osVersion, exeName, exeVer);
        }

        internal bool IsNewerVersion()
        {
            if (string.IsNullOrEmpty(m_FileVersion)) {
                return false;
            }

            string[] filever = m_FileVersion.Split('.');
            int file_major = 0;
            int file_minor = 0;
            int file_build = 0;

            if (filever.Length > 0) {
                // A part that does not parse becomes 0, because TryParse writes 0 on failure, so
                // "2.x.5" is read as 2.0.5.
                if (filever.Length >= 1) int.TryParse(filever[0], out file_major);
                if (filever.Length >= 2) int.TryParse(filever[1], out file_minor);
                if (filever.Length >= 3) int.TryParse(filever[2], out file_build);
            }
            string[] resver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
            int res_major = 0;
            int res_minor = 0;
            int res_build = 0;
            if (resver.Length > 0) {
                if (resver.Length >= 1) int.TryParse(resver[0], out res_major);
                if (resver.Length >= 2) int.TryParse(resver[1], out res_minor);
                if (resver.Length >= 3) int.TryParse(resver[2], out res_build);
            }

            if (file_major > res_major) return true;
            if (file_major < res_major) return false;
            if (file_minor > res_minor) return true;
            if (file_minor < res_minor) return false;
            if (file_build > res_build) return true;

            return false;
        }
    }
}
