/*
 * Carries a single integer job_id for a cancel request.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class CancelJobData : MivolixHelloApiData
    {
        public CancelJobData() : base()
        { }

        public int job_id { get; set; }
    }
}
