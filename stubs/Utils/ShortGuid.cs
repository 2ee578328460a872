// Stand-in for CSharpVitamins.ShortGuid, a Guid written as a 22-character URL-safe Base64 string.
// It is a stand-in: only NewGuid, ToString and the conversion to string, which the scripts use.
using System;

namespace CSharpVitamins
{
    public struct ShortGuid
    {
        private readonly string value;

        private ShortGuid(Guid guid)
        {
            value = Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
        }

        public static ShortGuid NewGuid()
        {
            return new ShortGuid(Guid.NewGuid());
        }

        public override string ToString()
        {
            return value;
        }

        public static implicit operator string(ShortGuid shortGuid)
        {
            return shortGuid.value;
        }
    }
}
