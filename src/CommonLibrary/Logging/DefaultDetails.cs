using System;
using System.Xml.Serialization;
using System.Text;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    /// <summary>
    /// Class to summarize log information
    /// </summary>
    class DefaultDetails : LogDetails
    {
        
        private string m_Comment;
        private Exception m_Exception;
        
        /// <summary>
        /// Initializes a new instance of the DefaultDetails class
        /// </summary>
        /// <param name="comment">comment</param>
        public DefaultDetails(string comment) :
            this(comment, null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the DefaultDetails class
        /// </summary>
        /// <param name="comment">comment</param>
        /// <param name="ex">error information</param>
        public DefaultDetails(string comment, Exception ex)
        {
            m_Comment = comment;
            m_Exception = ex;
        }
        
        /// <summary>
        /// Get a string to which log information is converted
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            //Prepare a log-line from received comment strings, exception objects and so forth
            StringBuilder line = new StringBuilder();
            // A null comment appends nothing, so the line then begins with the tab.
            line.Append(m_Comment);
            line.Append("\t");
            
            // Without an exception the result is just the comment and one tab.
            if (m_Exception != null)
            {
                line.Append(m_Exception.Message);
                line.Append("\t");

                // When an inner exception exists, its message and source are written instead of
                // the outer stack trace, so that trace never appears here.
                if (m_Exception.InnerException != null)
                {
                    line.Append(m_Exception.InnerException.Message);
                    line.Append("\t");
                    line.Append(m_Exception.InnerException.Source);
                }
                else
                {
                    // StackTrace is null for an exception that was never thrown, and appending
                    // null adds nothing.
                    line.Append(m_Exception.StackTrace);
                }
            }
            
            return line.ToString();
        }
        
        /// <summary>
        /// Property to get/set a comment
        /// </summary>
        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        /// <summary>
        /// Property to get/set an exception
        /// </summary>
        public Exception Exception
        {
            get { return m_Exception; }
            set { m_Exception = value; }
        }
    }
}
