/*
 * Decodes a Base64 attachment that was saved to a temporary file, replacing the file's text with
 * the decoded bytes under the same path. The text is streamed through FromBase64Transform into a
 * sibling file, which then replaces the original, so the whole attachment is never held in memory.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap
{
    /// <summary>
    /// Base64 で符号化された添付ファイルを復号するクラス
    /// </summary>
    public class Base64
    {
        private string m_IpAddr;
        private LoggingAbstract m_Log;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipAddr">機器IPアドレス(ログ出力用)</param>
        /// <param name="log">ログ出力クラス</param>
        public Base64(string ipAddr, LoggingAbstract log)
        {
            m_IpAddr = ipAddr;
            m_Log = log;
        }

        /// <summary>
        /// Base64 文字列を格納した一時ファイルを復号し、同じファイルにバイナリデータを上書きする。
        /// </summary>
        /// <param name="tempFilePath">一時ファイルのパス</param>
        /// <exception cref="SdkException">復号に失敗した場合</exception>
        public void Decode(string tempFilePath)
        {
            if (m_Log != null) { m_Log.Trace(m_IpAddr, "-> public void Decode(string tempFilePath)"); }
            // The decoded bytes go to a separate file first because the source is still being
            // read; for example, /tmp/a.bin decodes into /tmp/a.bin_Decode.
            string decodeFilePath = tempFilePath + "_Decode";
            try
            {
                // IgnoreWhiteSpaces accepts Base64 text wrapped in line breaks.
                using (FileStream input = File.OpenRead(tempFilePath))
                using (CryptoStream decoder = new CryptoStream(input, new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces), CryptoStreamMode.Read))
                using (FileStream output = File.Create(decodeFilePath))
                {
                    decoder.CopyTo(output);
                }
                // The original is deleted before the move, because File.Move fails when the target
                // already exists.
                File.Delete(tempFilePath);
                File.Move(decodeFilePath, tempFilePath);
            }
            catch (Exception ex)
            {
                string message = "Base64.Decode() catch Exception";
                if (m_Log != null) { m_Log.Fatal(m_IpAddr, message, ex); }
                // On failure, the partially decoded file is removed before the exception is
                // wrapped in SdkException.
                if (File.Exists(decodeFilePath)) { File.Delete(decodeFilePath); }
                throw new SdkException(message, ex);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_IpAddr, "<- public void Decode(string tempFilePath)"); }
            }
        }
    }
}
