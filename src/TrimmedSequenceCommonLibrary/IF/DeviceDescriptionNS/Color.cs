using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// Color class
    /// </summary>
    public class Color
    {
        #region Color members

        /// <summary>
        /// Color.Clone methos
        /// </summary>
        /// <returns>return new instance of the Color class</returns>
        public Color Clone()
        {
            // Both members are bool values, so the clone is fully independent of this instance.
            Color clone = new Color();
            clone.Scanner = this.m_Scanner;
            clone.Printer = this.m_Printer;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified Color class.
        /// </summary>
        /// <param name="obj">Specify an instance of the Color class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(Color obj)
        {
            // A null argument is never equal. The members need no null checks because they are
            // bool. Scanner is compared before Printer, and the first difference returns false.
            if (obj == null)
            {
                return false;
            }
            else
            {
                if (!obj.Scanner.Equals(m_Scanner))
                {
                    return false;
                }
                else
                {
                    if (!obj.Printer.Equals(m_Printer))
                    {
                        return false;
                    }
                }
            }
            // Two instances left at their defaults, with both flags false, are equal.
            return true;
        }
        #endregion Color members

        #region private members

        private bool m_Printer;

        private bool m_Scanner;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets Printer.
        /// </summary>
        public bool Printer
        {
            get
            {
                return this.m_Printer;
            }
            set
            {
                this.m_Printer = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets Scanner.
        /// </summary>
        public bool Scanner
        {
            get
            {
                return this.m_Scanner;
            }
            set
            {
                this.m_Scanner = value;
            }
        }
        #endregion public members
    }
}
