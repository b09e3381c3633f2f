/*
 * Declares, as static extern methods, the native entry points of BlueFilesAPI.dll that the add-in
 * calls, plus the Windows SetDllDirectory function that can steer where that DLL is loaded from.
 * Every BlueFilesAPI import uses the Cdecl convention. None of them sets a CharSet, so string
 * parameters get the default ANSI marshalling. Most calls take an IntPtr handle by value, while
 * BF_Init, BF_Init_Common and BF_Init_Receiver take an IntPtr[] that the library can write a
 * handle back into. The class keeps no state of its own: handles, buffers and returned pointers
 * stay with the calling code.
 */
using System;
using System.Runtime.InteropServices;


namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Cette classe regroupe les méthodes exportées par la DLL de l'API
    /// </summary>
    class LorvoNoAPI
    {
        #region Fonctions exportées

        /// <summary>
        /// The runtime loads the DLL on the first call to any of these imports, not when the class
        /// loads, so SetDllDirectory below can still change the search if it runs first. A missing
        /// DLL raises DllNotFoundException at that first call. The IntPtr[] is blittable, so it is
        /// pinned and passed as a pointer to its first element rather than copied. Whatever the
        /// library stores there is therefore visible in the caller's array after the call.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Init(IntPtr[] handle);

        /// <summary>
        /// The handle goes by value, so this call cannot clear the caller's copy. The disconnect
        /// option crosses as a 16-bit unsigned value, as every UInt16 option in this class does.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Release(IntPtr handle, UInt16 disconnect);

        /// <summary>
        /// The server string is copied into a temporary null-terminated ANSI buffer that lasts only
        /// for this call, which is how every string parameter here is marshalled. Characters the
        /// system code page cannot represent are replaced during that conversion.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetConnectionServer(IntPtr handle, string server, int port);

        /// <summary>
        /// All seven arguments map to the native parameters by position, so their order must match
        /// the native declaration exactly. A null string is passed as a null pointer, not as an
        /// empty string.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Authenticate(IntPtr handle, string szLogin, string szPassword, string szAccessPoint, string szTOTP, string szImpersonate, UInt16 createUser);
        
        /// <summary>
        /// As with BF_Authenticate, each string is a copy made for this call, so any pointer the
        /// library keeps to it is no longer valid once the call returns.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AuthenticatePKI(IntPtr handle, string szCertificate, string szAccessPoint, string szTOTP);

        /// <summary>
        /// The whole result comes back in the int return value, with no out-parameters. The same
        /// holds for the other handle-only int queries such as BF_GetContentProtection and
        /// BF_AllowCommonLink.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_IsBluePassAndPasswordMandatory(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetContentProtection(IntPtr handle);

        /// <summary>
        /// Unlike the other text parameters, the title is a raw IntPtr and gets no conversion. The
        /// caller chooses its encoding, allocates the native buffer and frees it after the call.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_CreateTransfer(IntPtr handle, IntPtr szTitle, UInt16 commonLink);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddMessage(IntPtr handle, string szMessage);

        /// <summary>
        /// Passing the path as bytes skips the ANSI conversion applied to string parameters, so the
        /// bytes the caller encodes reach the library unchanged. For example, Encoding.UTF8 turns
        /// "é" into the two bytes 0xC3 0xA9, where the ANSI path would produce one code-page byte.
        /// No length is passed alongside the pointer.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddFileUTF8(IntPtr handle, byte[] szFilePath, UInt16 includeInZip);

        /// <summary>
        /// The length travels as a separate unsigned 64-bit value, so the marshaller does nothing
        /// to keep it consistent with the bytes that data is converted into. Under a multi-byte
        /// code page, the ANSI byte count can differ from data.Length.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddMemFile(IntPtr handle, string szFilename, string data, ulong length, UInt16 copy);

        /// <summary>
        /// The explicit LPArray attribute matches the default for a byte[] parameter, so this path
        /// is passed exactly like the one in BF_AddFileUTF8.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddDirectoryUTF8(IntPtr handle, [MarshalAs(UnmanagedType.LPArray)] byte[] szDirectoryPath);

        /// <summary>
        /// The three UInt16 options are positional. Swapping two of them still compiles but sends
        /// different options; BF_AddGroup has the same three in the same order.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddRecipient(IntPtr handle, string szRecipient, UInt16 acknowledge, UInt16 shareRights, UInt16 keepPrivate, string szType);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddGroup(IntPtr handle, string szGroupName, UInt16 acknowledge, UInt16 shareRights, UInt16 keepPrivate);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddShareNote(IntPtr handle, string szShareNote);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetPassword(IntPtr handle, string szPassword, UInt16 forcePassword);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetBluePassNeeded(IntPtr handle, UInt16 bluePassNeeded);

        /// <summary>
        /// Both ref UInt16 arguments pass the addresses of the caller's variables. Whatever the
        /// library stores in them is read back after the call, and their values before the call are
        /// visible to the library.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_HasNonBluePassRecipients(IntPtr handle, ref UInt16 result, ref UInt16 forcePasswordDomain);
        
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Send(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Close(IntPtr handle);

        /// <summary>
        /// The marshaller hands the returned IntPtr back untouched, neither converting nor freeing
        /// it. The caller reads the text with a Marshal.PtrToString method that matches the
        /// library's encoding, and any release of that memory is up to the caller's code. szLang is
        /// an ANSI copy like other strings.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetLastErrorUNI(IntPtr handle, string szLang);

        /// <summary>
        /// serviceStatus is passed by reference as a second output beside the returned code, so the
        /// caller's int receives whatever the library writes there.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetLastErrorCode(IntPtr handle, ref int serviceStatus);

        /// <summary>
        /// Returns a raw pointer that the marshaller leaves untouched, as BF_GetLastErrorUNI does.
        /// BF_GetCommonLinkHtmlUNI, BF_GetSiteURL, BF_GetOutlookExcludedDomains, BF_GetLastVersion
        /// and the SSO getters follow the same pattern.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetCommonLinkUNI(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetCommonLinkHtmlUNI(IntPtr handle);

        /// <summary>
        /// Takes no handle argument, so nothing in its signature ties it to a session.
        /// BF_SetFontPath has the same shape.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void BF_SetAPIName(string szAPIName);

        /// <summary>
        /// Declared void, so nothing in this declaration reports whether the options were accepted.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void BF_SetPDFOptions(IntPtr handle, UInt16 downloadable, UInt16 printable);

        /// <summary>
        /// count is passed by reference, so the caller's int receives the value the library writes.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetSharedAccountUserCount(IntPtr handle, ref int count);

        /// <summary>
        /// Neither array carries a length across the boundary, so both must already be long enough
        /// for every entry the library writes. They are pinned and filled in place. Each IntPtr
        /// element that comes back is a raw native pointer for the caller to read.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetSharedAccountUsers(IntPtr handle, IntPtr[] users, int[] authModes);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SelectSharedAccountUser(IntPtr handle, string user, string code);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetSiteURL(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AllowLinkOnlyProtectionMode(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_ForceCommonLinkPassword(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AllowCommonLink(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SentMailStorageMode(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_LockSentMailStorageMode(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetAutoAcknowledge(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AutoSetBlueFiles(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_ConfirmAutoSetBlueFiles(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_DisplayForceBlueFilesBanner(IntPtr handle);

        /// <summary>
        /// nCount goes by reference, so it can carry a value in and a value back out. The two
        /// IntPtr arrays are pinned and filled in place, as at BF_GetSharedAccountUsers.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_EligiblesCertificates(IntPtr handle, IntPtr[] szCertificates, IntPtr[] szDetails, ref int nCount);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetAllowReply(IntPtr handle, UInt16 allowReply);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_ZipContent(IntPtr handle, UInt16 zipContent);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetContentStorageDelay(IntPtr handle, int contentStoreDelay);

        /// <summary>
        /// The ref int receives the library's value in the caller's variable, while the return
        /// value is reported separately.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetMaxContentStorageDelay(IntPtr handle, ref int contentStoreDelay);

        /// <summary>
        /// Both delays are plain 32-bit ints in positional order, so passing them swapped still
        /// compiles.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetAcknowledgeExpireAlertDelays(IntPtr handle, int alertDelay, int reminderDelay);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_CanSavePassword(IntPtr handle);

        /// <summary>
        /// The log path becomes an ANSI copy for this call, so a path with characters outside the
        /// code page can arrive changed.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetLogFile(IntPtr handle, string logFilePath);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_HasNextcloudAccount(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_AddNextcloudFile(IntPtr handle, string path);
               
         /// <summary>
         /// The library receives the addresses of three caller variables for step, progress and
         /// cancel, rather than their values, and keeps them for BF_Send: callers pass elements of
         /// an array that they keep pinned until BF_Send returns.
         /// </summary>
         [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_SetProgressPtr(IntPtr handle, ref Int32 step, ref Int32 progress, ref Int32 cancel);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetOutlookExcludedDomains(IntPtr handle);

        /// <summary>
        /// With a string return type, the marshaller copies the native char* as ANSI text and then
        /// releases that native buffer with CoTaskMemFree. The library's buffer therefore has to
        /// come from the COM task allocator. The other string-returning imports, such as
        /// BF_GetAssociatedAccountsJSON and BF_GetRecipients, are handled the same way.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetLogin(IntPtr handle, UInt16 useInterop);

        /// <summary>
        /// transferHandle is a second library handle, passed by value next to handle. filesize is a
        /// signed 64-bit long, unlike the unsigned 64-bit length of BF_AddMemFile.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_AddForwardedFile(IntPtr handle, IntPtr transferHandle, string token, string password, string filename, long filesize, UInt16 isdir);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetAssociatedAccountsJSON(IntPtr handle, UInt16 useInterop);

        /// <summary>
        /// handleTarget has the same IntPtr[] shape as BF_Init's parameter and is pinned, so the
        /// library can write into it in place. BF_TryGetAccountSession below uses it the same way.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_SwitchAccountAuthenticate(IntPtr handle, int accountID, string password, string accessPoint, IntPtr[] handleTarget, UInt16 setDefault);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_TryGetAccountSession(IntPtr handle, int accountID, IntPtr[] handleTarget);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_SetParentTransfer(IntPtr handle, string parentContentName, string parentLinkedContents);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetPasswordFromRootContent(IntPtr handle, string linkedContents, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_DetachReply(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_CheckSession(IntPtr handle);

        /// <summary>
        /// Takes two handles, destination first. Both are IntPtr, so swapping them still compiles.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_CopySession(IntPtr handleDst, IntPtr handleSrc, UInt16 logoutOnRelease);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_Disconnect(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BF_GetLastVersion(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_ShowUpdate(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_IdentitySSO(IntPtr handle, string login, string accessPoint, string totp, UInt16 resetSSO);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_IdentitySSOSwitchAccount(IntPtr handle, string login, string accessPoint, UInt16 resetSSO);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BF_GetSSOURL(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BF_GetSSOBluePassHost(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BF_GetSSOState(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BF_GetSSOProtocol(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BF_AuthenticateSSO(IntPtr handle, string parameters, string accessPoint);

        /// <summary>
        /// Same array-based shape as BF_Init, with the array pinned for the call. BF_Init_Receiver
        /// below is declared identically.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Init_Common(IntPtr[] handle);

        /// <summary>
        /// The explicit LPStr return attribute is what an ANSI string return already defaults to,
        /// so this result is copied and freed exactly as in BF_GetLogin.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string BF_GetNextcloudFileStructure(IntPtr handle, string path, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        public static extern string BF_SearchNextcloudFileStructure(IntPtr handle, string search, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_CreateNextcloudFolder(IntPtr handle, string szFolderPath);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_Init_Receiver(IntPtr[] handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetContentInfos(IntPtr handle, string token, string password, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetBlueContent(IntPtr handle, string token, string password, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_ExtractContentMessage(IntPtr handle, string token, string password, UInt16 isToken, UInt16 withTemplate);

        /// <summary>
        /// outFilePath is a raw pointer to a buffer the caller allocates and owns. progress and
        /// cancel are passed by reference, and the pin the marshaller takes on them lasts only
        /// until this call returns. This differs from the variables registered through
        /// BF_SetProgressPtr.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_ExtractContentEntryFile(IntPtr handle, string token, string inFilePath, IntPtr outFilePath, string password, UInt16 isToken, ref Int32 progress, ref Int32 cancel);

        /// <summary>
        /// BF_GetContentSpecificInfoI returns its answer as an int, while
        /// BF_GetContentSpecificInfo, with the same arguments, returns a raw IntPtr.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_GetContentSpecificInfoI(IntPtr handle, string token, Int32 infoType, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetContentSpecificInfo(IntPtr handle, string token, Int32 infoType, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetLinkedContentInfos(IntPtr handle, string token, UInt16 isToken, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetRecipients(IntPtr handle, string token, UInt16 isToken, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_IsRootOwner(IntPtr handle, string token, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static IntPtr BF_GetPotentialRestorers(IntPtr handle, string token, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_RequestRestore(IntPtr handle, string token, string restorer, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_CheckContentSignature(IntPtr handle, string token, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_UploadContentEntryFileToNextcloud(IntPtr handle, string token, string inFilePath, string outFilePath, string password, UInt16 isToken);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetReplyRecipients(IntPtr handle, string token, UInt16 isToken, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetRecipientsWithPassword(IntPtr handle, UInt16 ForcePassword, UInt16 PasswordForNonBP, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string BF_GetRootSecurity(IntPtr handle, string token, UInt16 isToken, UInt16 useInterop);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int BF_ShouldAutoSwitchAccount(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void BF_SetFontPath(string fontPath);

        /// <summary>
        /// Returns an unsigned 64-bit value. A result of 2^63 or more becomes negative if cast to
        /// long, since 2^63 casts to Int64.MinValue. BF_GetMaxFileSize has the same return type.
        /// </summary>
        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt64 BF_GetMaxUploadSize(IntPtr handle);

        [DllImport("BlueFilesAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static UInt64 BF_GetMaxFileSize(IntPtr handle);

        #endregion

        #region Fonctions Windows pour charger une dll

        /// <summary>
        /// Calls the Win32 SetDllDirectory; CharSet.Auto resolves it to the Unicode entry point on
        /// Windows. It must run before the first BF_ call, because that first call is what loads
        /// BlueFilesAPI.dll. Each call replaces the directory set by the previous one. With
        /// SetLastError, Marshal.GetLastWin32Error explains a false result.
        /// </summary>
        [DllImport("kernel32.dll",
        EntryPoint = "SetDllDirectory",
        CharSet = CharSet.Auto,
        SetLastError = true)]
        public static extern bool SetDllDirectory(string lpPathName);

        #endregion
    }
}
