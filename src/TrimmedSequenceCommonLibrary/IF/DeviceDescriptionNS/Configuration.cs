/*
 * Holds one configuration record made of a time stamp string and four optional nested parts, and
 * gives a deep copy and a member-by-member comparison over them. Clone and Equals walk the same
 * five members, so a member added here needs a step in both, as well as a property, to be copied
 * and compared. Each nested part is handled only through its own Clone and Equals. A null member
 * is kept as null by Clone and matched only against null by Equals.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class Configuration
    {
        private DeviceConfiguration m_DeviceConfiguration;				//[Option]		DoSomething:Y

        private OpenApiConfiguration m_OpenApiConfiguration;			//[Option]		DoSomething:Y

        private SupportVersionList m_SupportVersionList;				//[Option]		DoSomething:Y

        private string m_TimeStamp;										//[Require]		DoSomething:Y

        private Version m_Version;										//[Option]		DoSomething:Y

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>The clone of the instance</returns>
        public Configuration Clone()
        {
            // The new instance starts with every member null, so any member that is null in the
            // source stays null in the copy without an explicit step.
            Configuration objData = new Configuration();

			// Clone: Simple Type
            objData.TimeStamp = this.m_TimeStamp;

			// Clone: Class Type
			if (this.m_Version != null)
			
			{
				// Each nested part is copied through its own Clone rather than assigned, so the
				// copy does not hold the same nested reference as the source.
				objData.Version = this.m_Version.Clone();
			}
			if (this.m_SupportVersionList != null)
			
			{
				objData.SupportVersionList = this.m_SupportVersionList.Clone();
			}
			if (this.m_OpenApiConfiguration != null)
			
			{
				objData.OpenApiConfiguration = this.m_OpenApiConfiguration.Clone();
			}
			if (this.m_DeviceConfiguration != null)
			
			{
				objData.DeviceConfiguration = this.m_DeviceConfiguration.Clone();
			}

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">The object to be compared with the current object</param>
        /// <returns>
        /// Returns true when equal
        /// returns false when not
        /// </returns>
        public bool Equals( Configuration obj )
        {
            // A null argument gives false. This overload takes a Configuration, so a call made
            // through an object-typed reference goes to Object.Equals instead.
            if ( obj == null )
            {
                return false;
            }

			// Check the value
			if (m_TimeStamp == null && obj.TimeStamp != null ||
				m_TimeStamp != null && obj.TimeStamp == null)
			{
				return false;
			}
			// Strings are compared by value with string Equals, so two distinct string objects
			// holding the same time stamp text count as equal.
			if (m_TimeStamp != null && obj.TimeStamp != null)
			{
				if (!obj.TimeStamp.Equals( m_TimeStamp ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_Version == null && obj.Version != null ||
				m_Version != null && obj.Version == null)
			{
				return false;
			}
			if (m_Version != null && obj.Version != null)
			{
				if ( !obj.Version.Equals( m_Version ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_SupportVersionList == null && obj.SupportVersionList != null ||
				m_SupportVersionList != null && obj.SupportVersionList == null)
			{
				return false;
			}
			if (m_SupportVersionList != null && obj.SupportVersionList != null)
			{
				if ( !obj.SupportVersionList.Equals( m_SupportVersionList ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_OpenApiConfiguration == null && obj.OpenApiConfiguration != null ||
				m_OpenApiConfiguration != null && obj.OpenApiConfiguration == null)
			{
				return false;
			}
			if (m_OpenApiConfiguration != null && obj.OpenApiConfiguration != null)
			{
				if ( !obj.OpenApiConfiguration.Equals( m_OpenApiConfiguration ) )
				{
					return false;
				}
			}

			// Check the class
			if (m_DeviceConfiguration == null && obj.DeviceConfiguration != null ||
				m_DeviceConfiguration != null && obj.DeviceConfiguration == null)
			{
				return false;
			}
			if (m_DeviceConfiguration != null && obj.DeviceConfiguration != null)
			{
				if ( !obj.DeviceConfiguration.Equals( m_DeviceConfiguration ) )
				{
					return false;
				}
			}

            // Reached only when each of the five members is either null on both sides or equal by
            // its own Equals, so two instances with every member null compare equal.
            return true;
        }

        public DeviceConfiguration DeviceConfiguration
        {
			get { return m_DeviceConfiguration; }
			set { m_DeviceConfiguration = value; }
        }

        public OpenApiConfiguration OpenApiConfiguration
        {
			get { return m_OpenApiConfiguration; }
			set { m_OpenApiConfiguration = value; }
        }

        public SupportVersionList SupportVersionList
        {
			get { return m_SupportVersionList; }
			set { m_SupportVersionList = value; }
        }

        public string TimeStamp
        {
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
        }

        public Version Version
        {
			get { return m_Version; }
			set { m_Version = value; }
        }
    }
}
