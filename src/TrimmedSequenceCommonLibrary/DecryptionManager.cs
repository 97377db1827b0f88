/*
 * Decrypts an AES-encrypted stream whose key and IV are supplied as hexadecimal text.
 * InitCommonLibrarySetting validates the log settings and builds m_MFPLogInfo, which every trace
 * call in GetAESDecryptStream uses afterwards. GetAESDecryptStream rejects null inputs and
 * converts the key and IV with ASCII2byte, which calls a2c once per digit. It then hands the
 * stream to Decryption and reports the outcome as a ResultStatus. Failures inside that work are
 * rethrown as SDKLibraryException.
 */
using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Reflection;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;

using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ReqAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
	/// <summary>クラス名 : DecryptionManager</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class DecryptionManager
	{
		//変数宣言

		/// <summary>SDKトレースログ情報</summary>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		private MFPLogInfo m_MFPLogInfo;

		//メソッド

		/// <summary>
		/// メソッド名: 16進数文字を数値に変換
		/// メソッド概要: 16進数の1文字を数値に変換する。
		/// 備考:
		/// </summary>
		/// <param name="c">16進数の文字</param>
		/// <returns>char。数値に変換した値。</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		private char a2c(char c)
		{
			// The start value is c - '0'; characters above '@' are remapped from 'A', and those
			// above '`' are remapped again from 'a', so 'F' gives 15 and 'b' gives 11.
			char value = (char)(c - '0');
			if (c > '@')
				value = (char)(c - 'A' + 10);
			if (c > '`')
				value = (char)(c - 'a' + 10);
			return value;
		}
 
		/// <summary>
		/// メソッド名: 16進数文字列からbyte型配列に変換
		/// メソッド概要: 16進数文字列からbyte型配列に変換する。
		/// 備考:
		/// </summary>
		/// <param name="keyword">16進数文字列</param>
		/// <returns>byte[]。変換後配列。</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		private byte[] ASCII2byte(string keyword)
		{
			ArrayList list = new ArrayList();

			if (keyword != null)
			{
				char[] keyArray = keyword.ToCharArray();

				// Characters are read in pairs, high digit first, e.g. "3F" gives 3 * 16 + 15 =
				// 63. An odd-length string drops its last character, and a null string yields an
				// empty array.
				for (int i = 0; i < keyArray.Length / 2; i++)
				{
					char c1 = a2c(keyArray[i * 2]);
					char c2 = a2c(keyArray[i * 2 + 1]);
					char byteValue = (char)(c1 * 16 + c2);
					list.Add((byte)byteValue);
				}
			}

			return (byte[])list.ToArray(typeof(System.Byte));
		}

		/// <summary>
		/// メソッド名 : GetAESDecryptStream()
		/// メソッド概要 : AES方式で暗号化されたストリームを、復号化してStreamで返すメソッド
		/// 備考 : 
		/// </summary>
		/// <param name="inputData">AESの暗号化データ</param>
		/// <param name="outputData">復号化したデータ</param>
		/// <returns>ResultStatusNS.ResultStatus 処理結果</returns>
		/// <exception cref="SDKLibraryException"/>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public ResultStatus GetAESDecryptStream(ReqAESDecryptData inputData, ref ResAESDecryptData outputData)
		{

			//SDKトレースログ
			SDKTrace.Trace("Call " + (MethodBase.GetCurrentMethod()).Name + " Method", m_MFPLogInfo);


			// These checks sit outside the try, so they surface directly as
			// SDKLibraryArgumentNullException instead of going through the conversion in the catch
			// below.
			if (inputData == null)
			{
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("inputData");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);

				throw argumentNullException;
			}

			if (inputData.FileStream == null)
			{
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("inputData.FileStream");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);

				throw argumentNullException;
			}

			if (inputData.Key == null)
			{
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("inputData.Key");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);

				throw argumentNullException;
			}

			if (inputData.IV == null)
			{
				SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("inputData.IV");
				SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);

				throw argumentNullException;
			}

			//パラメータをトレースログに記録（鍵とIVは記録しない）
			SDKTrace.Trace("inputData: Key and IV are not logged", m_MFPLogInfo);

			try
			{
				ResultStatus resultStatus = new ResultStatus();
				// The status starts as "1" and is changed to "2" only when Decryption returns no
				// stream.
				resultStatus.ResultStatusInfo = "1";
				outputData = new ResAESDecryptData();

				byte[] key = ASCII2byte(inputData.Key);
				byte[] IV = ASCII2byte(inputData.IV);
				// The converted key and IV bytes are passed here, and a new Decryption object is
				// created on every call.
				outputData.FileStream = (new Decryption()).GetAESDecryptStream(inputData.FileStream, key, IV);
			
				if ( outputData.FileStream == null )
				{
					// A null stream is reported through the result rather than thrown, with error
					// code "1" attached.
					resultStatus.ResultStatusInfo = "2";
					resultStatus.Error = new IF.ResultStatusNS.Error();
					resultStatus.Error.Code = "1";  //FilestreamがInputDataから解析できない場合は、合わないパラメータがある模様。
				}
				return resultStatus;
			}
			catch(Exception ex)
			{
				// Any exception raised during key conversion or decryption is converted through
				// the helper, logged as fatal and rethrown in its converted form.
				SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);

				//SDKトレースログ
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				throw libraryException;
			}
		}

		/// <summary>
		/// メソッド名 : InitCommonLibrarySetting()
		/// メソッド概要 : 共通部品の初期設定を行うメソッド
		/// 備考 : 
		/// </summary>
		/// <param name="commonLibrarySetting">共通部品の初期設定情報上に情報</param>
		/// <returns>Void</returns>
		/// <exception cref="SDKLibraryException"/>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
		{
			//引数チェック
			if (commonLibrarySetting == null)
			{
				// No trace is written for these argument errors, since m_MFPLogInfo has not yet
				// been built from these settings.
				throw new SDKLibraryArgumentNullException("commonLibrarySetting");
			}

			if (commonLibrarySetting.LogInfo == null)
			{
				throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo");
			}

			if (commonLibrarySetting.LogInfo.OutputFolder == null)
			{
				throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo.OutputFolder");
			}

			// OutputType must lie in the range 0 to 8 inclusive; for example, 9 is rejected before
			// any log object is created.
			if ((commonLibrarySetting.LogInfo.OutputType < 0) || (commonLibrarySetting.LogInfo.OutputType > 8))
			{
				throw new SDKLibraryArgumentOutOfRangeException("commonLibrarySetting.OutputType");
			}

			try
			{
				// ログ出力情報クラスのコンストラクタ初期化（例外発生時、ログ採取できない為）
				m_MFPLogInfo = new MFPLogInfo(this, Assembly.GetExecutingAssembly().GetName().Name,
					"DecryptionManager", commonLibrarySetting.LogInfo.OutputType,
					commonLibrarySetting.LogInfo.OutputFolder, commonLibrarySetting.LogInfo.MaxSize);

				// Tracing begins only after m_MFPLogInfo has been assigned, and the whole settings
				// object is then traced in its XML form.
				SDKTrace.Trace("Call " + (MethodBase.GetCurrentMethod()).Name + " Method", m_MFPLogInfo);

				//SDKトレースログ
				SDKTrace.Trace(commonLibrarySetting.XmlSerialize(), m_MFPLogInfo);
			}
			catch (Exception ex)
			{
				// If building MFPLogInfo itself failed, the Fatal call below uses whatever
				// m_MFPLogInfo held before, which is null on a first call.
				SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);

				//SDKトレースログ
				SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
				throw libraryException;
			}
		}
	}
}
