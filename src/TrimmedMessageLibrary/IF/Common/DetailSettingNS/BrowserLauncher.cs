/*
 * Describes a browser launch setting made of a URL string plus optional tool bar and status bar
 * setting objects, with a deep Clone and a member-by-member Equals. Both methods walk the members
 * in the order URL, tool bar, status bar; the string is shared as-is because strings are
 * immutable, while the two setting objects are copied and compared through their own Clone and
 * Equals.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
    /// <summary>
    /// BrowserLauncher class
    /// </summary>
    public class BrowserLauncher
    {
        #region BrowserLauncher members

        /// <summary>
        /// BrowserLauncher.Clone methos
        /// </summary>
        /// <returns>return new instance of the BrowserLauncher class</returns>
        public BrowserLauncher Clone()
        {
            BrowserLauncher clone = new BrowserLauncher();
            clone.URL = m_URL;
            // A null setting is not cloned and remains null on the copy, so a clone of an instance
            // with no tool bar setting also has none.
            if (m_ToolBarSetting != null)
            {
                clone.ToolBarSetting = m_ToolBarSetting.Clone();
            }
            if (m_StatusBarSetting != null)
            {
                clone.StatusBarSetting = m_StatusBarSetting.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified BrowserLauncher class.
        /// </summary>
        /// <param name="obj">Specify an instance of the BrowserLauncher class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(BrowserLauncher obj)
        {
            // A null argument gives false, never an exception.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // string.Equals compares ordinally and case-sensitively, so URLs differing only in
                // letter case, such as ending in "Index" versus "index", are unequal; null equals
                // only null.
                if (m_URL == null && obj.URL != null
                || (m_URL != null && obj.URL == null))
                {
                    return false;
                }
                else if (m_URL != null && obj.URL != null
                && !obj.URL.Equals(m_URL))
                {
                    return false;
                }
                else
                {
                    // The tool bar settings are compared only after the URLs matched; when both
                    // sides exist, their own Equals decides.
                    if (m_ToolBarSetting == null && obj.ToolBarSetting != null
                        || (m_ToolBarSetting != null && obj.ToolBarSetting == null))
                    {
                        return false;
                    }
                    else if (m_ToolBarSetting != null && obj.ToolBarSetting != null
                        && !obj.ToolBarSetting.Equals(m_ToolBarSetting))
                    {
                        return false;
                    }
                    else
                    {
                        // Reaching true at the end requires all three members to have passed the
                        // same null-or-Equals test, including the case where a member is null on
                        // both sides.
                        if (m_StatusBarSetting == null && obj.StatusBarSetting != null
                            || (m_StatusBarSetting != null && obj.StatusBarSetting == null))
                        {
                            return false;
                        }
                        else if (m_StatusBarSetting != null && obj.StatusBarSetting != null
                            && !obj.StatusBarSetting.Equals(m_StatusBarSetting))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
        }
        #endregion BrowserLauncher members

        #region private members

        private StatusBarSetting m_StatusBarSetting;

        private ToolBarSetting m_ToolBarSetting;

        private string m_URL;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets StatusBarSetting.
        /// </summary>
        public StatusBarSetting StatusBarSetting
        {
            get
            {
                return this.m_StatusBarSetting;
            }
            set
            {
                this.m_StatusBarSetting = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets ToolBarSetting.
        /// </summary>
        public ToolBarSetting ToolBarSetting
        {
            get
            {
                return this.m_ToolBarSetting;
            }
            set
            {
                this.m_ToolBarSetting = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets URL.
        /// </summary>
        public string URL
        {
            get
            {
                return this.m_URL;
            }
            set
            {
                this.m_URL = value;
            }
        }
        #endregion public members
    }
}
