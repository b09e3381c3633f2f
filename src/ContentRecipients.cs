/*
 * Deserializes a JSON object into four string arrays taken from the JSON names From, To, Cc and
 * Cci. A name absent from the JSON leaves its array null.
 */
using Newtonsoft.Json;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public class ContentRecipients
    {
        public string[] From;
        public string[] To;
        public string[] Cc;
        public string[] Cci;

        /// <summary>
        /// Create instance with Json.
        /// </summary>
        /// <param name="json">Json to parse.</param>
        /// <returns><seealso cref="ContentRecipients"/></returns>
        public static ContentRecipients fromJSON(string json)
        {
            // If the JSON is malformed, the method shows a resource message and returns null. The
            // JSON literal null also gives null, so callers must test the result.
            ContentRecipients res = null;
            try
            {
                res = JsonConvert.DeserializeObject<ContentRecipients>(json);
            }
            catch (JsonException)
            {
                MessageBox.Show(Properties.Resources.ErrorParsingAssociatedAccounts);
                return null;
            }
            return res;
        }
    }
}
