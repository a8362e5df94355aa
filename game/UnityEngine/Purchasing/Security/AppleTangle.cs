using System;
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        public AppleTangle()
        {
        }

        /// <summary>
        /// The Base64 text is decoded once, during static initialization. A malformed string would
        /// throw there, and the class would then fail to initialize on first use.
        /// </summary>
        private static byte[] data = Convert.FromBase64String("//T72HS6dAX/8/P39/LxcPPz8q5ZUYNgtaGnM13ds0EKCRGCPxRRvqtV9/uO5bKk4+yGIUV50cm1USediMJw84TC/PTxp+/98/MN9vbx8POgl56bk5yRl9KdnNKGmpuB0pGXgPTC/fTxp+/h8/MN9vfC8fPzDcLv9PGn7/z25Pbm2SKbtWaE+wwGmX+Ns1pqCyM4lG7WmeMiUUkW6dgx7cLj9PGn9vjh+LOCgp6X0ruckdzD7WMp7LWiGfcfrIt23xnEUKW+px6Gmp2Am4aLw+TC5vTxp/bx4f+zgkwGgWkcIJb9OYu9xipQzAuKDZk6O+uAB6/8J42taQDX8Uinfb+v/wOGm5SbkZOGl9KQi9KTnIvSgpOAhtYQGSNFgi39txPVOAOfih8VR+Xlgp6X0qCdnYbSsbPC7OX/wsTCxsAykcGFBcj13qQZKP3T/ChIgeu9R9h0unQF//Pz9/fywpDD+cL79PGn9vTh8Kehw+HC4/Txp/b44fizgoLtd3F36WvPtcUAW2myfN4mQ2LgKtKxs8Jw89DC//T72HS6dAX/8/Pz/W/PAdm72ug6DDxHS/wrrO4kOc9DwqoeqPbAfppBfe8sl4ENlayXTtTC1vTxp/b54e+zgoKel9Kxl4CGR8hfBv388mD5Q9Pk3IYnzv8pkOScltKRnZyWm4abnZyB0p2U0oeBl1oujNDHONcnK/0kmSZQ1tHjBVNekJ6X0oGGk5yWk4CW0oaXgJ+B0pPe0pGXgIablJuRk4aX0oKdnpuRi7eM7b6ZomSzezaGkPnicbN1wXhz5MLm9PGn9vHh/7OCgp6X0qCdnYb6rMJw8+P08afv0vZw8/rCcPP2wpbH0ee556vvQWYFBG5sPaJIM6qi3cJzMfT62fTz9/f18PDCc0Toc0H1Ho/LcXmh0iHKNkNNaL34mQ3ZDp6X0ruckdzD1MLW9PGn9vnh77OChYXck4KCnpfckZ2f3ZOCgp6XkZP62fTz9/f18PPk7JqGhoKByN3dhc/UldJ4wZgF/3A9LBlR3QuhmKmWZ2yI/la1eakm5MXBOTb9vzzmmyPSnZTShpqX0oaal5zSk4KCnpuRk8HEqMKQw/nC+/Txp/b04fCnocPh9/LxcPP98sJw8/jwcPPz8hZjW/t9gXOSNOmp+91gQAq2ugKSymznB8fAw8bCwcSo5f/Bx8LAwsvAw8bCcubZIpu1ZoT7DAaZf9yyVAW1v42L0pOBgYefl4HSk5GRl4KGk5yRlyvEjTN1pytVa0vAsAkqJ4NsjFOg3LJUBbW/jfqswu308afv0fbqwuS7KoRtweaXU4VmO9/w8fPy81Fw89KTnJbSkZeAhpuUm5GThpudnNKCcPPy9PvYdLp0BZGW9/PCcwDC2PSAk5GGm5GX0oGGk4aXn5echoHcwpV9+kbSBTle3tKdgkTN88J+RbE9xGu+34pFH35pLgGFaQCEIIXCvTPCcPZJwnDxUVLx8PPw8PPwwv/0+4Kel9Kxl4CGm5SbkZOGm52c0rOHRelPYbDW4Ng1/e9Ev26skTq5cuV563ssC7meB/VZ0MLwGurMCqL7IZuUm5GThpudnNKzh4aanYCbhovDolh4JygWDiL79cVCh4fT");
        /// <summary>
        /// These values are read only by Data() and are passed to the helper unchanged with data
        /// and key, so they must be edited together with data.
        /// </summary>
        private static int[] order = new int[] { 47, 24, 52, 28, 38, 29, 30, 17, 9, 15, 29, 50, 19, 39, 53, 30, 57, 24, 52, 49, 39, 22, 26, 29, 29, 43, 54, 42, 44, 43, 49, 33, 39, 37, 51, 44, 36, 44, 56, 52, 41, 49, 53, 55, 55, 52, 49, 58, 55, 53, 52, 51, 53, 54, 55, 58, 56, 59, 59, 59, 60 };
        private static int key = 242;

        /// <summary>
        /// Data() checks this flag before using any of the arrays.
        /// </summary>
        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	// Callers must handle a null result whenever this flag is false.
        	if (IsPopulated == false)
        		return null;
            // The result depends only on these three static fields, so each call is given the same
            // inputs.
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
