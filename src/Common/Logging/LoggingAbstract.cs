/*
 * Defines the logging contract used across the SDK: an ordered level enum, a changeable current
 * level, and one method per level that takes a client address, a comment and an optional
 * exception. Derived classes implement the abstract three-argument forms. The two-argument forms
 * here forward with a null exception, and the five-argument OpenAPIMessage forwards with a null
 * mime, so callers can leave those values out. The Operational methods are empty virtuals, so a
 * subclass that does not override them writes nothing for operational events.
 */
using System;
using System.Net;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    public abstract class LoggingAbstract
    {
        public const string UNKOWN_HOST = "UnkownHost";
        public static string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        /// <summary>
        /// The declaration order matters because Logger compares levels numerically, for example
        /// m_Level &gt;= Level.Warn. Operational is 0 and NoLog is 1, so both sit below every
        /// message level, and from OpenAPIMessage onward each level also enables the levels
        /// declared before it.
        /// </summary>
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
        /// <summary>
        /// Starts at Error for any subclass that does not set it; the level setter replaces it with
        /// no further checks.
        /// </summary>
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
