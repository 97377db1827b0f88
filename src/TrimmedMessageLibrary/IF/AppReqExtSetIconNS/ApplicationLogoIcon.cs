/*
 * Wraps a single Icon value and copies and compares it by handing the work to the Icon's own Clone
 * and Equals.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS
{
    public class ApplicationLogoIcon
    {
        /// <summary>
        /// A null Icon stays null on the copy. A set Icon is replaced by the result of its Clone,
        /// so how deep the copy goes is decided by the Icon type.
        /// </summary>
        public ApplicationLogoIcon Clone()
        {
            var clone = new ApplicationLogoIcon();
            if (this.m_Icon != null)
            {
                clone.Icon = this.m_Icon.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Returns false for a null argument or when exactly one side has an Icon. Two instances
        /// with no Icon are equal, and otherwise Icon.Equals decides.
        /// </summary>
        public bool Equals(ApplicationLogoIcon obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_Icon == null) && (obj.Icon != null)
                || (this.m_Icon != null) && (obj.Icon == null))
            {
                return false;
            }
            if ((this.m_Icon != null) && (obj.Icon != null))
            {
                if (!obj.Icon.Equals(this.m_Icon))
                {
                    return false;
                }
            }
            return true;
        }

        private Common.IconNS.Icon m_Icon;

        public Common.IconNS.Icon Icon
        {
            get
            {
                return this.m_Icon;
            }
            set
            {
                this.m_Icon = value;
                return;
            }
        }
    }
}
