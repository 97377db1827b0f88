/*
 * Holds a command name and an optional message for one log entry and formats them as a single
 * tab-separated line. The write-only setters let an instance be refilled and logged again.
 */
using System.Text;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    internal class OpenAPIMessageDetails : LogDetails
    {
        private string m_CommondName;

        private string m_Message;

        public OpenAPIMessageDetails(string commondName, string message)
        {
            m_CommondName = commondName;
            m_Message = message;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(m_CommondName);
            // With ("Connect", "ok") the result is "Connect\tok". A null message gives just
            // "Connect" with no trailing tab.
            if (m_Message != null)
            {
                stringBuilder.Append("\t");
                stringBuilder.Append(m_Message);
            }
            return stringBuilder.ToString();
        }

        public string CommondName
        {
            set
            {
                m_CommondName = value;
            }
        }

        public string Message
        {
            set
            {
                m_Message = value;
            }
        }
    }
}
