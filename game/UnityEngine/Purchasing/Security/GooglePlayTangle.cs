using System;
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        public GooglePlayTangle()
        {
        }

        /// <summary>
        /// This string is decoded during static initialization, so a malformed value fails when the
        /// type is first used.
        /// </summary>
        private static byte[] data = Convert.FromBase64String("my5Qdooi5PAXVOXCjePMuditI6SWIrzQAsfz464k0frDxGlBFf3JqTCzvbKCMLO4sDCzs7Iysb4kuBF05RqRUHz79Vmcz1XRDS5VaVomemomf28V6cfRAuACp05pHkOWE12cLDIbudnqVzgrf7APxfZw0CD8S5mjB1XmCrsOWHAkYn8/s6TbjcJ0mSy/voo7Uuwlk4hu60SuF58KLYWRyv0SkQVSW+xAEIcGtEwIVtDLPv0IAHeg4KVIrThJUZ6mbbNKcbfH2fRwIuP3E5WbAACt+mVIp2cLg44QRIIws5CCv7S7mDT6NEW/s7Ozt7KxXhsVOt5sM6SlzKm8Fkxp+3NQ97YV2PI4TgJ9TUA4w5BM9IsIYlESXknixmX1NhXjl7Cxs7Kz");
        private static int[] order = new int[] { 9, 3, 3, 13, 7, 8, 10, 11, 8, 11, 10, 11, 13, 13, 14 };
        private static int key = 178;

        public static byte[] Data() {
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
