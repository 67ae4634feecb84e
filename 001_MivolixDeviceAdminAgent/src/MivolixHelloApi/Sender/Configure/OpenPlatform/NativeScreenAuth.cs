/*
 * Holds three authentication flags as ints, and each setter stores a bool as 1 or 0. Unlike most
 * settings classes these fields are not nullable, so a flag that was never set holds 0.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform
{
    public class NativeScreenAuth
    {
        public int UserIDAuth { get; set; }
        public int IDNumberAuth { get; set; }
        public int MaskedIDNumber { get; set; }

        public void SetUserIDAuth(bool enable)
        {
            this.UserIDAuth = enable ? 1 : 0;
        }

        public void SetIDNumberAuth(bool enable)
        {
            this.IDNumberAuth = enable ? 1 : 0;
        }

        public void SetMaskedIDNumber(bool enable)
        {
            this.MaskedIDNumber = enable ? 1 : 0;
        }
    }
}
