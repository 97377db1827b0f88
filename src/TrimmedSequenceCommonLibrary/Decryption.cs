/*
 * Encrypts and decrypts streams with the Rijndael algorithm in CBC mode, with the library's
 * padding switched off in favor of its own padding scheme. Every public method funnels into
 * GetAesStream, which checks the key and IV and builds the transform. On encryption it pads a copy
 * of the input before wrapping it; on decryption it reads the whole decrypted stream and trims the
 * padding. Returned streams start at the beginning, and the encryption stream transforms bytes as
 * they are read.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS;


#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary {
	/// <summary>
	///デバイス検索機能の通信の暗号化、復号を行うクラスです。
	/// </summary>
	internal class Decryption {
		//AES128
		// AESのブロックサイズ＋IVのサイズは128bit => 16Byte
		private const int AES_BLOCKSIZE = 128;

		//8 Bit => 1 Byte
		private const int AES_BYTESIZE = 8;

		//AESの鍵サイズは128bit => 16Byte
		private const int AES_KEYSIZE = 128;

		//AESのIVのバイト長
		private const int AESIV_LENGTH = 16;

		//AESの鍵サイズのバイト長
		private const int AESKEY_LENGTH = 32;

		//Keyワードを作り出す際の範囲
		private const int KEYWORD_BORDER = 10;

		//Keyワードの長さ
		private const int KEYWORD_LENGTH = 20;

		//Keyワードを作り出すためのSeedの長さ
		private const int SEED_LENGTH = 10;


        /// <summary>
        /// Copies the whole input from position 0 into memory and appends between 1 and 16 bytes,
        /// each holding the pad count minus one, so the length becomes a multiple of 16. For
        /// example, 20 bytes leave a remainder of 4, so 12 bytes of value 11 are added for a total
        /// of 32. An exact multiple such as 16 still gets a full block of 16 bytes of value 15. The
        /// input must be seekable, and its position is reset to 0 afterwards.
        /// </summary>
        private System.IO.Stream AddKmPadding(System.IO.Stream inputStream)
        {
            byte b;
            int read;
            int newSize = 0;
            int block = Decryption.AESIV_LENGTH;
            inputStream.Position = 0;
            Stream ms = new MemoryStream();
            do
            {
                read = inputStream.ReadByte();
                if (read != -1)
                {
                    b = (byte)read;
                    ms.WriteByte(b);

                }
            } while (read != -1);

            // パディング
            int size = (int)ms.Length;
            newSize = size - (size % block);
            int remain = (size - newSize);
            int loop = block - remain;
            b = (byte)(block - remain - 1);
            for (int i = 0; i < loop; i++)
            {
                ms.WriteByte(b);
            }
            ms.Position = 0;
            inputStream.Position = 0;
            return ms;
        }

		/// <summary>
		///デバイス検索機能にて使用される復号のアルゴリズムです。
		///このメソッドにより、指定されたストリームのデータのAES128による復号を行います。
		///返されるストリームは、AES128の復号が施されています。
		/// </summary>
		/// <param name="inputStream">暗号・復号処理を行うストリーム</param>
		/// <param name="aesIV">初期化ベクトル</param>
		/// <param name="aesKey">暗号・復号化キー</param>
		/// <returns>暗号・復号の加工が施されたストリーム</returns>
		public System.IO.Stream GetAESDecryptStream(System.IO.Stream inputStream, byte[] aesKey, byte[] aesIV)
        {
            return GetAesStream(inputStream, aesKey, aesIV, false);
	    }

        private Stream GetAesStream(Stream inputStream, byte[] aesKey, byte[] aesIV, bool encrypt)
        {
            // The key must be at least 32 bytes and the IV at least 16 bytes; otherwise a plain
            // Exception is thrown before any transform is made.
            if (aesKey == null || aesKey.Length < Decryption.AESKEY_LENGTH)
            {
                throw new Exception("AES Key length is short.");
            }
            if (aesIV == null || aesIV.Length < Decryption.AESIV_LENGTH)
            {
                throw new Exception("AES IV length is short.");
            }

            ICryptoTransform trans;
            CryptoStreamMode streamMode;

            Rijndael rijndaelObj = Rijndael.Create();

            rijndaelObj.BlockSize = AES_BLOCKSIZE;
            rijndaelObj.KeySize = AES_KEYSIZE;
            rijndaelObj.Mode = CipherMode.CBC;
            // With PaddingMode.None the transform requires whole 16-byte blocks, which is why
            // AddKmPadding and RemoveKmPadding handle padding themselves.
            rijndaelObj.Padding = PaddingMode.None;

            if (encrypt)
            {
                trans = rijndaelObj.CreateEncryptor(aesKey, aesIV);
                streamMode = CryptoStreamMode.Read;
            }
            else
            {
                trans = rijndaelObj.CreateDecryptor(aesKey, aesIV);
                streamMode = CryptoStreamMode.Read;
            }

            if (encrypt)
            {
                return new CryptoStream(AddKmPadding(inputStream), trans, streamMode);
            }
            else
            {
                // Decryption drains the CryptoStream into memory through RemoveKmPadding before
                // closing it, so the returned stream holds plain bytes and no longer depends on
                // the transform.
                Stream cryptStream = new CryptoStream(inputStream, trans, streamMode);
                Stream output = RemoveKmPadding(cryptStream);
                cryptStream.Close();
                return output;
            }
        }

		/// <summary>
		///デバイス検索機能にて使用される復号のアルゴリズムです。
		///このメソッドにより、指定されたストリームのデータのAES128による復号を行います。
		///返されるストリームは、AES128の復号が施されています。
		/// </summary>
		/// <param name="inputStream">暗号・復号処理を行うストリーム</param>
		/// <param name="aesIV">初期化ベクトル</param>
		/// <param name="aesKey">暗号・復号化キー</param>
		/// <returns><c>System.IO.Stream</c>暗号・復号の加工が施されたストリーム</returns>
		public System.IO.Stream GetDecryptStream(System.IO.Stream inputStream, byte[] aesKey, byte[] aesIV)
        {
            // Behaves the same as GetAESDecryptStream, since both pass encrypt as false.
            return GetAesStream(inputStream, aesKey, aesIV, false);
		}

		/// <summary>
		///デバイス検索機能にて使用される暗号化アルゴリズムです。
		///このメソッドにより、指定されたストリームのデータのAES128による暗号を行います。
		///返されるストリームは、AES128の暗号が施されています。
		/// </summary>
		/// <param name="inputStream">暗号・復号処理を行うストリーム</param>
		/// <param name="aesIV">初期化ベクトル</param>
		/// <param name="aesKey">暗号・復号化キー</param>
		/// <returns>暗号・復号の加工が施されたストリーム</returns>
		public System.IO.Stream GetEncryptStream(System.IO.Stream inputStream, byte[] aesKey, byte[] aesIV)
        {
            return GetAesStream(inputStream, aesKey, aesIV, true);
		}

        private Stream RemoveKmPadding(Stream inputStream)
        {
            int read;
            byte b = 0;
            Stream ms = new MemoryStream();
            do
            {
                read = inputStream.ReadByte();
                if (read != -1)
                {
                    b = (byte)read;
                    ms.WriteByte(b);

                }
            } while (read != -1);

            // パディング
            int originalLength = (int)ms.Length;
            // The last decrypted byte gives the pad count minus one: a final byte of 11 removes 12
            // bytes, turning 32 bytes back into 20. This mirrors AddKmPadding, so it holds only
            // for data padded that way.
            int paddedLength = (b & 0xff) + 1;
            int newLength = originalLength - paddedLength;
            //他の方法ではうまくいかないのでこの方法でやる
            ms.SetLength(newLength);

            //先頭へ移動する
            ms.Position = 0;

            return ms;
        }

	}
	//'End of class
}
//'End of namespace
#pragma warning restore 1591
