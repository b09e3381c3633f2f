/*
 * Helpers for re-encoding text and for optional logging. Log reads its settings on every call, so
 * switching activateLog or changing logPath takes effect at the next message.
 */
using System;
using System.Text;

namespace OutlookAddinFromAPI
{
    class Utils
    {
        public static string ConvertToUTF8(string src)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework; those bytes are
            // then read as UTF-8, and byte runs that are not valid UTF-8 become U+FFFD.
            byte[] encBytes = Encoding.Default.GetBytes(src);

            return Encoding.UTF8.GetString(encBytes);
        }

        public static string EncodePasswordToUTF8(string password)
        {
            Encoding utf16 = Encoding.Unicode;
            Encoding utf8 = Encoding.UTF8;

            byte[] utf16Bytes = utf16.GetBytes(password);
            byte[] utf8Bytes = Encoding.Convert(utf16, utf8, utf16Bytes);

            char[] utfChars = new char[utf8.GetCharCount(utf8Bytes, 0, utf8Bytes.Length)];
            utf8.GetChars(utf8Bytes, 0, utf8Bytes.Length, utfChars, 0);

            return new string(utfChars);
        }

        public static void Log(string s)
        {
            if (LorvoNoSettings.GetBoolSetting("activateLog", false))
            {
                string logPath = LorvoNoSettings.GetStringSetting("logPath");
                if (!System.IO.Directory.Exists(logPath) || ((System.IO.File.GetAttributes(logPath) & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory))
                    return; // path is an incorrect folder
                // The file name ends with the current date formatted yyyy-MM-dd, so each day gets
                // its own file; the true argument opens it for appending.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(logPath, "BlueFiles_Outlook_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"), true);
                sw.WriteLine(s);
                sw.Close();
            }
        }
    }
}
