using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    internal static class CloneableExtention
    {
        /// <summary>
        /// Performs deep copies public fields and methods.
        /// </summary>
        /// <param name="baseObject">The base object.</param>
        /// <returns>The cloned object.</returns>
        public static ICloneable DeepCopy(this ICloneable baseObject)
        {
            // Calls with T as ICloneable; the DataContract check falls back to the concrete type.
            return DeepCopy<ICloneable>(baseObject);
        }

        /// <summary>
        /// Makes a deep copy of an instance of the specified type.
        /// </summary>
        /// <typeparam name="T">Any type.</typeparam>
        /// <param name="baseObject">Source object.</param>
        /// <returns>
        /// Deep copied object. <br />
        /// If the type is not a data contract, <br />
        /// it will be serialized using the <see cref="BinaryFormatter" />.
        /// </returns>
        public static T DeepCopy<T>(this T baseObject) where T : class
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Types marked DataContract use the data contract serializer; everything else must
                // be serializable for BinaryFormatter.
                Type contractType = typeof(T);
                if (baseObject != null && System.Attribute.GetCustomAttribute(contractType, typeof(DataContractAttribute)) == null)
                {
                    contractType = baseObject.GetType();
                }
                if (System.Attribute.GetCustomAttribute(contractType, typeof(DataContractAttribute)) != null)
                {
                    DataContractSerializer ds = new DataContractSerializer(contractType);

                    using (XmlWriter writer = XmlDictionaryWriter.CreateBinaryWriter(memoryStream, null, null, false))
                    {
                        ds.WriteObject(writer, baseObject);
                        writer.Flush();
                        // Rewinds so the reader starts at the written data.
                        memoryStream.Position = 0;
                    }
                    // Maximum quotas keep large object graphs from being rejected on read.
                    using (XmlReader reader = XmlDictionaryReader.CreateBinaryReader(memoryStream, XmlDictionaryReaderQuotas.Max))
                    {
                        return ds.ReadObject(reader) as T;
                    }
                }
                else
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(memoryStream, baseObject);
                    memoryStream.Position = 0;
                    // Returns null if the result is not a T.
                    return binaryFormatter.Deserialize(memoryStream) as T;
                }
            }
        }
    }
}
