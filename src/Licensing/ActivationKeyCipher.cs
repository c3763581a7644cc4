/*
 * Turns short text into AES ciphertext and back, and builds and checks activation keys made from
 * facts about the current machine. Text is mapped one character to one byte and encrypted by
 * EncryptStream, which puts a random IV in front. The result is shown as Base64, optionally
 * reversed by ScrambleText, or as three-digit groups that DecryptFromDigitTriplets reads under a
 * default key. The nested ColorFormatter joins machine facts through the fingerprint builders,
 * hashes them and cuts the hex into five dashed blocks. IsKeyValid checks the first four blocks
 * against values that EnsureBlocksLoaded reads once; the static caches are filled lazily on first
 * use.
 */
using System;
using System.Drawing;
using Microsoft.Office.Tools;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal sealed partial class ActivationKeyCipher
    {
        /// <summary>
        /// Maps each character to one byte, encrypts, Base64-encodes and then reverses the Base64.
        /// A caller must run ScrambleText on the result before DecryptFromBase64 can read it.
        /// Convert.ToByte throws OverflowException for any character above 255, so only Latin-1
        /// text gets through.
        /// </summary>
        public static string EncryptAndEncodeText(string text, byte[] key)
        {
            byte[] textBytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                textBytes[i] = Convert.ToByte(text[i]);
            }
            MemoryStream msInput = new MemoryStream();
            msInput.Write(textBytes, 0, textBytes.Length);
            msInput.Position = 0;
            // A fresh instance is needed only because EncryptStream is an instance method; it
            // reads no instance state.
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] encrypted = cipher.EncryptStream(msInput, key, true);
            return ScrambleText(Convert.ToBase64String(encrypted));
        }
        /// <summary>
        /// Same as EncryptAndEncodeText without the final reversal, so DecryptFromBase64 reverses
        /// it directly.
        /// </summary>
        public static string EncryptToBase64(string text, byte[] key)
        {
            byte[] textBytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                textBytes[i] = Convert.ToByte(text[i]);
            }
            MemoryStream input = new MemoryStream();
            input.Write(textBytes, 0, textBytes.Length);
            input.Position = 0;
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] encrypted = cipher.EncryptStream(input, key, true);
            return Convert.ToBase64String(encrypted);
        }
        /// <summary>
        /// Base64 text goes back to IV plus ciphertext. Each decrypted byte is cast straight to a
        /// char, undoing the one-byte-per-character mapping of the encrypt methods; for example,
        /// bytes 72 and 105 give "Hi".
        /// </summary>
        public static string DecryptFromBase64(string encoded, byte[] key)
        {
            byte[] encrypted = Convert.FromBase64String(encoded);
            MemoryStream input = new MemoryStream();
            input.Write(encrypted, 0, encrypted.Length);
            input.Position = 0;
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] decrypted = cipher.DecryptStream(input, key, true);
            string result = "";
            // Builds the string by repeated concatenation, copying it once per byte; this is fine
            // for the short texts handled here.
            for (int i = 0; i < decrypted.Length; i++) { result += (char)decrypted[i]; }
            return result;
        }
        /// <summary>
        /// Gives the three-digit form of the text itself, with no encryption. For example, "Hi"
        /// becomes bytes 72 and 105, and then "072105".
        /// </summary>
        public static string ConvertCharsToText(string text)
        {
            byte[] textBytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                textBytes[i] = Convert.ToByte(text[i]);
            }
            return BytesToText(textBytes);
        }
        /// <summary>
        /// Reads the digit form that BytesToText writes and decrypts it under the default key. Any
        /// one to two trailing digits beyond a full group of three are ignored. A group above 255
        /// or one with non-digits makes Convert.ToByte throw.
        /// </summary>
        public static string DecryptFromDigitTriplets(string digits)
        {
            MemoryStream input;
            byte[] encrypted = new byte[digits.Length / 3];
            for (int i = 0; i < digits.Length / 3; i++)
            {
                // For example, "072101" gives the groups "072" and "101", so the bytes are 72 and
                // 101.
                encrypted[i] = Convert.ToByte(digits.Substring(i * 3, 3));
            }
            input = new MemoryStream();
            input.Write(encrypted, 0, encrypted.Length);
            input.Position = 0;
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] decrypted = cipher.DecryptStreamWithDefaultKey(input, true);
            string result = "";
            for (int i = 0; i < decrypted.Length; i++) { result += Convert.ToChar(decrypted[i]); }
            return result;
        }
        /// <summary>
        /// Every cache starts empty with its flag cleared, so the first call that needs a key fills
        /// it and later calls reuse it.
        /// </summary>
        static ActivationKeyCipher()
        {
            cachedKeyFirst = "";
            deviceSerialQueried = false;
            cachedKeySecond = "";
            deviceIdQueried = false;
            cachedKeyThird = "";
            keyThirdLoaded = false;
            cachedKeyFourth = "";
            keyFourthLoaded = false;
            cachedKeyFifth = "";
            keyFifthLoaded = false;
            cachedKeySixth = "";
            keySixthLoaded = false;
            cachedKeySeventh = "";
            keySeventhLoaded = false;
            cachedKeyEighth = "";
            keyEighthLoaded = false;
            cachedKeyNinth = "";
            keyNinthLoaded = false;
            cachedKeyTenth = "";
            keyTenthLoaded = false;
            cachedKeyEleventh = "";
            keyEleventhLoaded = false;
            cachedKeyTwelfth = "";
            keyTwelfthLoaded = false;
            cachedKeyThirteenth = "";
            keyThirteenthLoaded = false;
            cachedKeyFourteenth = "";
            keyFourteenthLoaded = false;
        }
        // Keys cached on first use. The first two hold device facts, the rest keys read from the
        // hidden string table; each loaded flag tells whether its key has been filled.
        private static string cachedKeyFirst;
        private static bool deviceSerialQueried;
        private static string cachedKeySecond;
        private static bool deviceIdQueried;
        private static string cachedKeyThird;
        private static bool keyThirdLoaded;
        private static string cachedKeyFourth;
        private static bool keyFourthLoaded;
        private static string cachedKeyFifth;
        private static bool keyFifthLoaded;
        private static string cachedKeySixth;
        private static bool keySixthLoaded;
        private static string cachedKeySeventh;
        private static bool keySeventhLoaded;
        private static string cachedKeyEighth;
        private static bool keyEighthLoaded;
        private static string cachedKeyNinth;
        private static bool keyNinthLoaded;
        private static string cachedKeyTenth;
        private static bool keyTenthLoaded;
        private static string cachedKeyEleventh;
        private static bool keyEleventhLoaded;
        private static string cachedKeyTwelfth;
        private static bool keyTwelfthLoaded;
        private static string cachedKeyThirteenth;
        private static bool keyThirteenthLoaded;
        private static string cachedKeyFourteenth;
        private static bool keyFourteenthLoaded;

        /// <summary>
        /// Encrypts what is left of the input with AES under the given key (16, 24 or 32 bytes).
        /// The random IV is written first, so DecryptStream can read it back. closeInput closes
        /// the input stream once it has been read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] EncryptStream(Stream input, byte[] key, bool closeInput)
        {
            // With Aes.Create the defaults are CBC with PKCS7 padding. The output is the 16-byte
            // IV plus whole 16-byte blocks: 5 input bytes give 16 + 16 = 32 bytes, and 16 input
            // bytes give 16 + 32 = 48, because padding always adds a block when the input fills
            // the last one.
            using (Aes aes = Aes.Create())
            {
                // A key that is not 16, 24 or 32 bytes long makes this setter throw, before any
                // output is written.
                aes.Key = key;
                MemoryStream output = new MemoryStream();
                // The IV goes out unencrypted and ahead of the ciphertext, which is the layout
                // DecryptStream expects.
                output.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block; reading output before
                // this block ends would give truncated ciphertext.
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    input.CopyTo(crypto);
                }
                if (closeInput)
                {
                    input.Close();
                }
                // ToArray still works after the crypto stream has closed the memory stream.
                return output.ToArray();
            }
        }
        /// <summary>
        /// Reverses EncryptStream: reads the IV from the start of the input, then decrypts the
        /// rest with the given key. A wrong key or damaged data throws CryptographicException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] DecryptStream(Stream input, byte[] key, bool closeInput)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // BlockSize is in bits, so 128 >> 3 gives the 16 IV bytes that EncryptStream wrote
                // first.
                byte[] iv = new byte[aes.BlockSize >> 3];
                input.Read(iv, 0, iv.Length);
                aes.IV = iv;
                MemoryStream output = new MemoryStream();
                // The padding is checked and stripped when this stream is disposed, which is where
                // a wrong key usually surfaces as an exception.
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    input.CopyTo(crypto);
                }
                if (closeInput)
                {
                    input.Close();
                }
                return output.ToArray();
            }
        }
        /// <summary>
        /// DecryptStream under the default key, which is the program's own hidden string, read on
        /// first use and hashed to 32 key bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] DecryptStreamWithDefaultKey(Stream input, bool closeInput)
        {
            // Only the string is cached; it is hashed again to 32 key bytes on every call.
            if (!keyThirdLoaded)
            {
                cachedKeyThird = AppConstants.StringLookup.GetString(89780);
                keyThirdLoaded = true;
            }
            return DecryptStream(input, ComputeHashedKeyBytes(cachedKeyThird), closeInput);
        }
        /// <summary>
        /// Reverses the order of the characters; scrambling the result again gives the text back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ScrambleText(string text)
        {
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
        /// <summary>
        /// Writes each byte as three digits, for example 72 and 101 give "072101": the form
        /// DecryptFromDigitTriplets reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToText(byte[] bytes)
        {
            string text = "";
            // The "000" format pads to three digits, so every byte takes exactly three characters
            // and the text can be split back without separators; an empty array gives an empty
            // string.
            for (int i = 0; i < bytes.Length; i++) { text += bytes[i].ToString("000"); }
            return text;
        }
        /// <summary>
        /// Fingerprint A: the machine facts the flags choose (machine name, user name, OS
        /// version, processor count), in that order, each after a separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildFingerprintA(bool first, bool second, bool third, bool fourth)
        {
            // For example, with only the first and fourth flags set on a machine named PC1 with 8
            // processors, the result is "-PC1-8". With every flag false it is empty.
            string text = "";
            if (first) { text += ColorFormatter.GetBaseText() + Environment.MachineName; }
            if (second) { text += ColorFormatter.GetBaseText() + Environment.UserName; }
            if (third) { text += ColorFormatter.GetBaseText() + Environment.OSVersion.ToString(); }
            if (fourth) { text += ColorFormatter.GetBaseText() + Environment.ProcessorCount.ToString(); }
            return text;
        }
        /// <summary>
        /// Fingerprint B: the same facts as A in the reverse order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildFingerprintB(bool first, bool second, bool third, bool fourth)
        {
            // The same example gives "-8-PC1". Any change to the order here changes every key
            // derived from B.
            string text = "";
            if (fourth) { text += ColorFormatter.GetBaseText() + Environment.ProcessorCount.ToString(); }
            if (third) { text += ColorFormatter.GetBaseText() + Environment.OSVersion.ToString(); }
            if (second) { text += ColorFormatter.GetBaseText() + Environment.UserName; }
            if (first) { text += ColorFormatter.GetBaseText() + Environment.MachineName; }
            return text;
        }
        /// <summary>
        /// Fingerprint C: the same facts as A joined with no separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildFingerprintC(bool first, bool second, bool third, bool fourth)
        {
            // The same example gives "PC18". Without separators, different facts can join into the
            // same text.
            string text = "";
            if (first) { text += Environment.MachineName; }
            if (second) { text += Environment.UserName; }
            if (third) { text += Environment.OSVersion.ToString(); }
            if (fourth) { text += Environment.ProcessorCount.ToString(); }
            return text;
        }
        /// <summary>
        /// Fingerprint D: fingerprint A in upper case, so the case of the names does not matter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildFingerprintD(bool first, bool second, bool third, bool fourth)
        {
            // Upper-casing uses the invariant culture, so the result does not change with the
            // user's locale.
            return BuildFingerprintA(first, second, third, fourth).ToUpperInvariant();
        }
        /// <summary>
        /// The SHA-256 of fingerprint A as 64 hex characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildHashedFingerprintA(bool first, bool second, bool third, bool fourth)
        {
            // The "X2" format pads each byte to two digits, so all 32 bytes give exactly 64
            // upper-case hex characters.
            byte[] hash = ComputeHashedKeyBytes(BuildFingerprintA(first, second, third, fourth));
            string text = "";
            for (int i = 0; i < hash.Length; i++) { text += hash[i].ToString("X2"); }
            return text;
        }
        /// <summary>
        /// The 64-character SHA-256 hex of fingerprint B, built the same way as the A form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildHashedFingerprintB(bool first, bool second, bool third, bool fourth)
        {
            byte[] hash = ComputeHashedKeyBytes(BuildFingerprintB(first, second, third, fourth));
            string text = "";
            for (int i = 0; i < hash.Length; i++) { text += hash[i].ToString("X2"); }
            return text;
        }
        /// <summary>
        /// The 64-character SHA-256 hex of fingerprint C, built the same way as the A form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildHashedFingerprintC(bool first, bool second, bool third, bool fourth)
        {
            byte[] hash = ComputeHashedKeyBytes(BuildFingerprintC(first, second, third, fourth));
            string text = "";
            for (int i = 0; i < hash.Length; i++) { text += hash[i].ToString("X2"); }
            return text;
        }
        /// <summary>
        /// The text's UTF-8 bytes, unhashed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ComputeKeyBytes(string text)
        {
            return System.Text.Encoding.UTF8.GetBytes(text);
        }
        /// <summary>
        /// The SHA-256 of the text's UTF-8 bytes: 32 bytes, also a valid AES key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ComputeHashedKeyBytes(string text)
        {
            // A new SHA256 object is made and disposed on each call, so calls share no hash state.
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            }
        }
        /// <summary>
        /// The MD5 digest the key generators put first: 16 bytes, which as unpadded hex can be
        /// fewer than 20 characters. Reset starts the hash afresh.
        /// </summary>
        internal static class DigestHelper
        {
            /// <summary>
            /// One MD5 object is shared by every caller of ComputeDigest.
            /// </summary>
            private static readonly MD5 digest = MD5.Create();

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void Reset()
            {
                // The generators call this before each digest, so the hash starts afresh even if
                // an earlier use of the shared object stopped partway.
                digest.Initialize();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static byte[] ComputeDigest(string text)
            {
                return digest.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            }
        }
        internal partial class ColorFormatter
        {
            /// <summary>
            /// These shared settings are not read or written by any method here.
            /// </summary>
            internal static string SharedLabel;
            internal static bool OptionFlagOne;
            internal static bool OptionFlagTwo;
            internal static bool OptionFlagThree;
            internal static bool OptionFlagFour;

            /// <summary>
            /// Returns the "-" that separates facts in fingerprints A, B and D and splits the block
            /// lists in EnsureBlocksLoaded; changing it changes every key built from those.
            /// </summary>
            internal static string GetBaseText()
            {
                return "-";
            }
            /// <summary>
            /// The MD5 digest of fingerprint A is written in hex without padding, followed by the
            /// hex of the fingerprint's own UTF-8 bytes. The first 20 characters are then grouped
            /// 4-4-4-4-4 with dashes. Because the digest alone gives 16 to 32 characters, the
            /// fingerprint bytes only count when the digest hex is under 20 characters long.
            /// </summary>
            internal static string GenerateKeyStandard(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintA(first, second, third, fourth);
                byte[] keyBytes = ComputeKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                // "X" writes no leading zero, so byte 0x0A gives "A" while 0x1F gives "1F"; the
                // same digest therefore always gives the same text, but block edges do not line up
                // with bytes.
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                // If the joined hex is shorter than 20 characters, which can happen only when the
                // fingerprint is empty and the digest hex is short, Substring throws
                // ArgumentOutOfRangeException.
                key = key.Substring(0, 20);
                // The result is 24 characters, such as "ABCD-1234-EF56-7890-1A2B"; IsKeyValid
                // strips the dashes and checks the first four blocks.
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// Same steps as GenerateKeyStandard, but over fingerprint B, with the facts in reverse
            /// order.
            /// </summary>
            internal static string GenerateKeyAlternate(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintB(first, second, third, fourth);
                byte[] keyBytes = ComputeKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// Same steps as GenerateKeyStandard, but over fingerprint C, with no separators.
            /// </summary>
            internal static string GenerateKeyLegacy(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintC(first, second, third, fourth);
                byte[] keyBytes = ComputeKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// Unlike the Generate methods, returns the full 64-character hex of the SHA-256, with
            /// no blocks or dashes.
            /// </summary>
            internal static string CreateStandardKey(bool first, bool second, bool third, bool fourth)
            {
                return BuildHashedFingerprintA(first, second, third, fourth);
            }
            internal static string CreateAlternateKey(bool first, bool second, bool third, bool fourth)
            {
                return BuildHashedFingerprintB(first, second, third, fourth);
            }
            internal static string CreateLegacyKey(bool first, bool second, bool third, bool fourth)
            {
                return BuildHashedFingerprintC(first, second, third, fourth);
            }
            /// <summary>
            /// Appends the 32 SHA-256 bytes in place of the raw UTF-8 bytes, so there are always at
            /// least 20 hex characters and even an empty fingerprint cannot make the Substring
            /// throw.
            /// </summary>
            internal static string GenerateKeyStandardHashed(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintA(first, second, third, fourth);
                byte[] keyBytes = ComputeHashedKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// The SHA-256 form of GenerateKeyAlternate, over fingerprint B.
            /// </summary>
            internal static string GenerateKeyAlternateHashed(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintB(first, second, third, fourth);
                byte[] keyBytes = ComputeHashedKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// The SHA-256 form of GenerateKeyLegacy, over fingerprint C.
            /// </summary>
            internal static string GenerateKeyLegacyHashed(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintC(first, second, third, fourth);
                byte[] keyBytes = ComputeHashedKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// The SHA-256 form over fingerprint D, so "pc1" and "PC1" give the same key.
            /// </summary>
            internal static string GenerateKeyExtendedHashed(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintD(first, second, third, fourth);
                byte[] keyBytes = ComputeHashedKeyBytes(key);
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
            /// <summary>
            /// Private, so no other code can create an instance; its members here are all static.
            /// </summary>
            private ColorFormatter()
            {
            }
            public static string ColorToKeyText(Color color)
            {
                // Each channel is padded to three digits and alpha is dropped: red 255, green 0
                // and blue 128 give "255000128".
                return color.R.ToString("000") + color.G.ToString("000") + color.B.ToString("000");
            }
            public static System.Drawing.Color KeyTextToColor(string text)
            {
                // Reverses ColorToKeyText from the first nine characters, and the color comes back
                // fully opaque. Shorter text makes Substring throw, and a group above 255 makes
                // Convert.ToByte throw.
                return System.Drawing.Color.FromArgb(Convert.ToByte(text.Substring(0, 3)), Convert.ToByte(text.Substring(3, 3)), Convert.ToByte(text.Substring(6, 3)));
            }
            public static void DrawIconAtOrigin(System.Drawing.Icon icon, System.Drawing.Graphics graphics)
            {
                // Draws at the top-left corner of the surface at the icon's own size.
                graphics.DrawIcon(icon, 0, 0);
            }
            /// <summary>
            /// Each flag turns on the check of one block, so a call with every flag false accepts
            /// any non-null key of 16 or more characters.
            /// </summary>
            internal static bool IsKeyValid(string key, bool checkFirst, bool checkSecond, bool checkMiddle, bool checkLast)
            {
                string normalized;
                if (key == null)
                {
                    return false;
                }
                // Dashes are removed before Trim, so "abcd-efgh-ijkl-mnop" becomes
                // "ABCDEFGHIJKLMNOP", 16 characters. Whitespace inside the key stays and counts
                // toward the blocks. ToUpper uses the current culture.
                normalized = key.ToUpper().Replace("-", "").Trim();
                // Sixteen characters guarantee that every Substring below stays in range.
                // Characters after the sixteenth, such as the fifth block of a generated key, are
                // never checked.
                if (normalized.Length < 16)
                {
                    return false;
                }
                // This must run before the comparisons, which read the fields it fills.
                EnsureBlocksLoaded();
                if ((checkFirst) && (normalized.Substring(0, 4) != expectedPrefix)) { return false; }
                if (checkSecond)
                {
                    // ArrayList.Contains compares strings exactly and case-sensitively, so a
                    // stored block matches only when it equals the upper-cased slice.
                    if (!allowedSecondBlocks.Contains(normalized.Substring(4, 4))) { return false; }
                }
                if ((checkMiddle) && (normalized.Substring(8, 4) != expectedMiddle)) { return false; }
                if ((checkLast) && (!allowedLastBlocks.Contains(normalized.Substring(12, 4)))) { return false; }
                return true;
            }
            /// <summary>
            /// Loads the expected first and third blocks and the allowed second and last blocks
            /// once. They are the program's own values, read from the hidden string table; each
            /// list is one string with its blocks separated by GetBaseText.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void EnsureBlocksLoaded()
            {
                if (initialized)
                {
                    return;
                }
                // StringSplitOptions.None keeps empty entries, so a doubled separator adds an
                // empty block, which no four-character slice can equal.
                string[] separator = new string[] { GetBaseText() };
                expectedPrefix = AppConstants.StringLookup.GetString(89700);
                expectedMiddle = AppConstants.StringLookup.GetString(89720);
                allowedSecondBlocks = new System.Collections.ArrayList(AppConstants.StringLookup.GetString(89740).Split(separator, StringSplitOptions.None));
                allowedLastBlocks = new System.Collections.ArrayList(AppConstants.StringLookup.GetString(89760).Split(separator, StringSplitOptions.None));
                // The flag is set last, so if any lookup throws, the next call tries the whole
                // load again.
                initialized = true;
            }
            /// <summary>
            /// The value the first four characters must equal when checkFirst is set.
            /// </summary>
            private static string expectedPrefix;
            /// <summary>
            /// The value characters 9 to 12 must equal when checkMiddle is set.
            /// </summary>
            private static string expectedMiddle;
            /// <summary>
            /// The blocks characters 5 to 8 may take when checkSecond is set.
            /// </summary>
            private static System.Collections.ArrayList allowedSecondBlocks;
            /// <summary>
            /// The blocks characters 13 to 16 may take when checkLast is set.
            /// </summary>
            private static System.Collections.ArrayList allowedLastBlocks;
            /// <summary>
            /// Tells EnsureBlocksLoaded that all four values above have been filled.
            /// </summary>
            private static bool initialized;
        }
    }
}
