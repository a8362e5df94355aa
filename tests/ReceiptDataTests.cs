/*
 * Checks that the Apple and Google Play tangle data arrays have their expected lengths.
 */
using UnityEngine.Purchasing.Security;
using Xunit;

public class ReceiptDataTests
{
    [Fact]
    public void P1_TanglesHandTheirDataThroughTheObfuscator()
    {
        Assert.Equal(1215, AppleTangle.Data().Length);
        Assert.Equal(294, GooglePlayTangle.Data().Length);
    }
}
