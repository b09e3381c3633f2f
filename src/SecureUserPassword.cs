/*
 * Converts a SecureString password to a base64 string encrypted with DPAPI for the current Windows
 * user, and back. EncryptString unwraps the SecureString through a BSTR that is zeroed and freed
 * right away. It then encrypts the UTF-8 bytes with a fixed entropy and wipes that byte array.
 * DecryptString reverses these steps and wraps the text in a read-only SecureString, so both
 * directions must use the same Entropy and scope.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Saved passwords: encrypted for the current user with the data protection API, stored as
    /// base64.
    /// </summary>
    static class SecureUserPassword
    {
        /// <summary>
        /// Extra input to both Protect and Unprotect. Changing it makes every stored entry
        /// undecryptable, and DecryptString then returns an empty password for each.
        /// </summary>
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("OutlookAddinFromAPI.SavedPassword");

        public static string EncryptString(SecureString input)
        {
            byte[] clear = Encoding.UTF8.GetBytes(ToInsecureString(input));
            try
            {
                return Convert.ToBase64String(ProtectedData.Protect(clear, Entropy, DataProtectionScope.CurrentUser));
            }
            finally
            {
                Array.Clear(clear, 0, clear.Length);
            }
        }

        /// <summary>
        /// An entry that cannot be decrypted (other user, other machine, corrupt) gives an empty
        /// password.
        /// </summary>
        public static SecureString DecryptString(string encryptedData)
        {
            try
            {
                byte[] clear = ProtectedData.Unprotect(Convert.FromBase64String(encryptedData), Entropy, DataProtectionScope.CurrentUser);
                SecureString result = ToSecureString(Encoding.UTF8.GetString(clear));
                Array.Clear(clear, 0, clear.Length);
                return result;
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException || ex is ArgumentNullException)
            {
                return ToSecureString("");
            }
        }

        public static SecureString ToSecureString(string input)
        {
            SecureString secure = new SecureString();
            // A null input gives an empty, read-only SecureString.
            foreach (char c in input ?? "")
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(SecureString input)
        {
            // Null and empty both give an empty string and skip the unmanaged copy.
            if (input == null || input.Length == 0)
            {
                return "";
            }
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
