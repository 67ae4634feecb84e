using System.Collections.Generic;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Scan Capability Invalid Combinations of jobs/services.
    /// </summary>
    public class ScanCapabilityInvalidCombinationsItem
    {
        /// <summary>
        /// 1st option name.
        /// </summary>
        public string Key1 { get; set; }

        /// <summary>
        /// Invalid parameter of 1st option.
        /// </summary>
        public string Value1 { get; set; }

        /// <summary>
        /// 2nd option name.
        /// </summary>
        public string Key2 { get; set; }

        /// <summary>
        /// Invalid parameter of 2nd option.
        /// </summary>
        public string Value2 { get; set; }

        /// <summary>
        /// Create invalid combinations list instance
        /// </summary>
        /// <param name="json">Response json</param>
        public static List<ScanCapabilityInvalidCombinationsItem> CreateInvalidCombinationsList(string json)
        {
            // The list is returned even when empty, so callers never get null back.
            var result = new List<ScanCapabilityInvalidCombinationsItem>();

            // A null or empty reply counts as no invalid combinations rather than a parse error.
            if (string.IsNullOrEmpty(json))
            {
                return result;
            }

            var data = DynamicJson.Parse(json);

            // Each element of the parsed reply is expected to be one object holding a pair of
            // option names mapped to values.
            foreach (var item in data)
            {
                var param = ScanCapabilityInvalidCombinationsItem.Create(item);
                // Entries that could not be read are skipped, so one malformed entry does not drop
                // the rest.
                if (param != null)
                {
                    result.Add(param);
                }
            }

            return result;
        }

        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="invalidCombinationsItem">Response json</param>
        public static ScanCapabilityInvalidCombinationsItem Create(dynamic invalidCombinationsItem)
        {
            if (invalidCombinationsItem == null)
            {
                return null;
            }

            try
            {
                var names = new List<string>();
                foreach (string itemName in invalidCombinationsItem.GetDynamicMemberNames())
                {
                    names.Add(itemName);
                }

                var item = new ScanCapabilityInvalidCombinationsItem();
                // Only the first two member names are used, in the order the parser returns them;
                // an entry with fewer than two members throws and is discarded below.
                item.Key1 = names[0];
                item.Value1 = invalidCombinationsItem[names[0]];

                item.Key2 = names[1];
                item.Value2 = invalidCombinationsItem[names[1]];

                return item;
            }
            catch
            {
            }

            return null;
        }
    }
}
