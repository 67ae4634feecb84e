/*
 * Compares two ConfigureData objects on selected fields, named as dotted paths by a subclass
 * through GetCheckList. IsConfigureDataEqual walks that list and stops at the first path that
 * differs. IsSameElement serializes both objects to JSON and follows the same path through both
 * trees in step. Objects or arrays it reaches are compared by their serialized text, and other
 * values with ==.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Codeplex.Data;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.MivolixHelloApiDataValidator
{
    public abstract class MivolixHelloApiDataValidatorBase
    {
        /// <summary>The get check list.</summary>
        /// <returns>The <see cref="IEnumerable"/>.</returns>
        protected abstract IEnumerable<string> GetCheckList();

        /// <summary>The is configure data equal.</summary>
        /// <param name="srcConfigData">The src config data.</param>
        /// <param name="dstConfigData">The dst config data.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool IsConfigureDataEqual(ConfigureData srcConfigData, ConfigureData dstConfigData)
        {
            // An empty check list means no path can differ, so the result is true.
            foreach (var item in GetCheckList())
            {

                if (!IsSameElement(srcConfigData, dstConfigData, item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The is same element.</summary>
        /// <param name="src">The src.</param>
        /// <param name="dst">The dst.</param>
        /// <param name="item">The item.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool IsSameElement(ConfigureData src, ConfigureData dst, string item)
        {
            // A segment such as "items[2]" gives arrayName "items" and counter "2", and then steps
            // into that array element. A segment with no bracket pair is treated as a plain
            // property name.
            var arrayRegex = new Regex(@"(?<arrayName>[a-zA-Z0-9]*?)\[(?<counter>[0-9]+?)\]");
            // Both objects are serialized and parsed again for every path in the check list.
            var targetSrcDynamicJson = DynamicJson.Parse(src.ToJson());
            var targetDstDynamicJson = DynamicJson.Parse(dst.ToJson());
            // A path "a.b[1].c" splits into "a", "b[1]" and "c", which are walked left to right.
            var targetItemArray = item.Split('.');

            var targetSrcDynamicJsonPtr = targetSrcDynamicJson;
            var targetDstDynamicJsonPtr = targetDstDynamicJson;
            foreach (var targetItem in targetItemArray)
            {
                var arrayElementCounter = arrayRegex.Match(targetItem);
                if (arrayElementCounter.Success)
                {
                    var arrayName = arrayElementCounter.Groups["arrayName"].Value;
                    // The counter group holds only digits, so this fails only when the number is
                    // too large for Int32.
                    if (!Int32.TryParse(arrayElementCounter.Groups["counter"].Value, out int arrayIndex))
                    {
                        return false;
                    }
                    // A path that is missing on either side, or that names a value that is not an
                    // array, makes the objects unequal, even when the path is missing on both
                    // sides.
                    if (targetSrcDynamicJsonPtr.IsDefined(arrayName) && targetDstDynamicJsonPtr.IsDefined(arrayName)
                        && targetSrcDynamicJsonPtr[arrayName].IsArray && targetDstDynamicJsonPtr[arrayName].IsArray)
                    {
                        targetSrcDynamicJsonPtr = targetSrcDynamicJsonPtr[arrayName][arrayIndex];
                        targetDstDynamicJsonPtr = targetDstDynamicJsonPtr[arrayName][arrayIndex];
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (targetSrcDynamicJsonPtr.IsDefined(targetItem) && targetDstDynamicJsonPtr.IsDefined(targetItem))
                    {
                        targetSrcDynamicJsonPtr = targetSrcDynamicJsonPtr[targetItem];
                        targetDstDynamicJsonPtr = targetDstDynamicJsonPtr[targetItem];
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Reaching a DynamicJson means the path ended on an object or array rather than on a
            // leaf value.
            if (targetSrcDynamicJsonPtr is DynamicJson && targetDstDynamicJsonPtr is DynamicJson)
            {
                return IsJsonObjectEqual(targetSrcDynamicJsonPtr, targetDstDynamicJsonPtr);
            }
            else
            {
                return targetSrcDynamicJsonPtr == targetDstDynamicJsonPtr;
            }
        }

        /// <summary>The is json object equal.</summary>
        /// <param name="srcPtr">The src ptr.</param>
        /// <param name="dstPtr">The dst ptr.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool IsJsonObjectEqual(dynamic srcPtr, dynamic dstPtr)
        {
            // Both sides are turned back into JSON text and compared as strings.
            var src = srcPtr.ToString();
            var dst = dstPtr.ToString();
            return src == dst;
        }
    }
}
