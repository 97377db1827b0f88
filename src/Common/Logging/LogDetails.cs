using System;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    /// <summary>
    /// Inherited class used to output to a log.
    /// </summary>
    public abstract class LogDetails
    {
        /// <summary>
        /// Convert a string.
        /// </summary>
        /// <returns>String to output to the log.</returns>
        public abstract override string ToString();
    }
}
