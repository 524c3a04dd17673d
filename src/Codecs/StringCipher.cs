// Encrypts device passwords stored in an exported device list, and decrypts them on import.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Codecs
{
    public static class StringCipher
    {
        const string PassPhrase = "dev-list:3f9c1a7e5b2d48c6a0e1f7b9d4c2e8a6";
        const int SaltSize = 16, IvSize = 16, TagSize = 32, Iterations = 10000;

        /// <summary>
        /// Output is Base64 of salt + IV + AES ciphertext + HMAC-SHA256 tag; the fresh salt and
        /// IV make each call differ even for the same text.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            byte[] salt = RandomBytes(SaltSize), iv = RandomBytes(IvSize);
            byte[] keys = DeriveKeys(salt), plain = Encoding.UTF8.GetBytes(plainText ?? "");
            byte[] body;
            using (Aes aes = NewAes(keys, iv))
            using (ICryptoTransform enc = aes.CreateEncryptor())
                body = salt.Concat(iv).Concat(enc.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            return Convert.ToBase64String(body.Concat(Tag(keys, body, body.Length)).ToArray());
        }

        /// <summary>
        /// Throws CryptographicException for text Encrypt did not make (or that was altered),
        /// FormatException for text that is not Base64.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            byte[] all = Convert.FromBase64String(cipherText ?? "");
            if (all.Length < SaltSize + IvSize + 16 + TagSize)
                throw new CryptographicException("Cipher text is too short.");
            int bodyLength = all.Length - TagSize, offset = SaltSize + IvSize;
            byte[] salt = all.Take(SaltSize).ToArray(), iv = all.Skip(SaltSize).Take(IvSize).ToArray();

            byte[] keys = DeriveKeys(salt), expected = Tag(keys, all, bodyLength);
            int diff = 0;
            for (int i = 0; i < TagSize; i++)
                diff |= expected[i] ^ all[bodyLength + i];
            if (diff != 0)
                throw new CryptographicException("Cipher text failed the integrity check.");

            using (Aes aes = NewAes(keys, iv))
            using (ICryptoTransform dec = aes.CreateDecryptor())
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, offset, bodyLength - offset));
        }

        // Bytes 0-31 are the AES key, bytes 32-63 the HMAC key.
        static byte[] DeriveKeys(byte[] salt)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(PassPhrase, salt, Iterations))
                return kdf.GetBytes(64);
        }

        static Aes NewAes(byte[] keys, byte[] iv)
        {
            Aes aes = Aes.Create();
            aes.Key = keys.Take(32).ToArray();
            aes.IV = iv;
            return aes;
        }

        static byte[] Tag(byte[] keys, byte[] data, int count)
        {
            using (HMACSHA256 hmac = new HMACSHA256(keys.Skip(32).ToArray()))
                return hmac.ComputeHash(data, 0, count);
        }

        static byte[] RandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
