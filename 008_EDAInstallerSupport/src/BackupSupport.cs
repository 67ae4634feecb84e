/*
 * Exposes the backup to COM callers: DoBackup builds a MakeCompressedZip, keeps it in a static
 * field and runs its DoCompress on a new thread, returning at once, while GetProgress polls that
 * shared instance; a later DoBackup replaces the tracked instance.
 */
using System;
using System.Runtime.InteropServices;

namespace EDAInstallerSupport
{
    [Guid ("8C83869D-2120-4A82-ACE2-65FBC8CEA73A")]
    [ProgId("EDAInstallerSupport.BackupSupport")]
    [ComVisible(true)]

    [ClassInterface(ClassInterfaceType.None)]
    public class BackupSupport: BackupSupportBace
    {
        private static MakeCompressedZip zip;

        [ComVisible(true)]
        public void DoBackup(string strPath, string strDBPath, string strPassword, bool bPassword)
        {
            try
            {
                string tmp_psword = "";
                // An empty password reaches MakeCompressedZip when bPassword is false, so its
                // entries are written unencrypted.
                if (bPassword) tmp_psword = strPassword;

                zip = new MakeCompressedZip(strPath, strDBPath, tmp_psword);
                System.Threading.Thread func = new System.Threading.Thread(zip.DoCompress);
                func.Start();
            }
            catch
            {
                if (zip != null) zip.GetProgress = -1;
            }
        }

        [ComVisible(true)]
        public int GetProgress()
        {
            // -1 also means that no backup has been started yet.
            return zip != null ? zip.GetProgress : -1;
        }
    }
}
