/*
 * Wraps one string, Name, and gives it a copy method and a value comparison.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS
{
    public class AppButton
    {
        public AppButton Clone()
        {
            // The string reference is copied as is, which keeps the copy independent because
            // strings are immutable.
            var clone = new AppButton();
            clone.Name = this.m_Name;
            return clone;
        }
        /// <summary>
        /// Two null Names are equal and one null Name is unequal. Otherwise string.Equals decides
        /// ordinally and case-sensitively, so "ok" and "OK" differ.
        /// </summary>
        public bool Equals(AppButton obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_Name == null) && (obj.Name != null)
                || (this.m_Name != null) && (obj.Name == null))
            {
                return false;
            }
            if ((this.m_Name != null) && (obj.Name != null))
            {
                if (!obj.Name.Equals(this.m_Name))
                {
                    return false;
                }
            }
            return true;
        }

        private string m_Name;
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
                return;
            }
        }
    }
}
