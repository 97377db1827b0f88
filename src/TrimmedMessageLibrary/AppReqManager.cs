/*
 * Sends application-management requests to a device over SOAP and turns each reply into a status
 * object. Every operation method serializes its input to XML, with one of them rewriting tag names
 * first, and sends it through the shared AppRequest under the input's runtime type name. It then
 * checks the reply for a SOAP Fault and, if there is none, deserializes the reply into the
 * caller's output object and checks its result code. The write-only properties configure that
 * shared AppRequest and the function version passed with every request, so they must be set before
 * a request for their values to apply to it. A failure is reported as TotalStatus "2" with one
 * error entry, whose StatusID separates a SOAP fault ("2") from a failed result reported by the
 * device ("1").
 */
using System;
using System.IO;


namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary
{
    #region package DRADEVIO.OpenAPISDK.MessageLibraryManager.AppReq

    /// <summary>
    /// アプリケーション要求(AppReq)をデバイスへ送信し、結果を管理します。
    /// </summary>
    internal class AppReqManager
    {
        /// <summary>
        /// SOAP 1.1 envelope namespace. CheckFault counts a Fault element only when it is in this
        /// namespace, so a Fault element in another namespace or in none is treated as a normal
        /// reply.
        /// </summary>
        private const string SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";
        
        #region private member
        /// <summary>
        /// A single AppRequest shared by every operation on this instance. The property setters
        /// change it in place, so a setting applies to all calls made after it.
        /// </summary>
        private DRADEVIO.OpenAPISDK.BaseLayer.AppRequest.AppRequest m_AppRequest;
        /// <summary>
        /// Passed unchanged into every Request call. It stays null until DeviceCommunicationSetting
        /// is assigned with both SendSetting and FunctionVersionSetting.FunctionVersion present. A
        /// later assignment without them keeps the previous value.
        /// </summary>
        private DRADEVIO.OpenAPISDK.BaseLayer.DataModels.FunctionVersion m_FunctionVersion;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        public AppReqManager( string address )
        {
            // Only the address comes from the caller. The DeviceCommunicationSetting and
            // CommonLibrarySetting setters later write the port, timeout, SSL flag, OpenAPI
            // credentials, version, proxy and logger onto this object, replacing the values fixed
            // here.
            m_AppRequest = new DRADEVIO.OpenAPISDK.BaseLayer.AppRequest.AppRequest( address, 0, false, null , null, null );
        }

        /// <summary>
        /// AppReqExtConfirmメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtConfirm</param>
        /// <param name="outputData">出力データAppResExtConfirm</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtConfirm( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS.AppReqExtConfirm inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS.AppResExtConfirm outputData )
        {
            // Built fresh for each call, so no status from an earlier operation carries into this
            // one. On success only TotalStatus is assigned.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            // An empty Fault that serves as the receiver for XmlDeserialize inside CheckFault. It
            // is replaced by the parsed fault only when the reply contains a SOAP Fault element.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                // A SOAP fault ends the call here. The reply is never deserialized, so the
                // caller's outputData keeps whatever it held before and only statusInfo describes
                // the failure.
                statusInfo.TotalStatus = "2";

                // Each failure path builds a new list with exactly one entry describing this call.
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                // GetType().Name is the runtime class name, the same string sent as the operation
                // name to Request, so a subclass of the input type would both send and report its
                // own name.
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                // StatusID "2" marks a SOAP fault. The result branch below uses "1" when the
                // device answered normally but reported a failed result.
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                // Success requires ResultInfo to equal exactly "1" under ordinal string
                // comparison, so "01", " 1" or any other value goes to the failure branch. A null
                // Result or ResultInfo throws NullReferenceException before either branch runs.
                statusInfo.TotalStatus = "1";
            }
            else
            {

                // Example: a reply whose ResultInfo is "0" yields TotalStatus "2" and one entry
                // with StatusID "1" that carries the device's Result. outputData still holds the
                // whole deserialized reply.
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            // Both the success path and the result-error path reach this return; only the fault
            // path leaves earlier.
            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtDeleteApplicationメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtDeleteApplication</param>
        /// <param name="outputData">出力データAppResExtDeleteApplication</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtDeleteApplication( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.AppReqExtDeleteApplication inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtDeleteApplicationNS.AppResExtDeleteApplication outputData )
        {
            // Same send, fault check, deserialize and result check sequence as AppReqExtConfirm;
            // only the message types differ. The status rules are written out separately in each
            // operation method, so a change to them has to be repeated in all of them.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                // The fault entry carries the parsed Fault and leaves Result unassigned, because
                // the reply was never deserialized.
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                // Reaching this point means outputData has been replaced by the deserialized
                // reply. The object the caller passes in must be non-null, because XmlDeserialize
                // is called on it as an instance method and its return value replaces the caller's
                // reference.
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                // The result-error entry carries Result and leaves Fault unassigned, the reverse
                // of the fault entry above.
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtGetApplicationListメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtGetApplicationList</param>
        /// <param name="outputData">出力データAppResExtGetApplicationList</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtGetApplicationList( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS.AppResExtGetApplicationList outputData )
        {
            // The only shared inputs are m_AppRequest and m_FunctionVersion, and they are read at
            // the moment Request is called. A setter that runs between two calls therefore affects
            // the second call but not the first.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                // ResultInfo "1" is the only success marker, and no error list is attached on this
                // path.
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtLoginメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtLogin</param>
        /// <param name="outputData">出力データAppResExtLogin</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtLogin( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS.AppReqExtLogin inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS.AppResExtLogin outputData )
        {
            // The login reply passes through the same fault and result checks. Nothing from it is
            // kept on this instance; whatever the device returns stays in outputData for the
            // caller.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtLogoutメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtLogout</param>
        /// <param name="outputData">出力データAppResExtLogout</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtLogout( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS.AppReqExtLogout inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLogoutNS.AppResExtLogout outputData )
        {
            // A malformed or empty reply throws from the XML parsing in CheckFault before any
            // status is built. The caller then receives that exception and no StatusInfo.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtSetApplicationメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtSetApplication</param>
        /// <param name="outputData">出力データAppResExtSetApplication</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtSetApplication( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationNS.AppResExtSetApplication outputData )
        {
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                // TotalStatus is "2" for either kind of failure; only StatusID inside the single
                // entry tells a fault from a failed device result.
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtSetApplicationDetailsメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtSetApplicationDetails</param>
        /// <param name="outputData">出力データAppResExtSetApplicationDetails</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtSetApplicationDetails( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.AppReqExtSetApplicationDetails inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationDetailsNS.AppResExtSetApplicationDetails outputData )
        {
            // Unlike the other operations, this one rewrites the serialized request before sending
            // it. Only the request is rewritten; the reply is deserialized with the type's own tag
            // names.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            // OPENAPI7・8間のタグ名差異対応のため固定文字列置き換えを行う(ScreenAuthentication→Authentication、AuthenticationControlList→ControlList、WebDavSslSetting→SslSetting)
            string inputStr = inputData.XmlSerialize();
			// These patterns include the neighbouring > and <, so they match only a tag that sits
			// directly between other tags. For example
			// <X><ScreenAuthentication><Y/></ScreenAuthentication></X> becomes
			// <X><Authentication><Y/></Authentication></X>. A tag with attributes, a namespace
			// prefix or whitespace beside it is left unchanged.
			inputStr = inputStr.Replace("></ScreenAuthentication><", "></Authentication><").Replace("><ScreenAuthentication><", "><Authentication><").Replace("><ScreenAuthentication/><", "><Authentication/><");
            // The names here do not overlap with the ScreenAuthentication patterns, so the order
            // of the two rewrites does not change the result. AuthenticationControlList becomes
            // ControlList, the same name that ScreenPartsControlList is mapped to on the next
            // rewrite.
            inputStr = inputStr.Replace("></AuthenticationControlList><", "></ControlList><").Replace("><AuthenticationControlList><", "><ControlList><").Replace("><AuthenticationControlList/><", "><ControlList/><");
            // Each name is handled in three forms, closing tag, opening tag and empty element, all
            // bounded by neighbouring tags. The ScreenPartsControl rewrite that follows needs no
            // such neighbours and matches the exact tag text anywhere.
            inputStr = inputStr.Replace("></WebDavSslSetting><","></SslSetting><").Replace("><WebDavSslSetting><","><SslSetting><").Replace("><WebDavSslSetting/><","><SslSetting/><");
            // ScreenPartsControlList→ControlList、ScreenPartsControl→Control
            inputStr = inputStr.Replace("<ScreenPartsControlList>", "<ControlList>").Replace("</ScreenPartsControlList>", "</ControlList>").Replace("<ScreenPartsControlList/>", "<ControlList/>").Replace("<ScreenPartsControl>", "<Control>").Replace("</ScreenPartsControl>", "</Control>").Replace("<ScreenPartsControl/>", "<Control/>");
            // The request body sent is the rewritten text. The operation name passed first is
            // still the runtime type name, which none of the rewrites touch.
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputStr, m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                // Success is judged from the reply alone; the tag rewriting above does not change
                // how the result is read.
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtSetCustomApplicationSettingメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtSetCustomApplicationSetting</param>
        /// <param name="outputData">出力データAppResExtSetCustomApplicationSetting</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtSetCustomApplicationSetting( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.AppReqExtSetCustomApplicationSetting inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetCustomApplicationSettingNS.AppResExtSetCustomApplicationSetting outputData )
        {
            // The input is sent exactly as XmlSerialize produced it, with no tag rewriting.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
            string recvData = m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion );

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// AppReqExtSetIconメソッドの実行を行います。
        /// </summary>
        /// <param name="inputData">入力データAppReqExtSetIcon</param>
        /// <param name="outputData">出力データAppResExtSetIcon</param>
        /// <returns>戻り値Status</returns>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo AppReqExtSetIcon( DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.AppReqExtSetIcon inputData, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetIconNS.AppResExtSetIcon outputData )
        {
            // The Request call below uses the overload that also takes the input's FileStream and
            // theSignedForm and returns an object rather than a string. Only its
            // OpenAPIMessageString goes on to the fault check and deserialization; the rest of
            // that result is not used.
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo statusInfo
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusInfo();
            DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault
                = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault();
            
            #region シーケンス処理
            // デバイス通信を行う
			//通信処理結果からメッセージ文字列だけ抜き出して利用する。
            string recvData =  m_AppRequest.Request( inputData.GetType().Name, 0, 0, inputData.XmlSerialize(), m_FunctionVersion, inputData.FileStream, inputData.theSignedForm).OpenAPIMessageString;

             // Faultかどうかのチェック
            if ( CheckFault( recvData, ref fault ) )
            {
                // The fault is detected from the extracted message string only, so nothing else in
                // the Request result affects the status.
                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "2";
                wkStatusErrorInfo.Fault = fault;
                errorInfoList.Add( wkStatusErrorInfo );
                statusInfo.ErrorInfoList = errorInfoList;

                return statusInfo;
            }

            // 受信データをデシリアライズ
            outputData = outputData.XmlDeserialize( recvData );
            #endregion

            #region データチェック
            // Resultのチェック
            if ( outputData.Result.ResultInfo.Equals( "1" ) )
            {
                statusInfo.TotalStatus = "1";
            }
            else
            {

                statusInfo.TotalStatus = "2";

                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList errorInfoList
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.ErrorInfoList();
                DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo wkStatusErrorInfo
                    = new DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS.StatusErrorInfo();
                
                wkStatusErrorInfo.ProcessName = inputData.GetType().Name;
                wkStatusErrorInfo.StatusID = "1";       // Devのエラー
                wkStatusErrorInfo.Result = outputData.Result;
                errorInfoList.Add( wkStatusErrorInfo );

                statusInfo.ErrorInfoList = errorInfoList;
            }
            #endregion

            return statusInfo;
        }
        
        /// <summary>
        /// Faultかどうかのチェックを行う。
        /// Faultの場合、Fault型の入力パラメータにデータを格納して
        /// true、そうでない場合はfalseを返却する。
        /// </summary>
        /// <param name="msg">XML文書</param>
        /// <param name="fault">入力パラメータ</param>
        /// <returns>処理成功状態</returns>
        private bool CheckFault( string msg, ref DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS.Fault fault )
        {
            // The document is used only to detect the fault. On the fault path the Fault object is
            // rebuilt by XmlDeserialize from the raw string, so the reply is parsed twice.
            // GetElementsByTagName with a namespace matches a Fault element at any depth.
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            // With no resolver set, loading does not fetch external DTDs or entities referenced by
            // the reply.
            document.XmlResolver = null;
            // Empty or malformed text makes LoadXml throw XmlException, and nothing here or in the
            // operation methods catches it.
            document.LoadXml( msg );

            // "Fault"要素あり?
            if ( 0 < document.GetElementsByTagName( "Fault", SOAP_ENV ).Count )
            {
                // あり
                // Fault型にデータを格納する
                fault = fault.XmlDeserialize( msg );
                // true
                return true;
            }

            // false
            return false;
        }

        /// <summary>
        /// アドレス情報を更新する
        /// </summary>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS.AddressInfo AddressInfo
        {
            // Write-only. Only the IP address is copied onto the shared AppRequest, and requests
            // sent after this go to the new address. A null value throws NullReferenceException.
            set
            {
                // IPアドレスを格納します
                this.m_AppRequest.DevIpAddr = value.IPAddress;
            }
        }

        /// <summary>
        /// 共通ライブラリ設定情報を更新する
        /// </summary>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting CommonLibrarySetting
        {
            set
            {
                // A null setting or a missing LogInfo leaves the logger currently on AppRequest
                // unchanged.
                if ( value != null && value.LogInfo != null )
                {
                    // MaxSize 0 selects the Logger constructor without a size argument. Any other
                    // value, for example 1048576, is cast to long and passed as the third
                    // argument.
                    if ( value.LogInfo.MaxSize == 0 )
                    {
                        this.m_AppRequest.Log = new DRADEVIO.OpenAPISDK.CommonLibrary.Logging.Logger( value.LogInfo.OutputFolder, value.LogInfo.OutputType );
                    }
                    else
                    {
                        this.m_AppRequest.Log = new DRADEVIO.OpenAPISDK.CommonLibrary.Logging.Logger( value.LogInfo.OutputFolder, value.LogInfo.OutputType, (long)value.LogInfo.MaxSize );
                    }
                }
            }
        }
        
        #region DeviceCommunicationSetting
        /// <summary>
        /// デバイス通信設定情報を更新する
        /// </summary>
        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting DeviceCommunicationSetting
        {
            // The value must be non-null because SendSetting is read from it first. Every
            // assignment below, including the function version and the proxy, sits inside the
            // SendSetting check, so a setting whose SendSetting is null changes nothing.
            set
            {
                // 送信設定情報を格納します
                if ( value.SendSetting != null )
                {
                    // Port, timeout and the SSL flag are copied as given, replacing the values
                    // fixed by the constructor.
                    this.m_AppRequest.DevPortNo = value.SendSetting.Port;
                    this.m_AppRequest.Timeout = value.SendSetting.Timeout;
                    this.m_AppRequest.UseSSL = value.SendSetting.Ssl;

                    // OpenAPIユーザ設定情報を格納します
                    if ( value.SendSetting.OpenAPIAuthentication != null )
                    {
                        // Credentials are replaced only when OpenAPIAuthentication is present;
                        // otherwise the user name and password set earlier stay.
                        this.m_AppRequest.OpenAPIUserName = value.SendSetting.OpenAPIAuthentication.UserName;
                        this.m_AppRequest.OpenAPIPassword = value.SendSetting.OpenAPIAuthentication.Password;
                    }

                    // OpenAPIバージョン情報を格納します
                    if ( value.SendSetting.OpenAPIVersion != null )
                    {
                        if ( value.SendSetting.OpenAPIVersion != null )
                        {
                            // Every assignment that carries OpenAPIVersion installs a new
                            // ExVersion, so protocol or implement parts missing from this value
                            // are not kept from an earlier setting.
                            this.m_AppRequest.OpenAPIVersion = new DRADEVIO.OpenAPISDK.BaseLayer.DataModels.ExVersion();
                        }
                        // プロトコルバージョン
                        if ( value.SendSetting.OpenAPIVersion.ProtocolVersion != null )
                        {
                            // Convert.ToInt16 narrows each part and throws OverflowException for a
                            // value outside -32768 to 32767. If Minor overflows, Major has already
                            // been updated.
                            this.m_AppRequest.OpenAPIVersion.Major = Convert.ToInt16( value.SendSetting.OpenAPIVersion.ProtocolVersion.Major );
                            this.m_AppRequest.OpenAPIVersion.Minor = Convert.ToInt16( value.SendSetting.OpenAPIVersion.ProtocolVersion.Minor );
                        }
                        // 実装バージョン
                        if ( value.SendSetting.OpenAPIVersion.ImplementVersion != null )
                        {
                            // An ImplementVersion is created only when the source has one;
                            // otherwise the new ExVersion keeps its own default for it.
                            this.m_AppRequest.OpenAPIVersion.ImplementVersion = new DRADEVIO.OpenAPISDK.BaseLayer.DataModels.ImplementVersion();
                            this.m_AppRequest.OpenAPIVersion.ImplementVersion.Core = value.SendSetting.OpenAPIVersion.ImplementVersion.Core;
                            this.m_AppRequest.OpenAPIVersion.ImplementVersion.DeviceCustomize = value.SendSetting.OpenAPIVersion.ImplementVersion.DeviceCustomize;
                        }
                    }

                    // 機能バージョン
                    if ( value.FunctionVersionSetting != null && value.FunctionVersionSetting.FunctionVersion != null )
                    {
                        // A fresh FunctionVersion replaces the field, and every later operation
                        // sends these values. ApplicationType is converted to Int32, Major and
                        // Minor are narrowed to Int16, and Special is copied as is.
                        m_FunctionVersion = new DRADEVIO.OpenAPISDK.BaseLayer.DataModels.FunctionVersion();
                        m_FunctionVersion.ApplicationType = Convert.ToInt32( value.FunctionVersionSetting.FunctionVersion.ApplicationType );
                        m_FunctionVersion.Major = Convert.ToInt16( value.FunctionVersionSetting.FunctionVersion.Major );
                        m_FunctionVersion.Minor = Convert.ToInt16( value.FunctionVersionSetting.FunctionVersion.Minor );
                        m_FunctionVersion.Special = value.FunctionVersionSetting.FunctionVersion.Special;
                    }
                    
                    // プロクシ情報を格納します
                    if ( value.SendSetting.ProxySetting != null && value.SendSetting.ProxySetting.Enable == true )
                    {
                        // WebProxy parses the address into a Uri, and only its Host and Port are
                        // kept. An address with port 8080 gives ProxyPortNo 8080, and an http
                        // address without a port gets the scheme default 80. A disabled or missing
                        // proxy leaves the earlier proxy values in place.
                        System.Net.WebProxy wkProxy = new System.Net.WebProxy( value.SendSetting.ProxySetting.ProxyAddress );
                        this.m_AppRequest.ProxyIpAddr = wkProxy.Address.Host;
                        this.m_AppRequest.ProxyPortNo = wkProxy.Address.Port;
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
