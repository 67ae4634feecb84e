/*
 * COM-visible interface that declares the start-backup and progress-poll calls BackupSupport
 * implements.
 */
using System;
using System.Runtime.InteropServices;

namespace EDAInstallerSupport
{
    [Guid("8C83869D-2120-4A82-ACE2-65FBC8CEA73A")]
    [ComVisible(true)]
    public interface BackupSupportBace
    {
        void DoBackup(string strPath, string strDBPath, string strPassword, bool bPassword);
        int GetProgress();
    }
}
