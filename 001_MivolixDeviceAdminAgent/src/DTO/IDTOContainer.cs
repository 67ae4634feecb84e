/*
 * Pairs a request container with a response container through settable properties.
 */
namespace Mivolix.DeviceAdmin.Agent.DTO
{
    public interface IDTOContainer
    {
        RequestContainer Request { get; set; }
        ResponseContainer Response { get; set; }
    }
}
