using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElnoVan.Common
{
    /// <summary> PRDF 파일 포멧의 최상위 엔터티 </summary>
    [XmlRootAttribute("printers")]
    public class PrdfFileFormat
    {
        /// <summary> PRDF 파일 안에 정의된 프린트 소스들 </summary>
        [XmlElementAttribute("printer")]
        public List<PrdfFileFormatElement> Devices { get; set; }
    }

    /// <summary> PRDF 파일 포멧 안에 있는 장비정보 엔터티 </summary>
    public class PrdfFileFormatElement
    {
        /// <summary> 장비의 각 속성을 나타냄 </summary>
        [XmlElementAttribute("property")]
        public List<PrdfFileFormatProperty> Properties { get; set; }
    }

    /// <summary> PRDF 파일 포멧 안에 있는 장비속성 엔터티 </summary>
    public class PrdfFileFormatProperty
    {
        /// <summary> 속성의 이름 </summary>
        [XmlAttributeAttribute("name")]
        public string Name { get; set; }

        /// <summary> 속성의 값 </summary>
        [XmlAttributeAttribute("value")]
        public string Value { get; set; }
    }
}
