/*
 * Holds the parts of an OpenAPI request body: the parameter XML document, the API name, the
 * OpenAPI version, an attachment name and path, and an optional function version. MakeXmlBody
 * picks a node from the parameter document and passes it to CreateBodyParameter. That node is the
 * root element after the XML declaration, or the whole document when it has no declaration. The
 * result is a single Body-wrapped element with its namespace set, and it replaces the document.
 * GetBody serializes whatever the document holds at that moment as UTF-8 bytes, without the
 * declaration, so calling it after MakeXmlBody yields the normalized body.
 */
using System;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
    /// <summary>
    ///     OpenAPIのタグの情報（Body）の構造体クラス
    /// </summary>
    public class OpenAPISoapBody
    {
        /// <summary>
        ///     タグ情報(Parameters)
        /// </summary>
        private XmlDocument m_Parameters = null;

        /// <summary>
        ///     タグ情報(パス)
        /// </summary>
        private string m_AttachFilePath = null;

        /// <summary>
        ///     バージョン情報のプロパティ（OpenAPIヘッダー情報）
        /// </summary>
        public ExVersion OpenAPIVer
        {
            get
            {
                return this.m_OpenAPIVer;
            }
            set
            {
                this.m_OpenAPIVer = value;
            }
        }
        private ExVersion m_OpenAPIVer = null;

        private string m_AttachFilename = null;

        private string m_OpenAPIName = null;

        /// <summary>
        ///     OpenAPIヘッダー情報（タグ要素名）のプロパティ
        /// </summary>
        public string OpenAPIName
        {
            get
            {
                return this.m_OpenAPIName;
            }
            set
            {
                this.m_OpenAPIName = value;
            }
        }

        /// <summary>
        /// When set, CreateBodyParameter uses the extended namespace with an m prefix instead of
        /// the versioned OpenAPI namespace. No property exposes it, so it is fixed at construction.
        /// </summary>
        private FunctionVersion m_FunctionVersion = null;

        /// <summary>
        ///     OpenAPIのタグ情報（パス）のプロパティ
        /// </summary>
        public string AttachFilePath
        {
            get
            {
                return this.m_AttachFilePath;
            }
            set
            {
                this.m_AttachFilePath = value;
            }
        }

        /// <summary>
        ///     OpenAPIのタグ情報（Parameters）のプロパティ
        /// </summary>
        public XmlDocument Parameters
        {
            get
            {
                return this.m_Parameters;
            }
            set
            {
                this.m_Parameters = value;
            }
        }

        /// <summary>
        /// Chains to the full constructor with every field null; callers then fill Parameters and
        /// the version through the properties.
        /// </summary>
        public OpenAPISoapBody()
            : this(null, null, null, null, null, null)
        {
        }

        public OpenAPISoapBody(string openAPIName, ExVersion openAPIVer, XmlDocument parameters, string attachFilename, string attachFilePath, FunctionVersion functionVersion)
        {
            this.m_OpenAPIName = openAPIName;
            this.m_OpenAPIVer = openAPIVer;
            this.m_Parameters = parameters;
            this.m_AttachFilename = attachFilename;
            this.m_AttachFilePath = attachFilePath;
            this.m_FunctionVersion = functionVersion;
        }

        /// <summary>
        ///     パラメーターからボディ部のXML文字列を作成するメソッド
        /// </summary>
        /// <param name="xn">ボディ情報(XmlNode型)</param>
        /// <param name="openAPIVer">OpenAPIのバージョン</param>
        /// <param name="funcVer">機能バージョン</param>
        /// <returns>ボディ部のXML文字列</returns>
        private string CreateBodyParameter(XmlNode xn, ExVersion openAPIVer, FunctionVersion funcVer)
        {
            try
            {
                // An XmlDocument has a null OwnerDocument, so this test catches a null node and
                // also a document with no children. Either case returns an empty Body element
                // preceded by an XML declaration.
                if (xn == null || (xn.OwnerDocument == null && xn.FirstChild == null))
                {
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?><Body></Body>";
                }
                // Without an OpenAPI version, the namespace is built from major 0 and minor 0.
                if (openAPIVer == null)
                {
                    openAPIVer = new ExVersion();
                    openAPIVer.Major = 0;
                    openAPIVer.Minor = 0;
                }

                XmlNode x = null;
                // When the node is already the Body wrapper, its first child is the parameter
                // element that receives the namespace. Otherwise the node itself is treated as
                // that element.
                if (xn.LocalName == "Body")
                {
                    x = xn.FirstChild;
                }
                else
                {
                    x = xn;
                }

                if (x != null)
                {
                    // A declaration-free document reaches here as the document node itself, which
                    // has no owner document, so its first child, normally the root element, is
                    // used instead.
                    if (x.OwnerDocument == null && x.FirstChild != null)
                    {
                        x = x.FirstChild;
                    }

                    bool hasXmlns = false;
                    XmlAttributeCollection XAC = x.Attributes;
                    if (XAC != null)
                    {
                        for (int i = 0; i < XAC.Count; i++)
                        {
                            string n = XAC.Item(i).Name;
                            // Matches attribute names that begin with "xmlns:" followed by a
                            // prefix, so both the default and the prefixed namespace declarations
                            // count.
                            Regex re = new Regex("^xmlns:[^:=>]*");
                            if (n == "xmlns" || re.IsMatch(n))
                            {
                                hasXmlns = true;
                                if (funcVer == null)
                                {
                                    // The value is written onto the caller's own attribute, so the
                                    // source document changes as well. Example: version 2.1 gives
                                    // a namespace ending in -2-1.
                                    XAC.Item(i).Value = "http://www.dradevio.com/service/OpenAPI-" + Convert.ToString(openAPIVer.Major) + "-" + Convert.ToString(openAPIVer.Minor);
                                }
                            }
                        }
                    }

                    // When no namespace attribute exists, a default xmlns attribute is appended.
                    // Its value is filled in only in the plain OpenAPI case.
                    if (!hasXmlns)
                    {
                        XmlAttribute na = x.OwnerDocument.CreateAttribute("xmlns");
                        if (funcVer == null)
                        {
                            na.Value = "http://www.dradevio.com/service/OpenAPI-" + Convert.ToString(openAPIVer.Major) + "-" + Convert.ToString(openAPIVer.Minor);
                        }
                        XAC.Append(na);
                    }
                    // With a function version, the element is rebuilt in a fresh document under
                    // the extended namespace with prefix m. It keeps its local name but copies
                    // only its inner XML, so its own attributes, including any xmlns handled
                    // above, are not carried over.
                    if (funcVer != null)
                    {
                        string ns = "http://www.dradevio.com/service/ExtOpenAPI";
                        XmlDocument body = new XmlDocument();
                        XmlElement ext = body.CreateElement("m", x.LocalName, ns);
                        body.AppendChild(ext);
                        body.FirstChild.InnerXml = x.InnerXml;
                        x = body.FirstChild;
                    }

                }

                // The element is wrapped in Body unless its text already begins with "<Body>", and
                // an XML declaration is always put in front. For example, <Req>…</Req> becomes the
                // declaration followed by <Body><Req>…</Req></Body>.
                string onlyParameter = (x != null) ? x.OuterXml : "<Body></Body>";

                string tmp = "";
                if (onlyParameter.Substring(0, 6) != "<Body>")
                {
                    tmp = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Body>" + onlyParameter + "</Body>";
                }
                else
                {
                    tmp = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + onlyParameter;
                }

                return tmp;
            }
            catch (Exception e)
            {
                // Any failure, including an XML parse error during the rebuild, is rethrown as an
                // SdkException, with the method name passed as its first argument.
                throw new SdkException("CreateBodyParameter", e);
            }
        }

        /// <summary>
        ///     OpenAPIのボディ部を取得するメソッド
        /// </summary>
        /// <returns>OpenAPIのボディ部</returns>
        public byte[] GetBody()
        {
            try
            {
                // A null Parameters document yields null rather than an empty byte array.
                if (this.m_Parameters != null)
                {
                    // When the text starts with an XML declaration, that declaration is the first
                    // child and the root is the sibling after it, so only the root is serialized.
                    // A declaration followed by nothing returns null.
                    if (m_Parameters.InnerXml.StartsWith("<?xml"))
                    {
                        if (m_Parameters.FirstChild != null && m_Parameters.FirstChild.NextSibling != null)
                        {
                            return Encoding.UTF8.GetBytes(this.m_Parameters.FirstChild.NextSibling.OuterXml);
                        }
                    }
                    else
                    {
                        // Without a declaration, the whole document is serialized as it stands.
                        return Encoding.UTF8.GetBytes(this.m_Parameters.OuterXml);
                    }
                }

                return null;
            }
            catch (Exception e)
            {
                throw new SdkException("GetBody", e);
            }
        }

        /// <summary>
        ///     Parametersからボディ部のXmlDocumentを作成し直すメソッド
        /// </summary>
        public void MakeXmlBody()
        {
            try
            {
                string ret = "";
                // Chooses the node to normalize the same way GetBody chooses what to serialize.
                if (this.m_Parameters != null)
                {
                    if (this.m_Parameters.InnerXml.StartsWith("<?xml"))
                    {
                        if (this.m_Parameters.FirstChild != null && m_Parameters.FirstChild.NextSibling != null)
                        {
                            ret = this.CreateBodyParameter(this.m_Parameters.FirstChild.NextSibling, m_OpenAPIVer, m_FunctionVersion);
                        }
                    }
                    else
                    {
                        ret = this.CreateBodyParameter(this.m_Parameters, m_OpenAPIVer, m_FunctionVersion);
                    }
                }

                // When nothing was produced, the raw Parameters value is passed through. For null
                // Parameters this gives an empty Body.
                if (ret == null || ret == "")
                {
                    ret = this.CreateBodyParameter(this.m_Parameters, m_OpenAPIVer, m_FunctionVersion);
                }

                // The document is replaced rather than edited, and whitespace is preserved on
                // reload so the generated text is kept exactly. References obtained earlier from
                // Parameters still point to the old document.
                this.m_Parameters = new XmlDocument();
                this.m_Parameters.PreserveWhitespace = true;
                this.m_Parameters.LoadXml(ret);
            }
            catch (Exception e)
            {
                throw new SdkException("MakeXmlBody", e);
            }
        }

        /// <summary>
        /// Does nothing here; it is virtual and may be overridden.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }
}
