/*
 * Exception for a library file that could not be found, carrying an optional file name and a
 * fusion log next to the usual message and inner exception. The file name and fusion log survive
 * serialization through the protected constructor. ToString folds them into one report. Message
 * never returns null; it falls back to a fixed default text.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    public class SDKLibraryFileNotFoundException : SDKLibraryIOException
    {
        private string m_FileName;

        private string m_FusionLog;

        public SDKLibraryFileNotFoundException()
            : base("Unable to find the specified file.")
        {
        }

        public SDKLibraryFileNotFoundException(string message)
            : base(message)
        {
        }

        protected SDKLibraryFileNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The file name entry must be present in the serialized data. The fusion log is
            // optional, and a missing entry makes GetString throw, which is caught so the field is
            // left null.
            m_FileName = info.GetString("FileNotFound_FileName");
            try
            {
                m_FusionLog = info.GetString("FileNotFound_FusionLog");
            }
            catch (Exception)
            {
                m_FusionLog = null;
            }
        }

        public SDKLibraryFileNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SDKLibraryFileNotFoundException(string message, string fileName)
            : base(message)
        {
            m_FileName = fileName;
        }

        public SDKLibraryFileNotFoundException(string message, string fileName, Exception innerException)
            : base(message, innerException)
        {
            m_FileName = fileName;
        }

        /// <summary>
        /// Builds "&lt;type&gt;: &lt;message&gt;", then a "File name:" line when the name is
        /// non-empty, then " ---&gt; " and the inner exception, then the stack trace. When a fusion
        /// log exists, it is appended after one blank line.
        /// </summary>
        public override string ToString()
        {
            string text = this.GetType().FullName + ": " + Message;
            if (m_FileName != null && m_FileName.Length != 0)
            {
                text = text + Environment.NewLine + "File name: " + m_FileName;
            }
            if (base.InnerException != null)
            {
                text = text + " ---> " + base.InnerException.ToString();
            }
            if (StackTrace != null)
            {
                text = text + Environment.NewLine + StackTrace;
            }
            if (FusionLog == null)
            {
                return text;
            }
            if (text == null)
            {
                text = " ";
            }
            return text + Environment.NewLine + Environment.NewLine + FusionLog;
        }

        public string FileName => m_FileName;

        public string FusionLog
        {
            // Reading this property demands the declared code-access security permissions from
            // callers.
            [SecurityPermission(SecurityAction.Demand, ControlEvidence = true, ControlPolicy = true)]
            get
            {
                return m_FusionLog;
            }
        }

        public override string Message
        {
            get
            {
                string message = base.Message;
                if (message == null)
                {
                    message = "Unable to find the specified file.";
                }
                return message;
            }
        }
    }
}
