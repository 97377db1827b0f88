/*
 * Formats the detail text of a log record as the command name and the message separated by a tab.
 * Both values come from the constructor and can be replaced through the set-only properties.
 */
using System.Text;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    class OpenAPIMessageDetails : LogDetails
    {
       #region Constructor

       public OpenAPIMessageDetails(string commondName,string message)
       { 
           this.m_CommondName = commondName ;
           this.m_Message = message ;
       }
       #endregion
       #region object overide method
       /// <summary>
       /// StringBuilder appends nothing for a null value, so a null message yields the name
       /// followed by a bare tab.
       /// </summary>
       public override string ToString()
       {
           StringBuilder sbStr = new StringBuilder();
           sbStr.Append(this.m_CommondName);
           sbStr.Append("\t");
           sbStr.Append(this.m_Message);

           return sbStr.ToString () ; 
       }
       #endregion  
       #region Fields
       private string m_CommondName;

       private string m_Message;

       #endregion 
       #region Properties  
 

       public string CommondName
       {
           set
           {
               this.m_CommondName = value;
           }
       }
       public string Message
       {
           set
           {
               this.m_Message = value;
           }
       } 
       #endregion
    }
}
