/*
 * Carries browser settings as five strings and an optional StatusBarSetting, with plain properties
 * over private fields. Clone builds a new instance field by field, sharing the strings, which
 * cannot change, and deep-copying the status bar setting through its own Clone. Equals walks the
 * same six fields in a fixed order and stops at the first pair that differs, treating two nulls as
 * equal and a null against a value as unequal. Because Equals takes a BrowserInfo, a call through
 * an object-typed reference uses object.Equals, which compares references.
 */
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
    ///<summary>
    /// BrowserInfo
    /// </summary>
    ///
    public class BrowserInfo
    {
        /// <summary>
        /// Cookie
        /// </summary>
        private string m_Cookie;

        /// <summary>
        /// FolderID
        /// </summary>
        private string m_FolderID;

        /// <summary>
        /// Main URL
        /// </summary>
        private string m_PrimaryURL;

        /// <summary>
        /// Sub URL
        /// </summary>
        private string m_SecondaryURL;

        /// <summary>
        /// Status bar setting\n
        /// Multiplicity 0..1
        /// </summary>
        private StatusBarSetting m_StatusBarSetting = null;

        /// <summary>
        /// Time Out
        /// </summary>
        private string m_TimeOut;

        #region Accessor

        /// <summary>
        /// Cookie
        /// </summary>
        /// <value>Cookie</value>
        public string Cookie
        {
            set { m_Cookie = value; }
            get { return m_Cookie; }
        }

        /// <summary>
        /// FolderID
        /// </summary>
        /// <value>FolderID</value>
        public string FolderID
        {
            set { m_FolderID = value; }
            get { return m_FolderID; }
        }

        /// <summary>
        /// Main URL
        /// </summary>
        /// <value>Main URL</value>
        public string PrimaryURL
        {
            set { m_PrimaryURL = value; }
            get { return m_PrimaryURL; }
        }

        /// <summary>
        /// Sub URL
        /// </summary>
        /// <value>Sub URL</value>
        public string SecondaryURL
        {
            set { m_SecondaryURL = value; }
            get { return m_SecondaryURL; }
        }

        /// <summary>
        /// Status bar setting
        /// </summary>
        /// <value>Status bar setting</value>
        public StatusBarSetting StatusBarSetting
        {
            // Assigning stores the caller's reference, so later changes to that object show
            // through this property until Clone makes a separate copy.
            set { m_StatusBarSetting = value; }
            get { return m_StatusBarSetting; }
        }

        /// <summary>
        /// Time Out
        /// </summary>
        /// <value>Time Out</value>
        public string TimeOut
        {
            set { m_TimeOut = value; }
            get { return m_TimeOut; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>An object that copies all data </returns>
        public BrowserInfo Clone()
        {
            // Field order here does not matter; each assignment is independent, and the strings
            // can be shared because they cannot change.
            BrowserInfo browserInfoRet = new BrowserInfo();
            browserInfoRet.FolderID = this.m_FolderID;
            browserInfoRet.TimeOut = this.m_TimeOut;
            browserInfoRet.Cookie = this.m_Cookie;
            browserInfoRet.PrimaryURL = this.m_PrimaryURL;
            browserInfoRet.SecondaryURL = this.m_SecondaryURL;
            // Without this check a missing setting would throw NullReferenceException on Clone;
            // when it is absent, the copy keeps the field's null initial value.
            if (this.m_StatusBarSetting != null)
            {
                // A separate copy means editing the clone's status bar setting leaves this
                // instance unchanged.
                browserInfoRet.StatusBarSetting = this.m_StatusBarSetting.Clone();
            } 

            return browserInfoRet;
        }
        #endregion

        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="browserInfoObj">Object for comparison</param>
        /// <returns>
        /// true: when the values of all properties are same
        /// false: when the value of each property is different
        /// </returns>
        public bool Equals(BrowserInfo browserInfoObj)
        {
            // A null argument yields false rather than an exception.
            if (browserInfoObj == null)
            {
                return false;
            }

            // Example: this FolderID null and the other "A" returns false here; both null skips
            // both branches and moves on to TimeOut.
            if ((this.m_FolderID == null && browserInfoObj.FolderID != null) ||
                (this.m_FolderID != null && browserInfoObj.FolderID == null))
            {
                return false;
            }
            else if ((this.m_FolderID != null &&
                browserInfoObj.FolderID != null &&
                browserInfoObj.FolderID.Equals(this.m_FolderID) == false))
            {
                // Strings compare with string.Equals, which is ordinal and case-sensitive, so "a"
                // and "A" differ.
                return false;
            }

            // TimeOut is held as text, so "30" and "030" count as different values.
            if ((this.m_TimeOut == null && browserInfoObj.TimeOut != null) ||
                (this.m_TimeOut != null && browserInfoObj.TimeOut == null))
            {
                return false;
            }
            else if ((this.m_TimeOut != null &&
                browserInfoObj.TimeOut != null &&
                browserInfoObj.TimeOut.Equals(this.m_TimeOut) == false))
            {
                return false;
            }

            if ((this.m_Cookie == null && browserInfoObj.Cookie != null) ||
                (this.m_Cookie != null && browserInfoObj.Cookie == null))
            {
                return false;
            }
            else if ((this.m_Cookie != null &&
                browserInfoObj.Cookie != null &&
                browserInfoObj.Cookie.Equals(this.m_Cookie) == false))
            {
                return false;
            }

            if ((this.m_PrimaryURL == null && browserInfoObj.PrimaryURL != null) ||
                (this.m_PrimaryURL != null && browserInfoObj.PrimaryURL == null))
            {
                return false;
            }
            else if ((this.m_PrimaryURL != null &&
                browserInfoObj.PrimaryURL != null &&
                browserInfoObj.PrimaryURL.Equals(this.m_PrimaryURL) == false))
            {
                return false;
            }

            // An empty SecondaryURL and a null one are unequal, since only null takes the first
            // branch.
            if ((this.m_SecondaryURL == null && browserInfoObj.SecondaryURL != null) ||
                (this.m_SecondaryURL != null && browserInfoObj.SecondaryURL == null))
            {
                return false;
            }
            else if ((this.m_SecondaryURL != null &&
                browserInfoObj.SecondaryURL != null &&
                browserInfoObj.SecondaryURL.Equals(this.m_SecondaryURL) == false))
            {
                return false;
            }

            // The nested comparison runs the other side's StatusBarSetting.Equals with this side's
            // value as argument, so the result follows that class's own rules.
            if ((this.m_StatusBarSetting == null && browserInfoObj.StatusBarSetting != null) ||
                (this.m_StatusBarSetting != null && browserInfoObj.StatusBarSetting == null))
            {
                return false;
            }
            else if ((this.m_StatusBarSetting != null &&
                browserInfoObj.StatusBarSetting != null &&
                browserInfoObj.StatusBarSetting.Equals(this.m_StatusBarSetting) == false))
            {
                return false;
            }
            // Reached only when all six pairs matched, including pairs that were both null.
            return true;
        }
        #endregion
    }
}
