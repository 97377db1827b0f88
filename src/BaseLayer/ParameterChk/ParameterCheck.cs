/*
 * Checks an XML request document against the schema in a WSDL file and reports problems as a tree
 * of ParameterError nodes. CheckData first matches the version text in the WSDL schema element and
 * in the request's operation element. WsdlToLst then flattens the WSDL into WsdlParameter entries
 * keyed by slash-separated paths, and MessageToLst flattens the request into MsgParameter
 * path/value pairs. InValidLst pairs each request path with a WSDL entry, runs Compare on it, and
 * adds entries for required paths that never appeared; ConvertToParameterError folds the result
 * into the tree. In paths, ':n' marks an array index or maxOccurs limit and '*' marks an optional
 * WSDL element, and most comparisons strip both; methods wrap exceptions in SdkException, except
 * OverflowCheck, which turns them into false.
 */
namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
    using System;
    using System.Xml;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using DRADEVIO.OpenAPISDK.Common.SdkException;


    // ParameterCheck
    public class ParameterCheck
    {
        private const int APPREQLENGTH = 6;
        /// <summary>浮動小数型小数点以下桁数</summary>
        private const int ketaNumber = 4;

        /// <summary>
        /// 配列指定数の大小チェックを行います。
        /// </summary>
        /// <param name="wsdlMember">配列指定情報（wsdl側）</param>
        /// <param name="msgMember">配列指定情報（メッセージ側）</param>
        /// <param name="strReturn">置き換えに使用するstring型の参照渡し変数 置き換えがある場合はセットされて戻る</param>
        /// <returns>true:指定数内に収まっている false:指定数超え</returns>
        private bool ArraySizeCheck(string wsdlMember, string msgMember, ref string strReturn)
        {
            // Compares two slash-separated paths segment by segment, where a segment ending in
            // ':n' carries a number: on the WSDL side the maxOccurs limit, on the message side the
            // zero-based index. Returns true when every indexed message segment stays below the
            // WSDL limit. Example: wsdl 'TypeOp/Item:10' and message 'Op/Item:3' compare 3 with 10
            // and give true, while message 'Op/Item:10' gives false; the first segments carry no
            // colon and are not compared.
            try
            {
                bool check = true;          // 返戻値用変数
                bool flgSubst = false;      // 置換え用変数

                // wsdl定義でも、メッセージでも単数の場合はスルー
                if ((msgMember.IndexOf(':') >= 0) || (wsdlMember.IndexOf(':') >= 0))
                {
                    // Only reached when at least one path has a colon; otherwise the result is
                    // true and strReturn is untouched. Segments are matched by position, so a
                    // message path with fewer segments than the WSDL path raises
                    // IndexOutOfRangeException, which is rethrown as SdkException.
                    string[] strWsdlMems = wsdlMember.Split('/');
                    string[] strMsgMems = msgMember.Split('/');

                    for (int i = 0; i < strWsdlMems.Length; i++)
                    {
                        // wsdlにコロンがあるとき
                        if (strWsdlMems[i].IndexOf(':') >= 0)
                        {
                            //メッセージ側にない場合は:0のコロンをつける
                            if (strMsgMems[i].IndexOf(':') < 0)
                            {
                                // A WSDL array segment with no index in the message is treated as
                                // index 0, e.g. wsdl 'Item:5' and message 'Item' turn the message
                                // segment into 'Item:0'. No limit check is made for that segment.
                                strMsgMems[i] += ":" + 0;
                                flgSubst = true;
                            }
                            else
                            {
                                //wsdlの指定値と比較して、wsdlのほうが大きければスルー
                                int loc = strWsdlMems[i].IndexOf(":");
                                int msgLoc = strMsgMems[i].IndexOf(":");

                                // Both numbers after the colon must parse as Int32, otherwise
                                // Convert throws. The index must be strictly less than the limit,
                                // so index 4 passes a limit of 5 and index 5 fails.
                                if (System.Convert.ToInt32(strMsgMems[i].Substring(msgLoc + 1, strMsgMems[i].Length - msgLoc - 1)) < System.Convert.ToInt32(strWsdlMems[i].Substring(loc + 1, strWsdlMems[i].Length - loc - 1)))
                                {
                                    continue;
                                }

                                // 指定数超え
                                check = false;
                                // The first failing segment ends the loop, so later segments are
                                // not padded; padding done before it is still written back below.
                                break;
                            }
                        }
                        else
                        {
                            //wsdlに無い場合のみ
                            if (strMsgMems[i].IndexOf(':') >= 0)
                            {
                                // 指定数超え
                                check = false;
                                // An index on a segment that the WSDL does not mark with a limit
                                // counts as exceeding the limit as well.
                                break;
                            }
                        }
                    }

                    // 置換え
                    if (flgSubst)
                    {
                        // Rebuilds the path from the padded segments with '/' separators.
                        // strReturn is assigned only when padding happened, which lets Compare
                        // test it for empty.
                        string strRe = "";

                        foreach (string str in strMsgMems)
                        {
                            if (strRe == "")
                            {
                                strRe = str;
                            }
                            else
                            {
                                strRe += "/" + str;
                            }
                        }
                        strReturn = strRe;
                    }
                }

                return check;
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a non-numeric number after a colon or a message path that
                // is too short, is rethrown wrapped in SdkException.
                throw new SdkException("ArraySizeCheck", ex);
            }
        }

        /// <summary>
        /// Message側からutf-8で送られてきたXMLデータに対して、バージョンチェック、必須パラメータチェック、
        /// 値・パラメータ存在チェックを行い問題ないかを検査する。
        /// </summary>
        /// <param name="version">OpenAPIバージョン</param>
        /// <param name="path">WSDLファイルのパス</param>
        /// <param name="operationName">チェックするオペレーション名</param>
        /// <param name="param">utf-8で送られてきたpostデータ</param>
        /// <returns>
        /// エラー検知時...検査結果を示すParameterErrorクラスを返却する
        /// エラー未検知時...nullを返す
        /// </returns>
        public ParameterError CheckData(Version version, string path, string operationName,XmlDocument param)
        {
            // Runs the checks in a fixed order: version and operation name, then WSDL and request
            // flattening, then the per-element comparison. Returns null when nothing is wrong, and
            // also, after a trace message, when a list builder returns false.
            try
            {
                ArrayList arrWsdlLst = new ArrayList();             // WSDLを格納するところ

                // The code from CheckOpenAPIVersion selects the outcome: 0 and 1 are version
                // mismatches on the WSDL and request side, 3 means the request has no element
                // named after the operation, 2 continues, and -1 (no schema element in the WSDL)
                // falls to the default branch and maps to Unidentified.
                switch (this.CheckOpenAPIVersion(version,path,operationName,param)) 
                {
                    case 0:
                        return new ParameterError(ErrorCodeList.WsdlVersionError, null, null);
                    case 1:
                        return new ParameterError(ErrorCodeList.DataVersionError, null, null);
                    case 2:
                        // Only the success code builds the WSDL list; the request list is built
                        // after this switch, so a request lacking the operation element never
                        // reaches MessageToLst.
                        if(!this.WsdlToLst(path, operationName, ref arrWsdlLst))
                        {
                            // TraceError on the static TrcSwitch is true when the configured level
                            // of 'TraceLevelSwitch' is Error or higher.
                            System.Diagnostics.Trace.WriteLineIf(TrcSwitch.TraceError, "Check/WsdlToLst Error!");
                            return null;
                        }
                        break;
                    case 3:
                        return new ParameterError(ErrorCodeList.OperationNameUnmatch, operationName, null);
                    default:
                        return new ParameterError(ErrorCodeList.Unidentified, null, null);
                }

                // Messageからマージ用のArrayListをつくる
                ArrayList arrMessageLst = new ArrayList();          // Messageを格納するところ

                // MessageToLst starts from the first request element named after the operation,
                // which CheckOpenAPIVersion has already found with the same document-order walk.
                if(!this.MessageToLst(param, operationName, ref arrMessageLst))
                {
                    System.Diagnostics.Trace.WriteLineIf(TrcSwitch.TraceError, "Check/MessageToLst Error!");
                    return null;
                }

                // InValidLst fills this list with failing MsgParameter entries, sorted by path and
                // with an entry removed when a deeper failing path follows it.
                ArrayList arTmpLstErr = new ArrayList();

                if(!this.InValidLst(arrMessageLst, arrWsdlLst, ref arTmpLstErr))
                {
                    System.Diagnostics.Trace.WriteLineIf(TrcSwitch.TraceError, "Check/InValidLst Error!");
                    return null;
                }

                // エラー無し
                if (arTmpLstErr.Count == 0)
                {
                    return null;
                }

                // ParameterError結果を返す
                return this.ConvertToParameterError(arTmpLstErr);
            }
            catch (System.Exception ex)
            {
                throw new SdkException("Check", ex);
            }
        }

        /// <summary>
        /// 重複ノード検査
        /// </summary>
        /// <param name="xn">対象となるXmlNode</param>
        /// <param name="number">前にある同じローカル名のノード数</param>
        /// <returns>
        /// 1：自分がもっている次のノードか前のノードと同じローカル名を持っている 
        /// 0：重複ノードでない
        /// -1：異常
        /// </returns>
        private int CheckEqualLocalNameNode(XmlNode xn, ref int number)
        {
            // Decides whether a node belongs to a run of same-named siblings and, if so, passes
            // its zero-based position in that run out through number. Only the immediate
            // neighbours are tested: for siblings A, B, B the second B matches its previous
            // sibling and gets 1, while a lone B between A and C returns 0 and leaves number as
            // the caller set it.
            try
            {
                // Both branches test the previous sibling as well, so the last node of a run is
                // caught even though its next sibling differs or is missing.
                if (xn.NextSibling != null)
                {
                    //同じローカル名を持つ次ノードがある
                    if (xn.NextSibling.LocalName == xn.LocalName)
                    {
                        //重複カウント
                        if (!this.GetPreCnt(xn, ref number))
                        {
                            // A false result from GetPreCnt is reported as -1; CreateMsgParameter
                            // only tests for 1, so it treats -1 like 0.
                            return -1;
                        }
                        return 1;
                    }
                    //次は違うノードだった場合　かつ　前ノードに同じローカル名を持つノードがある
                    else
                    {
                        if (xn.PreviousSibling != null && xn.PreviousSibling.LocalName == xn.LocalName)
                        {
                            //重複カウント
                            if (!this.GetPreCnt(xn, ref number))
                            {
                                return -1;
                            }
                            return 1;
                        }
                    }
                }
                //次のノードがない場合
                else
                {
                    if (xn.PreviousSibling != null && xn.PreviousSibling.LocalName == xn.LocalName)
                    {
                        //重複カウント
                        if (!this.GetPreCnt(xn, ref number))
                        {
                            return -1;
                        }
                        return 1;
                    }
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("CheckEqualLocalNameNode", ex);
            }
        }



        /// <summary>
        /// リクエストで送られてくるopenApiVersion属性とオペレーション名を検査する
        /// </summary>
        /// <param name="ver">openApiVerion 属性</param>
        /// <param name="path">WSDLパス</param>
        /// <param name="OperationName">オペレーション名</param>
        /// <param name="param">XmlDocumentクラス</param>
        /// <returns>2:正常 -1:wsdl側にschemaが無いとき 0:wsdl側のバージョン属性異常 1:リクエストメッセージのバージョン属性異常 3:オペレーション名が見つからない</returns>
        private int CheckOpenAPIVersion(Version ver, string path, string OperationName ,XmlDocument param)
        {
            // Returns a code instead of throwing on mismatches. The version is matched as the text
            // 'Major-Minor', e.g. Version 2.1 becomes '2-1', and that text only has to occur
            // somewhere inside the value of the first attribute of the WSDL schema element and of
            // the request's operation element.
            try
            {
                //WSDLの読み込み-----------------------------------------
                // パース操作
                System.Xml.XmlDataDocument xdd = new System.Xml.XmlDataDocument();
                // Whitespace nodes are kept in this load, unlike in WsdlToLst; the walk below
                // compares local names only, so such nodes simply do not match.
                xdd.PreserveWhitespace = true;   

                // XMLファイルのロード
                xdd.Load(path);

                XmlNode xn = xdd.FirstChild;
                XmlNode nextNode;
                // Walks the WSDL in document order starting after its first child, which is itself
                // never tested; reaching the end without a 'schema' element returns -1.
                while(true)
                {
                    nextNode = this.GetNextXmlNode(xn);
                    if (nextNode == null) return -1;
                    if (nextNode.LocalName == "schema")
                    {
                        //バージョン番号が違う
                        if (this.GetOneAttribute(nextNode).IndexOf(System.Convert.ToString(ver.Major) + "-" + System.Convert.ToString(ver.Minor)) < 0)
                        {
                            // GetOneAttribute yields an empty string for a schema element without
                            // attributes, so such a schema also ends here with 0.
                            return 0;
                        }
                        break;
                    }
                    xn = nextNode;
                }
                //リクエストデータの読み込み-----------------------------------------
                xn = param.FirstChild;
                // The request is walked the same way; the first node whose local name equals the
                // operation name decides the result, and since LocalName carries no prefix, a
                // namespace prefix on the request element does not matter.
                XmlNode child;
                while(true)
                {
                    child = this.GetNextXmlNode(xn);
                    if (child == null)
                    {
                        return 3;
                    }
                    if (child.LocalName == OperationName)
                    {
                        //リクエストで送られてきたバージョン番号がWSDLとあってるか
                        if (this.GetOneAttribute(child).IndexOf(System.Convert.ToString(ver.Major) + "-" + System.Convert.ToString(ver.Minor)) < 0)
                        {
                            // Same substring test as for the schema; an operation element without
                            // attributes fails it and returns 1.
                            return 1;
                        }
                        break;
                    }
                    xn = child;
                }
                return 2;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("CheckOpenAPIVersion", ex);
            }
        }

        /// <summary>
        /// 引数で受け取った名称がType回りかNameにPatternがついてるか
        /// </summary>
        /// <param name="strMember">要素指定パス</param>
        /// <param name="strType">型名称文字列</param>
        /// <param name="strLstMember">ローカル名</param>
        /// <returns>true:対象のデータ false:対象でないデータ</returns>
        private bool ChkMemberType(string strMember, string strType, ref string strLstMember)
        {
            // Decides whether a WSDL path and its type are recorded in the type list that
            // GetNextType consults, and if so returns the path's last segment in strLstMember.
            // Empty or null inputs, types starting with 'Str' or 'Enum', the type 'TypeBool', and
            // paths whose last segment equals the type name are excluded. Example: member
            // 'TypeOp/Items' with type 'TypeItems' gives true and strLstMember 'Items'.
            try
            {
                //対象でない
                if (strMember == "" || strMember == null || strType == "" || strType == null || 
                    (3 <= strType.Length && strType.Substring(0, 3) == "Str") || 
                    (4 <= strType.Length && strType.Substring(0, 4) == "Enum") ||
                    strType == "TypeBool")
                {
                    return false;
                }
                
                string[] strWsdlMems = strMember.Split('/');
                //取れない場合
                if (strWsdlMems == null)
                {
                    return false;
                }
                if (0 <= (strWsdlMems.Length - 1))
                {
                    //strMemberの最終要素がstrTypeと一致するか
                    if (strWsdlMems[strWsdlMems.Length - 1] == strType)
                    {
                        return false;
                    }
                    else
                    {
                        strLstMember = strWsdlMems[strWsdlMems.Length - 1];
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("ChkMemberType", ex);
            }
        }

        /// <summary>
        /// array指定数以内のとき　かつうち、型指定毎大小チェック、文字チェックが成功したら場合のみtrue。
        /// 失敗した場合はエラーコードに任意の値を入れて返す
        /// </summary>
        /// <param name="mp">MessageParameterクラス</param>
        /// <param name="wp">WsdlParameterクラス</param>
        /// <param name="errorCode">エラーコードList列挙子を格納</param>
        /// <returns>
        /// true:正常
        /// </returns>
        private bool Compare(MsgParameter mp, WsdlParameter wp, ref ErrorCodeList errorCode)
        {
            // Checks one request value against the WSDL entry with the same path and reports only
            // the first failure in errorCode. Array limits come first, then a check chosen by
            // StrValueType: length and pattern for 'string', membership in the allowed values for
            // 'enum' and 'boolean', and numeric parsing and range for every other type name.
            try
            {
                // array指定数以内のとき 
                string strRetRep = "";       // 置き換えがあった場合に格納される

                //array指定数以内では無かったとき
                if (!this.ArraySizeCheck(wp.StrMember, mp.StrMember, ref strRetRep))
                {
                    // 置き換えがある場合
                    if (strRetRep != "")
                    {
                        // Even on failure a padded path from ArraySizeCheck is written back, so
                        // the error is reported under the index-0 form, e.g. 'Op/Items/Item:0'
                        // instead of 'Op/Items/Item'.
                        mp.StrMember = strRetRep;
                    }
                    errorCode = ErrorCodeList.ArrayError;
                    return false;
                }

                // On success the padded path also replaces mp.StrMember; InValidLst has already
                // matched the path by this point, so only error reporting sees the new form.
                if(strRetRep !="")
                {
                    mp.StrMember = strRetRep;
                }

                switch (wp.StrValueType)
                {
                    // A non-zero Fixlen overrides Min and Max; otherwise Min and Max are read as
                    // character counts, e.g. Min '2' and Max '5' reject a six-character value.
                    case "string":
                        // 値のチェック
                        if (!this.StrMinMaxCheck(mp.StrValue.Length, wp.Min, wp.Max, wp.Fixlen))
                        {
                            errorCode = ErrorCodeList.LengthError;
                            return false;
                        }
                        // A null pattern passes; otherwise the whole value must match, because
                        // StringCheck anchors the pattern with ^ and $.
                        if (!this.StringCheck(mp.StrValue, wp.StrPattern))
                        {
                            errorCode = ErrorCodeList.InvalidChar;
                            return false;
                        }
                        break;
                    case "enum":
                    case "boolean":
                        // Values are compared by exact, case-sensitive string equality, so 'True'
                        // is not found in a list holding 'true'.
                        if (!this.EnumBoolCheck(mp.StrValue, wp.ArEnumBoolLst))
                        {
                            errorCode = ErrorCodeList.NoExist;
                            return false;
                        }
                        break;
                    default:
                        // An empty value is rejected before parsing. A non-numeric value gets
                        // Overflow rather than a format error, because OverflowCheck turns parse
                        // failures into false.
                        if (mp.StrValue == "" || mp.StrValue == null)
                        {
                            errorCode = ErrorCodeList.NumericFormatError;
                            return false;
                        }
                        // OverflowCheck
                        if (!this.OverflowCheck(wp.StrValueType, mp.StrValue))
                        {
                            errorCode = ErrorCodeList.Overflow;
                            return false;
                        }

                        // Without a numeric enumeration, Min and Max are inclusive decimal bounds
                        // and a missing bound passes. With NumEnumflg set the value must textually
                        // equal an enumerated value, so '01' does not match '1'.
                        if (!wp.NumEnumflg)
                        {
                            if (!this.IsMinDecimal(mp.StrValue, wp.Min))
                            {
                                errorCode = ErrorCodeList.MinError;
                                return false;
                            }
                            if (!this.IsMaxDecimal(mp.StrValue, wp.Max))
                            {
                                errorCode = ErrorCodeList.MaxError;
                                return false;
                            }
                        }
                        else
                        {
                            if (!this.EnumBoolCheck(mp.StrValue, wp.ArEnumBoolLst))
                            {
                                errorCode = ErrorCodeList.NoExist;
                                return false;
                            }
                        }
                        break;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("Compare", ex);
            }
        }

        /// <summary>
        /// arLstに格納されたエラー情報をマージしてParameterErrorクラスに格納する
        /// </summary>
        /// <param name="arLst">エラー情報のMessageParameterクラスが格納されたArrayList</param>
        /// <returns>ParameterErrorクラスに格納されたエラー情報</returns>
        private ParameterError ConvertToParameterError(ArrayList arLst)
        {
            // Folds the sorted error list into one tree: each error path becomes a chain with one
            // node per segment, and each chain is merged into the tree built so far.
            // MargeParameterError takes the first chain whole when the target's ElementName is
            // null. A false result from either helper makes the whole conversion return null.
            try
            {
                ParameterError peMerged = new ParameterError();

                foreach (MsgParameter mp in arLst)
                {
                    ArrayList peLst = new ArrayList();

                    // ParameterErrorに1行1ParameterErrorの形に変更
                    if (!this.CreateParameterError(mp, ref peLst))
                    {
                        return null;
                    }

                    // peLstのエラー情報をParameterErrorにマージ
                    if (!this.MargeParameterError(peLst, ref peMerged))
                    {
                        return null;
                    }
                }
                return peMerged;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("ConvertToParameterError", ex);
            }
        }

        /// <summary>
        /// MessageParameterクラスを作成
        /// </summary>
        /// <param name="xn">対象となるXmlNode</param>
        /// <param name="OperationName">チェックするオペレーション名</param>
        /// <returns>MsgParameterクラス 要素がオペレーション名のみの場合はnull</returns>
        private MsgParameter CreateMsgParameter(XmlNode xn, string OperationName)
        {
            // Turns one leaf of the request into a path and a value. The path is built by climbing
            // from the element to the operation element, adding ':n' to each element that sits in
            // a run of same-named siblings. Example: in
            // <Op><Items><Item>a</Item><Item>b</Item></Items></Op> the text 'b' gives path
            // 'Op/Items/Item:1' with value 'b', and 'a' gives 'Op/Items/Item:0'.
            try
            {
                string desVal = xn.InnerText;     // 記述値格納用
                ArrayList arStr = new ArrayList();         // パス要素を格納するところ

                // 自身が値を持つノードだった場合は親ノードからスタート
                XmlNode xnProcess = xn;
                // A text node has non-empty InnerText and is replaced by its parent element; an
                // empty element such as <Item/> has empty InnerText, is used itself, and gives an
                // empty value.
                if (xnProcess.InnerText != "")
                {
                    xnProcess = xnProcess.ParentNode;
                }

                // Pathをリストに格納
                while (xnProcess.LocalName != OperationName)
                {
                    // PreCount格納変数
                    int nPreCnt = 0;

                    // リスト用文字列
                    string strPath = "";

                    // A repeated element gets its zero-based position in the run; an element with
                    // no same-named neighbour gets no suffix.
                    if (this.CheckEqualLocalNameNode(xnProcess, ref nPreCnt) == 1)
                    {
                        // 重複している
                        strPath = ":" + nPreCnt;
                    }

                    arStr.Add(xnProcess.LocalName + strPath);
                    // The climb ends at the first ancestor named like the operation; without one
                    // it passes the document root, whose null ParentNode makes the next LocalName
                    // read throw.
                    xnProcess = xnProcess.ParentNode;
                }


                string strPathFull = OperationName;



                // pathデータを入れる
                for (int i = arStr.Count - 1; 0 <= i; i--)
                {
                    // Segments were collected leaf first, so they are appended in reverse to get
                    // root-to-leaf order after the operation name.
                    strPathFull = strPathFull + "/" + (string)arStr[i];
                }

                // オペレーション名のみの場合は除く
                if (strPathFull != OperationName)
                {
                    // Text placed directly inside the operation element yields only the operation
                    // name and produces no entry.
                    return new MsgParameter(strPathFull, desVal);
                }
                return null;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("CreateMsgParameter", ex);
            }
        }


        /// <summary>
        /// MsgParameterクラスを作成してMsgParameterクラスのArrayListを使用しParameterErrorクラスを作成
        /// </summary>
        /// <param name="mp">MsgParameterクラス</param>
        /// <param name="peLst">ParameterErrorクラスのArrayList</param>
        /// <returns>true:正常</returns>
        private bool CreateParameterError(MsgParameter mp, ref ArrayList peLst)
        {
            // Expands one error path into a chain of ParameterError nodes, one per '/' segment,
            // each carrying the error's code. peLst receives every level in order, so peLst[k] is
            // the node for segment k and peLst[0] is the top; MargeParameterError uses this to
            // attach a chain partway down. Example: 'Op/Items/Item:1' gives three linked nodes Op,
            // Items and Item:1.
            try
            {
                ParameterError pe = new ParameterError();

                string[] strElems = mp.StrMember.Split('/');

                for (int i = 0; i < strElems.Length; i++)
                {
                    // 初回以外は、peからnewする
                    if (0 < i)
                    {
                        // Each new level is created as the single child of the previous node and
                        // then becomes the current node, which links the chain as it grows.
                        pe.ParameterErrorLst = new ArrayList();
                        pe.ParameterErrorLst.Add(new ParameterError());
                        pe = (ParameterError)pe.ParameterErrorLst[0];
                    }

                    pe.ElementName = strElems[i];
                    pe.ErrorCode = mp.ErrorCode;

                    peLst.Add(pe);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("UpdateParameterError", ex);
            }
        }


        /// <summary>
        /// リクエスト要素とWSDL要素から必須要素のリストを作成する
        /// </summary>
        /// <param name="arMessageLst">アプリケーションから受け取った要素リスト</param>
        /// <param name="arWsdlLst">WSDLを展開した要素リスト</param>
        /// <param name="alRequiredLst">必須要素リスト</param>
        /// <returns>true:正常</returns>
        private bool CreateRequiredLst(ArrayList arMessageLst, ArrayList arWsdlLst, ref ArrayList alRequiredLst)
        {
            // Builds the list of request-style paths that must appear. WSDL paths with no '*' are
            // always required; a path whose own last segment is optional is never required; a path
            // with an optional ancestor is required below each instance of its parent that the
            // request sent. Indexed request leaves can then add indexed entries, and InValidLst
            // ticks off whatever the request supplies.
            try
            {
                ArrayList alArrayLst = new ArrayList();
                ArrayList alRecivedLst = new ArrayList();

                // リクエストで送られてきた要素のパスを集める
                foreach (MsgParameter mp in arMessageLst)
                {
                    // First pass: collect each request path with its parent and grandparent,
                    // without duplicates, so the optional-parent test below can match intermediate
                    // elements that carry no value. For 'Op/Items/Item:1' this adds 'Op/Items',
                    // 'Op' and the path itself. Every request path has a '/', since
                    // CreateMsgParameter drops paths that are only the operation name.
                    string strElemName = "";
                    int nIndex = mp.StrMember.LastIndexOf('/');
                    if (0 <= nIndex)
                    {
                        // The element name keeps its leading '/', e.g. '/Item:1'; a colon in it
                        // marks an indexed leaf for the third pass.
                        strElemName = mp.StrMember.Substring(nIndex, mp.StrMember.Length - nIndex);
                    }

                    // リクエストにアレイがあることは要素名に「：」があることで判断
                    if (0 <= strElemName.IndexOf(":"))
                    {
                        alArrayLst.Add(mp.StrMember);
                    }

                    // 出来た要素名から一つ上の要素名を探してリストに格納
                    // うち重複を認めない
                    string strParent = mp.StrMember.Substring(0, mp.StrMember.LastIndexOf('/'));
                    bool bDuplication = false;
                    foreach (string str in alRecivedLst)
                    {
                        if (str == strParent)
                        {
                            bDuplication = true;
                            break;
                        }
                    }
                    if (!bDuplication)
                    {
                        alRecivedLst.Add(strParent);

                        // 一つ上も検索。さらに一つ上がなければ上と同じ値になる
                        if (0 <= strParent.LastIndexOf('/'))
                        {
                            // The grandparent is looked up only when the parent was new; when
                            // either was already listed, bDuplication stays true.
                            strParent = strParent.Substring(0, strParent.LastIndexOf('/'));
                            bDuplication = false;
                            if (0 < alRecivedLst.Count)
                            {
                                for (int i = alRecivedLst.Count - 1; 0 <= i; i--)
                                {
                                    if ((string)alRecivedLst[i] == strParent)
                                    {
                                        bDuplication = true;
                                        break;
                                    }
                                }
                                if (!bDuplication)
                                {
                                    alRecivedLst.Add(strParent);
                                    bDuplication = false;
                                }
                            }
                        }
                    }

                    //中間要素のキーが出来なくなるので、要素そのものも追加
                    if (bDuplication)
                    {
                        // When the parent or grandparent was already known, the path itself is
                        // added only if it is not listed yet.
                        bDuplication = false;
                        foreach (string str in alRecivedLst)
                        {
                            if (str == mp.StrMember)
                            {
                                bDuplication = true;
                                break;
                            }
                        }
                    }
                    if (!bDuplication)
                    {
                        alRecivedLst.Add(mp.StrMember);
                    }
                }

                // Second pass over the WSDL entries. alAbbrtestList is kept parallel to
                // alRequiredLst, holding the WSDL parent-plus-leaf path for conditional entries
                // and an empty string for unconditional ones; the third pass reads both lists with
                // the same index.
                ArrayList alAbbrtestList = new ArrayList();
                // wsdlにある必須要素がリクエストにあるかどうか
                foreach (WsdlParameter wp in arWsdlLst)
                {
                    // 最後の「*」の位置
                    int nAbbrIndex = wp.StrMember.LastIndexOf('*');

                    // 「*」を含む場合
                    if (0 <= nAbbrIndex)
                    {
                        // 子供要素を除外
                        if (nAbbrIndex < wp.StrMember.LastIndexOf('/') && nAbbrIndex - 1 != wp.StrMember.LastIndexOf('/'))
                        {
                            // Applies when the last '*' lies in an ancestor segment; strAbbr is
                            // the WSDL parent path, still carrying '*' and ':n'.
                            string strAbbr = wp.StrMember.Substring(0, wp.StrMember.LastIndexOf('/'));
                            foreach (string strRe in alRecivedLst)
                            {
                                if (this.RemoveArrayStr(this.RemoveAbbrStr(strAbbr)) == this.RemoveArrayStr("Type" + strRe))
                                {
                                    alRequiredLst.Add(strRe + wp.StrMember.Substring(wp.StrMember.LastIndexOf('/'), wp.StrMember.Length - wp.StrMember.LastIndexOf('/')));
                                    alAbbrtestList.Add(strAbbr + wp.StrMember.Substring(wp.StrMember.LastIndexOf('/'), wp.StrMember.Length - wp.StrMember.LastIndexOf('/')));
                                }
                            }
                        }
                    }
                    else
                    {
                        // 「*」が無い要素は先頭4文字を除いて必須要素とする
                        alRequiredLst.Add(wp.StrMember.Remove(0, 4));
                        // The entry just added drops the first four characters, matching the
                        // four-character 'Type' that InValidLst prefixes to request paths, and
                        // keeps WSDL ':n' limits, e.g. 'TypeOp/Items/Item:10' becomes
                        // 'Op/Items/Item:10'. The empty test path keeps the two lists aligned.
                        alAbbrtestList.Add("");
                    }
                }

                // Third pass: each request leaf sent with an index can add an indexed required
                // entry, so required elements are tracked per sent index.
                ArrayList alNotArrLstTmp = new ArrayList();

                // 中間ノードでも添字付きで送られてきてることで、中間ノードも必須要素になるので
                // 検査する。
                foreach (string arMsg in alArrayLst)
                {
                    //必須要素(添字なし)を展開　群数分
                    string[] strAbbrMems;

                    string[] strMsgSpl = arMsg.Split('/');
                    // curr is the leaf path without its last index, e.g. 'Op/Items/Item' for
                    // 'Op/Items/Item:1'.
                    string curr = arMsg.Substring(0, arMsg.LastIndexOf(":"));

                    bool isThrough = true;

                    // 要素分だけループ
                    for (int j = 0; j < alRequiredLst.Count; j++)
                    {
                        // 比較対象の要素名
                        string strRequired = (string)alRequiredLst[j];

                        // 比較対象の要素名パスを分解
                        strAbbrMems = ((string)alAbbrtestList[j]).Split('/');

                        //比較対象の要素名の差分分
                        for (int index = strMsgSpl.Length; index < strAbbrMems.Length; index++)
                        {
                            // 「*」があれば対象外
                            if (0 <= strAbbrMems[index].IndexOf("*"))
                            {
                                // An optional segment in the conditional test path that lies
                                // deeper than the request leaf excludes this required entry.
                                // Unconditional entries have an empty one-segment test path, so
                                // this loop never runs for them.
                                isThrough = false;
                                break;
                            }
                        }
                        // 対象外だった場合は次の要素へ
                        if (!isThrough)
                        {
                            isThrough = true;
                            continue;
                        }
                        // A plain substring test, so curr may occur anywhere in the required path.
                        // Example: curr 'Op/Items/Item' (13 characters) and required
                        // 'Op/Items/Item:10', whose last '/' is at 8, give strWhere
                        // 'Op/Items/Item:1' with nothing appended.
                        if (0 <= strRequired.IndexOf(curr))
                        {
                            string strWhere = arMsg;
                            // The required path's last segment is appended only when its last '/'
                            // lies beyond the end of curr.
                            if (curr.Length < strRequired.LastIndexOf("/"))
                            {
                                strWhere += strRequired.Substring(strRequired.LastIndexOf("/"), strRequired.Length - strRequired.LastIndexOf("/"));
                            }

                            // Only an immediately repeated strWhere is suppressed here; the fourth
                            // pass filters entries already in the required list.
                            if (0 <= alNotArrLstTmp.Count - 1)
                            {
                                // 連続した同じ要素だった場合は登録しない
                                if (System.Convert.ToString(alNotArrLstTmp[alNotArrLstTmp.Count - 1]) != strWhere)
                                {
                                    alNotArrLstTmp.Add(strWhere);
                                }
                            }
                            else
                            {
                                alNotArrLstTmp.Add(strWhere);
                            }
                        }
                    }
                }

                // Fourth pass: each indexed entry is appended unless an identical path is already
                // required.
                foreach (string strMsgLstTmp in alNotArrLstTmp)
                {
                    bool isDuplication = false;
                    foreach (string strRequired in alRequiredLst)
                    {
                        if (strMsgLstTmp == strRequired)
                        {
                            isDuplication = true;
                        }
                    }
                    if (!isDuplication)
                    {
                        alRequiredLst.Add(strMsgLstTmp);
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("CreateRequiredLst", ex);
            }
        }


        /// <summary>
        /// 引数の値がList内に格納されているかどうか検査する
        /// </summary>
        /// <param name="strValue">Message要素</param>
        /// <param name="arEnumBoolLst">ValueLst</param>
        /// <returns>true:対象のEnumBool false:対象でないEnumBool</returns>
        private bool EnumBoolCheck(string strValue, ArrayList arEnumBoolLst)
        {
            // Linear search with ordinal string equality; an empty list always fails.
            try
            {
                foreach (string str in arEnumBoolLst)
                {
                    //一致する値が見つかったとき
                    if (str == strValue)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("EnumBoolCheck", ex);
            }
        }


        /// <summary>
        /// 文字列の属性の値を取得する
        /// </summary>
        /// <param name="xn">検査対象のXmlNode</param>
        /// <param name="strName">検索文字列</param>
        /// <param name="strReturn">検索結果</param>
        /// <returns>true:検索文字列の属性があた場合 false:属性が無かった場合</returns>
        private bool GetAttributeType(XmlNode xn, string strName, ref string strReturn)
        {
            // Scans the attributes in source order and returns true when a 'name' attribute equals
            // strName with its ':n' indices removed. A 'type' attribute is copied into strReturn
            // even when the name does not match, which is why ReWsdlMethod clears its variable
            // before each call. Scanning stops at 'maxOccurs', so attributes written after it are
            // ignored.
            try
            {
                bool ckName = false;

                XmlAttributeCollection xac = xn.Attributes;
                if (xac == null) 
                {
                    return false;
                }
                int index;
                string strKey;
                string strValue;
                for (index = 0; index < xac.Count; index++)
                {
                    strKey = xac.Item(index).Name;
                    strValue = xac.Item(index).Value;

                    if (strKey == "name" && this.RemoveArrayStr(strName) == strValue)
                    {
                        ckName = true; ;
                    }
                    else if (strKey == "type")
                    {
                        strReturn = strValue;
                    }
                    // maxOccursがあったら終了
                    else if (strKey == "maxOccurs")
                    {
                        break;
                    }
                }
                return ckName;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetAttributeType", ex);
            }
        }

        /// <summary>
        /// 属性の値を取得する
        /// </summary>
        /// <param name="xn">検査対象のXmlNode</param>
        /// <param name="strMember">要素</param>
        /// <param name="strReturn">検索結果</param>
        /// <returns>true:検索文字列の属性があた場合 false:属性が無かった場合</returns>
        private bool GetAttributeType2(XmlNode xn, ref string strMember, ref string strReturn)
        {
            try
            {

                XmlAttributeCollection xac = xn.Attributes;
                if (xac == null)
                {
                    return false;
                }
                int index;
                string strKey;
                string strValue;
                for (index = 0; index < xac.Count; index++)
                {
                    strKey = xac.Item(index).Name;
                    strValue = xac.Item(index).Value;

                    switch (strKey)
                    {
                        case "name":
                            strMember = strMember + "/" + strValue;
                            break;
                        case "type":
                            strReturn = strValue;
                            break;
                        case "minOccurs":
                            strMember = strMember.Insert((strMember.LastIndexOf('/') + 1), "*");
                            break;
                        case "maxOccurs":
                            strMember = strMember + ":" + strValue;
                            // maxOccursがあったら終了
                            index = xac.Count;
                            break;
                        default:
                            break;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetAttributeType2", ex);
            }
        }


        /// <summary>
        /// WSDLファイルから次の要素と要素の型を取り出す操作
        /// </summary>
        /// <param name="xnLst">XmlNodeList</param>
        /// <param name="strName">検索対象としている文字列</param>
        /// <param name="wsdlParaLst">Wsdl要素を格納するリスト</param>
        /// <param name="typeList">WsdlパラメータをTypeを含んだ名称に変換したリスト</param>
        /// <param name="strMember">要素 次の要素が見つかった場合はセットされて戻る</param>
        /// <returns>要素の型 見つからない場合はnull</returns>
        private string GetNextType(XmlNodeList xnLst, string strName, ArrayList wsdlParaLst, ArrayList typeList, ref string strMember)
        {
            // Finds the WSDL element that follows the current one so the flattening can move on,
            // returning its type and setting strMember to its path. It searches the container of
            // the last path segment first and moves one level up per pass, so when an element has
            // no later sibling the container's next sibling is tried. A container whose name was
            // recorded in typeList is searched under its type name instead. Returns null when
            // nothing is found.
            try
            {
                string strAttribute = null;
                string strSearchName = "";
                int level = 0;
                string[] strMembers = strMember.Split('/');

                // Type付きの要素リストから型とローカル名を取得
                string strType = null;
                string strLstMember = null;
                // The first typeList entry whose path occurs inside strMember supplies the type
                // and local name, so entry order matters.
                foreach (TypeLstParameter typePara in typeList)
                {
                    if (0 <= strMember.IndexOf(typePara.StrMember))
                    {
                        strLstMember = typePara.StrLstMember;
                        strType = typePara.StrType;
                        break;
                    }
                }

                // 一つ上の要素名から順に検索
                while (0 <= strMembers.Length - 2 - level)
                {
                    // Segment Length-2-level is the container being searched; segment
                    // Length-1-level is the element whose successor is wanted.
                    string strParentName = this.RemoveArrayStr(this.RemoveAbbrStr(strMembers[strMembers.Length - 2 - level]));

                    // ローカル名と一致する場合は型名で検索
                    if (strType != null && strParentName == this.RemoveArrayStr(this.RemoveAbbrStr(strLstMember)))
                    {
                        strSearchName = this.RemoveArrayStr(this.RemoveAbbrStr(strType));
                    }
                    else
                    {
                        strSearchName = strParentName;
                    }

                    bool bContinue = true;
                    bool bFound = false;

                    // WSDLのタグを後ろから検索
                    for (int j = xnLst.Count - 1; 0 < j; j--)
                    {
                        // The node list is scanned from its end down to index 1; the node at index
                        // 0 is not visited.
                        XmlNode xnCur = xnLst.Item(j);
                        if (xnCur == null)
                        {
                            return null;
                        }
                        // A definition is identified by the value of its first attribute equalling
                        // the search name.
                        if (this.GetOneAttribute(xnCur) == strSearchName)
                        {
                            bFound = false;
                            while (true)
                            {
                                // From the definition the walk continues in document order and can
                                // run past the definition's end into later nodes until a
                                // 'complexType' stops it; reaching the end of the document returns
                                // null.
                                XmlNode xnChild = this.GetNextXmlNode(xnCur);
                                if (xnChild == null)
                                {
                                    return null;
                                }
                                if (xnChild.LocalName == "element")
                                {
                                    // 現在の要素が見つかった場合
                                    if (this.RemoveArrayStr(this.RemoveAbbrStr(strMembers[strMembers.Length - 1 - level])) == this.GetOneAttribute(xnChild))
                                    {
                                        // Found the current element: if the very next node is an
                                        // element, that is the successor, and its path is rebuilt
                                        // below from the first Length-1-level segments plus its
                                        // own name, '*' and ':n'.
                                        XmlNode xnNext = this.GetNextXmlNode(xnChild);
                                        if (xnNext != null)
                                        {
                                            if (xnNext.LocalName == "element")
                                            {
                                                string strParent = "";
                                                // The prefix keeps the '*' and ':n' marks of the
                                                // segments it copies.
                                                for (int k = 0; k < strMembers.Length - level - 1; k++)
                                                {
                                                    if (strParent == "")
                                                    {
                                                        strParent = strMembers[k];
                                                    }
                                                    else
                                                    {
                                                        strParent = strParent + "/" + strMembers[k];
                                                    }
                                                }
                                                if (this.GetAttributeType2(xnNext, ref strParent, ref strAttribute))
                                                {
                                                    strMember = strParent;
                                                    return strAttribute;
                                                }
                                            }
                                            else if (xnNext.LocalName == "complexType")
                                            {
                                                // A complexType right after the current element ends
                                                // the search at this level.
                                                bContinue = false;
                                                break;
                                            }
                                            else
                                            {
                                                // Any other node after the current element sets
                                                // bFound, so the next element met on the walk is
                                                // taken as the successor.
                                                bFound = true;
                                            }
                                        }
                                    }
                                    // 現在の要素の後の要素
                                    else if (bFound)
                                    {
                                        string strParent = "";
                                        for (int k = 0; k < strMembers.Length - level - 1; k++)
                                        {
                                            if (strParent == "")
                                            {
                                                strParent = strMembers[k];
                                            }
                                            else
                                            {
                                                strParent = strParent + "/" + strMembers[k];
                                            }
                                        }
                                        if (this.GetAttributeType2(xnChild, ref strParent, ref strAttribute))
                                        {
                                            // 既に登録済みの要素かどうか
                                            bool bRegistered = false;
                                            // An element already present in wsdlParaLst is not
                                            // returned again; the search at this level then ends
                                            // and the next level up is tried. The scan stops at
                                            // index 1, so the first entry is not compared.
                                            for (int k = wsdlParaLst.Count - 1; 0 < k; k--)
                                            {
                                                WsdlParameter wsdlPara = (WsdlParameter)wsdlParaLst[k];
                                                if (wsdlPara.StrMember == strParent)
                                                {
                                                    bRegistered = true;
                                                    break;
                                                }
                                            }
                                            if (!bRegistered)
                                            {
                                                strMember = strParent;
                                                return strAttribute;
                                            }
                                            // Setting j to 0 also ends the enclosing for loop once
                                            // this inner walk is left.
                                            j = 0;
                                            break;
                                        }
                                    }
                                }
                                else if (xnChild.LocalName == "complexType")
                                {
                                    bContinue = false;
                                    break;
                                }
                                xnCur = xnChild;
                            }
                        }
                        if (!bContinue)
                        {
                            break;
                        }
                    }
                    // Moves one level up the path; the while condition stops when no container
                    // segment remains.
                    level++;
                }

                return null;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetNextType", ex);
            }
        }


        /// <summary>
        /// ドキュメント順に次のXmlNodeを取得する
        /// </summary>
        /// <param name="xn">検索対象のXmlNode</param>
        /// <returns>検索結果として得られるXmlNodeリスト</returns>
        private XmlNode GetNextXmlNode(XmlNode xn)
        {
            // Returns the node after xn in document order (pre-order): its first child, else its
            // next sibling, else the next sibling of the nearest ancestor that has one, or null at
            // the end. Example: for <a><b/><c/></a>, b leads to c, and c leads to null because
            // neither a nor the document has a later sibling.
            try
            {
                // 一番最初に引数として入ってくる要素　前後を検索する引数として使用する
                XmlNode referenceNode = xn;

                // Descending first makes every caller's walk visit a node's whole subtree before
                // its siblings.
                XmlNode child = xn.FirstChild;
                
                if (child == null)
                {
                    child = referenceNode.NextSibling;
                    
                    // 次にデータがない
                    if (child == null)
                    {

                        // 親から後をみていく
                        do
                        {
                            //親からたどる
                            child = referenceNode.ParentNode;
                            // Each pass tests the next sibling of referenceNode's parent and then
                            // moves one level up; running out of ancestors returns null.
                            if (child == null)
                            {
                                return null;
                            }
                            
                            //親の隣
                            child = child.NextSibling;
                            if (child != null) 
                            {
                                break;
                            }
                            //親の親に行く
                            referenceNode = referenceNode.ParentNode;
                        } while (referenceNode != null);
                        if (child == null)
                        {
                            return null;
                        }
                        referenceNode = child;
                    }
                }

                return child;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetNextXmlNode", ex);
            }
        }

        /// <summary>
        /// 特定の属性名を指定した場合は別条件を付与できるようにしたいので個別のメソッドを作っておく
        /// </summary>
        /// <param name="xn">検査対象のXmlNode</param>
        /// <returns>属性値</returns>
        private string GetOneAttribute(XmlNode xn)
        {
            // Returns only the first attribute's value: null for a null node or for nodes with no
            // attribute collection such as text nodes, an empty string for an element without
            // attributes, otherwise the first value in source order.
            try
            {
                if (xn == null)
                {
                    return null;
                }

                string strReturn = "";

                XmlAttributeCollection xac = xn.Attributes;
                if (xac == null)
                {
                    return null;
                }
                int index = 0;
                // The loop body ends with break, so at most one attribute is read.
                while (index < xac.Count)
                {
                    strReturn = xac.Item(index).Value;
                    break;
                }

                return strReturn;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetOneAttribute", ex);
            }
        }

        /// <summary>
        /// 引数で渡された対象要素名のノードを取得する
        /// </summary>
        /// <param name="xdd">XmlNode</param>
        /// <param name="OperationName">対象要素名</param>
        /// <returns>対象要素名のノード</returns>
        private XmlNodeList GetOperationNameNode(XmlDataDocument xdd, string OperationName)
        {
            // Finds, in document order after the first child, the first node having any attribute
            // whose value equals the operation name, and returns the child list of its parent,
            // i.e. that node and its siblings. ReWsdlMethod, GetNextType and SetWsdlData index
            // into this list.
            try
            {
                // WSDLの中から探す。属性値がオペレーション名と一致するかどうかで判断
                XmlNode xn = xdd.FirstChild;

                if (xn == null)
                {
                    return null;
                }
                
                while (true)
                {
                    XmlNode xnChild = this.GetNextXmlNode(xn);
                    // If no node matches, the walk reaches the end, xnChild is null, and reading
                    // its Attributes throws, which surfaces as SdkException.
                    XmlAttributeCollection xac = xnChild.Attributes;
                    if (xac != null)
                    {
                        for (int i = 0; i < xac.Count; i++)
                        {
                            if (xac.Item(i).Value == OperationName)
                            {
                                return xnChild.ParentNode.ChildNodes;
                            }
                        }
                    }
                    xn = xnChild;
                }
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetOperationNameNode", ex);
            }
        }

        /// <summary>
        /// 引数で渡された操作名のノードを取得する
        /// </summary>
        /// <param name="xd">XmlNode</param>
        /// <param name="operationName">操作名</param>
        /// <returns>操作名のノード</returns>
        private XmlNode GetOperationNameNode(XmlDocument xd, string operationName)
        {
            // Returns the first node after the document's first child whose local name equals
            // operationName, or null when the walk reaches the end; the first child itself is not
            // tested.
            try
            {
                // 一番最初に来るElement要素
                XmlNode xn = xd.FirstChild;
                if (xn == null)
                {
                    return null;
                }

                while (true)
                {
                    XmlNode xnChild= this.GetNextXmlNode(xn);
                    if (xnChild == null)
                    {
                        break;
                    }
                    // ローカル名で判別
                    if (xnChild.LocalName == operationName)
                    {
                        return xnChild;
                    }
                    xn = xnChild;
                }
                return null;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetOperationNameNode", ex);
            }
        }

        /// <summary>
        /// 引数で受け取ったノードから重複ノードをカウントする
        /// </summary>
        /// <param name="xn">検査対象のXmlNode</param>
        /// <param name="number">取得した前ノードの数</param>
        /// <returns>true:正常</returns>
        private bool GetPreCnt(XmlNode xn, ref int number)
        {
            // Counts how many siblings with the same local name stand directly before xn, giving
            // its zero-based index within a run of equal names. The run ends at the first previous
            // sibling with another name: for siblings A, B, B, B the last B gets 2, and for A, B,
            // C, B the last B gets 0.
            try
            {
                XmlNode xnCur = xn;

                //前にある同じローカル名のノードの数
                int Cnt = 0;

                while (true)
                {
                    if (xnCur.PreviousSibling != null && xnCur.PreviousSibling.LocalName == xn.LocalName)
                    {
                        //重複してる
                        Cnt++;
                    }
                    else
                    {
                        //検索終了をかけて、Cntをparamに渡す
                        number = Cnt;
                        break;
                    }
                    xnCur = xnCur.PreviousSibling;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("GetPreCnt", ex);
            }
        }


        /// <summary>
        /// WSDLをWebService.xmlのパラメータに展開したリストと、
        /// Requestデータを展開したリストをマージして、 必要な検証結果を返却する
        /// </summary>
        /// <param name="arMessageLst">アプリケーションから受け取った要素リスト</param>
        /// <param name="arWsdlLst">WSDLを展開した要素リスト</param>
        /// <param name="alErrorLst">検証結果MessageParameterリスト</param>
        /// <returns>true:正常 false:異常</returns>
        private bool InValidLst(ArrayList arMessageLst, ArrayList arWsdlLst, ref ArrayList alErrorLst)
        {
            // Merges the two flattened lists into the final error list. Each request path removes
            // its match from the required list and is checked against the WSDL entry with the same
            // path; unmatched request paths become NonWsdlElement errors and required paths left
            // over become NonXmlElement errors. The result is ordered by path, and an entry is
            // dropped when the entry after it lies below it.
            try
            {

                ArrayList alChkErrorLst = new ArrayList();
                ArrayList alRequiredLst = new ArrayList();

                if (!this.CreateRequiredLst(arMessageLst, arWsdlLst, ref alRequiredLst))
                {
                    return false;
                }

                int idx = 0;
                // アプリケーションから送られてきた要素で、XMLにないものを検査する
                foreach (MsgParameter mp in arMessageLst)
                {

                    // Only the first matching required entry is removed per request path. An
                    // indexed required entry must match exactly; an unindexed one also matches the
                    // request path with indices removed, so 'Op/Items/Item' is satisfied by
                    // 'Op/Items/Item:1'. The break right after Remove is needed, because
                    // continuing a foreach over a modified ArrayList throws
                    // InvalidOperationException.
                    foreach (string strRe in alRequiredLst)
                    {
                        // 必須要素と引数要素が一致した場合
                        if (mp.StrMember == strRe)
                        {

                            alRequiredLst.Remove(strRe);
                            break;
                        }
                        else
                        {
                            if (strRe.IndexOf(":") < 0 && this.RemoveArrayStr(mp.StrMember) == strRe)
                            {
                                alRequiredLst.Remove(strRe);
                                break;
                            }
                        }
                    }

                    // XML登録要素の中に、アプリケーションから送られてきた要素があるかどうかを判定する

                    // 一周したかどうかのフラグ
                    bool bEnd = false;

                    // 存在するかどうかのフラグ
                    bool bExist = false;
                    // The WSDL search is circular and starts at the previous match, so requests in
                    // WSDL order are matched quickly. Example: with 5 entries and idx 3 the order
                    // is 3, 4, 0, 1, 2, stopping when the counter returns to 3. An empty WSDL list
                    // makes the first index access throw.
                    int nTempCurCnt = idx;

                    // XRouterの要素を検索
                    do
                    {
                        WsdlParameter wp = (WsdlParameter)arWsdlLst[nTempCurCnt];

                        // Indices are ignored on both sides and '*' on the WSDL side; the request
                        // path is prefixed with 'Type', so a match needs the WSDL root segment to
                        // be 'Type' followed by the operation name.
                        if (("Type" + this.RemoveArrayStr(mp.StrMember)) == this.RemoveArrayStr(this.RemoveAbbrStr(wp.StrMember)))
                        {
                            bExist = true;
                            // XRouterの要素と検査
                            ErrorCodeList ecl = ErrorCodeList.DataVersionError;
                            // Compare assigns ecl whenever it returns false, so the starting value
                            // is never reported.
                            if (!this.Compare(mp, wp, ref ecl))
                            {
                                mp.ErrorCode = ecl;
                                alChkErrorLst.Add(mp);
                            }
                            // Remembering the matched position makes the next request path start
                            // its search here.
                            idx = nTempCurCnt;
                            break;
                        }

                        // 末尾まで検索したら先頭に戻る
                        if (arWsdlLst.Count <= ++nTempCurCnt)
                        {
                            bEnd = true;
                            nTempCurCnt = 0;
                        }
                    } while (!bEnd || idx > nTempCurCnt);

                    // XRouterに記載された値を全て検索してみて無かった場合は
                    // ErrorListに”対象データ無し”というのを追加する
                    if (!bExist)
                    {
                        mp.ErrorCode = ErrorCodeList.NonWsdlElement;
                        alChkErrorLst.Add(mp);
                    }
                }

                // Sort keys are the leftover required paths plus the failed request paths; each
                // error is then collected by exact path, so errors end up grouped in path order.
                ArrayList alTmpStrMember = new ArrayList(alRequiredLst);

                foreach (MsgParameter mpErr in alChkErrorLst)
                {
                    alTmpStrMember.Add(mpErr.StrMember);
                }

                // Leftover required paths were never sent, so they are reported as missing
                // elements with no value.
                foreach (string strRequired in alRequiredLst)
                {
                    alChkErrorLst.Add(new MsgParameter(strRequired, ErrorCodeList.NonXmlElement));
                }

                // ArrayList.Sort uses Comparer.Default, which orders strings by the current
                // culture.
                alTmpStrMember.Sort();
                foreach (string strTmpLstErr in alTmpStrMember)
                {
                    foreach (MsgParameter mpTmp in alChkErrorLst)
                    {
                        if (strTmpLstErr == mpTmp.StrMember)
                        {
                            alErrorLst.Add(mpTmp);
                        }
                    }
                }

                // Drops an entry when the next entry's path contains its path followed by '/',
                // which after sorting means a descendant follows. Example: 'Op/Items' followed by
                // 'Op/Items/Item:0' removes 'Op/Items'; i is not advanced after a removal, so the
                // new neighbour is compared too.
                int i = 0;
                while (i < alErrorLst.Count - 1)
                {
                    MsgParameter mpNext = (MsgParameter)alErrorLst[i + 1];
                    MsgParameter mp = (MsgParameter)alErrorLst[i];

                    if (0 <= mpNext.StrMember.IndexOf(mp.StrMember + "/"))
                    {
                        alErrorLst.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("InValidLst", ex);
            }
        }

        /// <summary>
        /// Maxの範囲を調べるためのメソッド
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <param name="strWSDLMaxValue">Wsdlの上限値</param>
        /// <returns>
        /// true 上限値内
        /// false 範囲外
        /// </returns>
        private bool IsMaxDecimal(string strValue, string strWSDLMaxValue)
        {
            // Returns true when no maximum is given, because both numbers then stay 0. Otherwise
            // the value is parsed with Convert.ToDecimal under the current culture and the bound
            // with NumberStyles.Any under the invariant culture; the bound is inclusive, so value
            // '10' passes max '10' and '10.5' fails. An unparsable value throws, wrapped in
            // SdkException.
            try
            {
                decimal dValue = new decimal(0.0);
                decimal dWSDLMax = new decimal(0.0);

                if (strWSDLMaxValue != "" && strWSDLMaxValue != null)
                {
                    dValue = System.Convert.ToDecimal(strValue);
                    dWSDLMax = System.Decimal.Parse(strWSDLMaxValue , System.Globalization.NumberStyles.Any ,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }

                if (dValue > dWSDLMax)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsMaxDecimal", ex);
            }
        }

        /// <summary>
        /// Minの範囲を調べるためのメソッド
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <param name="strWSDLMinValue">Wsdlの下限値</param>
        /// <returns>
        /// true 範囲内
        /// false 範囲外
        /// </returns>
        private bool IsMinDecimal(string strValue, string strWSDLMinValue)
        {
            // Lower-bound counterpart of IsMaxDecimal: no minimum compares 0 with 0 and passes,
            // and the bound is inclusive, so '-1' fails against min '0' while '0' passes.
            try
            {
                decimal dValue = new decimal(0.0);
                decimal dWSDLMin = new decimal(0.0);

                if (strWSDLMinValue != "" && strWSDLMinValue != null)
                {
                    dValue = System.Convert.ToDecimal(strValue);
                    dWSDLMin = System.Decimal.Parse(strWSDLMinValue, System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }

                if (dValue < dWSDLMin)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsMinDecimal", ex);
            }
        }

        /// <summary>
        /// 上下限の範囲を調べるためのメソッド
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <param name="strWSDLMinValue">Wsdlの下限値</param>
        /// <param name="strWSDLMaxValue">Wsdlの上限値</param>
        /// <returns>
        /// true OK
        /// false 範囲外
        /// </returns>
        private bool IsMinMaxDecimal(string strValue, string strWSDLMinValue, string strWSDLMaxValue)
        {
            // The maximum is checked only after the minimum passes; both bounds are inclusive and
            // either may be empty.
            try
            {
                if (!this.IsMinDecimal(strValue , strWSDLMinValue))
                {
                    return false;
                }

                return this.IsMaxDecimal(strValue , strWSDLMaxValue);
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsMinMaxDecimal", ex);
            }
        }

        /// <summary>
        /// baseをひとつだけ持ってる要素かどうか
        /// </summary>
        /// <param name="xn">要素のXmlNode</param>
        /// <returns>true:最初の属性がbase false:それ以外</returns>
        private bool IsOneAttributeBase(XmlNode xn)
        {
            // Returns true only when the first attribute is named 'base'; the loop returns or
            // breaks on its first pass, so later attributes are never read. A null node, a node
            // without an attribute collection and an element without attributes all give false.
            try
            {
                if (xn == null)
                {
                    return false;
                }
                XmlAttributeCollection xac = xn.Attributes;
                if (xac == null)
                {
                    return false;
                }

                for (int i = 0; i < xac.Count; i++)
                {
                    if (xac.Item(i).Name != "base")
                    {
                        break;
                    }
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsOneAttributeBase", ex);
            }
        }

        /// <summary>
        /// byte型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：byte型
        /// false：byte型でない
        /// </returns>
        private bool IsType_Byte(string strValue)
        {
            // Parses first so a non-number throws, then checks the signed byte range -128 to 127
            // inclusive; the throw is wrapped in SdkException, which OverflowCheck turns into
            // false.
            try
            {
                // byte型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // byte型の範囲チェック
                return IsMinMaxDecimal(strValue, "-128", "127");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Byte", ex);
            }
        }


        /// <summary>
        /// decimal型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：decimal型
        /// false：decimal型でない
        /// </returns>
        private bool IsType_Decimal(string strValue)
        {
            // Only tests that the value parses as decimal under the current culture; out-of-range
            // input makes Convert throw, and no other range is applied.
            try
            {
                // decimal型かどうかのチェック
                System.Convert.ToDecimal(strValue);
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Decimal", ex);
            }
            return true;
        }

        /// <summary>
        /// Double型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：double型
        /// false：double型でない
        /// </returns>
        private bool IsType_Double(string strValue)
        {
            try
            {
                // doublet型かどうかのチェック
                System.Convert.ToDouble(strValue);
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Double", ex);
            }
            return true;
        }

        /// <summary>
        /// float型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：float型
        /// false：float型でない
        /// </returns>
        private bool IsType_Float(string strValue)
        {
            // Only tests parsing with Convert.ToSingle under the current culture; a failure throws
            // instead of returning false.
            try
            {
                // float型かどうかのチェック
                System.Convert.ToSingle(strValue);
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Float", ex);
            }
            return true;
        }

        /// <summary>
        /// long型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：long型
        /// false：long型でない
        /// </returns>
        private bool IsType_Long(string strValue)
        {
            // Range -9223372036854775808 to 9223372036854775807 compared as decimal;
            // NumberStyles.Any in IsMinDecimal accepts the trailing space in the lower bound.
            try
            {
                // long型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // long型の範囲チェック
                return IsMinMaxDecimal(strValue , "-9223372036854775808 " , "9223372036854775807");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Long", ex);
            }
        }

        /// <summary>
        /// short型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：short型
        /// false：short型でない
        /// </returns>
        private bool IsType_Short(string strValue)
        {
            // Range -32768 to 32767 inclusive, so '32767' passes and '32768' fails.
            try
            {
                // short型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // short型の範囲チェック
                return IsMinMaxDecimal(strValue , "-32768" , "32767");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_Short", ex);
            }
        }

        /// <summary>
        /// unbyte型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：unbyte型
        /// false：unbyte型でない
        /// </returns>
        private bool IsType_UnsignedByte(string strValue)
        {
            // Range 0 to 255 inclusive; a negative value such as '-1' parses but fails the
            // minimum.
            try
            {
                // unsignedByte型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // unsignedByte型の範囲チェック
                return IsMinMaxDecimal(strValue, "0", "255");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_UnsignedByte", ex);
            }
        }

        /// <summary>
        /// unLong型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：unLong型
        /// false：unLong型でない
        /// </returns>
        private bool IsType_UnsignedLong(string strValue)
        {
            // Range 0 to 18446744073709551615, which decimal holds exactly, so the bound compares
            // without overflow.
            try
            {
                // unsignedLong型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // unsignedLong型の範囲チェック
                return IsMinMaxDecimal(strValue, "0", "18446744073709551615");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_UnsignedLong", ex);
            }
        }


        /// <summary>
        /// unShort型かどうかをチェックする
        /// </summary>
        /// <param name="strValue">Message側の要素</param>
        /// <returns>
        /// true：unShort型
        /// false：unShort型でない
        /// </returns>
        private bool IsType_UnsignedShort(string strValue)
        {
            // Range 0 to 65535 inclusive, so '65536' fails.
            try
            {
                // unsignedShort型かどうかのチェック
                System.Convert.ToDecimal(strValue);

                // unsignedShort型の範囲チェック
                return IsMinMaxDecimal(strValue, "0", "65535");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("IsType_UnsignedShort", ex);
            }
        }

        /// <summary>
        /// peLstにあるエラー情報をpeMergedにマージする
        /// </summary>
        /// <param name="peLst">ParameterError</param>
        /// <param name="peMerged">マージ先のParameterError</param>
        /// <returns>true:正常</returns>
        private bool MargeParameterError(ArrayList peLst, ref ParameterError peMerged)
        {
            // Merges one chain from CreateParameterError into the tree. The walk goes down from
            // the root while names match, marking a node whose code differs from the chain's code
            // as MaltiError; where it cannot go on, the chain node for the next depth is attached,
            // bringing the rest of the chain with it since its levels are already linked. Only the
            // last child at each level is compared, so errors share nodes when they arrive one
            // after another, as the path-sorted list from InValidLst arranges for common prefixes.
            try
            {
                if (peMerged.ElementName == null)
                {
                    // An empty target takes the whole chain.
                    peMerged = (ParameterError)peLst[0];
                    return true;
                }

                ParameterError peCur = new ParameterError();
                ParameterError wkP = peMerged;
                ParameterError wkPe = null;

                int peIndex = 0;
                // The for loop has no step; after each match i is reset to the last child index of
                // the next level, and every other path returns.
                for (int i = wkP.ParameterErrorLst.Count - 1; 0 <= i; )
                {
                    ParameterError peChild = (ParameterError)wkP.ParameterErrorLst[i];
                    for (int j = 0; j < peLst.Count; j++)
                    {
                        // 登録用
                        wkPe = (ParameterError)peLst[peIndex];

                        if (wkPe.ElementName == wkP.ElementName)
                        {
                            if (wkPe.ErrorCode != wkP.ErrorCode)
                            {
                                wkP.ErrorCode = ErrorCodeList.MaltiError;

                            }

                            // Example: tree Op, Items, Item:0 and chain Op, Items, Item:1 match at
                            // Op and Items; Item:0 has no children, so Item:1 is added beside it
                            // under Items.
                            peCur = wkP;
                            wkP = peChild;
                            peIndex++;

                            if (wkP.ParameterErrorLst == null)
                            {
                                peCur.ParameterErrorLst.Add(peLst[peIndex]);
                                return true;
                            }
                           
                            i = wkP.ParameterErrorLst.Count - 1;
                            break;
                        }
                        else
                        {
                            // Names differ: the chain's node at this depth becomes a new child of
                            // peCur, the last node that matched.
                            if (wkP.ParameterErrorLst != null)
                            {
                                peCur.ParameterErrorLst.Add(peLst[peIndex]);
                                return true;
                            }
                            else
                            {
                                peCur.ParameterErrorLst = new ArrayList();
                                peCur.ParameterErrorLst.Add(peLst[peIndex]);
                                return true;

                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("MargeParameterError", ex);
            }

        }


        /// <summary>
        /// Messageをリストにしてかえします。
        /// </summary>
        /// <param name="param">アプリから送られてくるXMLデータ</param>
        /// <param name="OperationName">チェックするオペレーション名</param>
        /// <param name="arMessageLst">XmlDocumentを展開したリスト</param>
        /// <returns>true:正常 false;異常</returns>
        private bool MessageToLst(XmlDocument param, string OperationName, ref ArrayList arMessageLst)
        {
            // Flattens the request into MsgParameter entries, one for each node after the
            // operation element whose InnerXml is empty, such as text nodes and empty elements.
            // The walk follows document order to the end of the document, not only the operation's
            // subtree, and the new list replaces what arMessageLst held.
            try
            {
                // XMLをリストに展開
                ArrayList parLst = new ArrayList();

                // Null when the request lacks the element, which would make the next call throw;
                // CheckData only gets here after CheckOpenAPIVersion has found it.
                XmlNode xnMessage = this.GetOperationNameNode(param, OperationName);
                while (true)
                {
                    XmlNode xnMessageChild = this.GetNextXmlNode(xnMessage);
                    if (xnMessageChild == null)
                    {
                        break;
                    }

                    // 記述値存在チェック
                    if (xnMessageChild.InnerXml == "")
                    {
                        // Entries that resolve to the operation name alone come back as null and
                        // are skipped.
                        MsgParameter mp = this.CreateMsgParameter(xnMessageChild, OperationName);
                        if (mp != null)
                        {
                            parLst.Add(mp);
                        }
                    }

                    xnMessage = xnMessageChild;
                }
                arMessageLst = parLst;

                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("MessageToLst", ex);
            }
        }


        /// <summary>
        /// OverFlowCheck
        /// </summary>
        /// <param name="type">型</param>
        /// <param name="strValue">値</param>
        /// <returns>
        /// true 範囲内
        /// false 範囲外
        /// </returns>
        private bool OverflowCheck(string type, string strValue)
        {
            // Checks that a value parses and fits the XML Schema numeric type named by type. Any
            // exception, including a parse failure wrapped in SdkException, is caught and returned
            // as false, so 'abc' declared as short is reported as Overflow. Type names that are
            // not listed, e.g. 'integer', pass unchecked.
            try
            {
                switch (type)
                {
                    case "unsignedShort":
                        if (!this.IsType_UnsignedShort(strValue))
                        {
                            return false;
                        }
                        break;
                    case "short":
                        if (!this.IsType_Short(strValue))
                        {
                            return false;
                        }
                        break;
                    case "unsignedLong":
                        if (!this.IsType_UnsignedLong(strValue))
                        {
                            return false;
                        }
                        break;
                    case "long":
                        if (!this.IsType_Long(strValue))
                        {
                            return false;
                        }
                        break;
                    case "unsignedByte":
                        if (!this.IsType_UnsignedByte(strValue))
                        {
                            return false;
                        }
                        break;
                    case "byte":
                        if (!this.IsType_Byte(strValue))
                        {
                            return false;
                        }
                        break;
                    case "float":
                        if (!this.IsType_Float(strValue))
                        {
                            return false;
                        }
                        break;
                    case "decimal":
                        if (!this.IsType_Decimal(strValue))
                        {
                            return false;
                        }
                        break;
                    case "double":
                        if (!this.IsType_Double(strValue))
                        {
                            return false;
                        }
                        break;
                    case "int":
                        // int has no helper of its own; the range check parses the value itself,
                        // and a parse failure lands in the catch below.
                        if (!this.IsMinMaxDecimal(strValue, "-2147483648", "2147483647"))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                return false;
            }
            return true;

        }


        /// <summary>
        /// 抽象化要素を取り除く
        /// </summary>
        /// <param name="strMember">抽象化要素がついた要素</param>
        /// <returns>抽象化要素を除いたstring</returns>
        private string RemoveAbbrStr(string strMember)
        {
            try
            {
                return strMember.Replace("*", "");
            }
            catch (System.Exception ex)
            {
                throw new SdkException("RemoveAbbrStr", ex);
            }
        }


        /// <summary>
        /// 添字を外す
        /// </summary>
        /// <param name="strMember">添字がついた要素</param>
        /// <returns>添字を除いたstring</returns>
        private string RemoveArrayStr(string strMember)
        {
            // Removes each ':n' suffix from the colon up to the next '/' or the end, e.g.
            // 'Op/Items:2/Item:10' becomes 'Op/Items/Item'.
            try
            {
                string strReturn = strMember;
                while (true)
                {
                    // 添字要素を抹消
                    int nStart = strReturn.IndexOf(":");
                    if (nStart < 0)
                    {
                        break;
                    }
                    // Each pass removes the first remaining colon and its text, so the loop ends
                    // once no colon is left.
                    int nEnd = strReturn.IndexOf("/", nStart);

                    if (nEnd < 0)
                    {
                        nEnd = strReturn.Length;
                    }

                    strReturn = strReturn.Remove(nStart , (nEnd - nStart));

                }

                return strReturn;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("RemoveArrayStr", ex);
            }
        }


        /// <summary>
        /// WSDLのタグを検索して全ての要素リストを作成する。
        /// </summary>
        /// <param name="xnLst">XmlNodeList</param>
        /// <param name="strName">検索文字列</param>
        /// <param name="strMember">要素</param>
        /// <param name="wsdlParaLst">Wsdl要素を格納するリスト</param>
        /// <param name="nCurCnt">検索開始位置</param>
        /// <param name="typeList">WsdlパラメータをTypeを含んだ名称に変換したリスト</param>
        /// <returns>要素の型 見つからない場合はnull</returns>
        private string ReWsdlMethod(XmlNodeList xnLst, string strName, ref string strMember, ref ArrayList wsdlParaLst, ref int nCurCnt, ref ArrayList typeList)
        {
            // One step of the WSDL flattening, called repeatedly by WsdlToLst with the previous
            // result as strName and recursively by itself. It finds the declaration named strName
            // and either descends from a complexType to its first child element, or, for a
            // simpleType, stores a WsdlParameter for strMember and moves on through GetNextType.
            // When no type results it retries with an ancestor segment's name. The returned type
            // becomes the next search name, null ends the flattening, and strMember, nCurCnt,
            // wsdlParaLst and typeList carry the state between calls.
            try
            {
                // 既に通った要素だったら終了
                foreach (WsdlParameter wp in wsdlParaLst)
                {
                    // A path that already has a WsdlParameter returns null, which ends the loop in
                    // WsdlToLst.
                    if (wp.StrMember == strMember)
                    {
                        return null;
                    }
                }

                // パス分割用
                string[] strMembers = null;

                // 属性格納用
                string strAttribute = null;

                // マッチしたノードを格納しておくところ
                XmlNode xnCurr = null;
                int i = 0;

                // WSDLのタグの血統を組むための変数を検索
                while (true)
                {
                    // strNameがwsdlにない場合は
                    // 検索対象要素をもう一つ上の要素に置き換えて処理を続行
                    if ((strName == null) || 0 < i)
                    {
                        // When strName is null the first try uses the parent segment (i = 0); each
                        // further try uses segment Length-2-i, one level higher, stripped of '*'
                        // and ':n'. Running out of segments returns null.
                        strMembers = strMember.Split('/');

                        if (strMembers.Length - 2 - i < 0)
                        {
                            return null;
                        }
                        strName = this.RemoveArrayStr(this.RemoveAbbrStr(strMembers[strMembers.Length - 2 - i]));
                    }

                    // WSDLのタグを検索
                    bool roopEnd = false;
                    int j = nCurCnt;
                    
                    // Circular search from nCurCnt, wrapping to 0 at the end and stopping when it
                    // comes back to nCurCnt; the match position is stored in nCurCnt so the next
                    // search starts there.
                    do
                    {
                        
                        XmlNode xn = xnLst.Item(j);

                        if (xn == null)
                        {
                            break;
                        }
                        // GetAttributeType can set strAttribute from a 'type' attribute without a
                        // name match, so it is cleared before each node.
                        strAttribute = null;

                        // 要素名を検索
                        if (this.GetAttributeType(xn, strName, ref strAttribute))
                        {
                            nCurCnt = j;
                            xnCurr = xn;
                            break;
                        }

                        if (xnLst.Count <= ++j)
                        {
                            roopEnd = true;
                            j = 0;
                        }
                    }
                    while (!roopEnd || nCurCnt > j);

                    // 見つかった場合は抜ける
                    if (xnCurr != null)
                    {
                        break;
                    }

                    // 見つからなかった場合はもう一つ上の要素名を検索
                    i++;
                }

                // 要素名検索で見つかった場合はその下から型を検索
                if (xnCurr.LocalName == "complexType")
                {
                    // 記述値指定
                    if (strMember != "")
                    {
                        // A complexType is searched for child elements in document order; with an
                        // empty strMember, as on the very first call, this block is skipped.
                        while (true)
                        {
                            XmlNode xnChild = this.GetNextXmlNode(xnCurr);

                            if (xnChild == null)
                            {
                                break;
                            }
                            if (xnChild.LocalName == "element")
                            {
                                // 初回呼び出しの場合
                                if (strMembers == null)
                                {
                                    // strMembers is still null when the given name matched on the
                                    // first try; then the first child element is appended to the
                                    // path and its type returned.
                                    strAttribute = null;
                                    if (this.GetAttributeType2(xnChild, ref strMember, ref strAttribute))
                                    {
                                        break;
                                    }
                                }
                                // WSDLのエレメント名が見つかっていて、最初の子がsimpleTypeの場合
                                else if ((this.GetOneAttribute(xnChild) == this.RemoveAbbrStr(strMembers[strMembers.Length - 1])) && 
                                    (xnChild.FirstChild != null)  && (xnChild.FirstChild.LocalName == "simpleType"))
                                {
                                    // Otherwise the element's first attribute must equal the
                                    // path's last segment with only '*' removed, and its first
                                    // child must be an inline simpleType, whose facets are stored
                                    // before moving on to the next element.
                                    WsdlParameter setWsdlPara = this.SetWsdlData(xnLst, xnChild.FirstChild, strMember);
                                    if (setWsdlPara != null)
                                    {
                                        wsdlParaLst.Add(setWsdlPara);
                                    }
                                    strAttribute = this.GetNextType(xnLst, strName, wsdlParaLst, typeList, ref strMember);
                                    break;
                                }
                            }
                            xnCurr = xnChild;
                        }
                    }
                }
                else if (xnCurr.LocalName == "simpleType")
                {
                    // Only when the matched declaration had no 'type' attribute are its facets
                    // stored for strMember; GetNextType then moves to the following element.
                    if (strAttribute == null)
                    {
                        WsdlParameter setWsdlPara = this.SetWsdlData(xnLst, xnCurr, strMember);
                        if (setWsdlPara != null)
                        {
                            wsdlParaLst.Add(setWsdlPara);
                        }
                        strAttribute = this.GetNextType(xnLst, strName, wsdlParaLst, typeList, ref strMember);
                    }
                }

                // 型が見つからなかった場合は強制的にnullで探して、もう一つ上の要素名を検索
                if (strAttribute == null)
                {
                    // No type found: retry with a null name so the search restarts from the parent
                    // segment.
                    strAttribute = this.ReWsdlMethod(xnLst, null, ref strMember, ref wsdlParaLst, ref nCurCnt, ref typeList);
                }

                // Type付きの要素にローカル名を入れたパラメータを格納する
                string strLocalName = "";
                // The check and the stored local name use the path without '*' and ':n', while the
                // stored path keeps them.
                if (this.ChkMemberType(this.RemoveArrayStr(this.RemoveAbbrStr(strMember)), strAttribute, ref strLocalName))
                {
                    typeList.Add(new TypeLstParameter(strMember, strAttribute, strLocalName));
                }
                return strAttribute;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("ReWsdlmethod", ex);
            }
        }


        /// <summary>
        /// SimpleTypeの中を読みにいって同じメソッド内でWsdlParameterクラスを作成する
        /// </summary>
        /// <param name="xnLst">要素のXmlNode</param>
        /// <param name="xn">要素のXmlNode</param>
        /// <param name="strCurMember">要素</param>
        /// <returns>WsdlParameterクラス</returns>
        private WsdlParameter SetWsdlData(XmlNodeList xnLst, XmlNode xn, string strCurMember)
        {
            // Reads the facets that follow a simpleType node in document order into a new
            // WsdlParameter for strCurMember. Nodes before the first recognised facet are passed
            // over, and the first unrecognised node after one ends the read. Length facets and
            // inclusive bounds share Min and Max; Compare reads them as character counts for
            // strings and as numbers otherwise.
            try
            {
                WsdlParameter xCur = new WsdlParameter();
                xCur.StrMember = strCurMember;

                // simpleType検索
                XmlNode xnChild = xn;

                bool bReg = false;
                bool bFirst = true;

                XmlNode xnCur = null;


                while (true)
                {
                    
                    // The first pass handles xn itself, later passes the next node in document
                    // order.
                    if (bFirst)
                    {
                        xnCur = xnChild;
                        bFirst = false;
                    }
                    else
                    {
                        xnCur = this.GetNextXmlNode(xnChild);
                    }

                    // ドキュメントの終わり
                    if (xnCur == null)
                    {
                        break;
                    }
                    
                    if (xnCur.LocalName == "restriction")
                    {
                        bReg = true;
                        // The base type is the restriction's first attribute with 'xs:' removed,
                        // e.g. 'xs:int' becomes 'int', the name Compare and OverflowCheck switch
                        // on. It must have at least three characters for the 'Str' test below.
                        string strValueType = this.GetOneAttribute(xnCur).Replace("xs:", "");


                        // Strから始まる型は、その型の定義から値を持ってくる
                        if (strValueType.Substring(0, 3) == "Str")
                        {
                            // A base starting with 'Str' is looked up by first-attribute value
                            // from the end of the node list down to index 1, its facets are read
                            // recursively, and the result replaces this entry.
                            for (int i = xnLst.Count - 1; 0 < i; i--)
                            {
                                XmlNode xnCurCur = xnLst.Item(i);
                                if (this.GetOneAttribute(xnCurCur) == strValueType)
                                {
                                    // 値セット
                                    WsdlParameter xCurTmp = this.SetWsdlData(xnLst, xnCurCur, strCurMember);
                                    // When the restriction's first attribute is 'base', the facets
                                    // written after it override Fixlen, Min and Max of the
                                    // referenced type.
                                    if (this.IsOneAttributeBase(xnCur))
                                    {
                                        WsdlParameter xCurNext = this.SetWsdlData(xnLst, this.GetNextXmlNode(xnCur), strCurMember);
                                        xCurTmp.Fixlen = xCurNext.Fixlen;
                                        xCurTmp.Min = xCurNext.Min;
                                        xCurTmp.Max = xCurNext.Max;
                                    }
                                    return xCurTmp;
                                }
                            }
                        }
                        xCur.StrValueType = strValueType;
                    }

                    //enumeration
                    else if (xnCur.LocalName == "enumeration")
                    {
                        //string enum booleanだったら enumにする
                        if (xCur.StrValueType == "string" || xCur.StrValueType == "boolean" || xCur.StrValueType == "enum")
                        {
                            // An enumeration turns a string, boolean or enum base into 'enum';
                            // under a numeric base it sets NumEnumflg, so Compare checks
                            // membership instead of Min and Max. This needs the restriction to
                            // have been read first.
                            xCur.StrValueType = "enum";
                        }
                        //数字はEnum値として定義されているか
                        else
                        {
                            xCur.NumEnumflg = true;
                        }
                        bReg = true;
                        xCur.ArEnumBoolLst.Add(this.GetOneAttribute(xnCur));
                    }
                    //pattern
                    else if (xnCur.LocalName == "pattern")
                    {
                        bReg = true;
                        string Value = this.GetOneAttribute(xnCur);
                        switch (Value)
                        {
                            // Patterns of exactly 'true' or 'false' are collected as allowed
                            // values; any other pattern replaces StrPattern, so the last one read
                            // wins.
                            case "true":
                            case "false":
                                xCur.ArEnumBoolLst.Add(Value);
                                break;
                            default:
                                xCur.StrPattern = Value;
                                break;
                        }
                    }
                    //minLength
                    else if (xnCur.LocalName == "minLength" || xnCur.LocalName == "minInclusive")
                    {
                        bReg = true;
                        xCur.Min = this.GetOneAttribute(xnCur);
                    }
                    //maxLength
                    else if (xnCur.LocalName == "maxLength" || xnCur.LocalName == "maxInclusive")
                    {
                        bReg = true;
                        xCur.Max = this.GetOneAttribute(xnCur);
                    }

                    //Fixlen
                    else if (xnCur.LocalName == "length")
                    {
                        bReg = true;
                        // Fixlen must parse as Int64; a non-zero value makes StrMinMaxCheck ignore
                        // Min and Max.
                        xCur.Fixlen = System.Convert.ToInt64(this.GetOneAttribute(xnCur));
                    }
                    else if (bReg)
                    {
                        // The first non-facet node after at least one facet ends the read.
                        break;
                    }
                    xnChild = xnCur;
                }

                return xCur;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("SetWsdlData", ex);
            }
        }


        /// <summary>
        /// 文字列チェック
        /// </summary>
        /// <param name="strValue">Message要素</param>
        /// <param name="strPattern">WSDLPattern</param>
        /// <returns>
        /// true 正規表現に則っている
        /// false 正規表現と違う
        /// </returns>
        private bool StringCheck(string strValue, string strPattern)
        {
            // Wraps the pattern in ^ and $ so it must match the whole value, e.g. pattern
            // '[0-9]{3}' accepts '123' but not '1234'; a null pattern accepts anything. An invalid
            // pattern throws ArgumentException, wrapped in SdkException.
            try
            {
                if (strPattern == null)
                {
                    return true;
                }
                return Regex.Match(strValue, ("^" + strPattern + "$")).Success;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("StringCheck", ex);
            }
        }


        /// <summary>
        /// 文字数上下限・固定長サイズ検査
        /// </summary>
        /// <param name="nLength">文字数</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="fix">固定長</param>
        /// <returns>
        /// true 指定内
        /// false 指定外
        /// </returns>
        private bool StrMinMaxCheck(long nLength, string min, string max, long fix)
        {
            // With a non-zero fix only that exact length passes. Otherwise empty or null bounds
            // default to 0 and int.MaxValue, and both are inclusive: min '2' and max '5' accept
            // lengths 2 to 5. Bound strings must parse as Int32.
            try
            {
                if (fix != 0)
                {
                    //異常
                    if (nLength != fix)
                    {
                        return false;
                    }
                    return true;
                }
                int nMin = 0;
                int nMax = int.MaxValue;

                if (min != "" && min != null)
                {
                    nMin = System.Convert.ToInt32(min);
                }
                if (max != "" && max != null)
                {
                    nMax = System.Convert.ToInt32(max);
                }
                //異常
                if (nLength < nMin)
                {
                    return false;
                }
                if (nMax < nLength)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("StrMinMaxCheck", ex);
            }
        }


        /// <summary>
        /// WSDLをWebService.xmlのパラメータ型クラスに要素情報を展開する
        /// </summary>
        /// <param name="strWsdlName">WSDLファイルへの相対パス</param>
        /// <param name="OperationName">チェックするオペレーション名</param>
        /// <param name="arWsdlLst">WSDLを展開した要素リスト</param>
        /// <returns>true：展開できた　false：失敗</returns>
        private bool WsdlToLst(string strWsdlName, string OperationName, ref ArrayList arWsdlLst)
        {
            // Flattens the WSDL into WsdlParameter entries by calling ReWsdlMethod until it
            // returns null. The first call, with the operation name and an empty strMember,
            // returns the type of the declaration named after the operation, which becomes the
            // root segment of every path; each later call searches for the previous result. The
            // cursor i and both lists are shared by reference across calls.
            try
            {
                // WSDLの読み込み
                System.Xml.XmlDataDocument xdd = new System.Xml.XmlDataDocument();
                // Whitespace is not preserved here, so the node list and sibling walks hold no
                // whitespace nodes.
                xdd.PreserveWhitespace = false;
                xdd.Load(strWsdlName);

                XmlNodeList xnLst = this.GetOperationNameNode(xdd, OperationName);

                ArrayList typeList = new ArrayList();
                ArrayList wsdlPara = new ArrayList();

                // オペレーション名から検索を始める
                string strName = OperationName;

                string strMember = "";

                // WSDLのタグを探して要素リストを作成
                int i = 0;
                while (true)
                {
                    strName = this.ReWsdlMethod(xnLst, strName, ref strMember, ref wsdlPara, ref i, ref typeList);

                    // 要素が見つからなくなったら終了
                    if (strName == null)
                    {
                        break;
                    }
                    // 初めに返された値を保持しておく
                    if (strMember == "")
                    {
                        // Only the first result is stored as the root; later calls extend
                        // strMember themselves.
                        strMember += strName;
                    }
                }

                arWsdlLst = wsdlPara;
                return true;
            }
            catch (System.Exception ex)
            {
                throw new SdkException("WsdlToLst", ex);
            }
        }

        // TraceSwitch
        private static System.Diagnostics.TraceSwitch TrcSwitch = new System.Diagnostics.TraceSwitch("TraceLevelSwitch", "SdkParameterChk");
    }
}
