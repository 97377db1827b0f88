using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// We try to proceed to process in disposed objects, and it occurs when the exception process that this happens is generated.
	/// </summary>
	public class SDKLibraryObjectDisposedException : SDKLibraryInvalidOperationException
	{
		private string m_ObjectName;

		/// <summary>Gets the message text. When an object name is set, it is appended to the message.</summary>
		/// <returns>The message text, followed by the object name when one is set.</returns>
		public override string Message
		{
			get
			{
				string objectName = this.m_ObjectName;
				// A null or empty name adds nothing. With the objectName constructor the name
				// appears twice. For example, "conn" gives "Cannot access a disposed object named
				// conn." and then "Object name: conn." on the next line.
				if (objectName != null && objectName.Length != 0)
				{
					string[] parts = new string[5];
					parts[0] = base.Message;
					parts[1] = Environment.NewLine;
					parts[2] = "Object name: ";
					parts[3] = objectName;
					parts[4] = ".";
					return string.Concat(parts);
				}
				return base.Message;
			}
		}

		public string ObjectName
		{
			get
			{
				// Never returns null; a missing name reads as an empty string.
				if (this.m_ObjectName == null)
				{
					return string.Empty;
				}
				return this.m_ObjectName;
			}
		}

		public SDKLibraryObjectDisposedException(string objectName)
			: base("Cannot access a disposed object named " + objectName + ".")
		{
			this.m_ObjectName = objectName;
		}

		protected SDKLibraryObjectDisposedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetString throws SerializationException if there is no "ObjectName" entry.
			this.m_ObjectName = info.GetString("ObjectName");
		}

		public SDKLibraryObjectDisposedException(string objectName, string message)
			: base(message)
		{
			this.m_ObjectName = objectName;
		}
	}
}
