using System;
using System.Collections.Generic;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    /// <summary>
    /// List management class.
    /// </summary>
    internal static class SDKWriterManager
    {
        #region List of private property

        /// <summary>
        /// List
        /// </summary>
        private static Dictionary<string, SDKWriter> s_Writers = new Dictionary<string, SDKWriter>();
        #endregion List of private property

        #region Methods of public
        /// <summary>
        /// List Clear
        /// </summary>
        public static void Clear()
        {
            // Drops the cached writers without disposing them.
            SDKWriterManager.s_Writers.Clear();
        }

        /// <summary>
        /// Close SDKWriter.
        /// </summary>
        public static void CloseSDKWriter()
        {
            // Entries stay in the dictionary after disposal; only Clear removes them.
            foreach (SDKWriter writer in SDKWriterManager.s_Writers.Values)
            {
                writer.Dispose();
            }
        }

        /// <summary>
        /// Deletes SDKLog "SDKLog_*.txt".
        /// </summary>
        public static void DeleteSDKLog()
        {
            foreach (SDKWriter writer in SDKWriterManager.s_Writers.Values)
            {
                writer.DeleteSDKLog();
            }
        }

        /// <summary>
        /// SDKWriter generation.
        /// </summary>
        /// <param name="path">Output path of the log.</param>
        /// <param name="maxSize">The maximum size of the file.</param>
        /// <returns>SDKWriter.</returns>
        internal static SDKWriter CreateSDKWriter(string path, long maxSize)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            return new SDKWriter(path, maxSize);
        }

        /// <summary>
        /// Get SDKLog.
        /// </summary>
        /// <param name="path">Output path of the log.</param>
        /// <param name="maxSize">The maximum size of the file.</param>
        /// <returns>SDKWriter.</returns>
        public static SDKWriter GetSDKWriter(String path, long maxSize)
        {
            // Checked before the lookup because ContainsKey would itself throw on a null key,
            // naming "key" instead of "path".
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            // The cache is keyed by the exact path string with ordinal, case-sensitive comparison,
            // so "log" and "Log" yield separate writers. For a path already cached, maxSize is
            // ignored and the first writer is returned.
            if (SDKWriterManager.s_Writers.ContainsKey(path))
            {
                return SDKWriterManager.s_Writers[path];
            }

            SDKWriter writer = SDKWriterManager.CreateSDKWriter(path, maxSize);
            SDKWriterManager.s_Writers.Add(path, writer);
            return writer;
        }
        #endregion Methods of public
    }
}
