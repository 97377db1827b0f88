using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLogoutNS
{
    /// <summary>
    /// Response model carrying a function version and a result.
    /// </summary>
    public class AppResExtLogout : DataModelsBase
    {
        /// <summary>
        /// 
        /// Function version
        /// </summary>
        private TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

        private TrimmedMessageLibrary.IF.Common.ResultNS.Result m_Result;				//[Require]		DoSomething:Y

        /// <summary>
        /// clone
        /// </summary>
        /// <returns>Instance to be copied</returns>
        public AppResExtLogout Clone()
        {
            // Each non-null member is cloned; a null member stays null on the copy.
            AppResExtLogout objData = new AppResExtLogout();

			// Copy the class type array
			if (this.m_FunctionVersion != null)
			{
				objData.FunctionVersion = this.m_FunctionVersion.Clone();
			}
			if (this.m_Result != null)
			{
				objData.Result = this.m_Result.Clone();
			}

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">Object to be compared with the current object</param>
        /// <returns>
        /// Returns true when equal.
        /// Returns false when not.
        /// </returns>
        public bool Equals( AppResExtLogout obj )
        {
            // This overloads object.Equals rather than overriding it, so calls typed as object
            // never reach this method.
            if ( obj == null )
            {
                return false;
            }

			// Check the value of the class
			if (m_FunctionVersion == null && obj.FunctionVersion != null ||
				m_FunctionVersion != null && obj.FunctionVersion == null)
			{
				return false;
			}

			// Both null counts as equal; a value on only one side was rejected just above.
			if (m_FunctionVersion != null && obj.FunctionVersion != null)
			{
				if (!obj.FunctionVersion.Equals(m_FunctionVersion))
				{
					return false;
				}
			}

			// Check the value of the class
			if (m_Result == null && obj.Result != null ||
				m_Result != null && obj.Result == null)
			{
				return false;
			}

			if (m_Result != null && obj.Result != null)
			{
				if (!obj.Result.Equals(m_Result))
				{
					return false;
				}
			}

            return true;
        }

		/// <summary>
		/// The new keyword hides the base method, so a call through a DataModelsBase reference runs
		/// the base version. The cast throws when the base returns another type and passes null
		/// through.
		/// </summary>
		public new AppResExtLogout XmlDeserialize( string s )
		{
			return (AppResExtLogout)base.XmlDeserialize( s );
		}

		public new string XmlSerialize()
		{
			return base.XmlSerialize();
		}
		
		/// <summary>
        /// 
        /// Function version
        /// </summary>
        public  TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion FunctionVersion
        {
			get { return m_FunctionVersion; }
			set { m_FunctionVersion = value; }
        }

        public TrimmedMessageLibrary.IF.Common.ResultNS.Result Result
        {
			get { return m_Result; }
			set { m_Result = value; }
        }
    }
}
