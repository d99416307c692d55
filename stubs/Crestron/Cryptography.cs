// Stand-in for the control processor SDK's cryptography namespace (Crestron.SimplSharp.Cryptography),
// which no registry serves. Hands on to System.Security.Cryptography.

namespace Crestron.SimplSharp.Cryptography
{
    public class MD5
    {
        private readonly System.Security.Cryptography.MD5 _md5 = System.Security.Cryptography.MD5.Create();

        public static MD5 Create()
        {
            return new MD5();
        }

        public byte[] ComputeHash(byte[] buffer)
        {
            return _md5.ComputeHash(buffer);
        }
    }
}
