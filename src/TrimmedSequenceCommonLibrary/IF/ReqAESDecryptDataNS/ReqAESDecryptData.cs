/*
 * Bundles a Stream with two strings, Key and IV, and gives the bundle copy, value comparison and
 * XML conversion through DataModelsBase. Clone copies all three references as they are, so a copy
 * and its original share the same Stream object. Equals compares the stream first, then Key, then
 * IV.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ReqAESDecryptDataNS
{
    public class ReqAESDecryptData : CommonLibrary.IF.DataModelsBase
    {
        /// <summary>
        /// The Stream is shared, not duplicated, so reading through the copy moves the position the
        /// original sees, and disposing either one closes it for both.
        /// </summary>
        public ReqAESDecryptData Clone()
        {
            var clone = new ReqAESDecryptData();
            clone.FileStream = this.m_FileStream;
            clone.Key = this.m_Key;
            clone.IV = this.m_IV;
            return clone;
        }

        /// <summary>
        /// Returns false for a null argument and stops at the first of the three parts that
        /// differs.
        /// </summary>
        public bool Equals(ReqAESDecryptData obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_FileStream == null) && (obj.FileStream != null)
                || (this.m_FileStream != null) && (obj.FileStream == null))
            {
                return false;
            }
            if ((this.m_FileStream != null) && (obj.FileStream != null))
            {
                // Stream does not override Equals, so unless a derived stream type does, this is a
                // reference comparison. Two distinct streams over the same bytes therefore compare
                // unequal.
                if (!obj.FileStream.Equals(this.m_FileStream))
                {
                    return false;
                }
            }
            if ((this.m_Key == null) && (obj.Key != null)
                || (this.m_Key != null) && (obj.Key == null))
            {
                return false;
            }
            if ((this.m_Key != null) && (obj.Key != null))
            {
                // Ordinal string comparison, so Key and IV must match exactly, including case.
                if (!obj.Key.Equals(this.m_Key))
                {
                    return false;
                }
            }
            if ((this.m_IV == null) && (obj.IV != null)
                || (this.m_IV != null) && (obj.IV == null))
            {
                return false;
            }
            if ((this.m_IV != null) && (obj.IV != null))
            {
                if (!obj.IV.Equals(this.m_IV))
                {
                    return false;
                }
            }
            return true;
        }


        #region DataModelsBase メンバ

        /// <summary>
        /// Hides the base method, so calls through a DataModelsBase reference get the base version.
        /// The cast throws InvalidCastException if the base returns a non-null object of another
        /// type.
        /// </summary>
        public new ReqAESDecryptData XmlDeserialize(string s)
        {
            return (ReqAESDecryptData)(base.XmlDeserialize(s));
        }

        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }

        #endregion

        private Stream m_FileStream;
        private string m_IV;
        private string m_Key;

        /// <summary>
        /// XmlSerializer skips this property. When the object goes through it, a
        /// serialize-then-deserialize round trip leaves FileStream null, so Equals against an
        /// original that had a stream returns false.
        /// </summary>
        [XmlIgnore]
        public Stream FileStream
        {
            get
            {
                return this.m_FileStream;
            }
            set
            {
                this.m_FileStream = value;
                return;
            }
        }

        public string IV
        {
            get
            {
                return this.m_IV;
            }
            set
            {
                this.m_IV = value;
                return;
            }
        }
        public string Key
        {
            get
            {
                return this.m_Key;
            }
            set
            {
                this.m_Key = value;
                return;
            }
        }
    }
}
