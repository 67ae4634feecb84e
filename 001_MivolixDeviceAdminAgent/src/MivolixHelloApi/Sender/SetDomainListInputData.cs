using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// SetDomainList Request JSON定義
    /// </summary>
    public class SetDomainListInputData : MivolixHelloApiData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetDomainListInputData()
        {
        }

        /// <summary>
        /// ドメインリスト
        /// </summary>
        public IEnumerable<string> DomainList { get; set; }

    }
}
