namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Window waiting for an account switch; told how the switch ended.
    /// </summary>
    public interface SwitchAccountObserver
    {
        void InvokeClose(bool switchTab);
        void InvokeWrongPassword();
        void InvokeLockedAccount();
        void InvokeOtherErrors(string error);
    }
}
