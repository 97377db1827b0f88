/*
 * Event data that pairs a SearchDeviceInfo with a boolean EndFlg, passed to
 * SearchDeviceEventHandler subscribers through public mutable fields.
 */
using System;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
	public class SearchDeviceEventArgs : EventArgs
	{
		public bool EndFlg;

		public SearchDeviceInfo SearchDeviceInfo;
	}

	public delegate void SearchDeviceEventHandler(object sender, SearchDeviceEventArgs e);
}
