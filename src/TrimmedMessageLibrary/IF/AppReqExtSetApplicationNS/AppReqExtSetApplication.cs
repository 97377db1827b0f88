/*
 * A request data model that holds an application registration, a function version, operator info,
 * a registration type, and a solution key. Clone copies each nested object through its own Clone
 * method and shares the string. Equals compares field by field, with null matching only null. XML
 * conversion is delegated to DataModelsBase, and the deserialized result is cast back to this
 * type.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.RegistrationTypeNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS
{
    /// <summary>
    /// AppReqExtSetApplicationクラス
    /// </summary>
    public class AppReqExtSetApplication : DataModelsBase
    {
        // メンバフィールド
        private ApplicationRegistration m_ApplicationRegistration;
        private FunctionVersion m_FunctionVersion;
        private OperatorInfo m_OperatorInfo;
        private RegistrationType m_RegistrationType;
        /// <summary>
        /// Strings are immutable, so Clone can share this reference while it clones the nested
        /// objects.
        /// </summary>
        private string m_SolutionKey;

        /// <summary>
        /// ディープコピーを行います
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public AppReqExtSetApplication Clone()
        {
            // Nested parts are copied through their own Clone methods, so later edits to the
            // copy's parts do not reach this instance. Null parts stay null.
            AppReqExtSetApplication cloneClass = new AppReqExtSetApplication();
            if (m_FunctionVersion != null)
            {
                cloneClass.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_OperatorInfo != null)
            {
                cloneClass.OperatorInfo = m_OperatorInfo.Clone();
            }
            if (m_RegistrationType != null)
            {
                cloneClass.RegistrationType = m_RegistrationType.Clone();
            }
            if (m_ApplicationRegistration != null)
            {
                cloneClass.ApplicationRegistration = m_ApplicationRegistration.Clone();
            }
            cloneClass.SolutionKey = m_SolutionKey;
            return cloneClass;
        }

        /// <summary>
        /// 指定した Object と値が等しいかどうかを返します。
        /// </summary>
        /// <param name="obj"><see cref="DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication"/> と比較する<see cref="DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication"/>。</param>
        /// <returns><see cref="DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication"/> と等しい場合は、true。それ以外の場合は、false。</returns>
        public bool Equals(AppReqExtSetApplication obj)
        {

            // A null argument gives false instead of an exception.
            if (obj == null)
            {
                return false;
            }

            // Each field follows the same pattern: one side null and the other set is unequal,
            // both null is equal, and both set defers to the field type's Equals. The checks run
            // in the order function version, operator info, registration type, application
            // registration, solution key, and the first mismatch returns false.
            if (m_FunctionVersion == null && obj.FunctionVersion != null || m_FunctionVersion != null && obj.FunctionVersion == null)
            {
                return false;
            }
            // The other object's value is the receiver and this instance's value is the argument.
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }
            if (m_OperatorInfo == null && obj.OperatorInfo != null || m_OperatorInfo != null && obj.OperatorInfo == null)
            {
                return false;
            }
            if (m_OperatorInfo != null && obj.OperatorInfo != null && !obj.OperatorInfo.Equals(m_OperatorInfo))
            {
                return false;
            }
            if (m_RegistrationType == null && obj.RegistrationType != null || m_RegistrationType != null && obj.RegistrationType == null)
            {
                return false;
            }
            if (m_RegistrationType != null && obj.RegistrationType != null && !obj.RegistrationType.Equals(m_RegistrationType))
            {
                return false;
            }
            if (m_ApplicationRegistration == null && obj.ApplicationRegistration != null || m_ApplicationRegistration != null && obj.ApplicationRegistration == null)
            {
                return false;
            }
            if (m_ApplicationRegistration != null && obj.ApplicationRegistration != null && !obj.ApplicationRegistration.Equals(m_ApplicationRegistration))
            {
                return false;
            }
            if (m_SolutionKey == null && obj.SolutionKey != null || m_SolutionKey != null && obj.SolutionKey == null)
            {
                return false;
            }
            // The solution key uses string Equals, which is ordinal and case-sensitive.
            if (m_SolutionKey != null && obj.SolutionKey != null && !obj.SolutionKey.Equals(m_SolutionKey))
            {
                return false;
            }            
            // Reached only when all five fields match. This overload does not override
            // object.Equals, so code that compares through object uses reference equality instead.
            return true;
        }                        
        
        /// <summary>
        /// xmlからのデシリアライズ
        /// </summary>
        /// <param name="s">xml文字列</param>
        /// <returns>xmlから作成された<see cref="DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication"/></returns>
        public new AppReqExtSetApplication XmlDeserialize(string s)
        {
            // The base result is cast to this type, so the cast throws InvalidCastException if the
            // base returns an object of another type.
            return (AppReqExtSetApplication)base.XmlDeserialize(s);
        }

        /// <summary>
        /// xmlへのシリアライズ
        /// </summary>
        /// <returns>xml文字列</returns>
        public new string XmlSerialize()
        {
            // Returns the base text unchanged. Because new hides rather than overrides, a call
            // through a DataModelsBase reference goes straight to the base method.
            return base.XmlSerialize();
        }        

        /// <summary>
        /// ApplicationRegistrationへのアクセッサ
        /// </summary>
        public ApplicationRegistration ApplicationRegistration
        {
            get
            {
                return m_ApplicationRegistration;
            }
            set
            {
                // Stores the reference as given; unlike Clone, no copy is made, so the caller and
                // this object share the same instance.
                m_ApplicationRegistration = value;
            }
        }        

        /// <summary>
        /// FunctionVersionへのアクセッサ
        /// </summary>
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

        /// <summary>
        /// OperatorInfoへのアクセッサ
        /// </summary>
        public OperatorInfo OperatorInfo
        {
            get
            {
                return m_OperatorInfo;
            }
            set
            {
                m_OperatorInfo = value;
            }
        }

        /// <summary>
        /// RegistrationTypeへのアクセッサ
        /// </summary>
        public RegistrationType RegistrationType
        {
            get
            {
                return m_RegistrationType;
            }
            set
            {
                m_RegistrationType = value;
            }
        }

        /// <summary>
        /// SolutionKeyへのアクセッサ
        /// </summary>
        public string SolutionKey
        {
            get
            {
                return m_SolutionKey;
            }
            set
            {
                m_SolutionKey = value;
            }
        }
    }
}
