/*
 * Pulls values out of HTTP-style message text and reshapes them. GetTagValue finds one header's
 * value, UrlToIpaddress strips a URL down to its host part, and UsnToMacAddress turns one segment
 * of a USN string into a dotted MAC-style string. The three static methods share no state and can
 * be called in any order, so a URL read by GetTagValue can be passed straight to UrlToIpaddress.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DRADEVIO
{
    namespace OpenAPISDK
    {
        namespace BaseLayer
        {
            namespace Discovery
            {

                /// <summary>
                /// Holds only static methods and no fields, so calls never affect one another.
                /// </summary>
                internal class HttpMethods
                {
                    /// <summary>
                    /// メッセージからHTTPヘッダの値を抽出
                    /// </summary>
                    /// <param name="tag">Httpヘッダタグ</param>
                    /// <param name="msg">HTTP(UDP)メッセージ</param>
                    /// <returns>Httpヘッダの値</returns>
                    public static string GetTagValue(string tag, string msg)
                    {
                        if (msg != null)
                        {
                            // Splitting on CR and LF separately turns each CRLF into an extra
                            // empty entry, which never starts with the tag and is skipped. The tag
                            // match is case-sensitive, and if a header repeats, the first matching
                            // line wins.
                            string valueString = null;
                            //HTTPｍｓｇのヘッダをCRLFで分割
                            foreach (string line in msg.Split(new char[] { '\r', '\n' }))
                            {
                                //該当タグから開始であれば抜ける
                                if (line.StartsWith(tag + ":"))
                                {
                                    valueString = line;
                                    break;
                                }
                            }
                            if (valueString != null && valueString != "")
                            {
                                //該当のタグを切る
                                valueString = valueString.Substring(tag.Length + 1);
                                return valueString.Trim();
                            }
                        }
                        // Null when msg is null or when no line starts with the tag followed by a
                        // colon.
                        return null;
                    }

                    /// <summary>
                    /// URLからIPアドレスを取得
                    /// </summary>
                    /// <param name="url">URLString</param>
                    /// <returns>未検出の場合は、nullを返却</returns>
                    public static string UrlToIpaddress(string url)
                    {
                        if (url != null)
                        {
                            string ip = url;

                            //スキーム、OpenAPIおよびポート番号をトリム
                            ip = ip.Replace("https:", "").Replace("http:", "").Replace("OpenAPI", "").Replace("DeviceDescription", "").Replace("/", "");

                            int colonIndex = ip.IndexOf(":");

                            if (colonIndex > 0)
                            {
                                ip = ip.Remove(colonIndex, ip.Length - colonIndex);
                            }
                            return ip.Trim();
                        }
                        return null;
                    }

                    /// <summary>
                    /// USNからMacアドレスを作成する
                    /// </summary>
                    /// <param name="usn">USNString</param>
                    /// <returns>未検出の場合は、nullを返却</returns>
                    public static string UsnToMacAddress(string usn)
                    {
                        //文字列チェック
                        if (usn != null)
                        {
                            // Matches the form with a single hyphen before "::" and keeps group1.
                            // Both patterns accept only digits and capital letters, so a lowercase
                            // USN matches neither and yields null.
                            Regex reg = new Regex("^uuid:(?<group1>[0-9A-Z]*)-(?<group2>[0-9A-Z]*)::.+$");
                            // Tried only when the first pattern fails, which it always does for a
                            // full five-segment UUID. The last segment is kept, so
                            // "uuid:00000000-0000-0000-0000-0011AABBCCDD::urn:x" gives
                            // "0011AABBCCDD".
                            Regex reg2 = new Regex("^uuid:(?<group1>[0-9A-Z]*)-(?<group2>[0-9A-Z]*)-(?<group3>[0-9A-Z]*)-(?<group4>[0-9A-Z]*)-(?<group5>[0-9A-Z]*)::.*?");

                            if (reg.IsMatch(usn) == true)
                            {
                                usn = reg.Match(usn).Groups["group1"].Value;
                            }
                            else if (reg2.IsMatch(usn) == true)
                            {
                                usn = reg2.Match(usn).Groups["group5"].Value;
                            }
                            else
                            {
                                return (null);
                            }
                        }
                        else
                        {
                            return (null);
                        }

                        // An empty captured group ends here with null; for example, "uuid:-1::x"
                        // matches the first pattern with an empty group1.
                        if (usn == null || usn.Length == 0)
                        {
                            return null;
                        }

                        //MacAddressに加工
                        string macAddress = null;
                        // macAddress starts as null, and null concatenated with a string yields
                        // just the string, so the first pair needs no special case.
                        string c = null;
                        // Takes the first 12 characters in pairs joined by dots, so "0011AABBCCDD"
                        // becomes "00.11.AA.BB.CC.DD". Characters after the 12th are ignored, and
                        // a segment shorter than 12 makes Substring throw
                        // ArgumentOutOfRangeException.
                        for (int i = 0; i < 12; i += 2)
                        {
                            c = usn.Substring(i, 2);
                            macAddress = macAddress + c + ".";
                        }
                        return macAddress.TrimEnd(new char[] { '.' });
                    }
                }
            }
        }
    }
}
