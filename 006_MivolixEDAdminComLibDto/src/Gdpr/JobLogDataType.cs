/*
 * Single-bit flags for job log data kinds; UserID with MailAddress gives 3.
 */
namespace Mivolix.EDAdmin.ComLib.Dto.Gdpr
{
    public enum JobLogDataType
    {
        UserID = 0x1,
        MailAddress = 0x2,
        FaxNumber = 0x4,
        FolderPath = 0x8,
    }
}
