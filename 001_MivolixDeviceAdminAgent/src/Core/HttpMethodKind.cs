namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Specify the http method kind   
    /// </summary>
    public enum HttpMethodKind
    {
        /// <summary>
        /// Get the information at http method
        /// </summary>
        Get = 1,

        /// <summary>
        /// Put the information at http method
        /// </summary>
        Put = 2,

        /// <summary>
        /// Post the information at http method
        /// </summary>
        Post = 3,


        /// <summary>
        /// Delete the information at http method
        /// </summary>
        Delete = 4,

        /// <summary>
        /// Async
        /// </summary>
        Async = 5
    }
}
