using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace DRADEVIO.OpenAPISDK
{
    namespace Common
    {
        using DRADEVIO.OpenAPISDK.Common.Logging;
        using System;

        public class OperatingSystemCheck
        {
            public enum EnumOperatingSystem
            {
                Unknown,
                Win32NT,
                WinCE,
                Win32Windows,
                Win32S,
                Linux,
                Darwin
            }
            private static string DiscoverUnixKernel() {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.Arguments = "-s";
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.UseShellExecute = false;
                string[] unameFiles = new string[] { "/usr/bin/uname", "/bin/uname" };
                foreach (string unameFile in unameFiles) {
                    try {
                        startInfo.FileName = unameFile;
                        return Process.Start(startInfo).StandardOutput.ReadLine().Trim();
                    }
                    catch {
                    }
                }
                return null;
            }
            public static OperatingSystemCheck.EnumOperatingSystem GetOS()
            {
                PlatformID platformID = Environment.OSVersion.Platform;
                switch (platformID)
                {
                    case PlatformID.Win32S:
                        return OperatingSystemCheck.EnumOperatingSystem.Win32S;
                    case PlatformID.Win32Windows:
                        return OperatingSystemCheck.EnumOperatingSystem.Win32Windows;
                    case PlatformID.Win32NT:
                        return OperatingSystemCheck.EnumOperatingSystem.Win32NT;
                    case PlatformID.WinCE:
                        return OperatingSystemCheck.EnumOperatingSystem.WinCE;
                    default:
                        string discoverUnixKernel;
                        if ((discoverUnixKernel = DiscoverUnixKernel()) != null) {
                            if (discoverUnixKernel == "Linux") {
                                return OperatingSystemCheck.EnumOperatingSystem.Linux;
                            }
                            if (discoverUnixKernel == "Darwin") {
                                return OperatingSystemCheck.EnumOperatingSystem.Darwin;
                            }
                        }
                        break;
                }
                return OperatingSystemCheck.EnumOperatingSystem.Unknown;
            }
        }
    }

    namespace Common
    {
        namespace Logging
        {
            using DRADEVIO.OpenAPISDK.Common.Logging;
            using System;
            using System.Collections.Generic;
            using System.Diagnostics;
            using System.IO;
            using System.Net;
            using System.Text;

            internal static class SDKWriterManager
            {
                private static Dictionary<string, SDKWriter> s_Writers = new Dictionary<string, SDKWriter>();
                internal static SDKWriter CreateSDKWriter(string path, long maxSize)
                {
                    if (path == null)
                    {
                        throw new ArgumentNullException("path");
                    }
                    return new SDKWriter(path, maxSize);
                }
                public static SDKWriter GetSDKWriter(string path, long maxSize)
                {
                    if (path == null)
                    {
                        throw new ArgumentNullException("path");
                    }
                    if (s_Writers.ContainsKey(path))
                    {
                        return s_Writers[path];
                    }
                    SDKWriter sDKWriter = SDKWriterManager.CreateSDKWriter(path, maxSize);
                    s_Writers.Add(path, sDKWriter);
                    return sDKWriter;
                }
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK
{
    namespace Common
    {
        namespace Logging
        {
            using DRADEVIO.OpenAPISDK.Common.Logging;
            using System;
            using System.Collections.Generic;
            using System.Diagnostics;
            using System.IO;
            using System.Net;
            using System.Text;

            public static class ErrorWriter
            {
                public static string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "OpenAPISDKError" + Path.DirectorySeparatorChar;
                private static object s_LockObject = new object();
                private static bool s_Output = true;
                private static string CreateLogFileName()
                {
                    if (!Directory.Exists(ErrorWriter.DirectoryPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(ErrorWriter.DirectoryPath);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    return ErrorWriter.DirectoryPath + DateTime.Now.ToString("yyyyMMdd_HHmmssffff") + ".log";
                }
                private static void Write(string message)
                {
                    try
                    {
                        string text = ErrorWriter.CreateLogFileName();
                        if (text != null)
                        {
                            lock (ErrorWriter.s_LockObject)
                            {
                                using (StreamWriter streamWriter = new StreamWriter(new FileStream(text, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.Default))
                                {
                                    streamWriter.WriteLine(message);
                                    streamWriter.Flush();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("File Write Error:" + ex.Message);
                    }
                }
                public static bool OutPut
                {
                    get
                    {
                        bool result;
                        lock (ErrorWriter.s_LockObject)
                        {
                            result = ErrorWriter.s_Output;
                        }
                        return result;
                    }
                    set
                    {
                        lock (ErrorWriter.s_LockObject)
                        {
                            ErrorWriter.s_Output = value;
                        }
                    }
                }
                public static void WriteLine(Exception ex)
                {
                    ErrorWriter.WriteLine(null, null, ex);
                }
                public static void WriteLine(string message)
                {
                    try
                    {
                        if (ErrorWriter.s_Output)
                        {
                            ErrorWriter.Write(message);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("File Write Error:" + ex.Message);
                    }
                }
                public static void WriteLine(string ipAddress, string messageName, Exception exception)
                {
                    try
                    {
                        if (ErrorWriter.s_Output)
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            if (ipAddress != null)
                            {
                                stringBuilder.Append("[IPAddress]");
                                stringBuilder.AppendLine(ipAddress);
                            }
                            if (messageName != null)
                            {
                                stringBuilder.Append("[MessageName]");
                                stringBuilder.AppendLine(messageName);
                            }
                            stringBuilder.AppendLine(exception.GetType().ToString());
                            stringBuilder.Append("[Message]");
                            stringBuilder.AppendLine(exception.Message);
                            if (exception.InnerException != null)
                            {
                                stringBuilder.Append("[Detail]");
                                stringBuilder.Append(exception.InnerException.GetType().ToString());
                                stringBuilder.Append(":");
                                stringBuilder.AppendLine(exception.InnerException.Message);
                            }
                            stringBuilder.AppendLine(exception.StackTrace);
                            ErrorWriter.Write(stringBuilder.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("File Write Error:" + ex.Message);
                    }
                }
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK
{
    namespace CommonLibrary
    {
        using System;
        using System.Net;
        using System.Runtime.Serialization;
        using System.Security.Permissions;

        [Serializable]
        public class SDKLibraryInvalidOperationException : SDKLibraryException
        {
            public SDKLibraryInvalidOperationException() : base("Operation is not valid due to the current state of the object.")
            {
            }

            public SDKLibraryInvalidOperationException(string message) : base(message)
            {
            }

            protected SDKLibraryInvalidOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SDKLibraryInvalidOperationException(string message, Exception innerException) : base(message, innerException)
            {
            }
        }
    }

    namespace CommonLibrary
    {
        using System;
        using System.Net;
        using System.Runtime.Serialization;
        using System.Security.Permissions;

        [Serializable]
        public class SDKLibraryWebException : SDKLibraryInvalidOperationException
        {
            private WebExceptionStatus m_Status = WebExceptionStatus.UnknownError;

            private WebResponse m_Response;

            public WebResponse Response
            {
                get
                {
                    return this.m_Response;
                }
            }

            public WebExceptionStatus Status
            {
                get
                {
                    return this.m_Status;
                }
            }

            public SDKLibraryWebException()
            {
            }

            public SDKLibraryWebException(string message) : base(message)
            {
            }

            protected SDKLibraryWebException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SDKLibraryWebException(string message, Exception innerException) : base(message, innerException)
            {
            }

            public SDKLibraryWebException(string message, WebExceptionStatus status) : base(message)
            {
                this.m_Status = status;
            }

            public SDKLibraryWebException(string message, Exception innerException, WebExceptionStatus status, WebResponse response) : base(message, innerException)
            {
                this.m_Status = status;
                this.m_Response = response;
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK
{
    namespace CommonLibrary
    {
        using System;
        using System.Runtime.Serialization;
        using System.Security.Permissions;

        [Serializable]
        public class SDKLibraryUnauthorizedAccessException : SDKLibraryException
        {
            public SDKLibraryUnauthorizedAccessException() : base("Attempted to perform an unauthorized operation.")
            {
            }

            public SDKLibraryUnauthorizedAccessException(string message) : base(message)
            {
            }

            protected SDKLibraryUnauthorizedAccessException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SDKLibraryUnauthorizedAccessException(string message, Exception innerException) : base(message, innerException)
            {
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK
{
    namespace CommonLibrary
    {
        using System;
        using System.Runtime.Serialization;
        using System.Security.Permissions;

        [Serializable]
        public class SDKLibraryArgumentException : SDKLibraryException
        {
            private string m_ParamName;

            public virtual string ParamName
            {
                get
                {
                    return this.m_ParamName;
                }
            }

            public override string Message
            {
                get
                {
                    string message = base.Message;
                    if (this.m_ParamName != null && this.m_ParamName.Length != 0)
                    {
                        return message + Environment.NewLine + "Parameter name:" + this.m_ParamName;
                    }
                    return message;
                }
            }

            public SDKLibraryArgumentException() : base("Value does not fall within the expected range.")
            {
            }

            public SDKLibraryArgumentException(string message) : base(message)
            {
            }

            protected SDKLibraryArgumentException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                this.m_ParamName = info.GetString("ParamName");
            }

            public SDKLibraryArgumentException(string message, Exception innerException) : base(message, innerException)
            {
            }

            public SDKLibraryArgumentException(string message, string paramName) : base(message)
            {
                this.m_ParamName = paramName;
            }

            public SDKLibraryArgumentException(string message, string paramName, Exception innerException) : base(message, innerException)
            {
                this.m_ParamName = paramName;
            }
        }
    }

    namespace Common
    {
        namespace Logging
        {
            using DRADEVIO.OpenAPISDK.Common.Logging;
            using System;
            using System.Collections.Generic;
            using System.Diagnostics;
            using System.IO;
            using System.Net;
            using System.Text;

            public abstract class LoggingAbstract
            {
                public const string UNKOWN_HOST = "UnkownHost";
                public static string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                public enum Level
                {
                    Operational,
                    NoLog,
                    OpenAPIMessage,
                    Fatal,
                    Error,
                    Warn,
                    Info,
                    Debug,
                    Trace
                }
                protected LoggingAbstract.Level m_Level = LoggingAbstract.Level.Error;
                public LoggingAbstract.Level level
                {
                    get
                    {
                        return this.m_Level;
                    }
                    set
                    {
                        this.m_Level = value;
                    }
                }
                protected LoggingAbstract()
                {
                }
                public virtual void Operational(string ipaddr, string comment)
                {
                }
                public virtual void Operational(string ipaddr, string messageName, Exception exception)
                {
                }
                public abstract void Fatal(string ipaddr, string comment, Exception exception);
                public abstract void Error(string ipaddr, string comment, Exception exception);
                public abstract void Warn(string ipaddr, string comment, Exception exception);
                public abstract void Info(string ipaddr, string comment, Exception exception);
                public abstract void Debug(string ipaddr, string comment, Exception exception);
                public abstract void OpenAPIMessage(string ipaddr, string comment, string msgname, WebHeaderCollection header, string body, string mime);
                public abstract void Trace(string ipaddr, string comment, Exception exception);
                public void Fatal(string ipaddr, string comment)
                {
                    this.Fatal(ipaddr, comment, null);
                }
                public void Error(string ipaddr, string comment)
                {
                    this.Error(ipaddr, comment, null);
                }
                public void Warn(string ipaddr, string comment)
                {
                    this.Warn(ipaddr, comment, null);
                }
                public void Info(string ipaddr, string comment)
                {
                    this.Info(ipaddr, comment, null);
                }
                public void Debug(string ipaddr, string comment)
                {
                    this.Debug(ipaddr, comment, null);
                }
                public void Trace(string ipaddr, string comment)
                {
                    this.Trace(ipaddr, comment, null);
                }
                public void OpenAPIMessage(string ipaddr, string comment, string msgname, WebHeaderCollection header, string body)
                {
                    this.OpenAPIMessage(ipaddr, comment, msgname, header, body, null);
                }
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK
{
    namespace CommonLibrary
    {
        namespace Logging
        {
            using DRADEVIO.OpenAPISDK.Common.Logging;
            using System;
            using System.Net;
            using System.Text;

            public class Logger : LoggingAbstract, IDisposable
            {
                private string m_HostIPAddress;
                private int m_HostPort;
                private string m_LibraryName;
                private int m_MaxFileSize;
                private string m_OutputDirectory;
                private SDKWriter m_SDKWriter;
                private Logger()
                {
                    this.m_SDKWriter = null;
                    this.m_HostIPAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
                    this.m_HostPort = 0;
                    this.m_Level = LoggingAbstract.Level.NoLog;
                    this.m_LibraryName = "SDKBaseLibrary";
                }

                public string HostIPAddress
                {
                    get
                    {
                        return this.m_HostIPAddress;
                    }
                    set
                    {
                        this.m_HostIPAddress = value;
                    }
                }

                public int HostPort
                {
                    get
                    {
                        return this.m_HostPort;
                    }
                    set
                    {
                        this.m_HostPort = value;
                    }
                }

                public string LibraryName
                {
                    get
                    {
                        return this.m_LibraryName;
                    }
                    set
                    {
                        this.m_LibraryName = value;
                    }
                }
                public Logger(string folderPath, int outputType) : this(folderPath, outputType, 10L)
                {
                }
                public Logger(string folderPath, int outputType, long maxSize) : this()
                {
                    this.m_MaxFileSize = (int)maxSize;
                    this.m_OutputDirectory = folderPath;
                    this.m_Level = this.ConvertLevel(outputType);
                    if (this.m_Level != LoggingAbstract.Level.NoLog)
                    {
                        this.m_SDKWriter = SDKWriterManager.GetSDKWriter(this.m_OutputDirectory, this.m_MaxFileSize);
                    }
                }

                private LoggingAbstract.Level ConvertLevel(int outputType)
                {
                    LoggingAbstract.Level level = LoggingAbstract.Level.NoLog;
                    switch (outputType)
                    {
                        case 0:
                            return LoggingAbstract.Level.Operational;
                        case 1:
                            return LoggingAbstract.Level.NoLog;
                        case 2:
                            return LoggingAbstract.Level.OpenAPIMessage;
                        case 3:
                            return LoggingAbstract.Level.Fatal;
                        case 4:
                            return LoggingAbstract.Level.Error;
                        case 5:
                            return LoggingAbstract.Level.Warn;
                        case 6:
                            return LoggingAbstract.Level.Info;
                        case 7:
                            return LoggingAbstract.Level.Debug;
                        case 8:
                            return LoggingAbstract.Level.Trace;
                        default:
                            return level;
                    }
                }

                public override void Debug(string ipaddr, string comment, Exception exception)
                {
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Debug)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(7, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public void Dispose()
                {
                    // SDKWriterはフォルダごとにSDKWriterManagerで共有しているので、ここでは閉じない
                }

                public override void Error(string ipaddr, string comment, Exception exception)
                {
                    if (exception != null)
                        Console.WriteLine(ipaddr + "/" + comment + "/" + exception.Message);
                    else
                        Console.WriteLine(ipaddr + "/" + comment + "/ Exception is null");
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Error)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(4, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                    }
                }

                public override void Fatal(string ipaddr, string comment, Exception exception)
                {
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Fatal)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(3, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public override void Info(string ipaddr, string comment, Exception exception)
                {
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Info)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(6, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public override void OpenAPIMessage(string ipaddr, string comment, string msgname, WebHeaderCollection header, string body, string mime)
                {

                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.OpenAPIMessage)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (msgname == null)
                            {
                                msgname = "";
                            }
                            if (body == null)
                            {
                                body = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(2, this.m_LibraryName, ipaddr, new OpenAPIMessageDetails(msgname, body)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public override void Operational(string ipaddr, string comment)
                {
                    try
                    {
                        if (this.m_Level != LoggingAbstract.Level.NoLog || this.m_Level == LoggingAbstract.Level.Fatal)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(0, this.m_LibraryName, ipaddr, new OpenAPIMessageDetails(comment, null)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public override void Operational(string ipaddr, string messageName, Exception exception)
                {
                    try
                    {
                        if (this.m_Level == LoggingAbstract.Level.Operational || this.m_Level >= LoggingAbstract.Level.Fatal)
                        {
                            DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ipaddr, messageName, exception);
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                public override void Trace(string ipaddr, string comment, Exception exception)
                {
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Trace)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(8, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ipaddr, null, value);
                    }
                }

                public override void Warn(string ipaddr, string comment, Exception exception)
                {
                    try
                    {
                        if (this.m_Level >= LoggingAbstract.Level.Warn)
                        {
                            if (ipaddr == null)
                            {
                                ipaddr = "";
                            }
                            if (comment == null)
                            {
                                comment = "";
                            }
                            this.m_SDKWriter.WriteLine(new SDKLogData(5, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                        }
                    }
                    catch (Exception value)
                    {
                        DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(value);
                        this.Error(ipaddr, "Cannot write log.", value);
                    }
                }

                internal void WriteLine(object o)
                {
                    this.m_SDKWriter.WriteLine(o.ToString());
                }
            }
        }
    }
}
