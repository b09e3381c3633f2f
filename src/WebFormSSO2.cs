/*
 * Runs the same sign-in flow as the WebBrowser form, but on a WebView2 control created in code.
 * Nothing loads until Navigate is called: it builds a WebView2 environment with a per-user data
 * folder, waits for the core to initialize, subscribes the completion handler and only then
 * navigates. On each completed navigation whose URL starts with Host, the message fields are read
 * with ExecuteScriptAsync, their JSON results are decoded to strings, and they are checked and
 * forwarded as in the other form. IsWebView2Available lets callers test for an installed runtime
 * before choosing this form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.IO;
using Newtonsoft.Json;

namespace OutlookAddinFromAPI
{
    public partial class WebFormSSO2 : Form, IWebFormSSO
    {
        WebView2 webView;

        public static bool IsWebView2Available()
        {
            try
            {
                var v = CoreWebView2Environment.GetAvailableBrowserVersionString(null, null);
                return v.Trim().Length > 0 && v != "0.0.0.0";
            }
            catch
            {
                return false;
            }
        }

        private class OAuthParams
        {
            public string code;
            public string id_token;
        }

        private class SAMLParams
        {
            public string uid;
            public string nonce;
            public string signature;
        }

        /// <summary>
        /// This is serialized with default Newtonsoft settings. The field names are the JSON keys,
        /// and the member that does not match the message type is written as null.
        /// </summary>
        private class SSOParams
        {
            public string bluepass_public_key_B64;
            public OAuthParams oauth;
            public SAMLParams saml;
        }

        public event AuthenticateWebSSOHandler AuthenticateWebSSO;
        public event ErrorWebSSOHandler ErrorWebSSO;

        string Host;
        string State;
        string Login;
        string Protocol;
        bool CloseRequested;
        bool CloseProcessed;

        public WebFormSSO2(string Login, string Host, string State, string Protocol)
        {
            this.InitializeComponent();

            // Docked to fill and brought to the front, the WebView2 covers the designer's
            // WebBrowser control.
            webView = new WebView2 { Dock = DockStyle.Fill, Visible = true };
            Controls.Add(webView);
            webView.BringToFront();

            this.Host = Host;
            this.State = State;
            this.Login = Login;
            this.Protocol = Protocol;
        }

        /// <summary>
        /// This async void handler runs on the UI thread, and each await resumes there. So the
        /// events raised below fire on the UI thread, except AuthenticateWebSSO.
        /// </summary>
        private async void WebBrowser_DocumentCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            string curAbsoluteUri = webView.Source?.AbsoluteUri;
            // Both operands reduce to the URL starting with Host; pages elsewhere are ignored.
            if ((Protocol != "SAML 2.0" && curAbsoluteUri.StartsWith(Host)) || (Protocol == "SAML 2.0" && curAbsoluteUri.StartsWith(Host)))
            {
                try
                {
                    string htmlContent = await webView.CoreWebView2.ExecuteScriptAsync("document.documentElement.outerHTML");
                    // ExecuteScriptAsync returns its result as JSON text. A string value oauth
                    // comes back as "oauth" in quotes and deserializes to oauth; an undefined
                    // value comes back as null.
                    string type = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.type"));
                    string error = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.error"));
                    // Any exception from a script call or from deserialization lands in the catch
                    // and reports SSOScriptError.
                    if (error == "true")
                    {
                        string errorDescription = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.error_description"));
                        ErrorWebSSO?.Invoke(this, errorDescription);
                    }
                    else if (type == "oauth" || type == "saml")
                    {
                        SSOParams parameters = new SSOParams();
                        if (type != "saml")
                        {
                            // in case of SAML 2.0 protocol it seems no SAML Response is returned if state value is not supplied
                            // A missing state deserializes to null and fails the comparison unless
                            // State is null too.
                            string state = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.state"));
                            if (State != state)
                            {
                                // A mismatch returns before the key and credentials are read.
                                ErrorWebSSO?.Invoke(this, Properties.Resources.SSOBadState);
                                return;
                            }
                        }

                        // This is read for both result types and goes into
                        // bluepass_public_key_B64.
                        parameters.bluepass_public_key_B64 = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.public_key"));
                        if (type == "oauth")
                        {
                            parameters.oauth = new OAuthParams();
                            string code = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.code"));
                            string id_token = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.id_token"));
                            parameters.oauth.code = code;
                            parameters.oauth.id_token = id_token;
                        }
                        else if (type == "saml")
                        {
                            parameters.saml = new SAMLParams();
                            string uid = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.uid"));
                            string nonce = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.nonce"));
                            string signature = JsonConvert.DeserializeObject<string>(await webView.CoreWebView2.ExecuteScriptAsync("message.signature"));
                            parameters.saml.uid = uid;
                            parameters.saml.nonce = nonce;
                            parameters.saml.signature = signature;
                        }

                        string sParameters = Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
                        // The handler runs on a new foreground thread so the UI thread is not
                        // blocked. Handlers that touch this form must marshal back themselves.
                        Thread thread = new Thread(new ThreadStart(() => AuthenticateWebSSO?.Invoke(this, Login, sParameters)));
                        thread.Start();
                    }
                    else
                    {
                        ErrorWebSSO?.Invoke(this, Properties.Resources.SSOMissingDatas);
                    }
                }
                catch (Exception)
                {
                    ErrorWebSSO?.Invoke(this, Properties.Resources.SSOScriptError);
                }
            }
        }

        public void RequestClose()
        {
            // The flag is set before Close, so the FormClosing handler does not report
            // SSOFormClosed.
            this.CloseRequested = true;
            this.Close();
        }

        private void WebFormSSO_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reports once, and only for a user close not started by RequestClose.
            if (e.CloseReason == CloseReason.UserClosing && !CloseRequested && !CloseProcessed)
            {
                CloseProcessed = true;
                ErrorWebSSO?.Invoke(this, Properties.Resources.SSOFormClosed);
            }

            // we need to set CloseProcessed when closing the form programmatically too (for example upon form AddinExpress MSO BeforeFormClosed)
            CloseProcessed = true;
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and exceptions from creating or
        /// initializing the environment are not returned to them.
        /// </summary>
        public async void Navigate(string url)
        {
            // Chemin du dossier du User Data du WebView2
            string userDataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "BlueFiles",
                "WebView2"
            );
            // CreateDirectory succeeds without change when the folder already exists.
            Directory.CreateDirectory(userDataFolder);

            // On dit à WebView2 d’essayer vraiment l’ouverture Windows (WAM/desktop SSO)
            var options = new CoreWebView2EnvironmentOptions
            {
                AllowSingleSignOnUsingOSPrimaryAccount = true
            };

            // A null browser folder makes WebView2 use the installed runtime. userDataFolder keeps
            // the browser profile data, such as cookies and cache, between sessions.
            var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder, options);
            // CoreWebView2 is null until this await completes, so the subscription and the
            // navigation must come after it.
            await webView.EnsureCoreWebView2Async(env);

            // Abonnement puis navigation
            webView.CoreWebView2.NavigationCompleted += WebBrowser_DocumentCompleted;
            // Because the subscription comes before this call, the first completed navigation
            // reaches the handler.
            webView.CoreWebView2.Navigate(url);
        }
    }
}
