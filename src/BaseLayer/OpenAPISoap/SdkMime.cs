/*
 * Builds outgoing multipart/related SOAP bodies that carry one XML part and one Base64 attachment,
 * and splits incoming ones back into their XML part and attachment. For sending, CreateContentID
 * makes an ID. CreateContentType and GetSoapBobyWithMime then derive the XML part's ID from it by
 * swapping "0002@" for "0001@", and Encode turns the attachment stream into Base64. For receiving,
 * GetOpenAPIMessage returns the first part's body, and the two GetMimeStream overloads extract the
 * second part, either from an in-memory response or by rewriting a temporary file. The three
 * parsers walk the message line by line with the same state machine: state 1 follows a boundary
 * line and reads headers, state 2 follows the blank line and collects body text, and partsnum
 * counts parts. The IP address and logger only add context to log lines.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap {

  /// <summary>
  /// Instances hold only logging context; CreateContentID and CreateContentType are static and need
  /// no instance.
  /// </summary>
  public class SdkMime {

    /// <summary>
    /// Header for the XML part; the "xxxxx" token is replaced by the XML part's Content-ID, and the
    /// boundary is the fixed literal "MIME_boundary", whatever boundary the parsing methods are
    /// given.
    /// </summary>
    private const string HTTP_BODY_XMLPART_HEADER =
      "--MIME_boundary\r\n" +
      "Content-Type: text/xml;charset=\"utf-8\"\r\n" +
      "Content-Transfer-Encoding: 8bit\r\n" +
      "Content-ID: xxxxx\r\n\r\n";
    /// <summary>
    /// Header for the attachment part; it declares base64, which matches what Encode produces.
    /// </summary>
    private const string HTTP_BODY_ATTACHMENTSPART_HEADER =
      "--MIME_boundary\r\n" +
      "Content-Type: application/octet-stream\r\n" +
      "Content-Transfer-Encoding: base64\r\n" +
      "Content-ID: xxxxx\r\n\r\n";

    /// <summary>
    /// Closes the body with a blank line and the terminating delimiter "--MIME_boundary--".
    /// </summary>
    private const string HTTP_BODY_FOOTER = "\r\n\r\n--MIME_boundary--";
    /// <summary>
    /// HTTP Content-Type value; CreateContentType fills its start parameter with the XML part's ID,
    /// so it must equal the Content-ID written into the XML part header.
    /// </summary>
    private const string HTTP_HEADER_CONTENTTYPE =
      "multipart/related;boundary=\"MIME_boundary\";type=\"text/xml\";start=\"xxxxx\"";
    /// <summary>
    /// Token replaced in the templates above; string.Replace swaps every occurrence of it.
    /// </summary>
    private const string HTTP_HEADER_DUMMY_CONTENTID = "xxxxx";
    /// <summary>
    /// Size of the window that the file-based GetMimeStream reads from the start of the temporary
    /// file to find the part headers.
    /// </summary>
    private const int BUFFER_SIZE_LARGE = 8192;
    /// <summary>
    /// Chunk size for copying attachment bytes; two consecutive chunks are searched together for
    /// the closing delimiter.
    /// </summary>
    private const int BUFFER_SIZE_SMALL = 2048;
    /// <summary>
    /// Tags which part is being read: the first part is XML, the second is Attachment, and any
    /// later part stays Unknown, so its body is not collected.
    /// </summary>
    private enum DataType { Unknown, XML, Attachment };
     /// <summary>
    /// IP Address to communicate with device
    /// </summary>
    private string m_IpAddr;

    /// <summary>
    /// Log Allias
    /// </summary>
    private LoggingAbstract m_Log;

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public SdkMime() {
      // With no logger every log call is skipped, because each one checks m_Log for null first.
      m_IpAddr = null;
      m_Log = null;
   }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ipaddr">IP Address to communicate with device</param>
    /// <param name="log">Log Allias</param>
    public SdkMime(string ipaddr, LoggingAbstract log) : this() {
      // this() runs first and clears both fields; the values given here then overwrite them.
      m_IpAddr = ipaddr;
      m_Log = log;
    }

    #endregion

    /// <summary>
    /// Get whether data which may constitute MIME boundary appears with reference to a character string
    /// </summary>
    /// <param name="soapBody">Character string of SOAP message</param>
    /// <param name="boundary">Character string of boundary</param>
    /// <returns>Whether include MIME boundary</returns>
    private static bool ContainsMime(string soapBody, string boundary)
    {
      // Matches only when the text holds two delimiters, each followed by a non-hyphen character,
      // and then the closing "--boundary--"; Singleline lets ".*" span line breaks. The boundary
      // is inserted into the pattern as-is, so any regex metacharacters in it act as pattern
      // syntax.
      var regex = new Regex("--" + boundary + "[^-].*--" + boundary + "[^-].*--" + boundary + "--", RegexOptions.Singleline);
      return regex.IsMatch(soapBody);
    }

    /// <summary>
    /// Create the Content-ID
    /// </summary>
    /// <param name="address">More than one place IP address（Character string made with hexadecimal number is letter）</param>
    /// <returns>Content-ID（Similar to a WS-Addressing message .Id。IMPORTANT NOTE: value of .Address must be same value.</returns>
    public static string CreateContentID(string address)
    {
      // Null and empty addresses are both rejected with ArgumentNullException.
      if (string.IsNullOrEmpty(address)) {
        throw new ArgumentNullException("contentID");
      }

      string idString;
      string headerString;
      // Prefix from the local time; at 14:05:09 it is "140509.0002@".
      idString = DateTime.Now.ToString("HHmmss") + ".0002@";
      try
      {
        System.Net.IPAddress.Parse(address);
        headerString = idString + "[" + address + "]";
      }
      catch
      {
        headerString = idString + address;
      }

      return headerString;
    }

    /// <summary>
    /// Create the Content-Type
    /// </summary>
    /// <param name="contentID">Character string of Content-ID</param>
    /// <returns>Content-Type of MIME Header</returns>
    public static string CreateContentType(string contentID)
    {
      string id = contentID.Replace("0002@", "0001@");
      return HTTP_HEADER_CONTENTTYPE.Replace(HTTP_HEADER_DUMMY_CONTENTID, id);
    }


    /// <summary>
    /// Encodat the Base64
    /// </summary>
    /// <param name="mimeData">Base64 data</param>
    /// <returns>decode result</returns>
    /// <exception cref="SdkException">Occurs when arguments decode Null. Occurs when length of arguments decode is 0.Occurs when result of decode Base64 is empty.Execution not handled of exception</exception>
    private Stream Decode(string mimeData)
    {
      // Entry and exit trace lines bracket the call; the exit line sits in finally, so it is
      // logged on success and on failure.
      if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public Stream Decode(string mimeData)");
      }

      try
      {
        // Null and empty input are rejected with SdkException before any decoding is tried.
        if (mimeData == null)
        {
          string message = "SdkMime.Decode() mimeData is null";
          if (m_Log != null) { m_Log.Fatal(m_IpAddr, message); }
          throw new SdkException(message);
        }

        if (mimeData.Length <= 0)
        {
          string message = "SdkMime.Decode() mimeData Lenght is zero.";
          if (m_Log != null) { m_Log.Fatal(m_IpAddr, message); }
          throw new SdkException(message);
        }

        // Convert.FromBase64String throws FormatException on malformed Base64; the general catch
        // below wraps it in SdkException.
        byte[] byteArray = Convert.FromBase64String(mimeData);
        if (byteArray != null)
        {
          // The stream wraps the decoded array and starts at position 0, ready for the caller to
          // read.
          return new MemoryStream(byteArray);
        }

        {
          string message = "Base64 decode data is empty.";
          if (m_Log != null) { m_Log.Fatal(m_IpAddr, message); }
          throw new SdkException(message);
        }
      }
      catch (SdkException)
      {
        // SdkExceptions raised above pass through unchanged rather than being wrapped a second
        // time by the general handler.
        throw;
      }
      catch (Exception ex)
      {
        string message = "SdkMime.Decode() catch Exception";
        if (m_Log != null)
        {
          m_Log.Trace(m_IpAddr, message, ex);
        }
        // Any other failure is wrapped in SdkException with the original as its inner exception.
        throw new SdkException(message, ex);
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace( m_IpAddr, "<- public Stream Decode(string mimeData)");
        }
      }
    }

    /// <summary>
    /// Encode the Base64
    /// </summary>
    /// <param name="stream">Stream to encode</param>
    /// <returns>Encode result</returns>
    /// <exception cref="SdkException">Occurs when arguments stream Null. Occurs when length of arguments stream is 0.Occurs when length of read stream is not more than 0.Execution not handled of exception</exception>
    private string Encode(Stream stream)
    {
     if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public string Encode(Stream stream)");
      }

      // These checks sit outside the try, so a null stream reaches the caller as
      // ArgumentNullException. A stream that cannot report Length throws NotSupportedException
      // here unwrapped.
      if (stream == null)
      {
        if (m_Log != null) { m_Log.Fatal(m_IpAddr, "SdkMime.Encode() stream is null"); }
        throw new ArgumentNullException("SdkMime.Encode() stream is null");
      }
      if (stream.Length <= 0)
      {
        if (m_Log != null) { m_Log.Fatal(m_IpAddr, "SdkMime.Encode() stream Lenght is zero."); }
        throw new SdkException("SdkMime.Encode() stream Lenght is zero.");
      }

      string mimeString;
      try
      {
        // One Read from the stream's current position; a stream already at its end returns 0 and
        // raises SdkException, so callers should rewind it first.
        var buffer = new byte[stream.Length];
        long count = stream.Read(buffer, 0, (int)stream.Length);
        if (count > 0)
        {
          mimeString = Convert.ToBase64String(buffer);
        }
        else
        {
          if (m_Log != null) { m_Log.Fatal(m_IpAddr, "SdkMime.Encode() stream is empty."); }
          throw new SdkException("SdkMime.Encode() stream is empty.");
        }
      }
      catch (SdkException)
      {
        // SdkExceptions raised above pass through unchanged; other failures are wrapped below with
        // the original kept as inner exception.
        throw;
      }
      catch (Exception ex)
      {
        if (m_Log != null) { m_Log.Trace(m_IpAddr, "SdkMime.Encode() catch Exception", ex); }
        throw new SdkException("SdkMime.Encode() catch Exception", ex);
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace( m_IpAddr, "<- public string Encode(Stream stream)");
        }
      }

      return mimeString;
    }

    /// <summary>
    /// Devide temporary file
    /// </summary>
    /// <param name="tempFilePathName">Temporary save file name</param>
    /// <param name="boundary">Boundary character string</param>
    /// <returns>Whether operating result true </returns>
    /// <exception cref="ArgumentNullException">When argument tempFilePathName is empty character string</exception>
    /// <exception cref="SdkException">Execution not handled of exception</exception>
    public Stream GetMimeStream(string tempFilePathName, string boundary) {
      // Works on the file: it reads the first 8192 bytes, finds where the second part's body
      // starts, and copies from there up to the closing delimiter into tempFilePathName +
      // "_Attach". That copy replaces the original file, and if the part is not marked binary the
      // file is handed to Base64.Decode.
      if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public bool GetMimeStream(string tempFilePathName, string boundary)");
      }

      Stream dataStream = null;
      try
      {
        // With no boundary the file is left untouched and null is returned.
        if (string.IsNullOrEmpty(boundary)) {
          return dataStream;
        }
        byte[] soapBodyByte = new byte[BUFFER_SIZE_LARGE];
        // A file shorter than the window fills only part of the buffer; the remaining bytes stay
        // zero.
        using (BinaryReader reader = new BinaryReader(File.OpenRead(tempFilePathName)))
        {
          try
          {
            reader.Read(soapBodyByte, 0, BUFFER_SIZE_LARGE);
          }
          catch (EndOfStreamException)
          {
          }
        }

        // Overwrites the last bytes of the window with "\n\n--" + boundary, so the window always
        // ends in a boundary line even when the real closing delimiter lies beyond 8192 bytes.
        // With boundary "MIME_boundary" that is 17 bytes, indexes 8175 to 8191.
        string boundaryStr = "\n\n--" + boundary;
        int i = 0;
        for (int j = BUFFER_SIZE_LARGE - boundaryStr.Length; j < BUFFER_SIZE_LARGE; j++)
        {
          // Only the first UTF-8 byte of each character is stored, which is the whole character
          // for ASCII boundaries.
          soapBodyByte[j] = System.Text.Encoding.UTF8.GetBytes(boundaryStr.Substring(i, 1))[0];
          i += 1;
        }
        // Binary bytes may not survive UTF-8 decoding, so this string is used only to find parts
        // and headers; byte offsets are taken from soapBodyByte.
        string soapBody = System.Text.Encoding.UTF8.GetString(soapBodyByte);

        // Unlike ContainsMime, no closing "--boundary--" is required, because the appended
        // boundary line can end the attachment part.
        Regex r = new Regex("--" + boundary + "[^-].*--" + boundary + "[^-].*" , RegexOptions.Singleline);
        if (r.IsMatch(soapBody))
        {
          // Normalising CRLF to LF makes the blank line after the headers an empty string.
          string[] lines = soapBody.Replace("\r\n", "\n").Split(new char[] { '\n' });
          int parseState = 0;
          bool isBinaryAttach = false;
          DataType kind = DataType.Unknown;
          string data = "";
          int partsnum = 1;
          int linenum = 0;
          foreach (string line in lines)
          {
            linenum++;
            // A boundary at column 0 outside a body opens a header section.
            if (line.IndexOf("--" + boundary) == 0 && parseState != 2)
            {
              parseState = 1;
              continue;
            }
            // The first empty line in a header section starts the body. partsnum is read before
            // this increment, so the first part's headers see 1 and the second part's headers see
            // 2.
            if (line.Length == 0 && parseState == 1)
            {
              parseState = 2;
              data = "";
              partsnum++;
              continue;
            }
            // A boundary while in a body ends that part; it is acted on only if body text was
            // collected.
            if (line.IndexOf("--" + boundary) == 0 && parseState == 2)
            {
              if (data.Length > 0)
              {
                switch (kind)
                {
                  // The XML part is not handled here; GetOpenAPIMessage extracts it.
                  case DataType.XML:
                    break;
                  case DataType.Attachment:
                    {
                      //Write attachment file
                      int attachStart = 0;
                      // Byte scan for where the attachment body starts: count boundary matches,
                      // then after the second one look for an empty line. A line end sets
                      // lastNewline, a text byte clears it, and a second line end in a row marks
                      // the blank line after the headers.
                      int blankLineCount = 0;
                      bool lastNewline = false;
                      int boundaryCount = 0;

                      byte[] boundaryByte = System.Text.Encoding.UTF8.GetBytes("--" + boundary);

                      for (int s = 0; s < soapBodyByte.Length; s++)
                      {
                        for (int w = 0; w < boundaryByte.Length; w++)
                        {
                          if (s + w < soapBodyByte.Length && soapBodyByte[s + w] == boundaryByte[w])
                          {
                            if (w == boundaryByte.Length - 1)
                            {
                              boundaryCount++;
                              // Jumps past the matched boundary so the scan resumes on the byte
                              // after it.
                              s += boundaryByte.Length;//Change attachment file data position
                            }
                          }
                          else
                          {
                            break;
                          }
                        }
                        if (boundaryCount >= 2 && s < soapBodyByte.Length)
                        {
                          // CR LF counts as one line end; s skips the LF.
                          if (soapBodyByte[s] == 13 && s + 1 < soapBodyByte.Length && soapBodyByte[s + 1] == 10)
                          {
                            if (!lastNewline)
                            {
                              lastNewline = true;
                            }
                            else
                            {
                              blankLineCount++;
                              lastNewline = false;
                            }
                            s += 1;
                          }
                          else if (soapBodyByte[s] == 10)
                          {
                            if (!lastNewline)
                            {
                              lastNewline = true;
                            }
                            else
                            {
                              blankLineCount++;
                              lastNewline = false;
                            }
                          }
                          else
                          {
                            lastNewline = false;
                          }
                          if (blankLineCount >= 1)
                          {
                            // attachStart is the first byte after the blank line, the first byte
                            // of the attachment body.
                            attachStart = s + 1;
                            break;
                          }
                        }
                      }

                      byte[] strSearchByte = new byte[BUFFER_SIZE_SMALL];
                      int readSize = 0;
                      string attachFilePath = tempFilePathName + "_Attach";
                      string prevText = "";
                      // Starting with 2048 spaces gives the first search the same layout as later
                      // ones: indexes below 2048 in prevText + currentText belong to the earlier
                      // chunk.
                      string currentText = new string(' ', BUFFER_SIZE_SMALL);
                      int boundaryPos = 0;
                      string findStr = "--" + boundary + "--";

                      using (BinaryWriter writer = new BinaryWriter(File.OpenWrite(attachFilePath))) {
                        using (BinaryReader reader = new BinaryReader(File.OpenRead(tempFilePathName)))
                        {
                          reader.BaseStream.Seek(attachStart, SeekOrigin.Begin);
                          while ((readSize = reader.Read(strSearchByte, 0, BUFFER_SIZE_SMALL)) > 0)
                          {
                            prevText = currentText;
                            // ASCII decoding maps each byte to one character, so string indexes
                            // equal byte offsets, which the Seek arithmetic below relies on.
                            currentText = System.Text.Encoding.ASCII.GetString(strSearchByte);
                            // Searching two consecutive chunks together finds a closing delimiter
                            // that straddles a chunk edge.
                            boundaryPos = (prevText + currentText).IndexOf(findStr);
                            if (boundaryPos < 0)
                            {
                              // No closing delimiter in view, so the chunk is copied unchanged.
                              writer.Write(strSearchByte, 0, readSize);
                            }
                            else if (boundaryPos < BUFFER_SIZE_SMALL)
                            {
                              // The delimiter starts in the chunk already written, so the writer
                              // steps back and truncates it away. A delimiter at index 2000 drops
                              // the last 48 bytes written.
                              writer.BaseStream.Seek(writer.BaseStream.Position - (BUFFER_SIZE_SMALL - boundaryPos), SeekOrigin.Begin);
                              writer.BaseStream.SetLength(writer.BaseStream.Position);

                              if (m_Log != null) { m_Log.Debug(m_IpAddr, "Attach data separation, boundary string was baffer step over. "); }
                            }
                            else
                            {
                              //Such a thing does not occur.
                              writer.Write(strSearchByte, 0, boundaryPos - BUFFER_SIZE_SMALL);
                            }
                          }
                        }
                      }

                      // The temporary file is replaced by the extracted attachment bytes under the
                      // same name.
                      File.Delete( tempFilePathName );
                      File.Move(attachFilePath, tempFilePathName);

                      // Parts not declared binary hold Base64 text, so the rewritten file is
                      // passed to Base64.Decode.
                      if (!isBinaryAttach)
                      {
                        new Base64(m_IpAddr, m_Log).Decode(tempFilePathName);
                      }
                    }
                    break;
                }
              }
              // The boundary that ended a part also opens the next part's headers.
              parseState = 1;
              kind = DataType.Unknown;
              continue;
            }
            if (parseState == 1)
            {
              switch (partsnum)
              {
                case 1:
                  {
                    kind = DataType.XML;
                    break;
                  }
                case 2:
                  {
                    kind = DataType.Attachment;
                    // 25 is the length of "CONTENT-TRANSFER-ENCODING"; the value after colons and
                    // spaces is checked for "binary" in any case. Once set, isBinaryAttach stays
                    // true for the rest of the call.
                    int transferEncodingPos = line.ToUpper().IndexOf("CONTENT-TRANSFER-ENCODING");
                    if (transferEncodingPos > -1)
                    {
                      if (line.Substring(transferEncodingPos + 25).TrimStart(':', ' ').ToUpper().StartsWith("BINARY"))
                      {
                        isBinaryAttach = true;
                      }
                    }
                    if (line.ToUpper().IndexOf("CONTENT-DISPOSITION") > -1)
                    {
                      // 7 is the length of "; SIZE="; everything after it must be an integer, or
                      // int.Parse throws FormatException, which propagates to the caller.
                      int sizeTag = line.ToUpper().IndexOf("; SIZE=");
                      if (sizeTag > -1)
                      {
                        int.Parse(line.Substring(sizeTag + 7));
                      }
                    }
                  break;
                  }
              }
              continue;
            }
            if (parseState == 2)
            {
              if (kind != DataType.Unknown)
              {
                // Body lines are joined with no separator, which strips the line breaks from
                // Base64 text.
                data += line;
              }
            }

          }
        }
        else
        {
          if (m_Log != null) { m_Log.Debug(m_IpAddr, "MIME data not found."); }
        }
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace(m_IpAddr, "<- public bool GetMimeStream(string tempFilePathName, string boundary)");
        }
      }

      return dataStream;
    }

    /// <summary>
    /// Separate SOAP message into Attach data and XML data
    /// </summary>
    /// <param name="soapBody">SOAP message which respond from device</param>
    /// <param name="soapBodyByte">SOAP message which respond from device(Bytes array)</param>
    /// <param name="boundary">Boundary character string</param>
    /// <returns>All MIME Attached files stored in stream case of success otherwise none(needs to be checked by calles)</returns>
    public Stream GetMimeStream(string soapBody, byte[] soapBodyByte, string boundary)
    {
      // Extracts the second part as a stream. Binary parts are cut straight from soapBodyByte;
      // other parts are Base64-decoded from the collected text. Returns null when no attachment is
      // found.
      if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public Stream GetMimeStream(string soapBody, byte[] soapBodyByte, string boundary)");
      }

      Stream dataStream = null;
      try
      {
        // With no boundary, null is returned and nothing is parsed.
        if (string.IsNullOrEmpty(boundary))
        {
          return dataStream;
        }
        // soapBody and soapBodyByte must hold the same response: line numbers come from the text
        // and offsets from the bytes.
        string[] lines = soapBody.Replace("\r\n", "\n").Split(new char[] { '\n' });
        int parseState = 0;
        bool isBinaryAttach = false;
        int caluculateFileSize = 0;
        DataType kind = DataType.Unknown;
        string data = "";
        int partsnum = 1;
        int linenum = 0;
        foreach (string line in lines)
        {
          linenum++;
          if (line.IndexOf("--" + boundary) == 0 && parseState != 2)
          {
            parseState = 1;
            continue;
          }
          if (line.Length == 0 && parseState == 1)
          {
            parseState = 2;
            data = "";
            partsnum++;
            continue;
          }
          if (line.IndexOf("--" + boundary) == 0 && parseState == 2)
          {
            if (data.Length > 0)
            {
              switch (kind)
              {
                case DataType.XML:
                  break;
                case DataType.Attachment:
                  if (isBinaryAttach)
                  {
                    int attachStart = 0;
                    int byteLineNum = 2;
                     for (int s = 0; s < soapBodyByte.Length; s++)
                    {
                      bool newlineFound = false;
                      if (soapBodyByte[s] == 13 && s + 1 < soapBodyByte.Length && soapBodyByte[s + 1] == 10)
                      {
                        newlineFound = true;
                        s += 1;
                      }
                      else if (soapBodyByte[s] == 10)
                      {
                        newlineFound = true;
                      }
                      if (newlineFound == true)
                      {
                        newlineFound = false;
                        byteLineNum++;
                        if (linenum == byteLineNum)
                        {
                          attachStart = s + 1;
                          break;
                        }
                      }
                    }
                    // Keeps offset and length inside the array before the MemoryStream is built;
                    // without a size header the length stays 0 and the stream is empty.
                    if (caluculateFileSize < 0 || attachStart > soapBodyByte.Length || caluculateFileSize > soapBodyByte.Length - attachStart)
                    {
                      string message = "SdkMime.GetMimeStream() attachment size is out of range.";
                      if (m_Log != null) { m_Log.Fatal(m_IpAddr, message); }
                      throw new SdkException(message);
                    }
                    // MemoryStream reads straight from soapBodyByte without copying, so later
                    // changes to that array show through the returned stream.
                    dataStream = new MemoryStream(soapBodyByte, attachStart, caluculateFileSize);
                  }
                  else if (line.IndexOf("--" + boundary + "--") == 0)
                  {
                    // The collected Base64 text is decoded only when the part ends with the
                    // closing "--boundary--"; Decode raises SdkException for empty or malformed
                    // text.
                    dataStream = this.Decode(data);
                  }
                  break;
              }
            }
            parseState = 1;
            kind = DataType.Unknown;
            continue;
          }
          if (parseState == 1)
          {
            switch (partsnum)
            {
              case 1:
                {
                  kind = DataType.XML;
                  break;
                }
              case 2:
                {
                  kind = DataType.Attachment;
                  int transferEncodingPos = line.ToUpper().IndexOf("CONTENT-TRANSFER-ENCODING");
                  if (transferEncodingPos > -1)
                  {
                    if (line.Substring(transferEncodingPos + 25).TrimStart(':', ' ').ToUpper().StartsWith("BINARY"))
                    {
                      isBinaryAttach = true;
                    }
                  }
                  if (line.ToUpper().IndexOf("CONTENT-DISPOSITION") > -1)
                  {
                    int sizeTag = line.ToUpper().IndexOf("; SIZE=");
                    if (sizeTag > -1)
                    {
                      // The declared size is the length of the binary stream cut out above.
                      caluculateFileSize = int.Parse(line.Substring(sizeTag + 7));
                    }
                  }
                  break;
                }
            }
            continue;
          }
          if (parseState == 2)
          {
            if (kind != DataType.Unknown)
            {
              data += line;
            }
          }
        }
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace(m_IpAddr, "<- public Stream GetMimeStream(string soapBody, byte[] soapBodyByte, string boundary)");
        }
      }
      return dataStream;
    }

    /// <summary>
    /// Separate XML data when MIME file is attached
    /// </summary>
    /// <param name="soapBody">SOAP message which respond from device</param>
    /// <param name="boundary">Boundary character string</param>
    /// <returns>Character string of SOAP message</returns>
    public string GetOpenAPIMessage(string soapBody, string boundary)
    {
      if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public string GetOpenAPIMessage(string soapBody, string boundary)");
      }

      // The whole message is the default result, returned unchanged when the boundary is empty or
      // no XML body is found.
      string soapApiMsg = soapBody;
      try
      {
        if (string.IsNullOrEmpty(boundary))
        {
          return soapApiMsg;
        }
        string[] lines = soapBody.Replace("\r\n", "\n").Split(new char[] { '\n' });
        int parseState = 0;
        DataType kind = DataType.Unknown;
        string data = "";
        int partsnum = 1;
        int linenum = 0;
        foreach (string line in lines)
        {
          linenum++;
          if (line.IndexOf("--" + boundary) == 0 && parseState != 2)
          {
            parseState = 1;
            continue;
          }
          if (line.Length == 0 && parseState == 1)
          {
            parseState = 2;
            data = "";
            partsnum++;
            continue;
          }
          if (line.IndexOf("--" + boundary) == 0 && parseState == 2)
          {
            if (data.Length > 0 && kind == DataType.XML)
            {
              // Returns the first part's body at its closing boundary, with its lines joined and
              // no separator.
              return data;
            }
            parseState = 1;
            kind = DataType.Unknown;
            continue;
          }
          if (parseState == 1)
          {
            switch (partsnum)
            {
              case 1:
                {
                  kind = DataType.XML;
                  break;
                }
              case 2:
                {
                  // The second part's body is collected but never returned.
                  kind = DataType.Attachment;
                  break;
                }
            }
            continue;
          }
          if (parseState == 2)
          {
            if (kind != DataType.Unknown)
            {
              data += line;
            }
          }

        }
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace(m_IpAddr, "<- public string GetOpenAPIMessage(string soapBody, string boundary)");
        }
      }

      return soapApiMsg;
    }

    /// <summary>
    /// Create text data appended MIME
    /// </summary>
    /// <param name="message">Character string of message of OpenAPI request</param>
    /// <param name="contentID">Character string of Content-ID</param>
    /// <param name="stream">Stream to send with MIME format</param>
    /// <returns>Character string to which MIME was attached</returns>
    public string GetSoapBobyWithMime(string message, string contentID, Stream stream)
    {
      if (m_Log != null)
      {
        m_Log.Trace(m_IpAddr, "-> public string GetSoapBobyWithMime(string message, string contentID, Stream stream, )");
      }

      string mime;
      // Same "0002@" to "0001@" swap as CreateContentType, so the XML part's Content-ID matches
      // the start parameter of the HTTP header; a null contentID throws here, before logging's
      // finally block.
      string xmlContentId = contentID.Replace("0002@", "0001@");
      try
      {
        // Encode throws for a null, empty or exhausted stream; nothing here catches it, but the
        // exit trace is still logged.
        string encodedAttachment = this.Encode(stream);
        string xmlPartHeader = HTTP_BODY_XMLPART_HEADER.Replace(HTTP_HEADER_DUMMY_CONTENTID, xmlContentId);
        string attachmentPartHeader = HTTP_BODY_ATTACHMENTSPART_HEADER.Replace(HTTP_HEADER_DUMMY_CONTENTID, contentID);
        // Layout: XML header, message, blank line, attachment header, Base64 text, then the
        // footer's blank line and closing delimiter.
        mime = xmlPartHeader + message + "\r\n\r\n" + attachmentPartHeader + encodedAttachment + HTTP_BODY_FOOTER;
      }
      finally
      {
        if (m_Log != null)
        {
          m_Log.Trace(m_IpAddr, "<- public string GetSoapBobyWithMime(string message, string contentID, Stream stream, )");
        }
      }

      return mime;
    }

  }
}
