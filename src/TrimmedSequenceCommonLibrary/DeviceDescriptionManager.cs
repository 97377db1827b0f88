/*
 * Wraps the retrieval of a device's DeviceDescription with argument checks, trace logging and
 * exception conversion. InitCommonLibrarySetting checks the logging settings and builds the
 * MFPLogInfo that every trace and fatal call passes along; until it runs, that field is null. Both
 * GetDeviceDescription overloads trace the setting, call the inner DeviceDescription and trace the
 * ResultStatus it returns. When ResultStatusInfo is "1", they trace the returned data as well. An
 * exception inside the call is turned into an SDKLibraryException, traced as fatal and rethrown,
 * while a null setting is thrown before any such conversion.
 */
using System;

using System.Xml;

using System.Reflection;
using System.Diagnostics;

using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary;

using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
	public class DeviceDescriptionManager
	{
		#region メンバー変数宣言
		
		/// <summary>
		/// DeviceDescriptionオブジェクト
		/// </summary>
		private DeviceDescription m_DeviceDescription;

		/// <summary>
		/// カレントMFPNode情報（ログ出力用）
		/// </summary>
		private MFPLogInfo m_MFPLogInfo;
		#endregion


		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DeviceDescriptionManager()
		{
			try
			{
				// DeviceDescriptionクラスのインスタンスを生成
				m_DeviceDescription = new DeviceDescription();
			}
			catch (Exception e)
			{
				// m_MFPLogInfo is still null here, because InitCommonLibrarySetting cannot have
				// run yet.
				DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryException libraryException = DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryExceptionHelper.GetSDKLibraryException(e);
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				// Callers receive the SDKLibraryException built by the helper, not the exception
				// caught here.
				throw libraryException;
			}
		}
		#endregion
		
		#region GetDeviceDescription

		/// <summary>
		/// 指定されたMFPのDeviceDescriptionを取得する
		/// </summary>
		/// <param name="deviceDescriptionSetting">
		/// DeviceDescription取得設定
		/// </param>
		/// <param name="deviceDescription">
		/// DeviceDescriptionManagerから返却されるDeviceDescription情報が格納されたDeviceDescriptionオブジェクト
		/// </param>
		/// <returns>
		/// ResultStatusオブジェクト
		/// </returns>
		public ResultStatus GetDeviceDescription(DeviceDescriptionSetting deviceDescriptionSetting, ref IF.DeviceDescriptionNS.DeviceDescription deviceDescription)
		{
			// ログ
			SDKTrace.Trace("Call " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
			
			// 引数チェック
			if (deviceDescriptionSetting == null)
			{
				// Thrown outside the try block, so it reaches the caller as is instead of being
				// converted.
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("deviceDescriptionSetting");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);
				throw argumentNullException;
			}

			// ログ
            SDKTrace.Trace(deviceDescriptionSetting.XmlSerialize(), m_MFPLogInfo);

			// Native層向けのIFを呼び出す
			try
			{
				// DeviceDescriptionクラスのメソッドを実行（Native層向けのIFを呼び出す）
				ResultStatus resultStatus = m_DeviceDescription.GetDeviceDescription(deviceDescriptionSetting, ref deviceDescription);

				// ログ
                SDKTrace.Trace(resultStatus.XmlSerialize(), m_MFPLogInfo);
                // A null ResultStatusInfo would throw here and be converted by the catch below;
                // only the "1" case also logs the returned description.
                if (resultStatus.ResultStatusInfo.Equals("1"))
                {
                    // deviceDescription is the ref argument as filled in by the inner call.
                    SDKTrace.Trace(deviceDescription.XmlSerialize(), m_MFPLogInfo);
                }

				return resultStatus;
			}
			catch (Exception e)
			{
				// Also catches failures from the trace calls inside the try, not just from the
				// inner retrieval.
				DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryException libraryException = DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryExceptionHelper.GetSDKLibraryException(e);
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				throw libraryException;
			}
		}

		/// <summary>
		/// 指定されたMFPのDeviceDescriptionを取得する
		/// </summary>
		/// <param name="deviceDescriptionSetting">
		/// DeviceDescription取得設定
		/// </param>
		/// <param name="xmlDocument">
		/// XmlDocument
		/// </param>
		/// <returns>
		/// ResultStatusオブジェクト
		/// </returns>
		public ResultStatus GetDeviceDescription(DeviceDescriptionSetting deviceDescriptionSetting, ref XmlDocument xmlDocument)
		{
			// ログ
			SDKTrace.Trace("Call " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
			
			// 引数チェック
			if (deviceDescriptionSetting == null)
			{
				// Same null check as the other overload, also thrown before the try so it is not
				// converted.
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("deviceDescriptionSetting");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);
				throw argumentNullException;
			}

			// ログ
            SDKTrace.Trace(deviceDescriptionSetting.XmlSerialize(), m_MFPLogInfo);

			// Native層向けのIFを呼び出す
			try
			{
				// DeviceDescriptionクラスのメソッドを実行（Native層向けのIFを呼び出す）
				ResultStatus resultStatus = m_DeviceDescription.GetDeviceDescription(deviceDescriptionSetting, ref xmlDocument);

				// ログ
                SDKTrace.Trace(resultStatus.XmlSerialize(), m_MFPLogInfo);
                if (resultStatus.ResultStatusInfo.Equals("1"))
                {
                    // The whole returned document is traced as one string through OuterXml.
                    SDKTrace.Trace(xmlDocument.OuterXml, m_MFPLogInfo);
                }

				return resultStatus;
			}
			catch (Exception e)
			{
				DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryException libraryException = DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryExceptionHelper.GetSDKLibraryException(e);
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				throw libraryException;
			}
		}
		#endregion


		#region InitCommonLibrarySetting
		
		/// <summary>
		/// CommonLibraryの設定を初期化する
		/// </summary>
		/// <param name="commonLibrarySetting">
		/// CommonLibrarySettingオブジェクト
		/// </param>
		public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
		{
			// 引数チェック
			if (commonLibrarySetting == null)
			{
				// These checks run before m_MFPLogInfo is built, so they throw without tracing
				// anything.
				throw new SDKLibraryArgumentNullException("commonLibrarySetting");
			}

			// CommonLibrarySetting.LogInfoのチェック
			if (commonLibrarySetting.LogInfo == null)
			{
				throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo");
			}

			// CommonLibrarySetting.LogInfo.OutputFolderのチェック
			if (commonLibrarySetting.LogInfo.OutputFolder == null)
			{
				throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo.OutputFolder");
			}

			// CommonLibrarySetting.LogInfo.OutputTypeのチェック(0-8)
			if (commonLibrarySetting.LogInfo.OutputType < 0 || commonLibrarySetting.LogInfo.OutputType > 8)
			{
				// Valid output types are 0 to 8 inclusive; for example, 9 or -1 throws. MaxSize is
				// passed on without a check.
				throw new SDKLibraryArgumentOutOfRangeException("commonLibrarySetting.OutputType");
			}

			// ログに同メソッドの情報を格納
			try
			{
				// MFPLogInfoオブジェクトを生成
				m_MFPLogInfo = new MFPLogInfo(this, Assembly.GetExecutingAssembly().GetName().Name, "DeviceDescriptionManager", commonLibrarySetting.LogInfo.OutputType, commonLibrarySetting.LogInfo.OutputFolder, commonLibrarySetting.LogInfo.MaxSize);

				// ログ
				SDKTrace.Trace("Call " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
                // Tracing starts only after m_MFPLogInfo is built, so this call's own entry is
                // logged with the new settings; calling again replaces them.
                SDKTrace.Trace(commonLibrarySetting.XmlSerialize(), m_MFPLogInfo);
			}
			catch (Exception e)
			{
				DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryException libraryException = DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryExceptionHelper.GetSDKLibraryException(e);
				// If the MFPLogInfo constructor threw, the field still holds its earlier value,
				// which is null on a first call.
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				throw libraryException;
			}

		}
		#endregion
	}

	//--------------------------------------------------------------------------
	//
	// 広告通知から、情報を取得するためのクラス
	//
	//--------------------------------------------------------------------------
	public class AdvertiseEventArgs : EventArgs
	{
		#region メンバー変数宣言

		// デバイスサービスの場所
		public string DeviceDescriptionURI;
		
		// SearchDeviceInfoオブジェクト
		public DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS.SearchDeviceInfo SearchDeviceInfo;		

		#endregion
	}

	// アドバタイズ受信イベントを処理するメソッド
	public delegate void AdvertiseEventHandler(object sender, AdvertiseEventArgs e);
}
