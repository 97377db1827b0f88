/*
 * Holds a confirmation response made of a function version, a result and an item string, and adds
 * typed copy, comparison and XML round-trip helpers on top of DataModelsBase. Clone and Equals
 * walk the same three members, and a member left null stays null in a copy and matches only
 * another null. The XML methods hand the whole object to the base class and only narrow the type
 * it returns.
 */
using System;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS
{
    /// <summary>AppResExtConfirm Class</summary>
    public class AppResExtConfirm : DRADEVIO.OpenAPISDK.CommonLibrary.IF.DataModelsBase
    {
        /// <summary>FunctionVersion</summary>
        private FunctionVersion m_FunctionVersion;
        /// <summary>Item</summary>
        private string m_Item;
        /// <summary>Result</summary>
        private Result m_Result;

        /// <summary>Clone</summary>
        /// <returns> AppResExtConfirm</returns>
        public AppResExtConfirm Clone()
        {
            // Create the destination object
            AppResExtConfirm c = new AppResExtConfirm();

            // Copy the value of the member.
            if (m_FunctionVersion != null)
            {
                // FunctionVersion is copied through its own Clone rather than by assigning the
                // reference. A null member is skipped, which leaves the copy's field null.
                c.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                c.Result = m_Result.Clone();
            }
            // Item is a string, which is immutable, so assigning the reference is enough. A null
            // Item passes through unchanged.
            c.Item = m_Item;

            return c;
        }

        /// <summary>Equals</summary>
        /// <param name="obj">AppResExtConfirm</param>
        /// <returns>true/false</returns>
        public bool Equals(AppResExtConfirm obj)
        {
            // Check for NULL variables
            if (obj == null)
            {
                return false;
            }

            // Check for equals
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
                // This is reached when exactly one side is null. When both are null the check
                // falls through to the later ones as a match.
                return false;
            }
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }

            if ((m_Result == null && obj.Result != null) || (m_Result != null && obj.Result == null))
            {
                return false;
            }
            if (m_Result != null && obj.Result != null && !obj.Result.Equals(m_Result))
            {
                return false;
            }

            if ((m_Item == null && obj.Item != null) || (m_Item != null && obj.Item == null))
            {
                return false;
            }
            // string.Equals here is ordinal and case-sensitive, so "OK" and "ok" count as
            // different.
            if (m_Item != null && obj.Item != null && !obj.Item.Equals(m_Item))
            {
                return false;
            }

            // All three pairs matched or were both null. This method takes AppResExtConfirm and
            // does not override object.Equals, so it is picked only when the argument's static
            // type is AppResExtConfirm.
            return true;
        }

        /// <summary>XmlDeserialize</summary>
        /// <param name="s">Data with xml string</param>
        /// <returns>AppResExtConfirm</returns>
        public AppResExtConfirm XmlDeserialize(string s)
        {
            // The base result is cast to this type. A null result stays null, while an object of
            // another type makes the cast throw InvalidCastException.
            return (AppResExtConfirm)base.XmlDeserialize(s);
        }

		/// <summary>XmlSerialize</summary>
        /// <returns>Data with xml string</returns>
        public string XmlSerialize()
        {
			// Serialization is left entirely to DataModelsBase, and this wrapper adds nothing to
			// it.
			return base.XmlSerialize();
        }

        /// <summary>Gets or sets the FunctionVersion value.</summary>
        /// <value>FunctionVersion</value>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                m_FunctionVersion = value;
            }
        }

        /// <summary>Gets or sets the Item value.</summary>
        /// <value>Item</value>
        public string Item
        {
            get
            {
                return m_Item;
            }
            set
            {
                m_Item = value;
            }
        }

        /// <summary>Gets or sets the Result value.</summary>
        public Result Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

    } // class AppResExtConfirm

} // DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS
