using System.Text.RegularExpressions;

namespace OutlookAddinFromAPI
{
    static class Validator
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s<>()\[\],;:""]+@([\w\-]+\.)+[\w\-]{2,}$", RegexOptions.Compiled);

        /// <summary>
        /// True for a plain address such as name@domain.tld; false for a display name.
        /// </summary>
        public static bool EmailIsValid(string email)
        {
            return email != null && EmailRegex.IsMatch(email.Trim());
        }
    }
}
