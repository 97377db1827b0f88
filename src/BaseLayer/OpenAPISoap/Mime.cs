/*
 * Builds and takes apart two-part multipart/related messages whose first part is SOAP XML and
 * whose second part is one attachment. When sending, Attachments Base64-encodes a stream through
 * Encode and wraps it with the XML in fixed "MIME_boundary" part headers. CreateContentID and
 * CreateContentType supply the matching header values. When receiving, Dettachments walks an
 * in-memory message line by line with a small state counter and returns the XML. It turns the
 * attachment into a stream through BinaryExtract or Decode. DettachmentsFromTempFile does the same
 * for a message stored in a file, scanning its first 8 KB and then copying the attachment body
 * into a side file that replaces the original.
 */
using System;
using System.Text.RegularExpressions;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using System.Net;
using System.IO;
using System.Text;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
    public class Mime
    {
        /// <summary>
        /// Only this many leading bytes of a temp file are parsed for part headers by
        /// DettachmentsFromTempFile, so both part headers and the start of the attachment body have
        /// to lie within them.
        /// </summary>
        private const int BUFFER_SIZE_LARGE = 8192;
        /// <summary>
        /// Chunk size for copying the attachment out of a temp file, and also the number of leading
        /// bytes that extractBoundaryString searches for the boundary parameter.
        /// </summary>
        private const int BUFFER_SIZE_SMALL = 2048;

        /// <summary>
        /// Passed as the first argument of every log call and handed to Base64. It is not used to
        /// build any message text.
        /// </summary>
        private string m_IpAddr;
        /// <summary>
        /// Null turns logging off; every call through it is guarded by a null check.
        /// </summary>
        private LoggingAbstract m_Log;

        //SOAPメッセージ用
        private const string HTTP_BODY_XMLPART_HEADER = "--MIME_boundary\r\nContent-Type: text/xml;charset=\"utf-8\"\r\nContent-Transfer-Encoding: 8bit\r\nContent-ID: xxxxx\r\n\r\n";
        /// <summary>
        /// Both part headers end in a blank line (CRLF CRLF), so the part body starts right after
        /// them. Their Content-ID value is the placeholder that Attachments replaces. This one
        /// declares Base64 text, which matches what Encode produces.
        /// </summary>
        private const string HTTP_BODY_ATTACHMENTSPART_HEADER = "--MIME_boundary\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: base64\r\nContent-ID: xxxxx\r\n\r\n";
        /// <summary>
        /// Closes the message with a blank line and the "--MIME_boundary--" delimiter. The trailing
        /// "--" is what Dettachments needs to see before it decodes a Base64 attachment.
        /// </summary>
        private const string HTTP_BODY_FOOTER = "\r\n\r\n--MIME_boundary--";
        /// <summary>
        /// Placeholder that string.Replace substitutes in both part headers and in the Content-Type
        /// template.
        /// </summary>
        private const string HTTP_HEADER_DUMMY_CONTENTID = "xxxxx";
        /// <summary>
        /// The boundary here has to be the same text as in the part header constants and as the
        /// default in Dettachments. start= takes the XML part's Content-ID, marking that part as
        /// the root, as multipart/related defines it.
        /// </summary>
        private const string HTTP_HEADER_CONTENTTYPE = "multipart/related;boundary=\"MIME_boundary\";type=\"text/xml\";start=\"xxxxx\"";

        /// <summary>
        /// 初期化処理を行います
        /// </summary>
        public Mime() :this(null,null)
        {
            // Leaves both fields null, so an instance built this way writes no log output.
            m_IpAddr = null;
            m_Log = null ;
        }

        /// <summary>
        /// ipaddr and log may each be null; only log decides whether anything is written.
        /// </summary>
        public Mime(string ipaddr, LoggingAbstract log)
        {
            m_IpAddr = ipaddr;
            m_Log = log; 
        }

        /// <summary>
        /// 「添付ファイルメッセージ」を生成する関数<br>
        /// BLがIMへメッセージを送る際に、添付ファイルを伴うメッセージの生成にのみ使用する<br>
        /// BodyFooterはSTのContentLengthにて重要になり<br>
        /// Boundaryは受信側と整合するように取り扱いには注意を払う<br>
        /// ContentTypeはStreamLayerでMimeSoapメッセージ時に必須になる<br>
        /// </summary>
        /// <example>
        /// --MIME_A<br>
        ///Content-Type: text/xml;charset="utf-8"<br>
        /// Content-Transfer-EncodingV: 8bit<br>
        ///Content-ID: 120638.0001@172.16.254.253<br>
        ///<br>
        ///SOAPBody(SoapVersion=1.1,SoapActions=http://www.w3.org/2003/05/soap-envelope)<br>
        ///<br>
        ///--MIME_A <br>
        ///Content-Type: application/octet-stream  <br>
        ///Content-Transfer-Encoding: Base64<br>
        ///Content-ID: 120638.0002@172.16.254.253<br>
        ///OctetStringDataEncodedInBase64<br>
        ///<br>
        ///--MIME_A<br>
        /// </example>
        /// <param name="ContentID1">「SOAPメッセージ」部に指定する Content-ID</param>
        /// <param name="ContentID2">「添付ファイル」部に指定する Content-ID</param>
        /// <param name="AttachmentsStream">Ｉ／Ｆによって読み込まれた処理対象のＤａｔａ　Ｓｔｒｅａｍ</param>
        /// <param name="OpenAPIMsg">「MIMEメッセージ」文字列の末尾に追加する「SOAP」メッセージ文字列　OpenAPIMessage　Class　ＸＭＬ文書のこと</param>
        /// <param name="SoapBody">「MIMEメッセージ」に「SOAP」メッセージを書き込んだ時の「SOAP」メッセージ文字列の開始位置</param>
        /// <param name="mimedata">「MIMEメッセージ」文字列の末尾に追加する「Content-Transfer-Encoding」</param>
        /// <returns>成否</returns>
        public bool Attachments(string ContentID1, string ContentID2, Stream AttachmentsStream, string OpenAPIMsg, ref string SoapBody, ref string mimedata)
        {
            // Stays false unless the stream is non-null and Encode returns text. A zero-length or
            // unreadable stream makes Encode throw SdkException instead, and that exception passes
            // through the rethrowing catch below.
            bool bln_ret = false;
            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public bool Attachments(string ContentID1, string ContentID2, Stream AttachmentsStream, string OpenAPIMsg, ref string SoapBody, ref string mimedata)", null);
            }

            // SoapBody is set to the plain XML first, so when no attachment is added the caller
            // still gets the unwrapped XML along with a false result.
            try
            {
                // SOAPメッセージ作成
                SoapBody = OpenAPIMsg;

                // 添付データ作成
                //Stream取得
                if (AttachmentsStream != null)
                {
                    // mimedata also hands the raw Base64 text back to the caller.
                    // Convert.ToBase64String inserts no line breaks, so this text is a single
                    // line.
                    mimedata = this.Encode(AttachmentsStream);
                    if (mimedata != null && mimedata.Length > 0)
                    {
                        // Both Content-IDs are written exactly as given. ContentID1 is the value
                        // that CreateContentType expects as start=, so the root part can be found
                        // by the receiver.
                        string MimeXmlHeader = HTTP_BODY_XMLPART_HEADER.Replace(HTTP_HEADER_DUMMY_CONTENTID, ContentID1);
                        string MimeAttachmentHeader = HTTP_BODY_ATTACHMENTSPART_HEADER.Replace(HTTP_HEADER_DUMMY_CONTENTID, ContentID2);

                        // Layout is XML part header, XML, blank line, attachment header, Base64
                        // text, blank line, closing delimiter. For example, a 3-byte stream "abc"
                        // ends the message with "YWJj\r\n\r\n--MIME_boundary--".
                        SoapBody = MimeXmlHeader + OpenAPIMsg + "\r\n\r\n" + MimeAttachmentHeader + mimedata + HTTP_BODY_FOOTER;
                        bln_ret = true;
                    }
                    else
                    {
                        if (m_Log != null)
                        {
                            m_Log.Debug(this.m_IpAddr, "MIME data is empty", null);
                        }
                        
                    }
                }
                else
                {
                    if (m_Log != null)
                    {
                        m_Log.Debug(this.m_IpAddr, "AttachmentsStream is null", null);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged; the finally block still writes the exit trace, so entry and
                // exit traces stay paired.
                throw;
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public bool Attachments(string ContentID1, string ContentID2, Stream AttachmentsStream, string OpenAPIMsg, ref string SoapBody, ref string mimedata)", null);
                }
            }

            return bln_ret;
        }

        /// <summary>
        /// 指定領域からStreamを作成する<br>
        /// サイズはバイナリデータ長から算出する。<br>
        /// </summary>
        /// <param name="SoapBodyByte">入力データ</param>
        /// <param name="startIndex">指定領域の開始行</param>
        /// <param name="count">指定領域の行数</param>
        /// <returns>指定領域からStream</returns>
        public Stream BinaryExtract(byte[] SoapBodyByte, int startIndex, int count)
        {
            System.IO.Stream retStream = null;
            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public Stream BinaryExtract(byte[] SoapBodyByte, int lineno, int count)", null);
            }

            try
            {
                // Null and empty input are rejected with SdkException before the range check runs.
                if (SoapBodyByte == null)
                {
                    string strMessage = "Mime.BinaryExtract() SoapBodyByte is null";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }
                if (SoapBodyByte.Length <= 0)
                {
                    string strMessage = "Mime.BinaryExtract() SoapBodyByte Lenght is zero.";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }

                // Compares against the length by subtraction, so startIndex + count is never
                // computed and cannot overflow. For 100 bytes, startIndex 90 with count 10 passes
                // and count 11 is rejected. startIndex equal to the length with count 0 also
                // passes and yields an empty stream.
                if (startIndex < 0 || count < 0 || startIndex > SoapBodyByte.Length || count > SoapBodyByte.Length - startIndex)
                {
                    string strMessage = "Mime.BinaryExtract() specified range is out of SoapBodyByte.";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }

                // The MemoryStream wraps the caller's array instead of copying it, so later writes
                // to SoapBodyByte show through the stream. Its position 0 maps to startIndex, and
                // it cannot grow.
                retStream = new System.IO.MemoryStream(SoapBodyByte,startIndex,count);
                if (retStream != null)
                {
                    return retStream;
                }
                else
                {
                    string strMessage = "attach binary data is empty.";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }
                
            }
            catch (SdkException)
            {
                // SdkException from the checks above passes through as is; any other exception is
                // logged at trace level and wrapped, so callers only ever see SdkException.
                throw;
            }
            catch (Exception ex)
            {
                string strMessage = "Mime.BinaryExtract() catch Exception";
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, strMessage, ex);
                }
                throw new SdkException(strMessage, ex);
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public Stream BinaryExtract(byte[] SoapBodyByte, int lineno, int count)", null);
                }
            }
        }

        /// <summary>
        /// コンテントIDを生成する<br>
        /// Soap Connect メソッド USAGE RULES「6.1.3.  Unique Content-ID header values」<br>
        /// に記載されたルールに従いコンテントIDを生成<br>
        /// [時間(６桁)].[タイプ(４桁)].[任意の固有文字列]を基本とする。<br>
        /// </summary>
        /// <example>
        /// 120648.0001@172.16.1.100
        /// </example>
        public string CreateContentID(string address)
        {
            // Null or empty input throws before the clock is read. The exception wraps a new
            // NullReferenceException even in the empty case.
            if (address == null || address.Length == 0)
            {
                throw new SdkException("The parameter of address is not available" , new NullReferenceException());
            }
            // Local time as HHmmss plus a fixed ".0002@", whatever the part. At 12:06:48 this
            // gives "120648.0002@".
            string ContentIDStr = DateTime.Now.ToString("HHmmss") + ".0002@";

            try
            {
                //IPAddressチェック
                IPAddress.Parse(address);
                //IPアドレスの場合は、[]で囲む
                return(ContentIDStr + "[" + address + "]");
            }
            catch
            {
            }
            //文字列を加工せず、そのまま利用する
            return(ContentIDStr + address);
        }

        /// <summary>
        /// 「Content-Type」HTTPヘッダを生成する関数
        /// </summary>
        /// <param name="contentid">通知する「Content-ID」HTTPヘッダの値</param>
        /// <returns>「Content-Type」HTTPヘッダ文字列</returns>
        /// <example>multipart/related;boundary="MIME_boundary";type="text/xml";start="120648.0001@172.16.1.100"</example>
        public string CreateContentType(string contentid)
        {
            string ContentTypeStr = null;
            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public string CreateContentType(string contentid)", null);
            }

            try
            {
                ContentTypeStr = HTTP_HEADER_CONTENTTYPE.Replace(HTTP_HEADER_DUMMY_CONTENTID, contentid);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public string CreateContentType(string contentid)", null);
                }
            }

            return ContentTypeStr;
        }

        /// <summary>
        /// Base64 文字列からバイナリデータを読み込む。
        /// </summary>
        /// <param name="MimeData">MimeData</param>
        /// <returns>Stream</returns>
        public Stream Decode(string MimeData)
        {
            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public Stream Decode(string MimeData)", null);
            }

            try
            {
                // Null and empty input both raise SdkException; this method never returns an empty
                // stream.
                if (MimeData == null)
                {
                    string strMessage = "Mime.Decode() MimeData is null";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }
                if (MimeData.Length <= 0)
                {
                    string strMessage = "Mime.Decode() MimeData Lenght is zero.";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }

                // FromBase64String skips whitespace such as line breaks. It throws FormatException
                // on other invalid text, which the general catch wraps in SdkException. "YWJj"
                // yields a 3-byte stream "abc" positioned at 0.
                byte[] RetBinaryDatas = System.Convert.FromBase64String(MimeData);
                if (RetBinaryDatas != null)
                {
                    return new System.IO.MemoryStream(RetBinaryDatas);
                }
                else
                {
                    string strMessage = "Base64 decode data is empty.";
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, strMessage, null);
                    }
                    throw new SdkException(strMessage);
                }
            }
            catch (SdkException)
            {
                // Keeps SdkException from the checks above unwrapped, so every failure reaches
                // callers as one exception type.
                throw;
            }
            catch (Exception ex)
            {
                string strMessage = "Mime.Decode() catch Exception";
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, strMessage, ex);
                }
                throw new SdkException(strMessage, ex);
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public Stream Decode(string MimeData)", null);
                }
            }

        }

        /// <summary>
        ///  「添付ファイルメッセージ」を解析する関数
        /// </summary>
        /// <remarks>
        /// SoapBody	 add 090624 Soap利用のサンプル看板を立ち上げるための回避策
        /// </remarks>
        /// <param name="SoapBody">「MIMEメッセージ」文字列　BLがメッセージを送信した際に、添付データを伴わないメッセージとして</param>
        /// <param name="OpenAPIMsg">SOAPメッセージ文字列　OpenAPIMessage　Class　ＸＭＬ文書のこと</param>
        /// <param name="DettachmentsStream">Stream形式の添付ファイル</param>
        /// <param name="mimedata">文字列の添付ファイル</param>
        /// <returns>成否</returns>
        public bool Dettachments(string SoapBody, byte[] SoapBodyByte, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)
        {
            // Uses the boundary of the Content-Type that CreateContentType builds, so messages
            // made by Attachments parse with this overload.
            return Dettachments(SoapBody, SoapBodyByte, "MIME_boundary", ref OpenAPIMsg, ref DettachmentsStream, ref mimedata);
        }

        /// <summary>
        /// boundaryを指定可能な分離処理
        /// 大量データ対応を実施したが、上位のすべての呼び出しがこのモジュールを利用している
        /// 大量データ対応を実施するのは困難
        /// よって、文字列受け取りの場合は、従来どおりの処理を利用する
        /// Streamで受け取った場合は、メモリ確保を完全に実施
        /// 取得時にファイルに、出力すれば、できる範囲が利用できる
        /// 関数追加
        /// DettachmentsFromTempFileが、そちらを担当する
        /// </summary>
        public bool Dettachments(string SoapBody, byte[] SoapBodyByte, string boundaryStr, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)
        {
            // True only when an attachment part was found and turned into a non-null stream.
            // Finding only the XML part still returns false, although OpenAPIMsg is updated.
            bool bln_ret = false;

            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public bool Dettachments(string SoapBody, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)", null);
            }

            // Local constant aliases for the enum values, used as the switch case labels below.
            const Mime.DataType enUnknown = Mime.DataType.Unknown;
            const Mime.DataType enXML = Mime.DataType.XML;
            const Mime.DataType enAttachment = Mime.DataType.Attachment;

            // Null or empty falls back to the boundary that the class constants use.
            if (boundaryStr == null || boundaryStr == "")
            {
                boundaryStr = "MIME_boundary";
            }

            // OpenAPIMsg first receives the whole input, so it stays unchanged when the text is
            // not multipart or when the first part's body is empty.
            try
            {
                //返却用
                OpenAPIMsg = SoapBody;

                // Requires two opening delimiters, each followed by a character other than '-',
                // and then a closing delimiter, in that order anywhere in the text. Singleline
                // lets '.' span line breaks. Text without this shape is only logged, and false is
                // returned.
                Regex regMime = new Regex("--" + boundaryStr + "[^-].*--" + boundaryStr + "[^-].*--" + boundaryStr + "--", RegexOptions.Singleline);
                if (regMime.IsMatch(SoapBody) == true)
                {

                    //\r\nで改行していたものが大きすぎるのでとりあえず\nで分割する
                    //SOAPBodyのstringをメモリに保持するのが問題という観点なので問題ないと判断
                    string[] spSoapBody = SoapBody.Replace("\r\n", "\n").Split('\n');

                    //分離のキー
                    int intCanChange = 0;

                    //HTTPヘッダ確認
                    bool blnBinary = false;
                    // Filled from a "; size=" parameter in the attachment's Content-Disposition
                    // header and used as the byte count of a binary attachment. It stays 0 when
                    // that parameter is absent.
                    int intAttachSize = 0;

                    // Part type chosen while a header is read. Unknown makes the body lines be
                    // skipped.
                    Mime.DataType typeData = enUnknown;

                    //XMLデータ退避
                    string strXMLData = "";
                    // Counts header-to-body transitions. It is 1 while the first part's header is
                    // read and 2 for the second. At 3 and beyond, no case matches, so any later
                    // parts are ignored.
                    int intNowLine = 1;
                    // Incremented before any test, so it equals the 1-based number of spStr,
                    // counting blank and delimiter lines too. The binary path uses it to find the
                    // same line in the raw bytes.
                    int intNoSetLineCnt = 0;
                    // intCanChange is 0 before the first delimiter, 1 inside a part header and 2
                    // inside a part body. A delimiter line moves to 1, and a blank line in a
                    // header moves to 2. A delimiter line in a body closes that part and starts
                    // the next header.
                    foreach (string spStr in spSoapBody)
                    {
                        intNoSetLineCnt++;

                        //<※２０２４対応>boundary文字列のみの行か確認
                        if (spStr.IndexOf("--" + boundaryStr) == 0 && intCanChange != 2)
                        {
                            intCanChange = 1;
                        }
                        //1でヘッダと判断する
                        //2で中身と判断する
                        else if (spStr.Length == 0 && intCanChange == 1)
                        {
                            //ヘッダを分析
                            intCanChange = 2;
                            // The body buffer is cleared only here, so each part's body text
                            // starts empty when its header ends.
                            strXMLData = "";
                            intNowLine++;
                        }
                        //結果判断
                        else if (spStr.IndexOf("--" + boundaryStr) == 0 && intCanChange == 2)
                        {
                            //XMLデータ退避
                            if (strXMLData.Length > 0)
                            {
                                // A part with an empty body is skipped entirely. The first part's
                                // joined text becomes OpenAPIMsg.
                                switch (typeData)
                                {
                                    case enXML:
                                        OpenAPIMsg = strXMLData;
                                        break;
                                    case enAttachment:
                                        //返却データ作成
                                        if (blnBinary)
                                        {
                                            //Binary
                                            //指定領域からStream作成
                                            //データ先頭検索
                                            //行カウンターの加算ミスを対応
                                            //保持すべき行は0オリジン
                                            //最後に加算したが、最終行保持の場合は、1オリジンで加算する
                                            //さらに終了までの増加もいれるようにする
                                            int intTop = 0;
                                            int intNowCnt = 2;
                                            // SoapBodyByte is read only on this binary path. It
                                            // has to hold the same message as SoapBody, so that
                                            // its line ends line up with the string lines.
                                            for (int intNow = 0; intNow < SoapBodyByte.Length; intNow++)
                                            {
                                                //最初のヘッダと2行目のヘッダは終了まで加算
                                                //intNowCntの判定前に最終行をカウントする
                                                bool blnisChanged = false;
                                                // CR followed by LF counts once and skips the LF,
                                                // and a lone LF counts once. A CR without LF counts
                                                // nothing, just as the string split above removes
                                                // only CRLF pairs.
                                                if (SoapBodyByte[intNow] == 0x0d && intNow + 1 < SoapBodyByte.Length && SoapBodyByte[intNow + 1] == 0x0a)
                                                {
                                                    blnisChanged = true;
                                                    intNow += 1;
                                                }
                                                else if (SoapBodyByte[intNow] == 0x0a)
                                                {
                                                    blnisChanged = true;
                                                }

                                                //改行出現なら確認
                                                if (blnisChanged)
                                                {
                                                    blnisChanged = false;
                                                    intNowCnt++;
                                                    //保持する行のところまで追いついたか確認
                                                    if (intNoSetLineCnt == intNowCnt)
                                                    {
                                                        intTop = intNow + 1;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Exposes exactly intAttachSize bytes from intTop.
                                            // With no size parameter that count is 0, and an empty
                                            // but non-null stream results, which still counts as
                                            // success.
                                            DettachmentsStream
                                                = BinaryExtract(SoapBodyByte, intTop, intAttachSize);
                                        }
                                        else
                                        {
                                            //別途Encodedで保存されていたバイナリ
                                            if (spStr.IndexOf("--" + boundaryStr + "--") == 0)
                                            {
                                                // Reached only at the closing delimiter. The joined
                                                // body lines form one Base64 string, which is
                                                // returned in mimedata and decoded into the stream.
                                                mimedata = strXMLData;
                                                DettachmentsStream = Decode(mimedata);
                                            }
                                        }
                                        if (DettachmentsStream != null)
                                        {
                                            bln_ret = true;
                                        }
                                        break;
                                }
                            }
                            //boundary文字列を超えたので1行目
                            intCanChange = 1;
                            // Each delimiter found in a body starts a new header with the type
                            // reset, so the next part's header decides its type again.
                            typeData = enUnknown;
                        }
                        //ヘッダ処理
                        else if (intCanChange == 1)
                        {
                            // The type comes from the part's position, not from its Content-Type:
                            // the first part is always treated as XML and the second as the
                            // attachment.
                            switch (intNowLine)
                            {
                                case 1:
                                    //XMLデータ判定
                                    typeData = enXML;
                                    break;
                                case 2:
                                    //バイナリデータ判定
                                    typeData = enAttachment;
                                    //バイナリ
                                    int intBinary = spStr.ToUpper().IndexOf("CONTENT-TRANSFER-ENCODING");
                                    // Skips the 25-character header name, then any colons and
                                    // spaces. "Content-Transfer-Encoding: binary" leaves "binary"
                                    // and sets blnBinary, while "base64" leaves it false. The flag
                                    // is never cleared again within this call.
                                    if (intBinary > -1
                                        && spStr.Substring(intBinary + 25).TrimStart(':', ' ').ToUpper().StartsWith("BINARY"))
                                    {
                                        blnBinary = true;
                                    }
                                    //バイナリサイズ
                                    //上の処理に続くとよいかと
                                    if (spStr.ToUpper().IndexOf("CONTENT-DISPOSITION") > -1)
                                    {
                                        // The search needs exactly "; size=" (in any case), and
                                        // the rest of the line is parsed. "Content-Disposition:
                                        // attachment; size=1024" gives 1024. Any text after the
                                        // number makes int.Parse throw FormatException, which
                                        // propagates through the rethrowing catch.
                                        int intSize = spStr.ToUpper().IndexOf("; SIZE=");
                                        if (intSize > -1)
                                        {
                                            intAttachSize
                                                = int.Parse(spStr.Substring(intSize + 7));
                                        }
                                    }
                                    break;
                            }
                        }
                        //中身
                        else if (intCanChange == 2 && typeData != enUnknown)
                        {
                            // Body lines are joined with no separator. Base64 split over lines
                            // therefore becomes one decodable string, and the XML loses its line
                            // breaks.
                            strXMLData += spStr;
                        }
                    }
                    // Returns from inside the try; the finally still logs the exit trace.
                    return bln_ret;
                }
                else
                {
                    if (m_Log != null)
                    {
                        m_Log.Debug(this.m_IpAddr, "MIME data not found.", null);
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public bool Dettachments(string SoapBody, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)", null);
                }
            }

            return bln_ret;
        }

        /// <summary>
        /// Splits a multipart message stored at tempFilePathName. OpenAPIMsg receives the first
        /// part's body, and the file is rewritten to hold only the second part's body, which is
        /// passed to Base64.Decode unless its header says binary. mimedata is never assigned. The
        /// boundary comes from a boundary= parameter in the file's first 2048 bytes, with the
        /// default used otherwise.
        /// </summary>
        public bool DettachmentsFromTempFile(string tempFilePathName, ref string OpenAPIMsg, ref string mimedata)
        {
            bool bln_ret = false;

            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public bool Dettachments(string SoapBody, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)", null);
            }

            const Mime.DataType enUnknown = Mime.DataType.Unknown;
            const Mime.DataType enXML = Mime.DataType.XML;
            const Mime.DataType enAttachment = Mime.DataType.Attachment;

            // Runs before the try block, so an error opening the file here propagates without the
            // exit trace.
            string boundaryStr = extractBoundaryString(tempFilePathName);
            if (boundaryStr == null || boundaryStr == "")
            {
                boundaryStr = "MIME_boundary";
            }

            try
            {
                //８Ｋ分のデータを取得
                byte[] buf = new byte[BUFFER_SIZE_LARGE];
                // The reader is disposed in the finally below before parsing starts; the
                // attachment copy later opens the file again.
                BinaryReader br = new BinaryReader(System.IO.File.OpenRead(tempFilePathName));
                try
                {
                    // Read returns fewer bytes at end of file instead of throwing. A file shorter
                    // than 8 KB leaves the rest of buf as zero bytes, which later decode as '\0'
                    // characters, and the count read is not kept.
                    br.Read(buf, 0, BUFFER_SIZE_LARGE);
                }
                catch (EndOfStreamException)
                {
                    //ファイルサイズがBUFFER_SIZE_LARGEをバッファーに満たない場合はファイルサイズの連結となるのでファイル末端EOF発生
                }
                finally
                {
                    if (br != null)
                    {
                        br.Dispose();
                    }
                }

                //Boundary文字をBUFFER_SIZE_LARGE域に設定（検索対象は可変のためバッファー最終に設置する）
                string tailBoundaryStr = "\n\n--" + boundaryStr;
                int idx = 0;
                // Overwrites the last bytes of the window with a blank line and a delimiter, so
                // the window always ends in a delimiter line even when the message continues past
                // 8 KB. For "MIME_boundary" that is 17 bytes, at positions 8175 to 8191. Only the
                // parse uses these bytes, because the attachment copy rereads the file.
                for (int i = BUFFER_SIZE_LARGE - tailBoundaryStr.Length; i < BUFFER_SIZE_LARGE; i++)
                {
                    // Each character contributes the first byte of its UTF-8 form, which for ASCII
                    // text is the character itself.
                    buf[i] = Encoding.UTF8.GetBytes(tailBoundaryStr.Substring(idx, 1))[0];
                    idx++;
                }

                //マルチパートデータ探索
                string strSoapBody = Encoding.UTF8.GetString(buf);

                // Unlike Dettachments, only two opening delimiters are required, because the
                // closing one may lie beyond the window.
                Regex regMime = new Regex("--" + boundaryStr + "[^-].*--" + boundaryStr + "[^-].*" , RegexOptions.Singleline);
                if (regMime.IsMatch(strSoapBody) == true)
                {

                    //\r\nで改行していたものが大きすぎるのでとりあえず\nで分割する
                    //SOAPBodyのstringをメモリに保持するのが問題という観点なので問題ないと判断
                    string[] spSoapBody = strSoapBody.Replace("\r\n", "\n").Split('\n');

                    //分離のキー
                    int intCanChange = 0;

                    //HTTPヘッダ確認
                    bool blnBinary = false;

                    Mime.DataType typeData = enUnknown;

                    //XMLデータ退避
                    string strXMLData = "";
                    int intNowLine = 1;
                    int intNoSetLineCnt = 0;
                    // Uses the same three-state walk over lines as Dettachments. Here the
                    // attachment case works on the raw window and on the file itself instead of on
                    // a byte array from the caller.
                    foreach (string spStr in spSoapBody)
                    {
                        intNoSetLineCnt++;

                        //<※２０２４対応>boundary文字列のみの行か確認
                        if (spStr.IndexOf("--" + boundaryStr) == 0 && intCanChange != 2)
                        {
                            intCanChange = 1;
                        }
                        //1でヘッダと判断する
                        //2で中身と判断する
                        else if (spStr.Length == 0 && intCanChange == 1)
                        {
                            //ヘッダを分析
                            intCanChange = 2;
                            strXMLData = "";
                            intNowLine++;
                        }
                        //結果判断
                        else if (spStr.IndexOf("--" + boundaryStr) == 0 && intCanChange == 2)
                        {
                            //XMLデータ退避
                            if (strXMLData.Length > 0)
                            {
                                switch (typeData)
                                {
                                    case enXML:
                                        OpenAPIMsg = strXMLData;
                                        break;
                                    case enAttachment:
                                        // Searches the raw window for the second "--boundary"
                                        // occurrence, then for the first blank line after it. top
                                        // becomes the byte after that blank line, the first byte
                                        // of the second part's body.
                                        // "--B\r\nContent-Transfer-Encoding: binary\r\n\r\nDATA"
                                        // leaves top at the 'D'.
                                        int top = 0;
                                        int binaryBoundaryCount = 0;
                                        int headerFlag = 0;
                                        // True when the byte just before was a line end, either
                                        // CRLF or LF. A second line end in a row raises
                                        // headerFlag, which marks the blank line that ends the
                                        // header.
                                        bool lastCr = false;
                                        int idx2 = 0;
                                        byte[] binaryBoundaryStrByte = null;
                                        binaryBoundaryStrByte = Encoding.UTF8.GetBytes("--" + boundaryStr);
                                        for (int index = 0; index < buf.Length; index++)
                                        {
                                            for (idx2 = 0; idx2 < binaryBoundaryStrByte.Length; idx2++)
                                            {
                                                if (index + idx2 >= buf.Length || buf[index + idx2] != binaryBoundaryStrByte[idx2])
                                                {
                                                    break;
                                                }
                                                else if (idx2 == binaryBoundaryStrByte.Length - 1)
                                                {
                                                    binaryBoundaryCount++;
                                                    // After a full match the index jumps past the
                                                    // delimiter, so the byte tested below is the one
                                                    // right after it.
                                                    index = index + binaryBoundaryStrByte.Length;
                                                }
                                            }
                                            if (binaryBoundaryCount >= 2 && index < buf.Length)
                                            {
                                                // A CRLF is treated as one line end by also stepping
                                                // over the LF. Any other byte breaks a run of line
                                                // ends.
                                                if (buf[index] == 0x0d && index + 1 < buf.Length && buf[index + 1] == 0x0a)
                                                {
                                                    if (lastCr == true)
                                                    {
                                                        headerFlag++;
                                                        lastCr = false;
                                                    }
                                                    else
                                                    {
                                                        lastCr = true;
                                                    }
                                                    index++;
                                                }
                                                else if (buf[index] == 0x0a)
                                                {
                                                    if (lastCr == true)
                                                    {
                                                        headerFlag++;
                                                        lastCr = false;
                                                    }
                                                    else
                                                    {
                                                        lastCr = true;
                                                    }
                                                }
                                                else
                                                {
                                                    lastCr = false;
                                                }
                                                if (headerFlag >= 1)
                                                {
                                                    // top is one past the last byte of the blank line,
                                                    // so the same offset can be used to seek in the
                                                    // file.
                                                    top = index + 1;
                                                    break;
                                                }
                                            }
                                        }

                                        //２行目の先頭位置から分割サイズ閾値までメモリに展開する
                                        byte[] _buf = new byte[BUFFER_SIZE_SMALL];
                                        int _readSize = 0;
                                        string _prevStr = String.Empty;
                                        // Starts as 2048 spaces, so prevStr + strBuf always puts
                                        // the current chunk at offset 2048. An index below 2048
                                        // lies in the previous chunk, and one at 2048 or more lies
                                        // in the current chunk.
                                        string _strBuf = String.Empty.PadRight(BUFFER_SIZE_SMALL);
                                        int boundaryIdx = 0;
                                        
                                        // Only the closing delimiter ends the copy. Line break
                                        // bytes just before it are copied, and if it is never
                                        // found, the rest of the file is copied.
                                        string searchByteStr = "--" + boundaryStr + "--";
                                        using (BinaryWriter bw = new BinaryWriter(System.IO.File.OpenWrite(tempFilePathName + "_Attach")))
                                        {
                                            using (BinaryReader br2 = new BinaryReader(System.IO.File.OpenRead(tempFilePathName)))
                                            {
                                                // The copy starts at the attachment body found in
                                                // the window, which sits at the same offset in the
                                                // file.
                                                br2.BaseStream.Seek(top, SeekOrigin.Begin);

                                                while ((_readSize = br2.Read(_buf, 0, BUFFER_SIZE_SMALL)) > 0)
                                                {
                                                    //前回テキスト＋現回テキストにboundary検索
                                                    _prevStr = _strBuf;
                                                    _strBuf = Encoding.ASCII.GetString(_buf);
                                                    // Searches the previous and current chunk together,
                                                    // so a delimiter split between two reads is still
                                                    // found. An index of 2100 means the delimiter begins
                                                    // 52 bytes into the current chunk, so 52 bytes of it
                                                    // are written.
                                                    boundaryIdx = (_prevStr + _strBuf).IndexOf(searchByteStr);

                                                    //見つからなかった
                                                    if (boundaryIdx < 0)
                                                    {
                                                        //見つからなかる場合は、そのままファイルに保存
                                                        bw.Write(_buf, 0, _readSize);
                                                    }
                                                    //BAFFER_SIZE_SALLバイト数内にboundaryが存在する
                                                    else if (boundaryIdx < BUFFER_SIZE_SMALL)
                                                    {
                                                        //１行分を送りすぎているので戻す
                                                        long nextPoint = bw.BaseStream.Position - (BUFFER_SIZE_SMALL - boundaryIdx);
                                                        // Reachable only when the delimiter starts in the
                                                        // previous chunk, since one lying wholly inside it
                                                        // was found last round at an index of 2048 or more.
                                                        // That chunk is already written, so the output is
                                                        // cut back by 2048 - boundaryIdx bytes to where the
                                                        // delimiter began; boundaryIdx 2040 trims 8 bytes.
                                                        bw.BaseStream.Seek(nextPoint, SeekOrigin.Begin);
                                                        bw.BaseStream.SetLength(bw.BaseStream.Position);
                                                        if (m_Log != null)
                                                        {
                                                            m_Log.Debug(this.m_IpAddr, "Attach data separation, boundary string was baffer step over. ", null);
                                                        }
                                                        break;
                                                    }
                                                    //最大探索位置が２部分に渡っている
                                                    else
                                                    {
                                                        //内部データが２１４７４８３６４８バイトに満たないときにしか適用できない。
                                                        bw.Write(_buf, 0, (boundaryIdx - BUFFER_SIZE_SMALL));
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // The original file is deleted and the side file takes its
                                        // name. After this point the path holds only the
                                        // attachment body, and the first part and all headers are
                                        // gone from disk.
                                        System.IO.File.Delete(tempFilePathName);
                                        System.IO.File.Move(tempFilePathName + "_Attach", tempFilePathName);

                                        // A part not marked binary is handed to Base64.Decode by
                                        // path. bln_ret becomes true whichever encoding the part
                                        // used.
                                        if (blnBinary == false)
                                        {
                                            Base64 b = new Base64(m_IpAddr, m_Log);
                                            //TempFile上書きで返却
                                            b.Decode(tempFilePathName);
                                        }
                                        bln_ret = true;
                                        break;
                                }
                            }
                            //boundary文字列を超えたので1行目
                            intCanChange = 1;
                            typeData = enUnknown;
                        }
                        //ヘッダ処理
                        else if (intCanChange == 1)
                        {
                            switch (intNowLine)
                            {
                                case 1:
                                    //XMLデータ判定
                                    typeData = enXML;
                                    break;
                                case 2:
                                    //バイナリデータ判定
                                    typeData = enAttachment;
                                    //バイナリ
                                    int intBinary = spStr.ToUpper().IndexOf("CONTENT-TRANSFER-ENCODING");
                                    if (intBinary > -1
                                        && spStr.Substring(intBinary + 25).TrimStart(':', ' ').ToUpper().StartsWith("BINARY"))
                                    {
                                        blnBinary = true;
                                    }
                                    //バイナリサイズ
                                    //上の処理に続くとよいかと
                                    if (spStr.ToUpper().IndexOf("CONTENT-DISPOSITION") > -1)
                                    {
                                        int intSize = spStr.ToUpper().IndexOf("; SIZE=");
                                        if (intSize > -1)
                                        {
                                            int.Parse(spStr.Substring(intSize + 7));
                                        }
                                    }
                                    break;
                            }
                        }
                        //中身
                        else if (intCanChange == 2 && typeData != enUnknown)
                        {
                            strXMLData += spStr;
                        }
                    }
                    return bln_ret;
                }
                else
                {
                    if (m_Log != null)
                    {
                        m_Log.Debug(this.m_IpAddr, "MIME data not found.", null);
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public bool Dettachments(string SoapBody, ref string OpenAPIMsg, ref Stream DettachmentsStream, ref string mimedata)", null);
                }
            }

            return bln_ret;
        }
        /// <summary>
        /// Stream からバイナリデータを読み込み Base64 にエンコードする。
        /// </summary>
        /// <param name="AttachmentsStream">AttachmentsStream</param>
        /// <returns>Base64文字列</returns>
        public string Encode(Stream AttachmentsStream)
        {
            if (m_Log != null)
            {
                m_Log.Trace(this.m_IpAddr, "-> public string Encode(Stream AttachmentsStream)", null);
            }

            try
            {
                if (AttachmentsStream == null)
                {
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, "Mime.Encode() AttachmentStream is null", null);
                    }
                    throw new SdkException("Mime.Encode() AttachmentStream is null");
                }
                // Stream.Length throws NotSupportedException for non-seekable streams, and the
                // general catch wraps that in SdkException.
                if (AttachmentsStream.Length <= 0)
                {
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, "Mime.Encode() AttachmentStream Lenght is zero.", null);
                    }
                    throw new SdkException("Mime.Encode() AttachmentStream Lenght is zero.");
                }

                // The buffer is sized to the whole stream and filled by one Read from the stream's
                // current position.
                byte[] AttachmentDatas = new byte[ AttachmentsStream.Length];

                // The whole array is encoded whatever count Read returns; the count only decides
                // between success and the empty-data error. A 3-byte stream "abc" read from
                // position 0 yields "YWJj".
                long length = AttachmentsStream.Read(AttachmentDatas, 0, (int)AttachmentsStream.Length);
                
                if (length > 0)
                {
                    string base64Str = System.Convert.ToBase64String(AttachmentDatas);
                    if (base64Str != null && base64Str.Length > 0)
                    {
                        return base64Str;
                    }
                    else
                    {
                        if (m_Log != null)
                        {
                            m_Log.Fatal(this.m_IpAddr, "Mime.Encode() AttachmentStream read error.", null);
                        }
                        throw new SdkException("Mime.Encode() AttachmentStream read error.");
                    }
                }
                else
                {
                    if (m_Log != null)
                    {
                        m_Log.Fatal(this.m_IpAddr, "Mime.Encode() Base64 encode data is empty.", null);
                    }
                    throw new SdkException("Mime.Encode() Base64 encode data is empty.");
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "Mime.Encode() catch Exception", ex);
                }
                throw new SdkException("Mime.Encode() catch Exception", ex);
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(this.m_IpAddr, "<- public string Encode(Stream AttachmentsStream)", null);
                }
            }
        }




        /// <summary>
        /// boundary文字列抽出
        /// </summary>
        private string extractBoundaryString(string tempFilePathName)
        {
            // Reads up to the first 2048 bytes of the file. A shorter file leaves zero bytes at
            // the end of the buffer.
            byte[] buf = new byte[BUFFER_SIZE_SMALL];
            string boundaryStr = "";
            using (BinaryReader br = new BinaryReader(System.IO.File.OpenRead(tempFilePathName)))
            {
                try
                {
                    br.Read(buf, 0, BUFFER_SIZE_SMALL);
                }
                catch (EndOfStreamException)
                {
                    //ファイルサイズがBUFFER_SIZE_SMALLをバッファーに満たない場合はファイルサイズの連結となるのでファイル末端EOF発生
                }
                // CRLF and lone CR are turned into LF, so each header line becomes one entry after
                // the split.
                string htpHeaderBuf = Encoding.UTF8.GetString(buf).Replace("\r\n","\n").Replace("\r","\n");
                // The character classes make the name match in any case. The value runs to the
                // next ';' or the end of the line, so 'Content-Type: multipart/related;
                // boundary="MIME_boundary"; type="text/xml"' captures "MIME_boundary" with its
                // quotes.
                Regex regMime = new Regex("[Bb][Oo][Uu][Nn][Dd][Aa][Rr][Yy]=(?<match>[^;]*)", RegexOptions.Singleline);
                foreach (string splitStr in htpHeaderBuf.Split('\n'))
                {
                    if (regMime.IsMatch(splitStr))
                    {
                        //boundaryヘッダを取得
                        boundaryStr = regMime.Match(splitStr).Groups["match"].Value;
                        break;
                    }
                }
            }
            // Only the first matching line counts. No match returns an empty string, which the
            // caller replaces with the default boundary. Every double quote is removed, not only
            // the surrounding ones.
            return boundaryStr.Replace("\"", "");

        }

        /// <summary>
        /// Unknown marks lines that are skipped. XML and Attachment are given by part position in
        /// the header switch: first part and second part.
        /// </summary>
        private enum DataType
        {
            Unknown, XML, Attachment
        }
    }
}
