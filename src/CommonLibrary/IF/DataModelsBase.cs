/*
 * Base for the XML message classes. It converts between XML text and the runtime type of the
 * derived object with XmlSerializer. Text is normalized both on the way in and on the way out by
 * stripping the XML declaration, namespace declarations and element prefixes. Derived classes hide
 * XmlDeserialize and XmlSerialize with typed public wrappers that call these protected members.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.IF
{
    /// <summary>
    /// XMLデータクラスのベースクラスです。
    /// </summary>
    public abstract class DataModelsBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DataModelsBase() { }

        /// <summary>
        /// 文字列から、XMLの名前空間を取り除きます。
        /// </summary>
        /// <param name="s">XMLの文字列</param>
        /// <returns>XMLの名前空間を取り除いた文字列</returns>
        private string RemoveXMLNamespace(string s)
        {
            // Three regex passes run in a fixed order, and each replaces only when IsMatch finds
            // something. Text with none of these parts comes back unchanged.
            string retString = s;
            Regex reg;

            // '<?xml' ～ '?>' の削除
            reg = new Regex("<\\?xml [^>]*>");
            if (reg.IsMatch(retString))
            {
                // Example: <?xml version="1.0" encoding="utf-8"?><Request> becomes <Request>.
                retString = reg.Replace(retString, "");
            }

            // '<Request xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"' ～ '>' の削除
            reg = new Regex("<([^\\s>]*) xmlns[^>]*?(/?)>");
            if (reg.IsMatch(retString))
            {
                // Matches only when xmlns follows the element name after a single space.
                // Everything from there to the end of the tag is dropped, but a trailing slash is
                // kept, so <Request xmlns:xsi="x"> becomes <Request> and <Item xmlns="x"/> becomes
                // <Item/>.
                retString = reg.Replace(retString, "<$1$2>");
            }

            // '<mfptype:UserType' ～ 'UserType' の削除
            reg = new Regex("<(/?)[^\\s>:/]*:([^\\s>]*)");
            if (reg.IsMatch(retString))
            {
                // Drops the prefix in opening and closing tags: <ns:UserType> becomes <UserType>
                // and </ns:UserType> becomes </UserType>. A tag name without a colon does not
                // match and is left alone.
                retString = reg.Replace(retString, "<$1$2");
            }

            return retString;
        }

        /// <summary>
        /// XMLデータの文字列をオブジェクトに変換します。
        /// </summary>
        /// <param name="s">XMLデータの文字列</param>
        /// <returns><see cref="System.Object"/></returns>
        protected object XmlDeserialize(string s)
        {
            // Namespaces are removed before parsing, so prefixed or namespaced input is read as
            // plain element names.
            string sLineData = RemoveXMLNamespace(s);

            // GetType() yields the derived class, so the result has that type and the derived
            // wrappers can cast it directly.
            XmlSerializer ser = new XmlSerializer(GetType());
            if (ser == null)
            {
                return null;
            }

            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(sLineData));
            if (stream == null)
            {
                return null;
            }

            System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader(stream);
            if (textReader == null)
            {
                return null;
            }
            // DTD content in the input is ignored rather than processed while reading.
            textReader.DtdProcessing = System.Xml.DtdProcessing.Ignore;

            return (ser.Deserialize(textReader));
        }

        /// <summary>
        /// XMLデータをシリアライズします。
        /// </summary>
        /// <returns>シリアライズした文字列</returns>
        protected string XmlSerialize()
        {
            XmlSerializer ser = new XmlSerializer(GetType());
            if (ser == null)
            {
                return null;
            }

            MemoryStream msTemp = new MemoryStream();
            if (msTemp == null)
            {
                return null;
            }

            System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter(msTemp, Encoding.UTF8);
            if (textWriter == null)
            {
                return null;
            }

            ser.Serialize(textWriter, this);
            // Serialize leaves the stream position at the end, so it is rewound before the text is
            // read back.
            msTemp.Seek(0, System.IO.SeekOrigin.Begin);
            StreamReader reader = new StreamReader(msTemp, Encoding.UTF8);
            if (reader == null)
            {
                return null;
            }

            // The output goes through the same stripping, so it carries no XML declaration and no
            // xmlns attributes.
            return RemoveXMLNamespace(reader.ReadToEnd());
        }
    }
}
