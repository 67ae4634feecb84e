namespace Mivolix.DeviceAdmin.Agent.Gdpr
{
    /// <summary>
    /// Stored job-log codes that ReplacingJobLog compares with. The values are the job_info codes
    /// written by JoblogCollectConverter and read by GdprService for each replace type: type 2
    /// (mail address) selects scan type 1, type 4 (fax number) scan type 3, type 8 (folder) scan
    /// type 2.
    /// </summary>
    public static class RegisterReport
    {
        public enum DataCollectorJobType
        {
            Scan = 2,
        }

        public enum DataCollectScanType
        {
            Scan = 1,
            Scan_To_Email = 2,
            Scan_To_FTP = 3,
        }
    }
}
