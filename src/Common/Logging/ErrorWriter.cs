/*
 * Writes error reports as text files in an OpenAPISDKError folder under the application's base
 * directory, taking the file name for each write from the current time. WriteLine either formats
 * an exception with an optional device address and message name or writes a plain message, and it
 * does nothing while OutPut is false. Failures while writing are caught and sent to Trace, so
 * callers get no exception from these methods.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    public static class ErrorWriter
    {
        /// <summary>
        /// Public and writable, so callers can change the folder; it must end with the separator,
        /// because file names are appended to it directly.
        /// </summary>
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
                    // If the folder cannot be created, null tells Write to skip the write.
                    return null;
                }
            }
            // Names go down to the ten-thousandth of a second; for example, a time of
            // 12:34:56.7891 puts 1234567891 after the date and the underscore.
            return ErrorWriter.DirectoryPath + DateTime.Now.ToString("yyyyMMdd_HHmmssffff") + ".log";
        }
        private static void Write(string message)
        {
            try
            {
                string fileName = ErrorWriter.CreateLogFileName();
                if (fileName != null)
                {
                    // The lock serializes writers in this process; two writes within the same
                    // ten-thousandth of a second share a file name, and FileMode.Append adds the
                    // second after the first.
                    lock (ErrorWriter.s_LockObject)
                    {
                        // FileShare.ReadWrite lets other readers or writers keep the file open
                        // meanwhile.
                        using (StreamWriter streamWriter = new StreamWriter(new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.Default))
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
            // Writes the exception with no device address or message name.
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
                    // A report holds the optional [IPAddress] and [MessageName] lines, the
                    // exception type, [Message], [Detail] with only the inner exception's type and
                    // message, and then the stack trace.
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
                // This also catches a null exception, whose GetType call throws above.
                Trace.WriteLine("File Write Error:" + ex.Message);
            }
        }
    }
}
