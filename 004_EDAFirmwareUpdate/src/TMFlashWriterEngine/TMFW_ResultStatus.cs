/*
 * Declares TMFW_ResultStatus, a class with no members.
 */
using Mivolix.Core;
using EDAFirmwareUpdate;

namespace EDAFirmwareUpdate.TMFlashWriterEngine
{
    class TMFW_ResultStatus
    {

    }
}
