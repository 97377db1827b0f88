using System.Text;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    public class SDKTrace
    {
        public static void  Debug(string message, MFPLogInfo logInfo)
        
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Debug)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void Error(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Error)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void Fatal(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Fatal)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void Info(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Info)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void OpenAPIMessage(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.OpenAPIMessage)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void Trace(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Trace)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
        public static void Warn(string message, MFPLogInfo logInfo)
        {
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Warn)
                {
                    var logData = new SDKLogData(logInfo.SDKLogSwitch.OutputType,
                        logInfo.LibraryName, logInfo.Address, new DefaultDetails(message));
                    logInfo.Logger.WriteLine(logData);
                }
            }
        }
    }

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
