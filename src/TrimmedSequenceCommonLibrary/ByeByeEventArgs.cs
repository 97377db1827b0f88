using System;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary {
	/// <summary>
	///デバイスに異変が発生した時に発生する（ByeBye受信時に発生する）イベントのデータを格納するタイプです。
	/// </summary>
	public class ByeByeEventArgs : EventArgs {
		/// <summary>
		/// デバイスの情報です。
		/// </summary>
		public SearchDeviceInfo SearchDeviceInfo;
	}

	/// <summary>
	///ByeBye受信時に発生するイベントを処理するメソッドを表します。
	/// </summary>
	public delegate void ByeByeEventHandler(object sender, ByeByeEventArgs e);
}
#pragma warning restore 1591
