/*
 * Holds the folders used for backup and restore. Both start at the user's Personal folder and can
 * then be changed separately.
 */
using System;
using System.Xml.Serialization;

namespace ElnoVan
{
    public class BackupSetting
    {
        #region Public Constructors
        public BackupSetting()
        {
            // SpecialFolder.Personal resolves to the current user's documents folder, so backup
            // and restore start in the same place.
            BackupFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            RestoreFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        #endregion

        #region Public Properties
        public string BackupFilePath { get; set; }

        public string RestoreFilePath { get; set; }
        #endregion

        #region Public Functions
        #endregion

        #region Private Members
        #endregion
    }
}
