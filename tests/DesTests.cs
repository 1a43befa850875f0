/*
 * xUnit tests of the Des class that use a fresh instance per call: encoding must round-trip and
 * vary between calls, the DES3_KEY variable must change decoding, and bad padding must yield null.
 */
using System;
using DesLibrary;
using Xunit;

public class DesTests
{
    // Expected values come from openssl enc -des-ede3-cbc with the same key and IV, IV bytes first, then Base64.
    [Fact]
    public void EncodeGivesBase64OfIvAndCipherText()
    {
        string first = new Des().Des3EncodeCBC("hello");
        // Five characters of text give sixteen bytes: an 8-byte IV prefix plus one padded 8-byte
        // block.
        Assert.Equal(16, Convert.FromBase64String(first).Length);
        // Encoding the same text twice must differ, so the IV changes per call.
        Assert.NotEqual(first, new Des().Des3EncodeCBC("hello"));
        Assert.Equal("hello", new Des().Des3DecodeCBC(first));
    }

    [Fact]
    public void KeyComesFromTheDes3KeySetting()
    {
        Environment.SetEnvironmentVariable("DES3_KEY", "ANOTHER_KEY_OF_24_CHARS_");
        try
        {
            Assert.NotEqual("Hello, 3DES world!", new Des().Des3DecodeCBC("MTIzNDU2Nzg1SncDGABCS+xxhA1xOfOh5zbBxR21tt0="));
            Assert.Equal("hello", new Des().Des3DecodeCBC(new Des().Des3EncodeCBC("hello")));
        }
        finally
        {
            // Cleared in finally so this process-wide setting cannot leak into other tests.
            Environment.SetEnvironmentVariable("DES3_KEY", null);
        }
    }

    [Fact]
    public void DecodeGivesBackTextLongerThanOneBlock()
    {
        Assert.Equal("Hello, 3DES world!", new Des().Des3DecodeCBC("MTIzNDU2Nzg1SncDGABCS+xxhA1xOfOh5zbBxR21tt0="));
    }

    [Fact]
    public void DecodeReturnsNullOnBadPadding()
    {
        Assert.Null(new Des().Des3DecodeCBC("MTIzNDU2NzhBQUFBQUFBQQ=="));
    }
}
