/*
 * Gives service payloads such as AlertService and ConfigService a shared request and response
 * pair, read through one interface.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Base
{
    public interface IServiceBase
    {
        /// <summary>
        /// リクエストパラメータ
        /// </summary>
        [DataMember(Name = "request")]
        Request Request { get; set; }

        /// <summary>
        /// レスポンスパラメータ
        /// </summary>
        [DataMember(Name = "response")]
        Response Response { get; set; }
    }
}
