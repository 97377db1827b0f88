/*
 * Wraps a stream of decrypted data in a DataModelsBase-derived model. It provides a shallow Clone,
 * an Equals based on the stream object, and typed XML wrappers.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResAESDecryptDataNS
{
    /// <summary>
    /// AES復号データを定義したクラスです。<br />
    /// </summary>
    public class ResAESDecryptData : DataModelsBase
    {

        #region Fields (1)

        /// <summary>
        /// The stream itself is held, not a copy of its bytes.
        /// </summary>
        private Stream m_FileStream;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// AES復号データのストリームデータ
        /// </summary>
        public Stream FileStream
        {

            set
            {
                this.m_FileStream = value;
            }
            get
            {
                return this.m_FileStream;
            }
        }
        #endregion Properties
        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public ResAESDecryptData Clone()
        {
            ResAESDecryptData clone = new ResAESDecryptData();
            // The clone shares the same Stream object. Reading through either one moves the
            // position seen by both, and disposing one affects both.
            clone.FileStream = this.m_FileStream;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(ResAESDecryptData obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (m_FileStream == null && obj.FileStream != null ||
                m_FileStream != null && obj.FileStream == null)
            {
                return false;
            }

            // Two instances match only when their streams are equal under Stream's Equals. For
            // Stream this is the reference comparison inherited from Object, so two streams with
            // the same bytes still differ.
            if (m_FileStream != null && obj.FileStream != null && !obj.FileStream.Equals(m_FileStream))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// XMLデータの文字列をオブジェクトに変換します。
        /// </summary>
        /// <param name="s">XMLデータの文字列</param>
        /// <returns><see cref="ResAESDecryptData"/>AES復号データのクラスへ変換したオブジェクト</returns>
        public new ResAESDecryptData XmlDeserialize(string s)
        {
            // The cast holds because the base deserializer is built for GetType(), which is this
            // class.
            return (ResAESDecryptData)base.XmlDeserialize(s);
        }

        /// <summary>
        /// XMLデータシリアライザです。
        /// </summary>
        /// <returns>シリアライズした文字列</returns>
        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }

        #endregion
    }
}
