using System;

namespace DRADEVIO.OpenAPISDK.Common.SdkException
{
    /// <summary>
    /// SDK内部で発生した例外を通知するクラス
    /// </summary>
    public class SdkException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public SdkException(string message) : base(message)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">内部例外</param>
        public SdkException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
