using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElnoVan.Common
{
    /// <summary> PLF 파일 포멧의 최상위 엔터티 </summary>
    [XmlRoot("printers")]
    public class PlfFileFormat
    {
        /// <summary> PLF 파일 안에 정의된 프린트 소스들 </summary>
        [XmlElement("printer")]
        public List<PlfFileFormatElement> Devices { get; set; }
    }

    /// <summary> PLF 파일 포멧 안에 있는 장비정보 엔터티 </summary>
    public class PlfFileFormatElement : System.IEquatable<PlfFileFormatElement>
    {
        // NOTE!!
        // 현재 Type 과 ID 는 string 형식을 쓰고 있지만, 향후 변경될 수 있으므로 비교 및 검사 로직을 꼭! 넣어야 함!
        /// <summary> 문서 포멧 타입 </summary>
        [XmlElement("Type", IsNullable = false)]
        public string Type { get; set; }

        /// <summary> 장비 Serial Number </summary>
        [XmlElement("ID", IsNullable = false)]
        public string ID { get; set; }

        /// <summary> 장비 MAC Address </summary>
        [XmlElement("ID2", IsNullable = false)]
        public string ID2 { get; set; }

        /// <summary> Department </summary>
        [XmlElement("Department", IsNullable = false)]
        public string UserInput1 { get; set; }

        /// <summary> Office </summary>
        [XmlElement("Office", IsNullable = false)]
        public string UserInput2 { get; set; }

        /// <summary> Contact </summary>
        [XmlElement("Contact", IsNullable = false)]
        public string UserInput3 { get; set; }

        /// <summary> Note </summary>
        [XmlElement("Note", IsNullable = false)]
        public string UserInput4 { get; set; }

        /// <summary>
        /// All seven fields are compared with ordinal string equality. Two elements with null in
        /// the same field match, while differences in case or spacing do not.
        /// </summary>
        public bool Equals(PlfFileFormatElement other)
        {
            return this.Type == other.Type && this.ID == other.ID && this.ID2 == other.ID2 && this.UserInput1 == other.UserInput1
                && this.UserInput2 == other.UserInput2 && this.UserInput3 == other.UserInput3 && this.UserInput4 == other.UserInput4;
        }

        public override int GetHashCode()
        {
            // The hash is the XOR of the field hashes, with null adding 0, so equal elements
            // always hash alike. Field order is lost and equal strings cancel. Type "A" with ID
            // "B" hashes like Type "B" with ID "A", and two fields holding the same text hash like
            // two nulls.
            var hashCode = 0;
            unchecked
            {
                hashCode ^= (this.Type == null) ? 0 : this.Type.GetHashCode();
                hashCode ^= (this.ID == null) ? 0 : this.ID.GetHashCode();
                hashCode ^= (this.ID2 == null) ? 0 : this.ID2.GetHashCode();
                hashCode ^= (this.UserInput1 == null) ? 0 : this.UserInput1.GetHashCode();
                hashCode ^= (this.UserInput2 == null) ? 0 : this.UserInput2.GetHashCode();
                hashCode ^= (this.UserInput3 == null) ? 0 : this.UserInput3.GetHashCode();
                hashCode ^= (this.UserInput4 == null) ? 0 : this.UserInput4.GetHashCode();
            }
            return hashCode;
        }
    }
}
