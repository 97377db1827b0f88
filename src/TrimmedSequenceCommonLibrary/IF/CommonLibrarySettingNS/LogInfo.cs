using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS
{
    /// <summary>
    /// Log output information
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// Maximum size of the folder when output to the folder
        /// </summary>
        private int m_MaxSize = 10;

        /// <summary>
        /// Output Folder Specification
        /// </summary>
        private string m_OutputFolder;							//[Omit]		DoSomething:Y

        /// <summary>
        /// Log output type
        /// </summary>
        private int m_OutputType;								//[InitValue]	DoSomething:Y

        /// <summary>
        /// clone
        /// </summary>
        /// <returns>copied log output information</returns>
        public LogInfo Clone()
        {
            // Copies all three fields. OutputFolder is an immutable string, so sharing its
            // reference still leaves the copy independent of this instance.
            LogInfo objData = new LogInfo();

			// Copy the simple type array
            objData.OutputType = this.m_OutputType;
			objData.OutputFolder = this.m_OutputFolder;
			objData.MaxSize = this.m_MaxSize;

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">object to be compared with the current object</param>
        /// <returns>
        /// Return true if equal
        /// Returns false if not
        /// </returns>
        public bool Equals( LogInfo obj )
        {
            // This is an overload, not an override of Object.Equals. It is chosen only when the
            // argument's static type is LogInfo, and GetHashCode is not affected.
            if ( obj == null )
            {
                return false;
            }

			// Check the simple type value
			if (!obj.OutputType.Equals(m_OutputType))
			{
				return false;
			}

			// Check the simple type value
			if (m_OutputFolder == null && obj.OutputFolder != null ||
				m_OutputFolder != null && obj.OutputFolder == null)
			{
				return false;
			}

			// Two null folders count as equal; one null and one set count as different. Folder
			// text compares ordinally and case-sensitively, so "Logs" and "logs" are unequal.
			if (m_OutputFolder != null && obj.OutputFolder != null)
			{
				if (!obj.OutputFolder.Equals( m_OutputFolder ) )
				{
					return false;
				}
			}

			if (!obj.MaxSize.Equals(m_MaxSize))
			{
				return false;
			}

            return true;
        }

        /// <summary>
        /// Setting value of Maximum size of the folder when output to the folder. Unit is MB
        /// </summary>
        public int MaxSize
        {
			// Unit is MB. The value is 10 until set, and any int, including zero or negative, is
			// stored as given.
			get { return m_MaxSize; }
			set { m_MaxSize = value; }
        }

        /// <summary>
        /// Setting value of output folder specification text.
        /// </summary>
        public string OutputFolder
        {
			get { return m_OutputFolder; }
			set { m_OutputFolder = value; }
        }

        /// <summary>
        /// Setting value of the log output type index.
        /// </summary>
        public int OutputType
        {
			get { return m_OutputType; }
			set { m_OutputType = value; }
        }
    }
}
