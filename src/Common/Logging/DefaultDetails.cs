using System;
using System.Linq;
using System.Text;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    /// <summary>
    /// Class that inherits LogDetails.  Is used to output to the log.
    /// </summary>
    internal class DefaultDetails : LogDetails
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="comment">Comment.</param>
        public DefaultDetails(string comment) : this(comment, null) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="comment">Comment.</param>
        /// <param name="ex">Exception.</param>
        public DefaultDetails(string comment, Exception ex)
        {
            m_Comment = comment;
            m_Exception = ex;
        }

        /// <summary>
        /// Convert a string.
        /// </summary>
        /// <returns>String to output to the log.</returns>
        public override string ToString()
        {
            // Fields are tab-separated: comment, then exception message, then either the inner
            // exception's message and source or the outer stack trace. For example, comment "Open"
            // and an exception with message "Fail" and no inner exception give "Open\tFail\t"
            // followed by the stack trace.
            StringBuilder rtn = new StringBuilder();
            rtn.Append(m_Comment);
            // The tab is written even when there is no exception, so the line then ends with a
            // trailing tab.
            rtn.Append("\t");
            if (m_Exception != null)
            {
                rtn.Append(m_Exception.Message);
                rtn.Append("\t");
                // When an inner exception is present, the outer stack trace is left out, and only
                // one level of inner exception is read.
                if (m_Exception.InnerException != null)
                {
                    rtn.Append(m_Exception.InnerException.Message);
                    rtn.Append("\t");
                    rtn.Append(m_Exception.InnerException.Source);
                }
                else
                {
                    rtn.Append(m_Exception.StackTrace);
                }
            }
            return  rtn.ToString();
        }

        #region Private property

        /// <summary>
        /// Comments.
        /// </summary>
        private string m_Comment;


        /// <summary>
        /// Exception.
        /// </summary>
        private Exception m_Exception;
        #endregion Private property

    #region Public property
        /// <summary>
        /// Comments.
        /// </summary>
        public string Comment
        {
            get
            {
                return m_Comment;
            }

            set
            {
                m_Comment = value;
            }
        }

        /// <summary>
        /// Exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return m_Exception;
            }

            set
            {
                m_Exception = value;
            }
        }
        #endregion Public property
    }
}
