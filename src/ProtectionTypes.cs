namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Server content protection levels (ContentProtection, 0 to 3). Public always forces a
    /// password.
    /// </summary>
    static class ProtectionTypes
    {
        public const int Public = 3;
    }
}
