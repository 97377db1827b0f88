/*
 * Groups three nested lists, one function information list and two optional lists, and provides a
 * deep copy and a member-by-member comparison of them. Clone and Equals both rely on each list's
 * own Clone and Equals. Both treat a null list as a valid state that is carried over, or matched
 * only against null.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class External
    {
        private AuthenticationDeviceList m_AuthenticationDeviceList;	//[Option]		DoSomething:Y

        private ExtFunctionList m_ExtFunctionList;						//[Option]		DoSomething:Y

        private FunctionInfoList m_FunctionInfoList;					//[Require]		DoSomething:Y

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>cloned instance</returns>
        public External Clone()
        {
            // Members of the new instance start null, so a list missing in the source is simply
            // left unset in the copy.
            External objData = new External();

			// Clone the array
			if (this.m_FunctionInfoList != null)
			
			{
				// A list is copied through its own Clone instead of assigned, so the copy does not
				// hold the same list reference as the source.
				objData.FunctionInfoList = this.m_FunctionInfoList.Clone();
			}
			if (this.m_AuthenticationDeviceList != null)
			
			{
				objData.AuthenticationDeviceList = this.m_AuthenticationDeviceList.Clone();
			}
			if (this.m_ExtFunctionList != null)
			
			{
				objData.ExtFunctionList = this.m_ExtFunctionList.Clone();
			}

            return objData;
        }

        /// <summary>
        /// Check if the specified object is equal to the currently object.
        /// </summary>
        /// <param name="obj">object to be compared with the current object.</param>
        /// <returns>
        /// Return true if equal.
        /// Returns false if not
        /// </returns>
        public bool Equals( External obj )
        {
            if ( obj == null )
            {
                return false;
            }

			// Check the class
			if (m_FunctionInfoList == null && obj.FunctionInfoList != null ||
				m_FunctionInfoList != null && obj.FunctionInfoList == null)
			{
				// Returns false when exactly one side lacks the function information list; when
				// both lack it, this check passes.
				return false;
			}
			if (m_FunctionInfoList != null && obj.FunctionInfoList != null)
			{
				// The argument's list is the receiver of Equals, so the result depends on how each
				// list type defines its own equality.
				if ( !obj.FunctionInfoList.Equals( m_FunctionInfoList ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_AuthenticationDeviceList == null && obj.AuthenticationDeviceList != null ||
				m_AuthenticationDeviceList != null && obj.AuthenticationDeviceList == null)
			{
				return false;
			}
			if (m_AuthenticationDeviceList != null && obj.AuthenticationDeviceList != null)
			{
				if ( !obj.AuthenticationDeviceList.Equals( m_AuthenticationDeviceList ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_ExtFunctionList == null && obj.ExtFunctionList != null ||
				m_ExtFunctionList != null && obj.ExtFunctionList == null)
			{
				return false;
			}
			if (m_ExtFunctionList != null && obj.ExtFunctionList != null)
			{
				if ( !obj.ExtFunctionList.Equals( m_ExtFunctionList ) )
				{
					return false;
				}
			}

            // Reached only when all three lists are either null on both sides or equal by their
            // own Equals.
            return true;
        }

        public AuthenticationDeviceList AuthenticationDeviceList
        {
			get { return m_AuthenticationDeviceList; }
			set { m_AuthenticationDeviceList = value; }
        }

        public ExtFunctionList ExtFunctionList
        {
			get { return m_ExtFunctionList; }
			set { m_ExtFunctionList = value; }
        }

        public FunctionInfoList FunctionInfoList
        {
			get { return m_FunctionInfoList; }
			set { m_FunctionInfoList = value; }
        }
    }
}
