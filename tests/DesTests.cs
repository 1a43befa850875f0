using DesLibrary;
using Xunit;

public class DesTests
{
    // Expected values come from openssl enc -des-ede3-cbc with the same key and IV, IV bytes first, then Base64.
    [Fact]
    public void EncodeGivesBase64OfIvAndCipherText()
    {
        Assert.Equal("MTIzNDU2NzgOQv7kFzpjUQ==", new Des().Des3EncodeCBC("hello"));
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
