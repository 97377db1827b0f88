/*
 * An exception that carries details of a refused security operation: the granted and refused
 * permission sets as XML text, a permission type, and a permission state. Each constructor fills a
 * different subset of these, and the internal setters can replace the text fields afterward.
 * ToString appends each non-null text field to the base text. The getters for the state and both
 * sets carry a code access security demand for evidence and policy control.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary> When RealLink SDK Library tries to execute a command wihch is not allowed, then this exception is released. </summary>
	public class SDKLibrarySecurityException : SDKLibraryException
	{
		private string m_GrantedSet;

		private string m_PermissionState;

		/// <summary>
		/// Excluded from serialization. The deserializing constructor reads back only
		/// PermissionState, so this type and both sets come back null after a round trip.
		/// </summary>
		[NonSerialized]
		private Type m_PermissionType;

		private string m_RefusedSet;

		public string GrantedSet
		{
			// The demand runs every time the getter is called, including the calls made from
			// ToString in this class.
			[SecurityPermission(SecurityAction.Demand, ControlEvidence = true, ControlPolicy = true)]
			get
			{
				return this.m_GrantedSet;
			}
		}

		public string PermissionState
		{
			[SecurityPermission(SecurityAction.Demand, ControlEvidence = true, ControlPolicy = true)]
			get
			{
				return this.m_PermissionState;
			}
		}

		public Type PermissionType
		{
			get
			{
				return this.m_PermissionType;
			}
		}

		public string RefusedSet
		{
			[SecurityPermission(SecurityAction.Demand, ControlEvidence = true, ControlPolicy = true)]
			get
			{
				return this.m_RefusedSet;
			}
		}

		public SDKLibrarySecurityException()
			: base("Security error.")
		{
		}

		public SDKLibrarySecurityException(string message)
			: base(message)
		{
		}

		protected SDKLibrarySecurityException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// A missing or unreadable PermissionState entry is tolerated and leaves the state null
			// instead of failing deserialization.
			try
			{
				this.m_PermissionState = (string)info.GetValue("PermissionState", typeof(string));
			}
			catch (Exception)
			{
				this.m_PermissionState = null;
			}
		}

		internal SDKLibrarySecurityException(System.Security.PermissionSet grantedSetObj, System.Security.PermissionSet refusedSetObj)
			: base("Security error.")
		{
			if (grantedSetObj != null)
			{
				// Permission sets are stored as the text of their XML form rather than as objects,
				// so a null set leaves the field null.
				this.m_GrantedSet = grantedSetObj.ToXml().ToString();
			}
			if (refusedSetObj != null)
			{
				this.m_RefusedSet = refusedSetObj.ToXml().ToString();
			}
		}

		public SDKLibrarySecurityException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public SDKLibrarySecurityException(string message, Type type)
			: base(message)
		{
			this.m_PermissionType = type;
		}

		internal SDKLibrarySecurityException(string message, System.Security.PermissionSet grantedSetObj, System.Security.PermissionSet refusedSetObj)
			: base(message)
		{
			if (grantedSetObj != null)
			{
				this.m_GrantedSet = grantedSetObj.ToXml().ToString();
			}
			if (refusedSetObj != null)
			{
				this.m_RefusedSet = refusedSetObj.ToXml().ToString();
			}
		}

		public SDKLibrarySecurityException(string message, Type type, string state)
			: base(message)
		{
			this.m_PermissionType = type;
			this.m_PermissionState = state;
		}

		internal void SetGrantedSet(string grantedSetStr)
		{
			this.m_GrantedSet = grantedSetStr;
		}

		internal void SetPermissionState(string state)
		{
			this.m_PermissionState = state;
		}

		internal void SetRefusedSet(string refusedSetStr)
		{
			this.m_RefusedSet = refusedSetStr;
		}

		public override string ToString()
		{
			string text = base.ToString();
			// Sections are appended in a fixed order: state, then granted set, then refused set.
			// Each starts with a blank line and a heading, and each null field is skipped.
			if (PermissionState != null)
			{
				// If the base text is null, a single space is used as the starting text before
				// appending.
				if (text == null)
				{
					text = " ";
				}
				string[] parts = new string[6];
				parts[0] = text;
				parts[1] = Environment.NewLine;
				parts[2] = Environment.NewLine;
				parts[3] = "The state of the failed permission was: ";
				parts[4] = Environment.NewLine;
				parts[5] = PermissionState;
				text = string.Concat(parts);
			}
			if (GrantedSet != null)
			{
				if (text == null)
				{
					text = " ";
				}
				string[] parts = new string[6];
				parts[0] = text;
				parts[1] = Environment.NewLine;
				parts[2] = Environment.NewLine;
				parts[3] = "The granted set of the failing assembly was:";
				parts[4] = Environment.NewLine;
				parts[5] = GrantedSet;
				text = string.Concat(parts);
			}
			if (RefusedSet != null)
			{
				if (text == null)
				{
					text = " ";
				}
				string[] parts = new string[6];
				parts[0] = text;
				parts[1] = Environment.NewLine;
				parts[2] = Environment.NewLine;
				parts[3] = "The refused set of the failing assembly was:";
				parts[4] = Environment.NewLine;
				parts[5] = RefusedSet;
				text = string.Concat(parts);
			}
			return text;
		}
	}
}
