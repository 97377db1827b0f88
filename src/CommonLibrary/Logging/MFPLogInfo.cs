/*
 * Bundles the logging configuration for one caller: the level, output folder, size limit, address,
 * a generated ID and the Logger that writes files. The constructor decides how much of this is
 * built from the level. The logger, ID and address are created only when the level is not 1.
 * Dispose releases the logger when one exists.
 */
using System;
using System.Reflection;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    public class MFPLogInfo : IDisposable
    {
        private string m_Address;

        private string m_ID;

        private Logger m_Logger;

        private int m_LogLevel;

        public int m_MaxFileSize;

        public string m_OutputDirectory;

        private SDKLogSwitch m_SDKLogSwitch;

        public MFPLogInfo(object mainControlManager, string libraryName, string address, int outputType, string folderPath, int maxSize)
        {
            m_LogLevel = outputType;
            m_OutputDirectory = folderPath;
            m_MaxFileSize = maxSize;
            m_SDKLogSwitch = new SDKLogSwitch(m_LogLevel);
            // At level 1 only the switch and the plain settings are set. ID, Address and Logger
            // stay null, and LibraryName needs a logger, so it can be read only at other levels.
            if (m_LogLevel == 1)
            {
                return;
            }
            // The ID joins the manager's hash code with the clock time. For example, hash 12345678
            // at 09:05:03.1234 gives "123456780905031234".
            m_ID = mainControlManager.GetHashCode().ToString() + DateTime.Now.ToString("HHmmssffff");
            m_Logger = new Logger(m_OutputDirectory, m_LogLevel, m_MaxFileSize);
            m_Logger.LibraryName = libraryName;
            m_Address = address;
            // Only levels 8 and 0 go on to record the calling assembly's identity.
            if (m_LogLevel != 8 && m_LogLevel != 0)
            {
                return;
            }
            // GetCallingAssembly returns the assembly of the method that called this constructor.
            // A missing title or description attribute becomes empty text through ?. and string
            // concatenation.
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            AssemblyName name = callingAssembly.GetName();
            AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(callingAssembly, typeof(AssemblyTitleAttribute));
            AssemblyDescriptionAttribute assemblyDescriptionAttribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(callingAssembly, typeof(AssemblyDescriptionAttribute));
            m_Logger.Operational(address, "AssemblyVersion=" + name.Version + ",AssemblyTitle=" + assemblyTitleAttribute?.Title + ",AssemblyDescription=" + assemblyDescriptionAttribute?.Description);
        }

        public void Dispose()
        {
            if (m_Logger != null)
            {
                m_Logger.Dispose();
            }
        }

        public string Address => m_Address;

        public string ID => m_ID;

        public string LibraryName => m_Logger.LibraryName;

        public Logger Logger => m_Logger;

        public int LogLevel => m_LogLevel;

        public int MaxFileSize => m_MaxFileSize;

        public string OutputDirectory => m_OutputDirectory;

        internal SDKLogSwitch SDKLogSwitch => m_SDKLogSwitch;
    }
}
