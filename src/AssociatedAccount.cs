using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public class AssociatedAccount
    {
        public string identifier;
        public string login;
        public int account_id;
        public bool shared;
        public string mode;
        public bool hasSession;
        /// <summary>
        /// Stays true when the JSON omits needAuth.
        /// </summary>
        public bool needAuth = true;

        /// <summary>
        /// Create instance with Json.
        /// </summary>
        /// <param name="json">Json to parse.</param>
        /// <returns><seealso cref="List{AssociatedAccount}"/></returns>
        public static List<AssociatedAccount> fromJSON(string json)
        {
            // Expects a JSON array. Malformed JSON shows a message and yields null, an empty body
            // or a JSON null yields null too, so callers must check for null.
            List<AssociatedAccount> res = null;
            try
            {
                res = JsonConvert.DeserializeObject<AssociatedAccount[]>(json)?.ToList();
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
