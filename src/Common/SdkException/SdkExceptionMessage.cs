namespace DRADEVIO.OpenAPISDK.Common.SdkException
{
    /// <summary>
    /// SdkException内のメッセージを作成するクラス
    /// </summary>
    public class SdkExceptionMessage
    {
        /// <summary>
        /// メッセージを作成する
        /// </summary>
        /// <param name="format">書式</param>
        /// <param name="args">引数</param>
        /// <returns>文字列</returns>
        public static string CreateMessage(string format, params object[] args)
        {
            // string.Format throws FormatException when a placeholder index has no matching
            // argument. For example, "{0} of {1}" with 3 and 5 gives "3 of 5".
            return string.Format(format, args);
        }

        /// <summary>
        /// メッセージを作成する
        /// </summary>
        /// <param name="format">書式</param>
        /// <param name="arg0">引数</param>
        /// <returns>文字列</returns>
        public static string CreateMessage(string format, object arg0)
        {
            // The fixed-argument overloads let callers with one to three values avoid building a
            // params array.
            return string.Format(format, arg0);
        }

        /// <summary>
        /// メッセージを作成する
        /// </summary>
        /// <param name="format">書式</param>
        /// <param name="arg0">引数</param>
        /// <param name="arg1">引数</param>
        /// <returns>文字列</returns>
        public static string CreateMessage(string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }

        /// <summary>
        /// メッセージを作成する
        /// </summary>
        /// <param name="format">書式</param>
        /// <param name="arg0">引数</param>
        /// <param name="arg1">引数</param>
        /// <param name="arg2">引数</param>
        /// <returns>文字列</returns>
        public static string CreateMessage(string format, object arg0, object arg1, object arg2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }
    }
}
