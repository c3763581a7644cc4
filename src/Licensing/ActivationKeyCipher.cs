using System;
using System.Drawing;
using Microsoft.Office.Tools;
using System.Security.Cryptography;
using System.IO;

namespace Licensing
{
    internal sealed partial class ActivationKeyCipher
    {
        /// <summary>
        /// Each character is stored as one byte, so the text must hold only characters 0 to 255;
        /// Convert.ToByte throws OverflowException on anything higher. The Base64 result is passed
        /// through ScrambleText, so EncryptToBase64 alone cannot read it back.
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
            // Rewind after writing, or the cipher would read the stream from its end and get no
            // data.
            msInput.Position = 0;
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] encrypted = cipher.EncryptStream(msInput, key, true);
            return ScrambleText(Convert.ToBase64String(encrypted));
        }
        /// <summary>
        /// Same byte conversion and encryption as EncryptAndEncodeText, but returns plain Base64
        /// with no scrambling; DecryptFromBase64 reverses this form.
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
        public static string DecryptFromBase64(string encoded, byte[] key)
        {
            byte[] encrypted = Convert.FromBase64String(encoded);
            MemoryStream input = new MemoryStream();
            input.Write(encrypted, 0, encrypted.Length);
            input.Position = 0;
            ActivationKeyCipher cipher = new ActivationKeyCipher();
            byte[] decrypted = cipher.DecryptStream(input, key, true);
            string result = "";
            // Each byte becomes the char with the same code, mirroring the one-byte-per-char
            // conversion used when encrypting.
            for (int i = 0; i < decrypted.Length; i++) { result += (char)decrypted[i]; }
            return result;
        }
        /// <summary>
        /// Characters above 255 throw here as well, before BytesToText is reached.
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
        /// Every three digits form one byte, for example "072101" gives 72 and 101. Trailing digits
        /// beyond a multiple of three are ignored, and a triplet above 255 or with non-digits
        /// throws. Decryption uses the default key, not a caller key.
        /// </summary>
        public static string DecryptFromDigitTriplets(string digits)
        {
            MemoryStream input;
            byte[] encrypted = new byte[digits.Length / 3];
            for (int i = 0; i < digits.Length / 3; i++)
            {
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
        /// Every cached key starts empty and every loaded flag starts false, so the first use of
        /// each key must load it.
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
        internal partial class ColorFormatter
        {
            internal static string SharedLabel;
            internal static bool OptionFlagOne;
            internal static bool OptionFlagTwo;
            internal static bool OptionFlagThree;
            internal static bool OptionFlagFour;

            internal static string GetBaseText()
            {
                return "-";
            }
            /// <summary>
            /// Builds a key shaped like XXXX-XXXX-XXXX-XXXX-XXXX: 20 hex characters in five blocks
            /// of four, 24 characters with dashes.
            /// </summary>
            internal static string GenerateKeyStandard(bool first, bool second, bool third, bool fourth)
            {
                string key;
                key = BuildFingerprintA(first, second, third, fourth);
                byte[] keyBytes = ComputeKeyBytes(key);
                // Every generator resets the digest helper right before computing; keep that order
                // when adding a generator.
                ActivationKeyCipher.DigestHelper.Reset();
                byte[] digest = ActivationKeyCipher.DigestHelper.ComputeDigest(key);
                key = "";
                // "X" does not pad, so byte 0x0A gives "A" and 0xFF gives "FF". Block boundaries
                // therefore depend on the byte values, and the same bytes must always be appended
                // in the same order for keys to match.
                for (int i = 0; i < digest.Length; i++) { key += digest[i].ToString("X"); }
                for (int i = 0; i < keyBytes.Length; i++) { key += keyBytes[i].ToString("X"); }
                // Throws ArgumentOutOfRangeException if the digest and key bytes together yield
                // fewer than 20 hex characters.
                key = key.Substring(0, 20);
                key = key.Substring(0, 4) + "-" + key.Substring(4, 4) + "-" + key.Substring(8, 4) + "-" + key.Substring(12, 4) + "-" + key.Substring(16, 4);
                return key;
            }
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
            /// Delegates to the hashed fingerprint; this is a different string from the dashed key
            /// GenerateKeyStandard returns.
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
            /// Same layout as GenerateKeyStandard, but the appended bytes come from
            /// ComputeHashedKeyBytes, so the two keys differ for the same flags.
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
            /// Only this generator uses fingerprint D; there is no unhashed variant of it here.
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
            private ColorFormatter()
            {
            }
            /// <summary>
            /// Each channel is padded to three digits, so the text is always nine digits: (255, 0,
            /// 16) gives "255000016". Alpha is dropped.
            /// </summary>
            public static string ColorToKeyText(Color color)
            {
                return color.R.ToString("000") + color.G.ToString("000") + color.B.ToString("000");
            }
            /// <summary>
            /// Reads exactly the nine-digit form of ColorToKeyText; the result is always fully
            /// opaque. Shorter text throws, and a part above 255 throws.
            /// </summary>
            public static System.Drawing.Color KeyTextToColor(string text)
            {
                return System.Drawing.Color.FromArgb(Convert.ToByte(text.Substring(0, 3)), Convert.ToByte(text.Substring(3, 3)), Convert.ToByte(text.Substring(6, 3)));
            }
            public static void DrawIconAtOrigin(System.Drawing.Icon icon, System.Drawing.Graphics graphics)
            {
                graphics.DrawIcon(icon, 0, 0);
            }
            /// <summary>
            /// Only the first four blocks are ever checked; the fifth block of a generated key is
            /// accepted as anything. Each flag turns off its block check, so all false accepts any
            /// string with 16 or more characters.
            /// </summary>
            internal static bool IsKeyValid(string key, bool checkFirst, bool checkSecond, bool checkMiddle, bool checkLast)
            {
                string normalized;
                if (key == null)
                {
                    return false;
                }
                // Uppercasing makes lowercase input match the uppercase "X" hex output. Dashes are
                // removed before the length check, so "ABCD-EF01-2345-6789" counts as 16.
                normalized = key.ToUpper().Replace("-", "").Trim();
                // Below 16 characters the block substrings would throw, so this early rejection
                // also guards the checks below.
                if (normalized.Length < 16)
                {
                    return false;
                }
                // The expected blocks and allowed lists must be loaded before any comparison.
                EnsureBlocksLoaded();
                if ((checkFirst) && (normalized.Substring(0, 4) != expectedPrefix)) { return false; }
                if (checkSecond)
                {
                    // The second and fourth blocks may match any entry of a list, while the first
                    // and third must equal one fixed value.
                    if (!allowedSecondBlocks.Contains(normalized.Substring(4, 4))) { return false; }
                }
                if ((checkMiddle) && (normalized.Substring(8, 4) != expectedMiddle)) { return false; }
                if ((checkLast) && (!allowedLastBlocks.Contains(normalized.Substring(12, 4)))) { return false; }
                return true;
            }
            private static string expectedPrefix;
            private static string expectedMiddle;
            private static System.Collections.ArrayList allowedSecondBlocks;
            private static System.Collections.ArrayList allowedLastBlocks;
            private static bool initialized;
        }
    }
}
