namespace OutlookAddinFromAPI
{
    public delegate void AuthenticateWebSSOHandler(IWebFormSSO form, string login, string parameters);
    public delegate void ErrorWebSSOHandler(IWebFormSSO form, string error);

    /// <summary>
    /// Browser window running an SSO login; raises AuthenticateWebSSO with the login parameters
    /// or ErrorWebSSO with a message.
    /// </summary>
    public interface IWebFormSSO
    {
        event AuthenticateWebSSOHandler AuthenticateWebSSO;
        event ErrorWebSSOHandler ErrorWebSSO;
        void Navigate(string url);
        void RequestClose();
    }
}
