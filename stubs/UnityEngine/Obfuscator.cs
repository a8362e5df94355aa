// Unity IAP stand-in: Obfuscator.DeObfuscate as AppleTangle and GooglePlayTangle call it. The
// tangle data is hidden on purpose and, by this project's rule, nothing decodes it: this hands
// back a copy of the bytes as given.
namespace UnityEngine.Purchasing.Security
{
    public static class Obfuscator
    {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            return (byte[])data.Clone();
        }
    }
}
