using Mivolix.EDAdmin.ComLib.Dto.DataCollect;

namespace ElnoVan.Data
{
    /// <summary>
    /// Collection state of one device as the client names it; the values are the agent's
    /// collecting status codes (006 CollectingStatusCode) with the same meaning.
    /// </summary>
    public enum CUcaDeviceState
    {
        GenConHExecuting = CollectingStatusCode.Running,
        GenConOffline = CollectingStatusCode.NoResponse,
        GenConAbnormalEnd = CollectingStatusCode.Failure,
        GenConNormalEnd = CollectingStatusCode.Complete,
        // 006/001 have no "already running" state: a value no agent code uses.
        GenConAlreadyRunning = -1,
        IndConLogInCancel = CollectingStatusCode.DisabledLocalAuthentication,
    }
}
