/*
 * Runs a browser sign-in in an embedded WebBrowser and turns the final page's script data into an
 * authentication request. After each loaded page whose URL starts with Host, it reads fields of
 * the page's message object through eval. An error flag raises ErrorWebSSO. An oauth or saml
 * result is checked, packed into SSOParams, serialized to JSON and passed to AuthenticateWebSSO
 * with Login on a new thread. RequestClose and FormClosing share two flags, so only a
 * user-initiated close raises the closed-form error, and at most once.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class WebFormSSO : Form, IWebFormSSO
    {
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
        /// The field names become the JSON keys sent to AuthenticateWebSSO, so renaming them
        /// changes the payload. Only the member that matches the message type is set; the other
        /// stays null.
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
        /// <summary>
        /// CloseRequested marks a close started by RequestClose. CloseProcessed is set on every
        /// FormClosing pass, so the closed-form error fires at most once.
        /// </summary>
        bool CloseRequested;
        bool CloseProcessed;

        public WebFormSSO(string Login, string Host, string State, string Protocol)
        {
            this.InitializeComponent();
            this.Host = Host;
            this.State = State;
            this.Login = Login;
            this.Protocol = Protocol;
            this.WebBrowser.Visible = true;
            this.WebBrowser.BringToFront();

            this.WebBrowser.DocumentCompleted += WebBrowser_DocumentCompleted;
        }

        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Both operands reduce to the URL starting with Host, whatever Protocol holds, so
            // pages on other hosts load without any script being read.
            if ((Protocol != "SAML 2.0" && WebBrowser.Url.AbsoluteUri.StartsWith(Host)) || (Protocol == "SAML 2.0" && WebBrowser.Url.AbsoluteUri.StartsWith(Host)))
            
            {
                try
                {
                    _ = WebBrowser.DocumentText;
                    // Any exception while reading the message fields ends in the catch below and
                    // reports SSOScriptError.
                    string type = WebBrowser.Document.InvokeScript("eval", new object[] { "message.type" }).ToString();
                    string error = WebBrowser.Document.InvokeScript("eval", new object[] { "message.error" }).ToString();
                    // The error flag is compared as text. When it matches, the page's own
                    // description is reported and nothing is authenticated.
                    if (error == "true")
                    {
                        string errorDescription = WebBrowser.Document.InvokeScript("eval", new object[] { "message.error_description" }).ToString();
                        ErrorWebSSO?.Invoke(this, errorDescription);
                    }
                    else if (type == "oauth" || type == "saml")
                    {
                        SSOParams parameters = new SSOParams();
                        if (type != "saml")
                        {
                            // in case of SAML 2.0 protocol it seems no SAML Response is returned if state value is not supplied
                            string state = WebBrowser.Document.InvokeScript("eval", new object[] { "message.state" }).ToString();
                            // A state mismatch reports SSOBadState and returns before the public
                            // key or credentials are read.
                            if (State != state)
                            {
                                ErrorWebSSO?.Invoke(this, Properties.Resources.SSOBadState);
                                return;
                            }
                        }

                        parameters.bluepass_public_key_B64 = WebBrowser.Document.InvokeScript("eval", new object[] { "message.public_key" }).ToString();
                        if (type == "oauth")
                        {
                            parameters.oauth = new OAuthParams();
                            string code = WebBrowser.Document.InvokeScript("eval", new object[] { "message.code" }).ToString();
                            string id_token = WebBrowser.Document.InvokeScript("eval", new object[] { "message.id_token" }).ToString();
                            parameters.oauth.code = code;
                            parameters.oauth.id_token = id_token;
                        }
                        else if (type == "saml")
                        {
                            parameters.saml = new SAMLParams();
                            string uid = WebBrowser.Document.InvokeScript("eval", new object[] { "message.uid" }).ToString();
                            string nonce = WebBrowser.Document.InvokeScript("eval", new object[] { "message.nonce" }).ToString();
                            string signature = WebBrowser.Document.InvokeScript("eval", new object[] { "message.signature" }).ToString();
                            parameters.saml.uid = uid;
                            parameters.saml.nonce = nonce;
                            parameters.saml.signature = signature;
                        }

                        // For example, an oauth result serializes as
                        // {"bluepass_public_key_B64":"…","oauth":{"code":"…","id_token":"…"},"saml":null},
                        // because null members are written by default.
                        string sParameters = Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
                        // The handler runs on a new foreground thread so the UI thread keeps
                        // pumping messages. Handlers that touch this form must marshal back
                        // themselves.
                        Thread thread = new Thread(new ThreadStart(() => AuthenticateWebSSO?.Invoke(this, Login, sParameters)));
                        thread.Start();
                    }
                    else
                    {
                        // Any other type value, including an empty one, reports SSOMissingDatas.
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
            this.CloseRequested = true;
            // The flag is set before Close, so FormClosing sees it and raises no error.
            this.Close();
        }

        private void WebFormSSO_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reports once, and only for a user close that did not come through RequestClose.
            if (e.CloseReason == CloseReason.UserClosing && !CloseRequested && !CloseProcessed)
            {
                CloseProcessed = true;
                ErrorWebSSO?.Invoke(this, Properties.Resources.SSOFormClosed);
            }

            // we need to set CloseProcessed when closing the form programmatically too (for example upon form AddinExpress MSO BeforeFormClosed)
            CloseProcessed = true;
        }

        public void Navigate(string url)
        {
            WebBrowser.Navigate(url);
        }
    }
}
