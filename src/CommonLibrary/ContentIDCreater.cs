/*
 * Builds a content identifier from the local time, to the second, plus the given address, and puts
 * the address in square brackets only when IPAddress.Parse accepts it.
 */
using System;
using System.Net;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.CommonLibrary {
	/// <summary>
	///ContentID作成クラスです。
	/// </summary>
	public sealed class ContentIDCreater {
		/// <summary>
		///指定したIPアドレスでコンテントIDを作成します
		/// </summary>
		/// <param name="address">IPアドレス</param>
		/// <returns>コンテントID</returns>
		public static string CreateContentID(string address) {
			//IPをチェック
			if (address == null || address.Length == 0) {
				throw new SDKLibraryException("The parameter of address is not available", new NullReferenceException());
			}

			//システム時刻の追加
			const string COMMON_PART = ".0002@";
			string timeHead = DateTime.Now.ToString("HHmmss") + COMMON_PART;

			//IPアドレスか否かによって
			string contentID;
			try {
				IPAddress ipAddr = IPAddress.Parse(address);
				contentID = timeHead + "[" + address + "]";
			} catch {
				contentID = timeHead + address;
			}

			return contentID;
		}
	}
}
#pragma warning restore 1591
