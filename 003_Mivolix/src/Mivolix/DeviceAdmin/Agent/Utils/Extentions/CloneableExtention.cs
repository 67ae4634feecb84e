/*
 * Deep-copies an object by serializing it into a memory stream and reading it back. Types marked
 * with DataContract go through DataContractSerializer using binary XML. Every other type goes
 * through BinaryFormatter, which needs the whole object graph to be serializable. The settings
 * accessor uses this to copy OptionSettings into and out of its cache.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    internal static class CloneableExtention
    {
        public static ICloneable DeepCopy(this ICloneable baseObject)
        {
            return DeepCopy<ICloneable>(baseObject);
        }

        public static T DeepCopy<T>(T baseObject)
            where T : class
        {
            using (var ms = new MemoryStream())
            {
                // Checks the static type T, and the runtime type when T is not a data contract
                // (through the ICloneable overload T is ICloneable).
                Type contractType = typeof(T);
                if (baseObject != null && Attribute.GetCustomAttribute(contractType, typeof(DataContractAttribute)) == null)
                {
                    contractType = baseObject.GetType();
                }
                if (Attribute.GetCustomAttribute(contractType, typeof(DataContractAttribute)) != null)
                {
                    var serializer = new DataContractSerializer(contractType);
                    using (var writer = XmlDictionaryWriter.CreateBinaryWriter(ms, null, null, false))
                    {
                        serializer.WriteObject(writer, baseObject);
                        writer.Flush();
                        // The writer is flushed and the stream rewound before reading, or the
                        // reader would start at the end and find nothing.
                        ms.Position = 0;
                    }
                    // Max quotas keep reader size limits from rejecting large object graphs.
                    using (var reader = XmlDictionaryReader.CreateBinaryReader(ms, XmlDictionaryReaderQuotas.Max))
                    {
                        // The "as" cast returns null, rather than throwing, if the deserialized
                        // object is not a T.
                        return serializer.ReadObject(reader) as T;
                    }
                }
                else
                {
                    var serializer = new BinaryFormatter();
                    serializer.Serialize(ms, baseObject);
                    ms.Position = 0;
                    return (T)serializer.Deserialize(ms);
                }

            }
        }
    }
}
