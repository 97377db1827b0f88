using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// Not supported exception class for SDKLibrary
	/// </summary>
	public class SDKLibraryNotSupportedException : SDKLibraryException
	{
		/// <summary>
		/// SDKLibraryNotSupportedException
		/// </summary>
		public SDKLibraryNotSupportedException()
			: base("Specified method is not supported.")
		{
		}

		/// <summary>
		/// SDKLibraryNotSupportedException
		/// </summary>
		/// <param name="message">Error message</param>
		public SDKLibraryNotSupportedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// SDKLibraryNotSupportedException
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected SDKLibraryNotSupportedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// SDKLibraryNotSupportedException
		/// </summary>
		/// <param name="message">Error message</param>
		/// <param name="innerException">Inner exception</param>
		public SDKLibraryNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
