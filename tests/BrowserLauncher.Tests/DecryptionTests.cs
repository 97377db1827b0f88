/*
 * Encrypts known bytes with the platform's AES-CBC, using a random key and IV that are made once
 * for the whole class. It then checks that the SDK's DecryptionManager gives back the same bytes,
 * and that it rejects a key or IV hex string one byte short with the matching message.
 */
using System.Security.Cryptography;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ReqAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResAESDecryptDataNS;

namespace BrowserLauncher.Tests;

public class DecryptionTests
{
    static readonly byte[] Key = RandomNumberGenerator.GetBytes(32), IV = RandomNumberGenerator.GetBytes(16);

    // AES-CBC with the SDK's padding: n bytes of value n - 1 up to the next 16-byte block
    static ReqAESDecryptData Encrypted(byte[] plain)
    {
        // For the 35-byte text below, pad = 16 - 35 % 16 = 13, so 13 bytes of value 12 make 48
        // bytes; a length already a multiple of 16 gets a whole block of 16 bytes of value 15.
        int pad = 16 - plain.Length % 16;
        using var aes = Aes.Create();
        aes.Key = Key;
        byte[] data = aes.EncryptCbc(plain.Concat(Enumerable.Repeat((byte)(pad - 1), pad)).ToArray(), IV, PaddingMode.None);
        // The key goes in as upper-case hex and the IV as lower-case hex, so both cases are
        // accepted.
        return new ReqAESDecryptData { FileStream = new MemoryStream(data), Key = Convert.ToHexString(Key), IV = Convert.ToHexString(IV).ToLowerInvariant() };
    }

    [Fact]
    public void DecryptsAStreamEncryptedWithTheSameKeyAndIV()
    {
        byte[] plain = "<Application>Launcher</Application>"u8.ToArray();
        ResAESDecryptData output = null;

        var status = new DecryptionManager().GetAESDecryptStream(Encrypted(plain), ref output);

        Assert.Equal("1", status.ResultStatusInfo);
        Assert.Equal(plain, ((MemoryStream)output.FileStream).ToArray());
    }

    [Theory]
    [InlineData(62, 32, "AES Key length is short.")]
    [InlineData(64, 30, "AES IV length is short.")]
    public void ReportsAShortKeyOrIV(int keyDigits, int ivDigits, string message)
    {
        var input = Encrypted(new byte[20]);
        // 62 of 64 hex digits leave a 31-byte key and 30 of 32 leave a 15-byte IV; each row
        // shortens one and keeps the other whole.
        input.Key = input.Key[..keyDigits];
        input.IV = input.IV[..ivDigits];
        ResAESDecryptData output = null;

        var error = Assert.Throws<SDKLibraryException>(() => new DecryptionManager().GetAESDecryptStream(input, ref output));
        Assert.Equal(message, error.Message);
    }
}
