/*
 * Hands out one SDKWriter per output path, creating it on the first request and returning the
 * cached instance afterwards, so every logger pointed at the same folder writes through a single
 * writer.
 */
using System;
using System.Collections.Generic;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    internal static class SDKWriterManager
    {
        private static Dictionary<string, SDKWriter> s_Writers = new Dictionary<string, SDKWriter>();
        internal static SDKWriter CreateSDKWriter(string path, long maxSize)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            return new SDKWriter(path, maxSize);
        }
        public static SDKWriter GetSDKWriter(string path, long maxSize)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            // The lookup uses the path alone, so a later call with a different maxSize gets the
            // writer built with the first caller's maxSize.
            if (s_Writers.ContainsKey(path))
            {
                return s_Writers[path];
            }
            SDKWriter writer = SDKWriterManager.CreateSDKWriter(path, maxSize);
            s_Writers.Add(path, writer);
            return writer;
        }
    }
}
