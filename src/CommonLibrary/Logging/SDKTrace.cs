/*
 * Routes a message to the logger carried in an MFPLogInfo, with one static method per level:
 * Debug, Error, Fatal, Info, OpenAPIMessage, Trace and Warn. All seven follow the same path. Each
 * returns without output when the log info is null and checks the flag of the same name on
 * SDKLogSwitch. Only if that flag is set does it wrap the text in DefaultDetails, pack it into
 * SDKLogData with the output type, library name and address, and hand it to the logger's
 * WriteLine. The class keeps no state, so every call reads the switch afresh.
 */
using System.Text;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    public class SDKTrace
    {
        /// <summary>
        /// A message written while the Debug flag is off is dropped and kept nowhere, so turning
        /// the flag on later does not replay it.
        /// </summary>
        public static void  Debug(string message, MFPLogInfo logInfo)
        
        {
            // A null log info turns logging off for that caller, and the call then does nothing.
            if (logInfo != null)
            {
                if (logInfo.SDKLogSwitch.Debug)
                {
                    // The output type comes from the switch, while the library name and address
                    // come from the log info itself, so callers that share one switch still log
                    // under their own names.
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
        /// <summary>
        /// Gated by its own OpenAPIMessage flag, apart from the level flags, so it can be on while
        /// Debug is off.
        /// </summary>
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
}
