/*
 * Turns an output type into one flag per message level; each flag is true when the type reaches
 * that level's threshold.
 */
namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    /// <summary>
    /// Switches of the log levels to output, set from the output type
    /// (0 Operational, 1 NoLog, 2 OpenAPIMessage, 3 Fatal, 4 Error, 5 Warn, 6 Info, 7 Debug, 8 Trace)
    /// </summary>
    public class SDKLogSwitch
    {
        /// <summary>
        /// The values 0 and 1, and any negative value, leave every flag false, and any value above
        /// 8 sets them all. Example: 5 sets OpenAPIMessage, Fatal, Error and Warn, and leaves Info,
        /// Debug and Trace false.
        /// </summary>
        public SDKLogSwitch(int outputType)
        {
            m_OutputType = outputType;
            m_OpenAPIMessage = outputType >= 2;
            m_Fatal = outputType >= 3;
            m_Error = outputType >= 4;
            m_Warn = outputType >= 5;
            m_Info = outputType >= 6;
            m_Debug = outputType >= 7;
            m_Trace = outputType >= 8;
        }

        private int m_OutputType;

        private bool m_OpenAPIMessage;

        private bool m_Fatal;

        private bool m_Error;

        private bool m_Warn;

        private bool m_Info;

        private bool m_Debug;

        private bool m_Trace;

        public int OutputType => m_OutputType;

        public bool OpenAPIMessage => m_OpenAPIMessage;

        public bool Fatal => m_Fatal;

        public bool Error => m_Error;

        public bool Warn => m_Warn;

        public bool Info => m_Info;

        public bool Debug => m_Debug;

        public bool Trace => m_Trace;
    }
}
