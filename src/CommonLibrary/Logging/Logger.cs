/*
 * Writes SDK log records to a shared per-folder SDKWriter, filtering them by a level chosen from
 * an integer output type at construction. Each level method checks the current level, replaces a
 * null address or comment with an empty string, wraps the text in a details object, and writes the
 * formatted SDKLogData line. Write failures are caught and reported through ErrorWriter, Error, or
 * both, depending on the method. Error itself only falls back to ErrorWriter, so a failing writer
 * does not loop.
 */
using System;
using System.Net;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
    public class Logger : LoggingAbstract, IDisposable
    {
        private string m_HostIPAddress;
        private int m_HostPort;
        private string m_LibraryName;
        private int m_MaxFileSize;
        private string m_OutputDirectory;
        /// <summary>
        /// Obtained only in the public constructor and left null at NoLog. Raising the level later
        /// through the level property does not create it, so writes then fail and end up in the
        /// catch blocks.
        /// </summary>
        private SDKWriter m_SDKWriter;
        /// <summary>
        /// Shared setup that the public constructors run first before they overwrite m_Level. The
        /// host address is the first entry that the local host name resolves to through DNS, and
        /// any exception from that lookup propagates out of the constructor.
        /// </summary>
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
        /// <summary>
        /// Passes a maxSize of 10 to the writer.
        /// </summary>
        public Logger(string folderPath, int outputType) : this(folderPath, outputType, 10L)
        {
        }
        /// <summary>
        /// The size is stored as an int and handed to SDKWriterManager, which keeps the writer of
        /// the first Logger for a folder, so this maxSize only takes effect for the first Logger on
        /// folderPath. No writer is requested at NoLog, which also covers unrecognised output
        /// types.
        /// </summary>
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

        /// <summary>
        /// Maps the output type straight onto the enum's declared order, 0 to Operational through 8
        /// to Trace; any other value, such as -1 or 9, yields NoLog. Example: 5 gives Warn, so
        /// Warn, Error, Fatal and OpenAPIMessage records are written, while Info, Debug and Trace
        /// are skipped.
        /// </summary>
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
                // Written only at Debug or Trace, the only levels at or above Debug.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Debug, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                // The failure goes to ErrorWriter first and then to Error, which writes to the
                // same SDKWriter only if the level allows it and catches its own failure.
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        public void Dispose()
        {
            // SDKWriterはフォルダごとにSDKWriterManagerで共有しているので、ここでは閉じない
        }

        /// <summary>
        /// Unlike the other levels, this console line is printed before the level check and
        /// whatever the level. String concatenation prints a null address or comment as empty.
        /// </summary>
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Error, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                // No call back into Error here, which stops a failing writer from recursing.
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
            }
        }

        public override void Fatal(string ipaddr, string comment, Exception exception)
        {
            try
            {
                // Written at every level from Fatal up to Trace.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Fatal, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        public override void Info(string ipaddr, string comment, Exception exception)
        {
            try
            {
                // Written at Info, Debug and Trace.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Info, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        /// <summary>
        /// Only msgname and body reach the record, as an OpenAPIMessageDetails; comment, header and
        /// mime are not part of it.
        /// </summary>
        public override void OpenAPIMessage(string ipaddr, string comment, string msgname, WebHeaderCollection header, string body, string mime)
        {

            try
            {
                // Written at every level except Operational and NoLog, since OpenAPIMessage is the
                // lowest message level.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.OpenAPIMessage, this.m_LibraryName, ipaddr, new OpenAPIMessageDetails(msgname, body)).ToString());
                }
            }
            catch (Exception ex)
            {
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        public override void Operational(string ipaddr, string comment)
        {
            try
            {
                // Holds at every level other than NoLog, Operational included.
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
                    // The comment becomes the command-name part of OpenAPIMessageDetails and the
                    // message is null, so the record text is the comment followed by a tab.
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Operational, this.m_LibraryName, ipaddr, new OpenAPIMessageDetails(comment, null)).ToString());
                }
            }
            catch (Exception ex)
            {
                // Reported only to Error, with no separate ErrorWriter entry.
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        public override void Operational(string ipaddr, string messageName, Exception exception)
        {
            try
            {
                // True at Operational and at Fatal through Trace, false at NoLog and
                // OpenAPIMessage. Unlike the other overload, the output goes to ErrorWriter, not
                // to the SDKWriter.
                if (this.m_Level == LoggingAbstract.Level.Operational || this.m_Level >= LoggingAbstract.Level.Fatal)
                {
                    DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ipaddr, messageName, exception);
                }
            }
            catch (Exception ex)
            {
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        public override void Trace(string ipaddr, string comment, Exception exception)
        {
            try
            {
                // Written only at Trace, the highest level.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Trace, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                // A write failure here goes only to ErrorWriter, with the address and the
                // exception, and not to Error.
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ipaddr, null, ex);
            }
        }

        public override void Warn(string ipaddr, string comment, Exception exception)
        {
            try
            {
                // Written at Warn, Info, Debug and Trace.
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
                    this.m_SDKWriter.WriteLine(new SDKLogData((int)LoggingAbstract.Level.Warn, this.m_LibraryName, ipaddr, new DefaultDetails(comment, exception)).ToString());
                }
            }
            catch (Exception ex)
            {
                DRADEVIO.OpenAPISDK.Common.Logging.ErrorWriter.WriteLine(ex);
                this.Error(ipaddr, "Cannot write log.", ex);
            }
        }

        /// <summary>
        /// Writes the object's text with no level check and no null handling. It needs a logger
        /// built at a level other than NoLog, because otherwise m_SDKWriter is null.
        /// </summary>
        internal void WriteLine(object o)
        {
            this.m_SDKWriter.WriteLine(o.ToString());
        }
    }
}
