/*
 * Request payload for an update check that adds no fields or optional parameters of its own.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class CheckForUpdateInputData : MivolixHelloApiData
    {
        public CheckForUpdateInputData()
            :base()
        {
        }
    }
}
