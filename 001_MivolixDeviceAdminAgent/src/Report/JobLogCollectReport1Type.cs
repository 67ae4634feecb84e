/*
 * Numbers the job-log surface kinds as stored values: eight print and copy combinations of sides
 * and color, then fax send, scan and fax receive.
 */
namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// report1_type of a job-log surface (Utils.Converter.DbNum.JoblogReport1Type).
    /// </summary>
    public enum JobLogCollectReport1Type : int
    {
        PrintTwoColor = 1,
        PrintOneColor = 2,
        PrintTwoMono = 3,
        PrintOneMono = 4,
        CopyTwoColor = 5,
        CopyOneColor = 6,
        CopyTwoMono = 7,
        CopyOneMono = 8,
        FaxSend = 9,
        Scan = 10,
        FaxReceive = 11,
    }
}
