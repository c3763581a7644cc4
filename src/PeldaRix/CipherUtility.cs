/*
 * Encrypts and decrypts strings with any symmetric algorithm type that has a parameterless
 * constructor, deriving both the key and the IV from a password and a salt through PBKDF2
 * (Rfc2898DeriveBytes). Plaintext is encoded as UTF-16 and ciphertext travels as Base64. Decrypt
 * must get the same algorithm type, password and salt that Encrypt used, so that it derives the
 * same key and IV.
 */
using PeldaRix.Properties;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;

namespace PeldaRix
{
    public class CipherUtility
    {
        public static string Encrypt<T>(string value, string password, string salt)
            where T : SymmetricAlgorithm, new()
        {
            // The salt is UTF-16 encoded, so each character gives two bytes. Rfc2898DeriveBytes
            // needs at least 8 salt bytes, which means a salt of at least 4 characters.
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));

            SymmetricAlgorithm algorithm = new T();

            algorithm.Padding = PaddingMode.PKCS7;
            // KeySize and BlockSize are in bits, and shifting right by 3 divides by 8 to get
            // bytes: a 256-bit key takes 32 bytes. The IV is read after the key from the same
            // derivation stream, so Decrypt must request them in this same order.
            var rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            var rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);

            ICryptoTransform transform = algorithm.CreateEncryptor(rgbKey, rgbIV);
            using (MemoryStream buffer = new MemoryStream())
            {
                using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Write))
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode))
                    {
                        writer.Write(value);
                    }
                }

                // Disposing the writer and then the CryptoStream flushes the final padded block
                // into the buffer, which is why ToArray is read only after both inner usings
                // close.
                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        public static string Decrypt<T>(string text, string password, string salt)
            where T : System.Security.Cryptography.SymmetricAlgorithm, new()
        {
            DeriveBytes rgb = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt));

            SymmetricAlgorithm algorithm = new T();

            algorithm.Padding = PaddingMode.PKCS7;
            var rgbKey = rgb.GetBytes(algorithm.KeySize >> 3);
            var rgbIV = rgb.GetBytes(algorithm.BlockSize >> 3);

            ICryptoTransform transform = algorithm.CreateDecryptor(rgbKey, rgbIV);

            try
            {
                using (MemoryStream buffer = new MemoryStream(Convert.FromBase64String(text)))
                {
                    using (CryptoStream stream = new CryptoStream(buffer, transform, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(stream, Encoding.Unicode))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as invalid Base64 or a wrong password that breaks the padding,
                // returns an empty string instead of throwing. An encrypted empty string also
                // decrypts to an empty string.
                return "";
            }

        }

    }
}
