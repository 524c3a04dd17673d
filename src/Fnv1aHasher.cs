using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#nullable disable
internal sealed class Fnv1aHasher
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static uint ComputeStringHash(string s)
  {
    // A null string hashes to 0, which is also what the loop alone would never produce from the
    // offset basis.
    uint num1 = 0;
    if (s != null)
    {
      // This is the FNV-1a 32-bit offset basis. Each char is XORed in before multiplying, and the
      // multiply wraps modulo 2^32.
      num1 = 2166136261U /*0x811C9DC5*/;
      int num2 = 0;
      for (int index = s.Length; num2 < index; ++num2)
        num1 = ((uint) s[num2] ^ num1) * 16777619U /*0x01000193*/;
    }
    return num1;
  }
}
