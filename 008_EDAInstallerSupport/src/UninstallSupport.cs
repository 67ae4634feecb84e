/*
 * Uninstall helpers exposed to COM. DeleteAllUserApplicationDataDirectory takes the current user's
 * roaming application-data path and splits it into the folder holding all user profiles and the
 * path of that data folder inside a profile. For every profile folder it then removes the
 * DATAFOLDERNAME directory under that path and, if left empty, its parent.
 * GetUserDirectoryPosition supplies the split point that GetUserRootDirectory and GetAppDataName
 * both use. The result is 0 on success and -1 on the first failure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.AccessControl;

namespace EDAInstallerSupport
{
    [Guid("4933B1BF-500D-4434-AC0C-F27506A38EE4")]
    [ComVisible(true)]
    public interface UninstallSupportBace
    {
        int DeleteAllUserApplicationDataDirectory();
        string GetAllUserApplicationDataDir();        
    }

    [Guid("1C22E363-6D99-4094-8D18-6638EE20285A")]
    [ProgId("EDAInstallerSupport.UninstallSupport")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]

    public class UninstallSupport : UninstallSupportBace
    {
        private const string DATAFOLDERNAME = @"Mivolix\Mivolix Device Admin"; 

        [ComVisible(true)]
        public string GetAllUserApplicationDataDir()
        {
            // Returns only the calling user's roaming folder, not a folder shared by all users.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
        }

        [ComVisible(true)]
        public int DeleteAllUserApplicationDataDirectory()
        {
            try
            {
                String strUserApplicationDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // On Vista or later, C:\Users\name\AppData\Roaming gives a position just past
                // C:\Users\name\, a root of C:\Users and the data name AppData\Roaming.
                int iPos = GetUserDirectoryPosition(strUserApplicationDir);
                String strUserRootDir = GetUserRootDirectory(strUserApplicationDir, iPos);
                String strAppDataName = GetAppDataName(strUserApplicationDir, iPos);

                // When the OS check gives position 0, the root is null and nothing is deleted, yet
                // 0 is still returned.
                if(strUserRootDir != null && strUserRootDir != String.Empty)
                {
                    string[] dirUserDirectoryList = Directory.GetDirectories(strUserRootDir);
                    // Every subfolder of the profiles root is treated as a user; folders without
                    // the data directory are simply skipped.
                    foreach(String username in dirUserDirectoryList)
                    {
                        String strConsoleDataDir = GetConsoleDataDirectory(username, strAppDataName);
                        try
                        {
                            if (Directory.Exists(strConsoleDataDir))
                            {
                                string[] filelist = Directory.GetFiles(strConsoleDataDir);
                                for (int f = 0; f < filelist.Length; ++f)
                                {
                                    // Only files directly in the folder are deleted; if subfolders
                                    // remain, the non-recursive Directory.Delete below throws and
                                    // -1 is returned, leaving the remaining users untouched.
                                    File.Delete(filelist[f]);
                                }
                                Directory.Delete(strConsoleDataDir);
                                String strConsoleFolder = Path.GetDirectoryName(strConsoleDataDir);
                                // The parent, the first part of DATAFOLDERNAME, is removed only
                                // when it is empty, so anything else stored beside it stays.
                                if(CanDirectoryRemove(strConsoleFolder))
                                {
                                    Directory.Delete(strConsoleFolder);
                                }
                            }
                        }
                        catch
                        {
                            return -1;
                        }
                    }
                }
                
            }
            catch
            {
                return -1;
            }
            return 0;
        }

        private static String GetUserRootDirectory(String str, int iPos)
        {
            if (str != null && iPos > 0)
            {
                try
                {
                    // Remove(iPos - 1) drops the separator and everything after it:
                    // C:\Users\name\AppData\Roaming becomes C:\Users\name, whose parent C:\Users
                    // is returned.
                    String strDir = str.Remove(iPos - 1);
                    if (strDir != null && strDir != String.Empty)
                    {
                        return Path.GetDirectoryName(strDir);
                    }
                }
                catch
                {
                    // do nothing.
                }
            }
            return null;
        }

        private static String GetAppDataName(String str, int iPos)
        {
            if (str != null && iPos > 0)
            {
                try
                {
                    // Gives the part after the profile folder, e.g. AppData\Roaming.
                    return str.Substring(iPos);
                }
                catch
                {
                    // do nothing
                }
            }
            return null;
        }

        private static String GetConsoleDataDirectory(String userRootDirectory, String appDataName)
        {
            try
            {
                if (userRootDirectory != null && appDataName != null)
                {
                    String strPath = Path.Combine(userRootDirectory, appDataName);
                    if (strPath != null && strPath != String.Empty)
                    {
                        return Path.Combine(strPath, DATAFOLDERNAME);
                    }
                }
            }
            catch
            {
                // do nothing
            }
            return null;
        }

        private static int GetUserDirectoryPosition(String str)
        {
            int iPos = 0;
            try
            {
                if (str != null)
                {
                    // OSの取得
                    OperatingSystem os;
                    os = System.Environment.OSVersion;

                    // Windows NT系
                    if (os.Platform == PlatformID.Win32NT)
                    {
                        String tempDir = null;
                        // Windows2000/XP/2003
                        if (os.Version.Major >= 5)
                        {
                            // On XP, C:\Documents and Settings\name\Application Data goes up one
                            // level, so the position falls just before Application Data.
                            tempDir = Path.GetDirectoryName(str);
                            iPos = tempDir.Length + 1;
                        }

                        // WindowsVista以降
                        if (os.Version.Major > 5)
                        {
                            // Both checks run on Vista and later, so the position moves up one
                            // more level, to just before AppData.
                            tempDir = Path.GetDirectoryName(tempDir);
                            iPos = tempDir.Length + 1;
                        }
                    }
                }
            }
            catch
            {
                // do nothing
            }
            // Stays 0 on non-NT platforms, on major versions below 5 and on any exception; callers
            // treat 0 as no split.
            return iPos;
        } 

        /// <summary>
        /// True only for an existing folder with no files and no subfolders; errors give false.
        /// </summary>
        private static bool CanDirectoryRemove(String folderPath)
        {
            if (folderPath != null && folderPath != String.Empty)
            {
                try
                {
                    if (Directory.Exists(folderPath))
                    {
                        // フォルダー内のサブフォーダーや、ファイルが存在なの場合：削除しません
                        string[] directoryList = Directory.GetDirectories(folderPath);
                        if(directoryList.Length > 0)
                        {
                            return false;
                        }
                        string[] filelist = Directory.GetFiles(folderPath);
                        if (filelist.Length > 0)
                        {
                            return false;
                        }

                        return true; 
                    }
                }
                catch
                {
                    // do nothing
                }
            }
            return false;
        }
    }
}
