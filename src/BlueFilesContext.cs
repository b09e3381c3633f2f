/*
 * Runs secure sending for Outlook mail through the LorvoNoAPI native calls, and keeps the login
 * session those calls need. Each BlueFilesContext stands for one window and holds a native session
 * handle, the identity it belongs to (ContextUser and ContextSharedUser) and the server policy
 * read after login; MainContext holds the session that other contexts copy or share. ItemSend is
 * the entry point from Outlook's send event. It decides whether to take over the send, makes sure
 * a session exists through a login dialog or a reconnect, and then runs LorvoNoWork on a worker
 * thread behind a modal wait form. Afterwards it can file a copy in Sent Items and delete the
 * original. The password, PKI, shared-user and SSO login paths all authenticate a handle, store
 * the server settings, and copy the session into every context with the same identity, while a
 * static timer disconnects after the configured delay.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using Newtonsoft.Json;
using System.Xml.Linq;
using System.Security;
using Microsoft.Web.WebView2.WinForms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Each instance adds itself to the static Contextes list when constructed and stays there
    /// until UnregisterContext. Several instances can point at the same native handle after
    /// Duplicate, so code that closes or releases a handle also walks Contextes to clear the
    /// others.
    /// </summary>
    public class BlueFilesContext
    {


        /// <summary>
        /// Counts every construction and never goes down, MainContext included, which makes it 1.
        /// CurrentCount copies it, so each context has its own number for the log lines written by
        /// Disconnect.
        /// </summary>
        static int ContextCount = 0;

        /// <summary>
        /// Makes the SetDllDirectory step in setAPIName run on the first call only.
        /// </summary>
        static bool FirstLoad = true;

        /// <summary>
        /// Every constructed context. The login, SSO, reconnect and Disconnect paths walk it to
        /// spread a new session to matching contexts or to clear handles that were closed.
        /// </summary>
        static List<BlueFilesContext> Contextes = null;
        /// <summary>
        /// Readers, Replies and Transfers only change through the Register and Unregister methods
        /// below, and nothing in this class reads them.
        /// </summary>
        public static List<TransferReader> Readers = null;
        public static List<Microsoft.Office.Interop.Outlook.MailItem> Replies = null;
        public static List<Microsoft.Office.Interop.Outlook.MailItem> Transfers = null;
        /// <summary>
        /// Built by the static constructor with a zero handle. ItemSend, SwitchAccount and
        /// doSSOLogin treat its handle as the session that other contexts are copied from.
        /// </summary>
        public static BlueFilesContext MainContext = null;


        /// <summary>
        /// This context's value of ContextCount at construction, used only to tell contexts apart
        /// in log messages.
        /// </summary>
        public int CurrentCount = 0;

        /// <summary>
        /// Read only by Disconnect, to choose which log line describes a context that blocks the
        /// disconnection.
        /// </summary>
        public bool IsTranferReader = false;

        /// <summary>
        /// Set from BF_ShouldAutoSwitchAccount after a login, or by SwitchAccount when it is asked
        /// to set a default. A non-zero value opens SwitchAccountLogin for that account.
        /// </summary>
        public int DefaultAccountID = 0;

        /// <summary>
        /// Taken from the session after a login and reset to false whenever the session this
        /// context used is closed or disconnected.
        /// </summary>
        public bool HasNextcloudAccount = false;

        // Step, progress and cancel of a send, in one array that stays pinned while BF_Send writes
        // to it.
        private int[] _sendState = new int[3];

        /// <summary>
        /// The delivery-report flag the mail should keep when it is not sent securely. ItemSend and
        /// ActivateAutoSecuredSending write it back onto the MailItem in those cases.
        /// </summary>
        public bool DefaultAck = false;

        /// <summary>
        /// ItemSend takes over a send only when AutoSecuredSending or ManualSecuredSending is true.
        /// ActivateAutoSecuredSending recomputes the automatic flag only while ManuallySet is
        /// false.
        /// </summary>
        public bool AutoSecuredSending = false;
        public bool ManualSecuredSending = false;
        public bool ManuallySet = false;
        /// <summary>
        /// Returned by ItemSend after a successful secure send. With a storage mode of 1 or 2 it
        /// also decides whether the original mail is kept (true) or deleted (false).
        /// </summary>
        public bool CopyMail;

        /// <summary>
        /// Makes LorvoNoWork open the password dialog, and is passed as a 1 or 0 flag to
        /// BF_SetPassword.
        /// </summary>
        public bool ForcePassword = false;

        /// <summary>
        /// Together with a non-null Password, makes LorvoNoWork send that password with the
        /// transfer, but only for a new transfer or when this user owns the root content.
        /// </summary>
        public bool HasPassword = false;

        public bool ZipContent = false;

        /// <summary>
        /// Sent to the native transfer only when it is greater than zero, so 0 keeps the server
        /// default.
        /// </summary>
        public int StorageDelay = 0;

        /// <summary>
        /// Both delays are multiplied by 24 before they are sent: 3 becomes 72. No call is made
        /// when both are zero or below.
        /// </summary>
        public int ExpireAlertDelay = 0;
        public int ExpireReminderDelay = 0;

        public string Password;

        /// <summary>
        /// Once true, excluded domains are ignored for every later send from this context:
        /// recipients are no longer filtered and the mail is no longer split. ItemSend sets it when
        /// the user picks action 0 in the excluded-domain dialog.
        /// </summary>
        public bool ForceExcludedDomains = false;

        /// <summary>
        /// Passed with ForwardTransferHandle to BF_AddForwardedFile for each file that comes from
        /// an existing transfer.
        /// </summary>
        public string ForwardToken;
        public string ForwardPassword;

        /// <summary>
        /// Created again for each send. The worker thread calls Invoke on it to show dialogs and to
        /// close it, which ends the modal wait in ItemSend.
        /// </summary>
        private WaitForm waitForm = null;
        /// <summary>
        /// Set only by the worker, and only when BF_Send returns 0. ItemSend reads it after the
        /// wait form has closed, and Reset clears it.
        /// </summary>
        private Boolean success = false;
        private bool CancelledLogin = false;
        public Explorer Explorer = null;

        /// <summary>
        /// Set by the wait form's cancel handler or by a cancelled password dialog. ItemSend checks
        /// it first after the wait form closes.
        /// </summary>
        bool CancelledTransfer = false;

        /// <summary>
        /// Created on demand by GetAttachmentFolder. After a successful send it is deleted from
        /// disk and set back to null, so the next send gets a new folder.
        /// </summary>
        String AttachmentPath = null;

        /// <summary>
        /// Set to true when the wait form for a send is created, and to false on the cancel and
        /// failure exits of ItemSend.
        /// </summary>
        public bool Working = false;

        /// <summary>
        /// A non-null value marks a reply context. ItemSend reconnects such a context instead of
        /// dropping its session, LorvoNoWork links the new transfer to this parent unless the reply
        /// is detached, and Disconnect keeps its identity.
        /// </summary>
        public string ParentContentName = null;

        /// <summary>
        /// Passed with ParentContentName to BF_SetParentTransfer and used by
        /// GetPasswordFromRootContent. IsRootOwner and RootContentHasPassword decide whether a
        /// reply may set its own password and BluePass option.
        /// </summary>
        public string LinkedContents = null;
        public bool IsRootOwner = true;
        public bool RootContentHasPassword = false;

        /// <summary>
        /// With IsRootOwner, decides whether an attached reply is detached before the password
        /// dialog: it stays attached only when both are true.
        /// </summary>
        public bool HasRootAccess = false;

        /// <summary>
        /// Recomputed at the start of each reply send by CheckReplyRecipients. True means a
        /// mandatory recipient is missing, so the transfer is not linked to its parent.
        /// </summary>
        public bool ForceReplyDetach = false;

        /// <summary>
        /// Every address listed here must match a recipient exactly for a reply to stay linked.
        /// UpdateReplyRecipientCheck receives each check's result.
        /// </summary>
        public List<string> MandatoryReplyRecipients = null;
        public Action<bool> UpdateReplyRecipientCheck = null;
        /// <summary>
        /// ItemSend and CheckSession use it to decide whether to ask the server about the session
        /// at all. Login paths set it, and failed checks and disconnects clear it.
        /// </summary>
        public bool Authenticated = false;

        /// <summary>
        /// Parsed from JSON after each login, an empty list when the server returns nothing, and
        /// null after Disconnect. GetSessionForAssociatedAccount looks up linked accounts here.
        /// </summary>
        public List<AssociatedAccount> AssociatedAccounts = null;
        /// <summary>
        /// The identity pair that decides which contexts may share a session. Login, reconnect and
        /// Disconnect compare both values together.
        /// </summary>
        public string ContextUser = null;
        public string ContextSharedUser = null;

        /// <summary>
        /// Starts from the persisted list split on semicolons, or null when the setting is empty:
        /// "a.com;b.org" gives two entries. GatherPostAuthenticateSettings later replaces it with
        /// the server list.
        /// </summary>
        public string[] ExcludedDomains = LorvoNoSettings.GetStringSetting("excludedDomains").Length > 0 ? LorvoNoSettings.GetStringSetting("excludedDomains").Split(';') : null;
        /// <summary>
        /// These policy fields start from the values saved by the last login.
        /// GatherPostAuthenticateSettings overwrites them with what the server reports and saves
        /// them again.
        /// </summary>
        public bool AllowLinkOnly = LorvoNoSettings.GetBoolSetting("allowLinkOnly", false);
        public bool AllowCommonLink = LorvoNoSettings.GetBoolSetting("allowCommonLink", true);
        public bool ForceCommonLinkPassword = LorvoNoSettings.GetBoolSetting("forceCommonLinkPassword", false);
        public bool LockServerStorageRule = LorvoNoSettings.GetBoolSetting("lockServerStorageRule", false);
        public int ServerStorageRule = LorvoNoSettings.GetIntSetting("serverStorageRule");
        public int SetContentAckAuto = LorvoNoSettings.GetIntSetting("setContentAckAuto");
        public ulong MaxUploadSize = LorvoNoSettings.GetUInt64Setting("maxUploadSize");
        public ulong MaxFileSize = LorvoNoSettings.GetUInt64Setting("maxFileSize");
        public int ContentProtection = LorvoNoSettings.GetIntSetting("contentProtection");
        public int MaxStorageDelay = LorvoNoSettings.GetIntSetting("maxStorageDelay");
        public int AutoSetLorvoNoFromServer = LorvoNoSettings.GetIntSetting("autoSetBlueFilesServer");
        public int ConfirmAutoSetLorvoNoFromServer = LorvoNoSettings.GetIntSetting("confirmAutoSetBlueFilesServer");
        public int DisplayForceLorvoNoBannerFromServer = LorvoNoSettings.GetIntSetting("displayForceBlueFilesBannerServer");
        /// <summary>
        /// Recomputed at the start of each LorvoNoWork from ContentProtection and the mustCreateBP
        /// setting, and may be set again by the password step.
        /// </summary>
        public bool BluePassNeeded = true;
        public bool AllowReply = true;
        public bool PDFDownloadable = true;
        public bool PDFPrintable = true;
        public List<Attachment> Attachments = new List<Attachment>();
        /// <summary>
        /// A non-zero handle marks a forward context. Files of the forwarded transfer are added
        /// through it, and ItemSend and Disconnect treat such a context like a reply.
        /// </summary>
        public IntPtr ForwardTransferHandle = IntPtr.Zero;
        /// <summary>
        /// Lets the worker thread wait while the password dialog runs on the wait form's thread.
        /// The dialog code calls Set when it finishes.
        /// </summary>
        private readonly EventWaitHandle waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// A one-element array, so that BF_Init can write a new handle into it in place. Contexts
        /// that share a session compare element 0 to find each other.
        /// </summary>
        public IntPtr[] BFDllHandleSession = { IntPtr.Zero };
        /// <summary>
        /// A separate handle for an SSO account switch, copied from the main session. It is
        /// released and zeroed when that switch fails.
        /// </summary>
        private IntPtr[] SwitchSSOSessionHandle = { IntPtr.Zero };

        /// <summary>
        /// The lists must exist before MainContext is built, because the constructor adds the new
        /// instance to Contextes.
        /// </summary>
        static BlueFilesContext()
        {
            ContextCount = 0;
            FirstLoad = true;
            Contextes = new List<BlueFilesContext>();
            Readers = new List<TransferReader>();
            Replies = new List<Microsoft.Office.Interop.Outlook.MailItem>();
            Transfers = new List<Microsoft.Office.Interop.Outlook.MailItem>();
            sessionTimer = null;
            SessionStateUpdate = null;
            // Created last, so the constructor finds Contextes ready. This first construction also
            // runs setAPIName, which sets the native DLL folder.
            MainContext = new BlueFilesContext(IntPtr.Zero);
        }

        /// <summary>
        /// The first call points the DLL search at an x64 or x86 subfolder next to the add-in
        /// assembly, chosen by the process bitness: an assembly in C:\Addin gives C:\Addin\x64 in a
        /// 64-bit process. Every call then sets the API name, and any exception from that is
        /// ignored.
        /// </summary>
        public static void setAPIName()
        {
            if (FirstLoad)
            {
                // CodeBase is a file URI. UriBuilder.Path returns it still escaped, so
                // UnescapeDataString turns sequences such as %20 back into characters before the
                // path is used.
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                string codeBase = Uri.UnescapeDataString(uri.Path);
                FileInfo finfo = new FileInfo(codeBase);

                if (Environment.Is64BitProcess) {
                    codeBase = finfo.Directory.FullName + "\\x64\\";
                } else {
                    codeBase = finfo.Directory.FullName + "\\x86\\";
                }

                // GetDirectoryName on a path that ends in a backslash returns the subfolder
                // itself. The native library is loaded on its first call, so this has to happen
                // before any LorvoNoAPI call.
                LorvoNoAPI.SetDllDirectory(Path.GetDirectoryName(codeBase));
                FirstLoad = false;
            }

            try
            {
                LorvoNoAPI.BF_SetAPIName("LorvoNo Outlook");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Registers the context, loads the per-user send options, stores the given handle (which
        /// may be IntPtr.Zero) and calls setAPIName. A failure in any of these steps shows a
        /// message and rethrows, so no half-built context is handed back.
        /// </summary>
        public BlueFilesContext(IntPtr Session)
        {
            ContextCount++;
            CurrentCount = ContextCount;
            try
            {
                Contextes.Add(this);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message + "(When adding context). Please contact support at helpdesk@vendor.example");
                throw e;
            }
            try
            {
                // The default here is false, which replaces the true from the field initializer
                // whenever the setting is missing.
                AllowReply = LorvoNoSettings.GetBoolSetting("allowReply", false);
                this.StorageDelay = LorvoNoSettings.GetIntSetting("contentStoreDelay");
                ZipContent = LorvoNoSettings.GetBoolSetting("zipContent", false);
                ExpireAlertDelay = LorvoNoSettings.GetIntSetting("expireAlertDelay");
                ExpireReminderDelay = LorvoNoSettings.GetIntSetting("expireReminderDelay");

                // Both settings are stored as prohibitions, so they are inverted:
                // forbidDownloadPDF set to true gives PDFDownloadable false.
                PDFDownloadable = !LorvoNoSettings.GetBoolSetting("forbidDownloadPDF", false);
                PDFPrintable = !LorvoNoSettings.GetBoolSetting("forbidPrintPDF", false);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message + "(When defining user settings). Please contact support at helpdesk@vendor.example");
                throw e;
            }
            try
            {
                BFDllHandleSession[0] = Session;
                setAPIName();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message + "Please contact support at helpdesk@vendor.example");
                throw e;
            }
        }

        /// <summary>
        /// Only removes the context from the list; its native handle is not released here.
        /// </summary>
        public void UnregisterContext()
        {
            if (Contextes.Contains(this)) Contextes.Remove(this);
        }

        /// <summary>
        /// Clears only the flags of one send. AttachmentPath, Working and the session state are
        /// left alone.
        /// </summary>
        private void Reset()
        {
            waitForm = null;
            success = false;
            CancelledLogin = false;
            CancelledTransfer = false;
        }

        /// <summary>
        /// Reads the server policy from this context's session into the fields, then saves it to
        /// the settings under the shared lock so that new contexts start from these values. Callers
        /// pass null credentials after an account switch, which skips RememberPassword. Flags
        /// returned as integers count as true only when they equal 1.
        /// </summary>
        public void GatherPostAuthenticateSettings(string login, string password, bool ssoMode, bool pkiMode, LoginForm form)
        {
            LockServerStorageRule = LorvoNoAPI.BF_LockSentMailStorageMode(BFDllHandleSession[0]) == 1;
            ServerStorageRule = LorvoNoAPI.BF_SentMailStorageMode(BFDllHandleSession[0]);
            AllowLinkOnly = LorvoNoAPI.BF_AllowLinkOnlyProtectionMode(BFDllHandleSession[0]) == 1;
            SetContentAckAuto = LorvoNoAPI.BF_SetAutoAcknowledge(BFDllHandleSession[0]);
            ForceCommonLinkPassword = LorvoNoAPI.BF_ForceCommonLinkPassword(BFDllHandleSession[0]) == 1;
            AllowCommonLink = LorvoNoAPI.BF_AllowCommonLink(BFDllHandleSession[0]) == 1;
            MaxUploadSize = LorvoNoAPI.BF_GetMaxUploadSize(BFDllHandleSession[0]);
            MaxFileSize = LorvoNoAPI.BF_GetMaxFileSize(BFDllHandleSession[0]);
            ContentProtection = LorvoNoAPI.BF_GetContentProtection(BFDllHandleSession[0]);
            // The maximum storage delay comes back through a ref argument rather than a return
            // value.
            LorvoNoAPI.BF_GetMaxContentStorageDelay(BFDllHandleSession[0], ref MaxStorageDelay);
            AutoSetLorvoNoFromServer = LorvoNoAPI.BF_AutoSetBlueFiles(BFDllHandleSession[0]);
            ConfirmAutoSetLorvoNoFromServer = LorvoNoAPI.BF_ConfirmAutoSetBlueFiles(BFDllHandleSession[0]);
            DisplayForceLorvoNoBannerFromServer = LorvoNoAPI.BF_DisplayForceBlueFilesBanner(BFDllHandleSession[0]);
            HasNextcloudAccount = LorvoNoAPI.BF_HasNextcloudAccount(BFDllHandleSession[0]) == 1;

            string associatedJson = LorvoNoAPI.BF_GetAssociatedAccountsJSON(BFDllHandleSession[0], 1);
            // A null JSON string gives an empty list, so later queries on AssociatedAccounts do
            // not meet null right after a login.
            if (associatedJson != null)
                AssociatedAccounts = AssociatedAccount.fromJSON(associatedJson);
            else
                AssociatedAccounts = new List<AssociatedAccount>();

            // The settings are written and saved as one unit under SettingsPublicLock, so another
            // thread saving settings cannot interleave with these writes.
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                IntPtr domainsPtr = LorvoNoAPI.BF_GetOutlookExcludedDomains(BFDllHandleSession[0]);
                if (domainsPtr != IntPtr.Zero)
                {
                    string domains = Marshal.PtrToStringAnsi(domainsPtr);
                    // Blank entries are dropped from the field: "a.com;;b.org;" gives two domains.
                    // The raw string is still saved unchanged.
                    ExcludedDomains = domains.Split(';').Where(s => s.Trim().Length > 0).ToArray();
                    LorvoNoSettings.SetStringSetting("excludedDomains", domains);
                }
                else
                {
                    // A null pointer from the server means there are no exclusions. The saved
                    // empty string makes the field initializer give null again on the next
                    // construction.
                    ExcludedDomains = null;
                    LorvoNoSettings.SetStringSetting("excludedDomains", "");
                }
                LorvoNoSettings.SetIntSetting("autoSetBlueFilesServer", AutoSetLorvoNoFromServer);
                LorvoNoSettings.SetIntSetting("confirmAutoSetBlueFilesServer", ConfirmAutoSetLorvoNoFromServer);
                LorvoNoSettings.SetIntSetting("displayForceBlueFilesBannerServer", DisplayForceLorvoNoBannerFromServer);
                LorvoNoSettings.SetBoolSetting("lockServerStorageRule", LockServerStorageRule);
                LorvoNoSettings.SetIntSetting("serverStorageRule", ServerStorageRule);
                LorvoNoSettings.SetBoolSetting("allowLinkOnly", AllowLinkOnly);
                LorvoNoSettings.SetBoolSetting("forceCommonLinkPassword", ForceCommonLinkPassword);
                LorvoNoSettings.SetIntSetting("contentProtection", ContentProtection);
                LorvoNoSettings.SetIntSetting("setContentAckAuto", SetContentAckAuto);
                LorvoNoSettings.SetIntSetting("maxStorageDelay", MaxStorageDelay);
                LorvoNoSettings.SetUInt64Setting("maxUploadSize", MaxUploadSize);
                LorvoNoSettings.SetUInt64Setting("maxFileSize", MaxFileSize);
                // canSavePassword is saved before RememberPassword runs just below, which reads it
                // to decide whether a password may be stored.
                LorvoNoSettings.SetBoolSetting("canSavePassword", LorvoNoAPI.BF_CanSavePassword(BFDllHandleSession[0]) == 1);
                LorvoNoSettings.Save();
            }

            // Only a plain password login is in password mode for RememberPassword. For PKI or SSO
            // the stored entry can only be removed, never written.
            if (login != null && password != null)
            {
                RememberPassword(login, password, !pkiMode && !ssoMode, form);
            }
        }

        /// <summary>
        /// The three properties read slots of _sendState: 0 is the step, 1 the progress, 2 the
        /// cancel flag. During BF_Send they hold what the native side last wrote.
        /// </summary>
        public int SendProgress
        {
            get
            {
                return _sendState[1];
            }
        }

        public int SendStep
        {
            get
            {
                return _sendState[0];
            }
        }

        /// <summary>
        /// Set to 1 by the wait form's cancel handler.
        /// </summary>
        private int SendCancel
        {
            get
            {
                return _sendState[2];
            }
        }

        /// <summary>
        /// Shows the native error text for the handle in the current UI language, by its two-letter
        /// code such as "fr".
        /// </summary>
        private void ShowError(IntPtr BFHandle)
        {
            MessageBox.Show(Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(BFHandle, CultureInfo.CurrentCulture.TwoLetterISOLanguageName)));
        }

        /// <summary>
        /// Static, because it is used on temporary handles as well as on session handles. With
        /// logging on it checks that the configured folder exists and then gives the native side a
        /// new file named from the local time down to the second. With logging off it passes an
        /// empty path.
        /// </summary>
        public static void SetLogFile(IntPtr handle)
        {
            if (LorvoNoSettings.GetBoolSetting("activateLog", false))
            {
                var LogPath = LorvoNoSettings.GetStringSetting("logPath");
                if (!Directory.Exists(LogPath))
                {
                    MessageBox.Show(OutlookAddinFromAPI.Properties.Resources.DirLogNotExists);
                    return;
                }
                else if ((File.GetAttributes(LogPath) & FileAttributes.Directory) != FileAttributes.Directory)
                {
                    MessageBox.Show(OutlookAddinFromAPI.Properties.Resources.DirLogIsNotDir);
                    return;
                }
                else
                {
                    string logFile = Path.Combine(LogPath, @"LorvoNo_Outlook_" + System.DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss") + ".log");
                    // A non-zero return means the native side could not open the file; the user is
                    // told, and no other log file is tried.
                    if (LorvoNoAPI.BF_SetLogFile(handle, logFile) != 0)
                    {
                        MessageBox.Show(OutlookAddinFromAPI.Properties.Resources.LogOpenFailed);
                        return;
                    }
                }
            }
            else
            {
                LorvoNoAPI.BF_SetLogFile(handle, "");
            }
        }

        /// <summary>
        /// Called from Outlook's send event. Cancel tells Outlook whether to stop its own send, and
        /// the return value is CopyMail after a successful secure send and false otherwise. The
        /// order is: confirmations, a session check or login, the transfer on a worker thread
        /// behind the wait form, and then filing in Sent Items and handling excluded recipients.
        /// </summary>
        public bool ItemSend(object Item, ref bool Cancel, IRibbonUI ribbon)
        {
            MailItem MItem = Item as MailItem;

            // The as-cast gives null for anything that is not a MailItem, so the reference check
            // returns early and leaves Cancel as Outlook passed it.
            if ((object)MItem != Item)
                return false;

            int errorCode = 0;

            // With neither secure mode on, Outlook sends the mail itself.
            if (!AutoSecuredSending && !ManualSecuredSending)
            {
                Cancel = false;
                return false;
            }

            // Asks for confirmation only for automatic sends. The server value 1 always asks. The
            // server value 0 leaves the choice to the local confirmAutoSetBlueFiles setting. Any
            // other server value never asks.
            if (AutoSecuredSending && !ManualSecuredSending && (LorvoNoSettings.GetIntSetting("confirmAutoSetBlueFilesServer") == 0 && LorvoNoSettings.GetBoolSetting("confirmAutoSetBlueFiles", false) || LorvoNoSettings.GetIntSetting("confirmAutoSetBlueFilesServer") == 1))
            {
                ConfirmBlueFiles cbf = new ConfirmBlueFiles();
                ParentWndWrapper.CenterForm(cbf, true);

                // SendingMode 0 cancels the send completely. 2 lets Outlook send normally with the
                // default delivery report. Any other value carries on with the secure send.
                if (cbf.SendingMode == 0)
                {
                    Cancel = true;
                    return false;
                }
                else if (cbf.SendingMode == 2)
                {
                    MItem.OriginatorDeliveryReportRequested = DefaultAck;
                    Cancel = false;
                    return false;
                }
            }

            // From here Outlook's own send is stopped by default. Only the excluded-domain split
            // and the choice made in the dialog above give the mail back to Outlook.
            Cancel = true;

            // The dialog appears only when some recipient is in an excluded domain and some
            // attachment does not come from the mail itself, and its choice decides whether
            // excluded domains are ignored for this send.
            if (!ForceExcludedDomains && ExcludedDomains != null && ExcludedDomains.Length > 0)
            {
                Boolean notExcluded = false;
                Boolean hasExcluded = false;

                CheckExcludedRecipients(MItem, ref notExcluded, ref hasExcluded);
                
                // Action 1 keeps the exclusions for this send, 0 turns them off for this context,
                // and 2 or any other value cancels the send.
                if (hasExcluded && SpecialAttachments.Where(f => f.source != FileEntry.FileSource.SRC_MAIL).Count() > 0)
                {
                    ExcludedDomainWithSpAtt ewspatt = new ExcludedDomainWithSpAtt();
                    ParentWndWrapper.CenterForm(ewspatt, true);
                    switch (ewspatt.Action)
                    {
                        case 1:
                            break;
                        case 0:
                            ForceExcludedDomains = true;
                            break;
                        case 2:
                        default:
                            Cancel = true;
                            return false;
                    }
                }
            }

            // A rich-text body needs the user's agreement. Cancel leaves the mail unsent and still
            // open.
            if (MItem.BodyFormat == OlBodyFormat.olFormatRichText)
            {
                if (MessageBox.Show(OutlookAddinFromAPI.Properties.Resources.WarnAboutRTF, OutlookAddinFromAPI.Properties.Resources.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    Cancel = true;
                    return false;
                }
            }


            Reset();

            Boolean CloseSession = false;

            // A context marked as not authenticated is treated like a failed check (errorCode 1),
            // without a call to the server.
            if (MainContext.BFDllHandleSession[0] != IntPtr.Zero)
            {

                if (Authenticated)
                    errorCode = LorvoNoAPI.BF_CheckSession(MainContext.BFDllHandleSession[0]);
                else
                    errorCode = 1;

                // A valid session restarts the idle timer and notifies the UI. SessionStateUpdate
                // is called without a null check, so it must be assigned before any send.
                if (errorCode == 0)
                {
                    this.Authenticated = true;
                    SetSessionTimer();
                    SessionStateUpdate();
                }
                else if (this.ParentContentName != null || this.ForwardTransferHandle != IntPtr.Zero)
                {
                    if (!MainContext.ReconnectContext(this))
                        return false;
                }
                else
                {
                    // In any other case the expired main session is closed, and every context
                    // sharing that handle is cleared, so the block below builds a new handle and
                    // logs in again.
                    LorvoNoAPI.BF_Close(MainContext.BFDllHandleSession[0]);

                    foreach (var context in Contextes)
                    {
                        if (context != MainContext && context.BFDllHandleSession[0] == MainContext.BFDllHandleSession[0])
                        {
                            context.BFDllHandleSession[0] = IntPtr.Zero;
                            context.Authenticated = false;
                            context.HasNextcloudAccount = false;
                        }
                    }

                    MainContext.BFDllHandleSession[0] = IntPtr.Zero;
                    
                    Authenticated = false;

                    this.HasNextcloudAccount = false;

                    SessionStateUpdate();
                }
            }

            if (CloseSession || MainContext.BFDllHandleSession[0] == IntPtr.Zero)      // No more session, we ask for login and password
            {
                if (MainContext.BFDllHandleSession[0] == IntPtr.Zero)
                {
                    // BF_Init writes the new handle straight into MainContext's array slot.
                    errorCode = LorvoNoAPI.BF_Init(MainContext.BFDllHandleSession);
                }

                if (errorCode != 0)
                {
                    ShowError(MainContext.BFDllHandleSession[0]);
                    Reset();
                    return false;
                }

                // Activation log

                SetLogFile(MainContext.BFDllHandleSession[0]);


                // The server and port come from the settings on every new handle. A failure here
                // stops the send before any login is tried.
                errorCode = LorvoNoAPI.BF_SetConnectionServer(MainContext.BFDllHandleSession[0], LorvoNoSettings.GetStringSetting("server"), LorvoNoSettings.GetIntSetting("port"));
                if (errorCode != 0)
                {
                    ShowError(MainContext.BFDllHandleSession[0]);
                    return false;
                }


                // With a stored login and password the login runs silently. Otherwise the dialog
                // opens with the last user name, or with the SMTP address of the sending account
                // when there is none.
                if (ThisAddIn.Login == null || ThisAddIn.Password == null || ThisAddIn.Login.Length == 0 || ThisAddIn.Password.Length == 0)
                {
                    String Name = LorvoNoSettings.GetStringSetting("lastUsername");
                    if (Name == null || Name.Length == 0)
                        Name = MItem.SendUsingAccount.SmtpAddress;

                    LoginForm Login = new LoginForm(Name, false, false);
                    // The handlers belong to MainContext, so the session they build is the main
                    // one. On success the form closes itself, and a cancelled dialog is recorded
                    // so that no error is shown.
                    Login.Login += MainContext.LoginToLorvoNo;
                    Login.LoginSSO += MainContext.LoginSSOToLorvoNo;
                    ParentWndWrapper.CenterForm(Login, true);

                    if (Login.DialogResult == DialogResult.Cancel)
                        CancelledLogin = true;
                }
                else
                {
                    MainContext.LoginToLorvoNo(null, false, ThisAddIn.Login, ThisAddIn.Password, null);
                }

                if (!MainContext.Authenticated)
                {
                    if (!CancelledLogin)
                        ShowError(MainContext.BFDllHandleSession[0]);
                    Reset();
                    return false;
                }

                // A context with no handle gets a new one. For a context other than MainContext,
                // Duplicate would overwrite that handle with the main one, so it is saved before
                // and put back after, and then the main session is copied into it.
                if (this.BFDllHandleSession[0] == IntPtr.Zero)
                {
                    LorvoNoAPI.BF_Init(BFDllHandleSession);
                }
                if (this != MainContext)
                {
                    var newHandle = BFDllHandleSession[0];
                    Duplicate(this);
                    BFDllHandleSession[0] = newHandle;

                    if (BFDllHandleSession[0] != MainContext.BFDllHandleSession[0])
                    {
                        errorCode = LorvoNoAPI.BF_CopySession(BFDllHandleSession[0], MainContext.BFDllHandleSession[0], 0);
                    }
                }
            }

            // The ribbon is redrawn, and the progress slots and the cancel flag start at 0 before
            // the wait form can read them.
            ribbon.Invalidate();
            _sendState[1] = 0;
            _sendState[2] = 0;
            _sendState[0] = 0;
            waitForm = new WaitForm(this);
            // The cancel button sets the flag the native sender watches, and the flag ItemSend
            // checks after the form closes.
            waitForm.Cancel += () =>
            {
                _sendState[2] = 1;
                CancelledTransfer = true;
            };
            Working = true;

            // This send uses its own handle, copied from the session, so that the transfer state
            // stays apart from the session. Every exit below releases it.
            IntPtr[] BFDllHandle = { IntPtr.Zero };

            errorCode = LorvoNoAPI.BF_Init(BFDllHandle);

            errorCode = LorvoNoAPI.BF_CopySession(BFDllHandle[0], BFDllHandleSession[0], 0);

            // The transfer is built on a worker thread with its own handle copied from this
            // context's session. The wait form below is shown on the calling thread and blocks
            // until LorvoNoWork closes it. The worker therefore has to close waitForm on every
            // path, or this call never returns. It starts once the form is shown, so that the
            // form's handle exists when the worker invokes on it.
            Thread worker = new Thread(() => LorvoNoWork(Item, BFDllHandle));
            // Starting the worker from Shown makes sure the wait form exists before the worker
            // calls Invoke on it.
            waitForm.Shown += (s, e) => worker.Start();

            ParentWndWrapper.CenterForm(waitForm, true);

            // A cancel from the wait form or from the password dialog leaves the mail unsent and
            // open, and releases the send handle.
            if (CancelledTransfer)
            { 
                Reset();
                Working = false;
                LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
                return false;
            }

            // The storage mode comes from the server when it is locked or when the local setting
            // is 0; otherwise it is the local value minus one. A local 3 gives 2, a copy with
            // attachments; 1 gives a copy without them; 0 files nothing.
            if (success)
            {

                int iMailStorageType = LorvoNoSettings.GetIntSetting("storageMode");
                int iMailStorageTypeFinal = 0;

                if (LockServerStorageRule)
                {
                    iMailStorageTypeFinal = ServerStorageRule;
                }
                else if (iMailStorageType == 0)
                {
                    iMailStorageTypeFinal = ServerStorageRule;
                }
                else
                {
                    iMailStorageTypeFinal = iMailStorageType - 1;
                }

                if (iMailStorageTypeFinal == 1 || iMailStorageTypeFinal == 2)
                {
                    // Starts from the default Sent Items folder, then switches to the sent folder
                    // of the account whose SMTP address equals the login. Any exception while
                    // searching keeps the default.
                    NameSpace mapi = ThisAddIn.OutlookApplication.GetNamespace("MAPI");
                    var SentItems = mapi.GetDefaultFolder(OlDefaultFolders.olFolderSentMail) as Folder;

                    try
                    {
                        foreach (Account account in mapi.Accounts)
                        {
                            if (account.SmtpAddress.Equals(ThisAddIn.Login, StringComparison.OrdinalIgnoreCase))
                            {
                                MAPIFolder deliveryFolder = account.DeliveryStore.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
                                if (deliveryFolder != null)
                                {
                                    SentItems = deliveryFolder as Folder;
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Fallback retained in previous SentItems assignment
                    }

                    // The copy is built as a post item and given a mail message class, then
                    // reopened as a MailItem through its EntryID, so that the properties below can
                    // be set on a mail.
                    PostItem copyMail = ThisAddIn.OutlookApplication.CreateItem(OlItemType.olPostItem);
                    copyMail.HTMLBody = MItem.HTMLBody;
                    copyMail.Subject = OutlookAddinFromAPI.Properties.Resources.SentWithBlueFiles + MItem.Subject;
                    copyMail.MessageClass = "IPM.Note";
                    copyMail.Save();
                    MailItem copiedItem = mapi.GetItemFromID(copyMail.EntryID);
                    copiedItem.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x10800003", 262);
                    // Recipients are copied from the expanded addresses, skipping excluded domains
                    // just as LorvoNoWork does, so the copy lists the same people the transfer
                    // reached.
                    foreach (Recipient recipient in MItem.Recipients)
                    {
                        List<String> RecipientsMail = getRecipientMail(recipient);
                        foreach (string recipMail in RecipientsMail)
                        {
                            if (!ForceExcludedDomains && ExcludedDomains != null && ExcludedDomains.Length > 0)
                            {
                                // An address without an at sign has no domain to exclude.
                                var tmp = recipMail.Split('@');

                                if (tmp.Length == 2 && ExcludedDomains.Contains(tmp[1].ToLower(), StringComparer.OrdinalIgnoreCase))
                                    continue;
                            }
                            copiedItem.Recipients.Add(recipMail);
                        }
                    }

                    if (iMailStorageTypeFinal == 2) // Copie avec pièces jointes
                    {
                        // OLE attachments are skipped. Each failing attachment shows the same
                        // message, and the loop goes on with the rest.
                        foreach (Attachment att in MItem.Attachments)
                        {
                            try {
                                if (att.Type == OlAttachmentType.olOLE)
                                {
                                    continue;
                                }
                                var fileAttPath = GetAttachmentFolder() + @"\" + att.FileName;
                                att.SaveAsFile(fileAttPath);
                                copiedItem.Attachments.Add(fileAttPath);
                            } catch (System.Exception) {
                                MessageBox.Show("L'envoi par LorvoNo a été effectué, mais l'addin a rencontré une erreur lors de la copie des pièces jointes dans la sauvegarde de l'email (dans votre dossier Outlook des éléments envoyés)");
                            }
                        }
                    }

                    // Saving and moving fail separately, each with its own message. If the save
                    // fails, the move is still tried.
                    try {
                        copiedItem.Save();
                    } catch (System.Exception) {
                        MessageBox.Show("L'envoi par LorvoNo a été effectué, mais l'addin a rencontré une erreur lors de la sauvegarde de l'email (dans votre dossier Outlook des éléments envoyés)");
                    }

                    try {
                        copiedItem.Move(SentItems);
                    } catch (System.Exception) {
                        MessageBox.Show("L'envoi par LorvoNo a été effectué, mais l'addin a rencontré une erreur du déplacement de l'email dans votre dossier Outlook des éléments envoyés");
                    }
                }

                // The temporary files are no longer needed after a successful transfer. A failed
                // delete is ignored, but the path is still reset so that the next send gets a new
                // folder.
                if (AttachmentPath != null)
                {
                    try
                    {
                        new DirectoryInfo(AttachmentPath).Delete(true);
                    }
                    catch (System.Exception)
                    {
                    }
                    AttachmentPath = null;
                }

                if (success && !ForceExcludedDomains && ExcludedDomains != null && ExcludedDomains.Length > 0)
                {
                    List<string> newRecipients = new List<string>();

                    foreach (Recipient recipient in MItem.Recipients)
                    {
                        List<String> RecipientsMail = getRecipientMail(recipient);
                        foreach (string recipMail in RecipientsMail)
                        {
                            var tmp = recipMail.Split('@');
                            if (tmp.Length == 2 && ExcludedDomains.Contains(tmp[1].ToLower(), StringComparer.OrdinalIgnoreCase))
                            {
                                newRecipients.Add(recipMail);
                            }
                        }
                    }
                    if (newRecipients.Count > 0)
                    {
                        // The collection cannot change while it is being enumerated, so each pass
                        // deletes only the first recipient and starts again until none are left.
                        while(MItem.Recipients.Count > 0)
                        {
                            foreach(var o in MItem.Recipients)
                            {
                                ((Recipient)o).Delete();
                                break;
                            }
                        }
                        foreach (var recMail in newRecipients)
                            MItem.Recipients.Add(recMail);
                        MItem.Recipients.ResolveAll();
                        MItem.OriginatorDeliveryReportRequested = DefaultAck;
                        Reset();
                        Cancel = false;
                        LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
                        return false;
                    }
                }

                // The original is deleted when storage mode is 0, and in modes 1 and 2 unless
                // CopyMail is set. Mode 1 with CopyMail true keeps the original and returns true.
                if ((!CopyMail && (iMailStorageTypeFinal == 1 || iMailStorageTypeFinal == 2)) || iMailStorageTypeFinal == 0)
                {
                    try {
                        MItem.Delete();
                    } catch(System.Exception) {}
                }

                Reset();
                LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
                return CopyMail;
            }
            else
            {
                // A failed transfer reports the error from the send handle, where the native call
                // stored it.
                ShowError(BFDllHandle[0]);
            }
            Reset();
            Working = false;
            LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
            return false;
        }

        /// <summary>
        /// Creates the temporary folder lazily, under a random name inside a common LorvoNoOutlook
        /// folder in the user's temp directory. The same path is reused until it is reset after a
        /// send.
        /// </summary>
        public string GetAttachmentFolder()
        {
            if (AttachmentPath == null)
            {
                string ATmpFolder = Path.Combine(Path.GetTempPath(), @"LorvoNoOutlook");
                AttachmentPath = Path.Combine(ATmpFolder, Path.GetRandomFileName());
                // CreateDirectory also creates the shared LorvoNoOutlook parent when it is
                // missing, and the random name keeps concurrent sends in separate folders.
                if (!Directory.Exists(AttachmentPath))
                {
                    Directory.CreateDirectory(AttachmentPath);
                }

            }
            return AttachmentPath;
        }
        
        /// <summary>
        /// Uploads mail attachments that the user did not list explicitly. They are saved into the
        /// attachment folder under their own file names, with a counter added to a name already
        /// saved there. Stops at the first native error.
        /// </summary>
        int AddAutoAttachments(List<Attachment> attachments, IntPtr[] BFDllHandle)
        {
            int errorCode = 0;
            foreach (Attachment att in attachments)
            {
                // OLE attachments are not uploaded.
                if (att.Type != OlAttachmentType.olOLE)
                {
                    string fileAttachmentPath = Path.Combine(AttachmentPath, att.FileName);
                    int dot = att.FileName.LastIndexOf('.');
                    // Counts up until a free name is found: with report.pdf taken it tries
                    // report(1).pdf, then report(2).pdf. A name with no dot, or whose only dot is
                    // first, gets the counter at the end, so .cfg becomes .cfg(1).
                    for (int i = 1; File.Exists(fileAttachmentPath); ++i)
                        fileAttachmentPath = Path.Combine(AttachmentPath, dot > 0 ? att.FileName.Substring(0, dot) + "(" + i.ToString() + ")" + att.FileName.Substring(dot) : att.FileName + "(" + i.ToString() + ")");
                    att.SaveAsFile(fileAttachmentPath);

                    byte[] pathUTF8 = UTF8Encoding.UTF8.GetBytes(fileAttachmentPath);
                    errorCode = LorvoNoAPI.BF_AddFileUTF8(BFDllHandle[0], pathUTF8, 0);
                    if (errorCode != 0)
                        break;
                }
            }
            return errorCode;
        }


        /// <summary>
        /// Adds every entry of SpecialAttachments according to its source: mail attachments go
        /// through the temporary folder, local files and folders are added by path, and cloud and
        /// forwarded files use their own calls. Entries with any other source are skipped, and the
        /// first native error stops the loop and is returned.
        /// </summary>
        int AddAttachmentsToLorvoNo(IntPtr[] BFDllHandle)
        {
            int errorCode = 0;
            foreach (FileEntry file in SpecialAttachments)
            {
                if (file.source == FileEntry.FileSource.SRC_MAIL
                    || file.source == FileEntry.FileSource.SRC_LOCAL_FILE)
                {
                    // A mail attachment starts as temporary, which means it still has to be saved
                    // to disk below. Local paths and embedded items saved right here are not
                    // temporary.
                    bool temporary = true;
                    string path = null;
                    bool isdir = false;
                    if (file.source == FileEntry.FileSource.SRC_MAIL)
                    {
                        Attachment att = file.attachment as Attachment;
                        if (att == null)
                        {
                            continue;
                        }
                        // The same free-name search as in AddAutoAttachments, so an attachment
                        // never overwrites a file already in the folder.
                        path = Path.Combine(AttachmentPath, att.FileName);
                        int i = 1;
                        while (File.Exists(path))
                        {
                            int dot = att.FileName.LastIndexOf('.');
                            if (dot > 0)
                                path = Path.Combine(AttachmentPath, att.FileName.Substring(0, dot) + "(" + i.ToString() + ")" + att.FileName.Substring(dot));
                            else
                                path = Path.Combine(AttachmentPath, att.FileName + "(" + i.ToString() + ")");
                            ++i;
                        }
                        // Only embedded items are saved at this point. Other attachment types are
                        // saved in the temporary branch below.
                        switch (att.Type)
                        {
                            case OlAttachmentType.olEmbeddeditem:
                                {
                                    att.SaveAsFile(path);
                                    temporary = false;
                                }
                                break;
                        }
                    }
                    else
                    {
                        isdir = file.isdir;
                        path = file.fullpath;
                        temporary = false;
                    }
                    if (isdir)
                    {
                        byte[] pathUTF8 = UTF8Encoding.UTF8.GetBytes(path);
                        errorCode = LorvoNoAPI.BF_AddDirectoryUTF8(BFDllHandle[0], pathUTF8);
                    }
                    else
                    {
                        // A file named message.html always moves to a numbered name,
                        // message(1).html, even when that name is free. Other names move only on a
                        // collision.
                        if (temporary)
                        {
                            int i = 1;
                            Attachment att = file.attachment as Attachment;
                            bool skip = (att.FileName == "message.html");
                            while (skip || File.Exists(path))
                            {
                                int dot = att.FileName.LastIndexOf('.');
                                if (skip || dot > 0)
                                {
                                    path = Path.Combine(AttachmentPath, att.FileName.Substring(0, dot) + "(" + i.ToString() + ")" + att.FileName.Substring(dot));
                                    skip = false;
                                }
                                else
                                {
                                    path = Path.Combine(AttachmentPath, att.FileName + "(" + i.ToString() + ")");
                                }
                                ++i;
                            }
                            att.SaveAsFile(path);
                        }
                        byte[] pathUTF8 = UTF8Encoding.UTF8.GetBytes(path);
                        errorCode = LorvoNoAPI.BF_AddFileUTF8(BFDllHandle[0], pathUTF8, 1);
                    }
                }
                else if (file.source == FileEntry.FileSource.SRC_NEXTCLOUD)
                {
                    // Cloud files are added by their remote path; nothing is saved locally.
                    errorCode = LorvoNoAPI.BF_AddNextcloudFile(BFDllHandle[0], file.fullpath);
                }
                else if (file.source == FileEntry.FileSource.SRC_BLUEFILES_TRANSFER)
                {
                    // Forwarded files come from the transfer behind ForwardTransferHandle,
                    // together with their size and a 1 or 0 folder flag.
                    errorCode = LorvoNoAPI.BF_AddForwardedFile(BFDllHandle[0], ForwardTransferHandle, ForwardToken, ForwardPassword, file.fullpath, file.size, (ushort)((file.isdir == true) ? 1 : 0));
                }
                if (errorCode != 0)
                    break;
            }
            return errorCode;
        }

        /// <summary>
        /// Flattens an address list, recursing into nested lists. Exchange users give their primary
        /// SMTP address, and every other entry gives its Address as stored.
        /// </summary>
        List<string> getFromDistribList(AddressEntries entries)
        {
            List<string> ret = new List<string>();
            foreach (AddressEntry entry in entries)
            {
                if(entry.DisplayType == OlDisplayType.olDistList || entry.DisplayType == OlDisplayType.olPrivateDistList)
                {
                    ret.AddRange(getFromDistribList(entry.Members));
                }
                else if(entry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry)
                {
                    ExchangeUser exch = entry.GetExchangeUser();
                    ret.Add(exch.PrimarySmtpAddress);
                }
                else
                {
                    ret.Add(entry.Address);
                }
            }
            return ret;
        }

        /// <summary>
        /// Gives all the addresses a recipient stands for. A distribution list is expanded;
        /// otherwise the SMTP address is read through a MAPI property. If that read fails, the
        /// display name is used when it is a valid address, and otherwise the list is empty. An
        /// error while expanding a list falls through to the single-address path.
        /// </summary>
        List<string> getRecipientMail(Recipient recip)
        {
            List<string> aMail = new List<string>();
            bool skip = false;
            try
            {
                if (recip.DisplayType == OlDisplayType.olDistList ||
                    recip.DisplayType == OlDisplayType.olPrivateDistList)
                {
                    aMail.AddRange(this.getFromDistribList(recip.AddressEntry.Members));
                    skip = true;
                }
            }
            catch (System.Exception) { }

            if (skip)
                return aMail;

            try
            {
                string SMTPAddress = recip.PropertyAccessor.GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x39FE001E").ToString();
                aMail.Add(SMTPAddress);
            }
            catch (System.Exception)
            {
                var mail = recip.Name;
                if (mail != null && Validator.EmailIsValid(mail))
                    aMail.Add(mail);
            }
            return aMail;
        }

        /// <summary>
        /// Runs on the worker thread that ItemSend starts, and builds the transfer on the given
        /// handle. Each step runs only while errorCode is still 0: parent link, creation,
        /// recipients, password, BluePass, body, options, attachments, limits and finally BF_Send.
        /// Every path ends by closing the wait form through Invoke.
        /// </summary>
        void LorvoNoWork(object OItem, IntPtr[] BFDllHandle)
        {
            SetSessionTimer();
            // With protection 0 the mustCreateBP setting decides. Any other protection always
            // needs BluePass, although the password step may change this below.
            BluePassNeeded = ContentProtection == 0 ? LorvoNoSettings.GetBoolSetting("mustCreateBP", false) : true;
            MailItem Item = OItem as MailItem;

            // The mail is saved to a temporary file, but that file is not used later in this
            // method, so it is deleted at once.
            string filePath = Path.GetTempFileName();
            Item.SaveAs(filePath);
            File.Delete(filePath);
            int errorCode = 0;

            // For a reply, a missing mandatory recipient means the reply is detached and not
            // linked to its parent.
            if (this.ParentContentName != null)
            {
                this.ForceReplyDetach = !CheckReplyRecipients(Item);
            }

            if (this.ParentContentName != null && !this.ForceReplyDetach)
            {
                errorCode = LorvoNoAPI.BF_SetParentTransfer(BFDllHandle[0], this.ParentContentName, this.LinkedContents);
            }
            if (errorCode == 0)
            {
                var subject = Item.Subject == null ? "" : Item.Subject;
                // The subject is passed as a NUL-terminated UTF-8 buffer in unmanaged memory. An
                // empty subject becomes a single NUL byte. The buffer is freed after the call.
                byte[] sujet = Encoding.UTF8.GetBytes(subject + '\0');
                IntPtr handle = Marshal.AllocHGlobal(sujet.Length);
                Marshal.Copy(sujet, 0, handle, sujet.Length);
                errorCode = LorvoNoAPI.BF_CreateTransfer(BFDllHandle[0], handle, 0);
                Marshal.FreeHGlobal(handle);
            }

            if (errorCode == 0)
            {
                // The mail's delivery-report flag is given to every recipient as a 1 or 0.
                UInt16 ack = (UInt16)((Item.OriginatorDeliveryReportRequested == true) ? 1 : 0);

                foreach (Recipient recipient in Item.Recipients)
                {
                    List<String> RecipientsMail = getRecipientMail(recipient);
                    // Outlook recipient types map to To, Cc and Cci. Any other type keeps the
                    // default To.
                    int type = recipient.Type ;
                    string sttype = "To";
                    switch(type)
                    {
                        case (int) OlMailRecipientType.olTo:
                            sttype = "To";
                            break;

                        case (int) OlMailRecipientType.olCC:
                            sttype = "Cc";
                            break;

                        case (int) OlMailRecipientType.olBCC:
                            sttype = "Cci";
                            break;
                    }
                    foreach (string recipMail in RecipientsMail)
                    {
                        // Excluded-domain recipients are left out of the transfer. After a
                        // successful send ItemSend hands them the original mail instead.
                        if (!ForceExcludedDomains && ExcludedDomains != null && ExcludedDomains.Length > 0)
                        {
                            var tmp = recipMail.Split('@');

                            if (tmp.Length == 2 && ExcludedDomains.Contains(tmp[1].ToLower(), StringComparer.OrdinalIgnoreCase))
                                continue;
                        }

                        errorCode = LorvoNoAPI.BF_AddRecipient(BFDllHandle[0], recipMail, ack, 0, 1, sttype);
                        // This break leaves the inner loop, and the one below the outer loop, so
                        // that no later recipient overwrites the error.
                        if (errorCode != 0)
                            break;
                    }
                    if (errorCode != 0)
                        break;
                }
            }

            UInt16 nonBluePassMode = 0;
            UInt16 domainForcePasswordMode = 0;
            if (errorCode == 0)
            {
                // Tells whether some recipients have no BluePass, and whether a recipient's domain
                // forces a password. Both stay 0 if an earlier step failed.
                errorCode = LorvoNoAPI.BF_HasNonBluePassRecipients(BFDllHandle[0], ref nonBluePassMode, ref domainForcePasswordMode);
            }

            // Protection 0 without BluePass and without link-only always needs confirmation. In
            // every other case the askPwdForNonBP setting decides.
            bool needConfirmation = false;
            if (ContentProtection == 0 && !BluePassNeeded && !AllowLinkOnly)
            {
                needConfirmation = true;
            }
            else
            { 
                needConfirmation = LorvoNoSettings.GetBoolSetting("askPwdForNonBP", false);
            }

            #region Demande de mot de passe si nécessaire
            if (errorCode == 0)
            {
                // The password step runs only when the transfer cannot inherit a root password (a
                // new mail, a detached reply, or a root without a password) and something asks for
                // one. For example, ContentProtection 2 on a new mail enters it.
                if ((ParentContentName == null || ForceReplyDetach || !RootContentHasPassword) && (ForcePassword || ContentProtection == 2 || ContentProtection == ProtectionTypes.Public || domainForcePasswordMode == 1 || (ContentProtection == 0 && needConfirmation)))
                {
                    if (errorCode == 0)
                    {
                        bool needToAskPassword = false;
                        // && binds tighter than ||, so recipients without BluePass ask for a
                        // password only when the protection is not 1, while forcing, a domain rule
                        // or public protection always ask.
                        if (nonBluePassMode == 1 && ContentProtection != 1 || ForcePassword || domainForcePasswordMode == 1 || ContentProtection == ProtectionTypes.Public)
                        {
                            needToAskPassword = true;
                        }

                        if (needToAskPassword)
                        {
                            if (ParentContentName != null && !ForceReplyDetach)
                            {
                                // An attached reply stays attached only when this user owns the
                                // root and has access to it. Otherwise it is detached before its
                                // own password is set.
                                if (!IsRootOwner || !HasRootAccess)
                                    errorCode = LorvoNoAPI.BF_DetachReply(BFDllHandle[0]);
                            }

                            if (errorCode == 0)
                            {
                                // The dialog has to run on the form's UI thread. The worker blocks
                                // on waitHandle until the dialog code calls Set.
                                this.waitForm.Invoke(new MethodInvoker(() =>
                                {
                                    ContentPassword contentPassword = new ContentPassword(this, BFDllHandle[0], nonBluePassMode == 1, domainForcePasswordMode == 1);
                                    contentPassword.SetAlternateSecMode();
                                    ParentWndWrapper.CenterForm(contentPassword, true);
                                    CancelledTransfer = contentPassword.DialogResult == System.Windows.Forms.DialogResult.Cancel;
                                    waitHandle.Set();
                                }));
                                waitHandle.WaitOne();
                                waitHandle.Reset();
                            }
                        }
                    }
                    if (errorCode == 0)
                    {
                        // Without recipients lacking BluePass, and without a password, BluePass
                        // becomes required.
                        if (nonBluePassMode == 0 && !this.HasPassword)
                            BluePassNeeded = true;
                    }
                }
            }

            // After a cancel the worker only closes the form. success stays false, and ItemSend
            // sees CancelledTransfer.
            if (CancelledTransfer)
            {
                this.waitForm.Invoke(new MethodInvoker(() =>
                {
                    this.waitForm.Close();
                }));
                return;
            }
            #endregion

            if (errorCode == 0)
            {
                if (nonBluePassMode == 1)
                {
                    // The BluePass option is set only when some recipients have none, and only on
                    // a new transfer or by the root owner.
                    if (ParentContentName == null || IsRootOwner)
                        errorCode = LorvoNoAPI.BF_SetBluePassNeeded(BFDllHandle[0], (UInt16)((BluePassNeeded == true) ? 1 : 0));
                }
            }

            if (errorCode == 0)
            {
                if (this.HasPassword && this.Password != null)
                {
                    if (ParentContentName == null || IsRootOwner)
                        errorCode = LorvoNoAPI.BF_SetPassword(BFDllHandle[0], this.Password, (UInt16)((ForcePassword == true) ? 1 : 0));
                }
            }

            if (errorCode == 0)
            {
                var format = Item.BodyFormat;
                var htmlBody = Item.HTMLBody;
                var plainBody = Item.Body;
                var rtfBody = Item.RTFBody;
                // A rich-text body is sent as HTML by switching the format temporarily and then
                // restoring it. The htmlBody, plainBody and rtfBody values read above are not used.
                if (format == OlBodyFormat.olFormatRichText)
                {
                    Item.BodyFormat = OlBodyFormat.olFormatHTML;
                    errorCode = LorvoNoAPI.BF_AddMessage(BFDllHandle[0], Item.HTMLBody);
                    Item.BodyFormat = OlBodyFormat.olFormatRichText;
                }
                else
                {
                    // HTML comes first, then plain text. When both are empty no message is added,
                    // and the transfer goes on without one.
                    if (Item.HTMLBody != null && Item.HTMLBody.Length > 0)
                        errorCode = LorvoNoAPI.BF_AddMessage(BFDllHandle[0], Item.HTMLBody);
                    else if (Item.Body != null && Item.Body.Length > 0)
                        errorCode = LorvoNoAPI.BF_AddMessage(BFDllHandle[0], Item.Body);
                }
            }

            if (errorCode == 0)
            {
                // The result of this call is not checked, so the PDF options never stop the send.
                LorvoNoAPI.BF_SetPDFOptions(BFDllHandle[0], (UInt16)((PDFDownloadable == true) ? 1 : 0), (UInt16)((PDFPrintable == true) ? 1 : 0));
            }

            if (errorCode == 0)
            {
                // Makes sure AttachmentPath exists before the save paths below are combined with
                // it.
                GetAttachmentFolder();
            }
            if (errorCode == 0)
            {
                if (Item.Attachments.Count > 0)
                {
                    List<Attachment> attachments = new List<Attachment>();
                    foreach (Attachment file in Item.Attachments)
                    {
                        // An attachment is automatic when it matches no mail entry of
                        // SpecialAttachments. Any embedded mail item counts as matched as soon as
                        // one mail entry exists, an embedded entry matches nothing else, and other
                        // attachments match by PathName and FileName. With a.pdf and an embedded
                        // b.msg, and a.pdf listed, neither is uploaded here.
                        if (SpecialAttachments.Exists(f => {
                            if (f.source != FileEntry.FileSource.SRC_MAIL)
                                return false;
                            Attachment att = f.attachment as Attachment;
                            if (att == null)
                            {
                                return false;
                            }
                            else
                            {
                                if (file.Type==OlAttachmentType.olEmbeddeditem)
                                {
                                    return true;
                                }
                                else if (att.Type == OlAttachmentType.olEmbeddeditem)
                                {
                                    return false;
                                }
                                return att.PathName == file.PathName && att.FileName == file.FileName;
                            }
                        }) == false)
                        {
                            attachments.Add(file);
                        }
                    }

                    // A failed automatic upload stops the send.
                    errorCode = AddAutoAttachments(attachments, BFDllHandle);
                }
            }
            if (errorCode == 0)
            {
                errorCode = AddAttachmentsToLorvoNo(BFDllHandle);
            }
            // The reply permission is sent only to turn it off.
            if (errorCode == 0 && !AllowReply)
            {
                errorCode = LorvoNoAPI.BF_SetAllowReply(BFDllHandle[0], 0);
            }
            if (errorCode == 0 && this.StorageDelay > 0)
            {
                errorCode = LorvoNoAPI.BF_SetContentStorageDelay(BFDllHandle[0], this.StorageDelay);
            }
            if (errorCode == 0)
            {
                if (ExpireAlertDelay > 0 || ExpireReminderDelay > 0)
                {
                    // With alert 2 and reminder 1 the native side receives 48 and 24.
                    errorCode = LorvoNoAPI.BF_SetAcknowledgeExpireAlertDelays(BFDllHandle[0], ExpireAlertDelay * 24, ExpireReminderDelay * 24);
                }
            }
            if (errorCode == 0 && this.ZipContent)
            {
                errorCode = LorvoNoAPI.BF_ZipContent(BFDllHandle[0], 1);
            }
            if (errorCode == 0)
            {
                // The native side is given the addresses of the three progress slots so the wait
                // form can poll step and progress while BF_Send runs. Setting _sendState[2] to 1
                // from the wait form's cancel handler is what reaches the sender. The native side
                // keeps these addresses, so the array is pinned until BF_Send returns.
                GCHandle pinned = GCHandle.Alloc(_sendState, GCHandleType.Pinned);
                LorvoNoAPI.BF_SetProgressPtr(BFDllHandle[0], ref _sendState[0], ref _sendState[1], ref _sendState[2]);
                errorCode = LorvoNoAPI.BF_Send(BFDllHandle[0]);
                // The array can move again only after BF_Send has returned.
                pinned.Free();
            }

            // Restarts the idle timer, so the timeout counts from the end of the send.
            SetSessionTimer();

            if (errorCode == 0)
            {
                success = true;
            }

            // The only close on the normal path. It ends the modal wait in ItemSend, which then
            // reads success.
            this.waitForm.Invoke(new MethodInvoker(() =>
            {
                this.waitForm.Close();
            }));
        }

        /// <summary>
        /// Adds the entry to SpecialAttachments, then notifies any subscriber.
        /// </summary>
        public void AddSpecialAttachments(FileEntry entry)
        {
            this.SpecialAttachments.Add(entry);
            SpecialAttachmentAdd?.Invoke(entry);
        }

        public void CheckExcludedRecipients(MailItem item, ref Boolean notExcluded, ref Boolean hasExcluded)
        {
            notExcluded = false;
            hasExcluded = false;

            if (ExcludedDomains == null)
                return;

            foreach (Recipient recipient in item.Recipients)
            {

                List<String> RecipientsMail = getRecipientMail(recipient);
                foreach (string recipMail in RecipientsMail)
                {
                    var tmp = recipMail.Split('@');
                    if (tmp.Length == 2)
                    {
                        var isEx = ExcludedDomains.Contains(tmp[1].ToLower(), StringComparer.OrdinalIgnoreCase);
                        notExcluded = notExcluded || ! isEx;
                        hasExcluded = hasExcluded || isEx;
                    }
                }
            }
        }

        /// <summary>
        /// Turns automatic secure sending on when there are no exclusions, when there are no
        /// recipients yet, or when some recipient is outside the excluded domains. A manual choice
        /// is never overridden. hasExcluded is written only when recipients are checked.
        /// </summary>
        public void ActivateAutoSecuredSending(MailItem item, ref bool hasExcluded)
        {
            if (ExcludedDomains != null && ExcludedDomains.Length > 0)
            {
                if (item.Recipients.Count == 0)
                {
                    if (!ManuallySet)
                        AutoSecuredSending = true;
                }
                else
                {
                    Boolean notExcluded = false;

                    CheckExcludedRecipients(item, ref notExcluded, ref hasExcluded);

                    if (!ManuallySet)
                        AutoSecuredSending = notExcluded;
                }
            }
            else
            {
                if (!ManuallySet)
                    AutoSecuredSending = true;
            }

            // In automatic mode with auto-acknowledge on, the mail asks for a delivery report.
            // DefaultAck is saved before the assignment and put back after it, so the stored
            // default stays as it was.
            if (AutoSecuredSending && SetContentAckAuto != 0)
            {
                var previousAck = DefaultAck;
                item.OriginatorDeliveryReportRequested = true;
                DefaultAck = previousAck;
            }
            else if (!ManuallySet && !AutoSecuredSending)
            {
                // When secure sending is off and was not set by hand, the mail goes back to the
                // default delivery-report flag.
                item.OriginatorDeliveryReportRequested = DefaultAck;
            }
        }

        /// <summary>
        /// Copies the session handle and the server policy fields into the given context, or into a
        /// new one that registers itself. The handle is shared rather than copied, which is why
        /// Disconnect releases each handle only once. Reply, forward, password and acknowledgement
        /// fields are not copied.
        /// </summary>
        public BlueFilesContext Duplicate(BlueFilesContext CopiedContext = null)
        {
            if (CopiedContext == null)
            {
                CopiedContext = new BlueFilesContext(BFDllHandleSession[0]);
            }
            else
            {
                CopiedContext.BFDllHandleSession[0] = BFDllHandleSession[0];
            }
            CopiedContext.AllowLinkOnly = AllowLinkOnly;
            CopiedContext.MaxUploadSize = MaxUploadSize;
            CopiedContext.MaxFileSize = MaxFileSize;
            CopiedContext.AllowCommonLink = AllowCommonLink;
            CopiedContext.ForceCommonLinkPassword = ForceCommonLinkPassword;
            CopiedContext.AllowReply = AllowReply;
            CopiedContext.Authenticated = Authenticated;
            CopiedContext.AutoSetLorvoNoFromServer = AutoSetLorvoNoFromServer;
            CopiedContext.ConfirmAutoSetLorvoNoFromServer = ConfirmAutoSetLorvoNoFromServer;
            CopiedContext.ContentProtection = ContentProtection;
            CopiedContext.DisplayForceLorvoNoBannerFromServer = DisplayForceLorvoNoBannerFromServer;
            CopiedContext.ExcludedDomains = ExcludedDomains;
            CopiedContext.ExpireAlertDelay = ExpireAlertDelay;
            CopiedContext.ExpireReminderDelay = ExpireReminderDelay;
            CopiedContext.HasNextcloudAccount = HasNextcloudAccount;
            CopiedContext.LockServerStorageRule = LockServerStorageRule;
            CopiedContext.MaxStorageDelay = MaxStorageDelay;
            CopiedContext.PDFDownloadable = PDFDownloadable;
            CopiedContext.PDFPrintable = PDFPrintable;
            CopiedContext.ServerStorageRule = ServerStorageRule;
            CopiedContext.SetContentAckAuto = SetContentAckAuto;
            CopiedContext.StorageDelay = this.StorageDelay;
            CopiedContext.ZipContent = ZipContent;
            CopiedContext.ContextUser = ContextUser;
            CopiedContext.ContextSharedUser = ContextSharedUser;
            return CopiedContext;
        }

        /// <summary>
        /// These lists only change through these methods. Removing an item that is not there does
        /// nothing.
        /// </summary>
        static public void RegisterReader(TransferReader reader)
        {
            Readers.Add(reader);
        }

        static public void UnregisterReader(TransferReader reader)
        {
            Readers.Remove(reader);
        }

        static public void RegisterReply(Microsoft.Office.Interop.Outlook.MailItem reply)
        {
            Replies.Add(reply);
        }

        static public void UnregisterReply(Microsoft.Office.Interop.Outlook.MailItem reply)
        {
            Replies.Remove(reply);
        }


        static public void RegisterTransfer(Microsoft.Office.Interop.Outlook.MailItem transfer)
        {
            Transfers.Add(transfer);
        }

        static public void UnregisterTransfer(Microsoft.Office.Interop.Outlook.MailItem transfer)
        {
            Transfers.Remove(transfer);
        }

        /// <summary>
        /// Uses a temporary handle copied from this session to ask for the root content's password.
        /// On null the error is shown. The temporary handle is released in both cases.
        /// </summary>
        public string GetPasswordFromRootContent()
        {
            IntPtr[] tempHandle = { IntPtr.Zero };
            LorvoNoAPI.BF_Init(tempHandle);
            LorvoNoAPI.BF_CopySession(tempHandle[0], BFDllHandleSession[0], 0);

            var password = LorvoNoAPI.BF_GetPasswordFromRootContent(tempHandle[0], this.LinkedContents, 1);
            if (password == null)
            {
                ShowError(tempHandle[0]);
            }

            LorvoNoAPI.BF_Release(tempHandle[0], 0);
            return password;
        }

        public event Action<FileEntry> SpecialAttachmentAdd;

        /// <summary>
        /// Filled through AddSpecialAttachments. LorvoNoWork uploads these entries and also uses
        /// them to decide which mail attachments go up automatically.
        /// </summary>
        public List<FileEntry> SpecialAttachments { get; set; } = new List<FileEntry>();

        /// <summary>
        /// A mail with no recipients passes without calling UpdateReplyRecipientCheck. Otherwise
        /// each mandatory address must equal an expanded recipient address exactly, case included,
        /// and the first one missing gives false. MandatoryReplyRecipients must not be null when
        /// there are recipients.
        /// </summary>
        public bool CheckReplyRecipients(MailItem item)
        {

            if (item.Recipients.Count == 0)
                return true;

            bool ok = true; // si ok = false sur un indispensable, force la détach.

            foreach(var indispensable in MandatoryReplyRecipients)
            {
                bool foundRecip = false;
                // On parcourt les destinataires de l'item
                foreach (Recipient recipient in item.Recipients)
                {
                    List<String> RecipientsMail = getRecipientMail(recipient);
                    foreach (string recipMail in RecipientsMail)
                    {
                        if (recipMail == indispensable)
                        {
                            foundRecip = true;
                            break;
                        }
                    }
                    if (foundRecip)
                        break;
                }
                if (!foundRecip)
                {
                    ok = false;
                    break;
                }
            }
            UpdateReplyRecipientCheck?.Invoke(ok);

            return ok;
        }

        /// <summary>
        /// Makes a persistent device identifier: 32 random bytes written as 64 hex digits. Any
        /// saved value of another length is replaced and saved.
        /// </summary>
        private static string GetAccessPoint()
        {
            string accessPoint;
            if (LorvoNoSettings.GetStringSetting("accessPoint").Length != 64)
            {
                RNGCryptoServiceProvider prov = new RNGCryptoServiceProvider();
                byte[] bytes = new byte[32];
                prov.GetBytes(bytes);
                StringBuilder sb = new StringBuilder(64);
                foreach (byte b in bytes)
                {
                    sb.AppendFormat("{0:x2}", b);
                }
                accessPoint = sb.ToString();
                lock (LorvoNoSettings.SettingsPublicLock)
                {
                    LorvoNoSettings.SetStringSetting("accessPoint", accessPoint);
                    LorvoNoSettings.Save();
                }
            }
            else
            {
                accessPoint = LorvoNoSettings.GetStringSetting("accessPoint");
            }

            return accessPoint;
        }

        /// <summary>
        /// Returns false at once for a context that is not authenticated. A valid session restarts
        /// the idle timer and notifies the UI, and a failed check marks the context as not
        /// authenticated.
        /// </summary>
        public bool CheckSession()
        {
            if (!Authenticated)
                return false;
            int errorCode = LorvoNoAPI.BF_CheckSession(BFDllHandleSession[0]);
            if (errorCode == 0)
            {
                SetSessionTimer();
                SessionStateUpdate();
            }
            else
            {
                Authenticated = false;
            }

            return errorCode == 0;
        }

        public int CopySession(IntPtr dst)
        {
            return LorvoNoAPI.BF_CopySession(dst, BFDllHandleSession[0], 0);
        }

        /// <summary>
        /// The server may return a handle to a cached session of the linked account in dst; it
        /// stays IntPtr.Zero when there is none.
        /// </summary>
        public int TryGetSessionForAccount(IntPtr[] dst, Int32 accountId)
        {
            return LorvoNoAPI.BF_TryGetAccountSession(BFDllHandleSession[0], accountId, dst);
        }

        /// <summary>
        /// Only MainContext can disconnect. It refuses while any context has another identity or is
        /// a reply or forward window, and logs which windows block it when logging is on. On
        /// success it clears the global credentials and releases every context's handle.
        /// </summary>
        public bool Disconnect()
        {
            if (this != MainContext)
                return false;

            bool ok = true;
            foreach(var c in Contextes)
            {
                if (c.ContextUser != MainContext.ContextUser || c.ContextSharedUser != MainContext.ContextSharedUser || c.ParentContentName != null || c.ForwardTransferHandle != IntPtr.Zero)
                {
                    if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                    {
                        if (c.ParentContentName != null)
                        {
                            Utils.Log("Remaining window of type : Reply (Context : " + c.CurrentCount + ")");
                        }
                        else if (c.ForwardTransferHandle != IntPtr.Zero)
                        {
                            Utils.Log("Remaining window of type : Transfer (Context : " + c.CurrentCount + ")");
                        }
                        else if (c.IsTranferReader)
                        {
                            Utils.Log("Remaining window of type : Transfer reader (Context : "+ c.CurrentCount + ")");
                        }
                        else if (c.ContextUser != null)
                        {
                            Utils.Log("Remaining window for user : " + c.ContextUser + " " + c.ContextSharedUser + " (Context : " + c.CurrentCount + ")");
                        }
                    }
                    ok = false;
                }
            }
            if (!ok)
            {
                MessageBox.Show("Il n'est pas possible de déconnecter la session car des fenêtres l'utilisent actuellement (consultation d'un transfert, réponse à un transfert, ...). Il faut d'abord fermer ces fenêtres pour procéder à la déconnexion.");
                return false;
            }
            // A context that is not authenticated counts as already disconnected, with no native
            // call.
            if (this.Authenticated)
            {
                if (LorvoNoAPI.BF_Disconnect(BFDllHandleSession[0]) == 0)
                {
                    this.Authenticated = false;
                    HasNextcloudAccount = false;
                    AssociatedAccounts = null;
                    ThisAddIn.Login = "";
                    ThisAddIn.SharedUser = null;
                    ThisAddIn.Password = "";
                    ThisAddIn.SharedPassword = null;
                    ThisAddIn.UsePKI = false;
                    // Every context's handle is released, once where Duplicate made several
                    // contexts share it, and zeroed. Identity is kept for reply and forward
                    // windows so that they can reconnect as the same user later.
                    HashSet<IntPtr> released = new HashSet<IntPtr>();
                    foreach (var context in Contextes)
                    {
                        context.Authenticated = false;
                        if (released.Add(context.BFDllHandleSession[0]))
                            LorvoNoAPI.BF_Release(context.BFDllHandleSession[0], 0);
                        context.BFDllHandleSession[0] = IntPtr.Zero;
                        if (context.ParentContentName == null && context.ForwardTransferHandle == IntPtr.Zero)
                        {
                            context.ContextUser = null;
                            context.ContextSharedUser = null;
                        }
                    }
                    SessionStateUpdate();
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// One timer serves all contexts, because the timeout always disconnects MainContext.
        /// </summary>
        static System.Timers.Timer sessionTimer = null;
        static public System.Action SessionStateUpdate = null;

        /// <summary>
        /// Each call restarts the countdown from zero. The timer exists only while the main context
        /// is authenticated and the timeout is enabled. A timeoutDelay of 15 gives 900000
        /// milliseconds.
        /// </summary>
        public static void SetSessionTimer()
        {
            if (sessionTimer != null)
            {
                sessionTimer.Stop();
                sessionTimer.Dispose();
                sessionTimer = null;
            }
            if (MainContext.Authenticated == true && LorvoNoSettings.GetBoolSetting("timeoutEnable", false))
            {
                sessionTimer = new System.Timers.Timer((double)((decimal)(LorvoNoSettings.GetIntSetting("timeoutDelay") * 60 * 1000)));
                sessionTimer.Elapsed += SessionTimeout;
                sessionTimer.Enabled = true;
            }
        }
        /// <summary>
        /// Raised on a thread-pool thread by System.Timers.Timer. The timer is disposed here, so it
        /// fires only once until SetSessionTimer starts another.
        /// </summary>
        private static void SessionTimeout(object source, ElapsedEventArgs e)
        {
            if (LorvoNoSettings.GetBoolSetting("timeoutEnable", false))
                MainContext.Disconnect();
            if (sessionTimer != null)
            {
                sessionTimer.Stop();
                sessionTimer.Dispose();
                sessionTimer = null;
            }
        }


        /// <summary>
        /// Compares the assembly's major and minor version with a "major.minor" string from the
        /// server. Any other form is ignored. A user already warned about that exact version is not
        /// warned again. Assembly 3.4 against "3.5" or "4.0" warns, against "3.4.1" does nothing.
        /// </summary>
        private void CheckLastVersion()
        {
            var assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var lastVersionBF = LorvoNoAPI.BF_GetLastVersion(BFDllHandleSession[0]);

            if (lastVersionBF == IntPtr.Zero)
            {
                return; // no check update
            }

            var showUpdate = LorvoNoAPI.BF_ShowUpdate(BFDllHandleSession[0]);

            if (showUpdate == 0)
            {
                return;
            }

            var sLastVersion = Marshal.PtrToStringAnsi(lastVersionBF);
            string[] arrLastVersion = sLastVersion.Split('.');
            if (arrLastVersion.Length != 2)
                return;

            if (assemblyVersion.Major < int.Parse(arrLastVersion[0]) || (assemblyVersion.Major == int.Parse(arrLastVersion[0]) && assemblyVersion.Minor < int.Parse(arrLastVersion[1])))
            {
                if (LorvoNoSettings.GetStringSetting("lastUpdateWarn") != sLastVersion)
                {
                    var siteURL = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetSiteURL(BFDllHandleSession[0]));
                    ParentWndWrapper.CenterForm(new WarnUpdate(sLastVersion, siteURL), true);
                }
            }
        }

        /// <summary>
        /// Uses a temporary handle and two calls: the first gets only the count, the second fills
        /// arrays of that size. It always returns true.
        /// </summary>
        public static bool GetEligibleCertificates(ref string[] strCertificates, ref string[] strDetails)
        {
            IntPtr[] tempHandle = { IntPtr.Zero };
            LorvoNoAPI.BF_Init(tempHandle);
            SetLogFile(tempHandle[0]);
            LorvoNoAPI.BF_SetConnectionServer(tempHandle[0], LorvoNoSettings.GetStringSetting("server"), LorvoNoSettings.GetIntSetting("port"));

            Int32 count = 0;
            LorvoNoAPI.BF_EligiblesCertificates(tempHandle[0], null, null, ref count);

            IntPtr[] pCertificates = new IntPtr[count];
            IntPtr[] pDetails = new IntPtr[count];

            LorvoNoAPI.BF_EligiblesCertificates(tempHandle[0], pCertificates, pDetails, ref count);

            strCertificates = new string[count];
            strDetails = new string[count];

            for (int i = 0; i < count; ++i)
            {
                strCertificates[i] = Marshal.PtrToStringAnsi(pCertificates[i]);
                strDetails[i] = Marshal.PtrToStringAnsi(pDetails[i]);
            }

            LorvoNoAPI.BF_Release(tempHandle[0], 0);

            return true;
        }

        /// <summary>
        /// Returns at once while the session is valid. Otherwise a new handle is written into this
        /// context's slot and the login dialog runs on it, with this context's handlers.
        /// </summary>
        public void Authenticate(bool fromStartup = false)
        {
            if (CheckSession())
                return;
            LorvoNoAPI.BF_Init(BFDllHandleSession);

            // Activation log
            SetLogFile(BFDllHandleSession[0]);

            LoginForm Login = new LoginForm(LorvoNoSettings.GetStringSetting("lastUsername"), false, fromStartup);
            Login.Login += LoginToLorvoNo;
            Login.LoginSSO += LoginSSOToLorvoNo;
            ParentWndWrapper.CenterForm(Login, true);
        }

        /// <summary>
        /// Picks a shared-account user on the session that is already open. A TOTP code is sent as
        /// typed, and a password is encoded first. The main password is remembered under the login,
        /// and the shared one under "login|user".
        /// </summary>
        private void LoginSharedUserToLorvoNo(LoginForm form, string login, string password, bool useTotp)
        {
            var spassword = useTotp ? password : Utils.EncodePasswordToUTF8(password);
            var errorCode = LorvoNoAPI.BF_SelectSharedAccountUser(BFDllHandleSession[0], login, spassword);
            if (errorCode != 0)
            {
                string error = Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandleSession[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName));
                form.Invoke(new MethodInvoker(() =>
                {
                    form.DisplayError(OutlookAddinFromAPI.Properties.Resources.FollowingError + "\n\n" + error);
                }));
                return;
            }
            ThisAddIn.SharedUser = login;
            ThisAddIn.SharedPassword = password;
            ContextUser = ThisAddIn.Login;
            ContextSharedUser = ThisAddIn.SharedUser;
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                LorvoNoSettings.SetStringSetting("lastUsername", ThisAddIn.Login);
                LorvoNoSettings.Save();
            }

            RememberPassword(ThisAddIn.Login, ThisAddIn.Password, !useTotp, form);
            RememberPassword(ThisAddIn.Login + @"|" + login, password, !useTotp, form);

            this.HasNextcloudAccount = LorvoNoAPI.BF_HasNextcloudAccount(BFDllHandleSession[0]) == 1;

            if (errorCode == 0)
            {
                this.Authenticated = true;
                SetSessionTimer();
                SessionStateUpdate();
                CheckLastVersion();
            }

            // The form closes once the session is marked, as after a plain login: whoever opened it reads Authenticated.
            if (form != null)
            {
                form.Invoke(new MethodInvoker(() =>
                {
                    form.Close();
                }));
            }
        }

        Action<string> DisplaySSOError = null;


        /// <summary>
        /// Sets the server, then authenticates by password or certificate. A failure goes to
        /// LoginCommonError. On success it gathers the server settings, records the identity, marks
        /// the session, and spreads it to every context with no identity or the same identity.
        /// </summary>
        private void LoginToLorvoNo(LoginForm form, bool pkiMode, string login, string password, string totp)
        {
            int errorCode = LorvoNoAPI.BF_SetConnectionServer(BFDllHandleSession[0], LorvoNoSettings.GetStringSetting("server"), LorvoNoSettings.GetIntSetting("port"));

            if (errorCode == 0)
            {
                if (!pkiMode)
                    errorCode = LorvoNoAPI.BF_Authenticate(BFDllHandleSession[0], login, Utils.EncodePasswordToUTF8(password), GetAccessPoint(), totp, null, 0);
                else
                    errorCode = LorvoNoAPI.BF_AuthenticatePKI(BFDllHandleSession[0], login, GetAccessPoint(), totp);
            }

            if (errorCode != 0)
            {
                LoginCommonError(form, false, pkiMode, login, password);
                return;
            }
            else
            {
                GatherPostAuthenticateSettings(login, password, false, pkiMode, form);

                if (errorCode == 0)
                {
                    if(!pkiMode)
                        ThisAddIn.Login = login;
                    else
                        ThisAddIn.Login = LorvoNoAPI.BF_GetLogin(BFDllHandleSession[0], 1);
                    ThisAddIn.SharedUser = null;
                    this.ContextUser = ThisAddIn.Login;
                    this.ContextSharedUser = null;

                    lock (LorvoNoSettings.SettingsPublicLock)
                    {
                        LorvoNoSettings.SetBoolSetting("lastAuthBySSO", false);
                        LorvoNoSettings.SetBoolSetting("lastAuthByCertificate", pkiMode);
                        LorvoNoSettings.SetStringSetting("lastUsername", login);
                        LorvoNoSettings.Save();
                    }


                    this.Authenticated = true;
                    SessionStateUpdate();
                    SetSessionTimer();
                    CheckLastVersion();
                    foreach (BlueFilesContext context in Contextes)
                    {
                        if (context != this && context != null)
                        {
                            if (context.ContextUser == null ||
                                (this.ContextUser == context.ContextUser && this.ContextSharedUser == context.ContextSharedUser))
                            {
                                context.Authenticated = true;
                                context.ContextUser = this.ContextUser;
                                context.ContextSharedUser = this.ContextSharedUser;
                                // A context with its own handle receives a copy of the session. An
                                // ordinary window whose handle is zero or already shared gets this
                                // handle through Duplicate. A reply or forward window without a
                                // handle is left for ReconnectContext.
                                if (context.BFDllHandleSession[0] != IntPtr.Zero && context.BFDllHandleSession[0] != this.BFDllHandleSession[0])
                                {
                                    errorCode = LorvoNoAPI.BF_CopySession(context.BFDllHandleSession[0], this.BFDllHandleSession[0], 0);
                                }
                                else if (context.ParentContentName == null && context.ForwardTransferHandle == IntPtr.Zero)
                                {
                                    this.Duplicate(context);
                                }
                            }
                        }
                    }
                }

                if (form != null)
                {
                    form.Invoke(new MethodInvoker(() =>
                    {
                        // On the form's thread: first-launch settings open when the server does
                        // not set secure sending automatically and setup was not marked done; the
                        // dialog closes with OK; then any default linked account is switched to.
                        if (AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("VersionSetup") != 1)
                        {
                            ParentWndWrapper.CenterForm(new FirstLaunchSettings(), true);
                            form.DialogResult = DialogResult.OK;
                            form.Close();
                        }
                        else
                        {
                            form.DialogResult = DialogResult.OK;
                            form.Close();
                        }

                        MainContext.DefaultAccountID = LorvoNoAPI.BF_ShouldAutoSwitchAccount(BFDllHandleSession[0]);
                        if (MainContext.DefaultAccountID != 0)
                        {
                            ParentWndWrapper.CenterForm(new SwitchAccountLogin(MainContext.DefaultAccountID, true, true), true);
                        }

                    }));
                }
            }
        }

        /// <summary>
        /// Reads the main and extended error codes. The listed codes are handled in the login form,
        /// and any other code is shown as the native error text. With no form, a new login dialog
        /// runs modally first, and its own handlers act before the checks below.
        /// </summary>
        private void LoginCommonError(LoginForm form, bool ssoMode, bool pkiMode, string login, string password)
        {
            int errorCodeExt = 0;
            int errorCode = LorvoNoAPI.BF_GetLastErrorCode(BFDllHandleSession[0], ref errorCodeExt);

            if (errorCode == 15 || errorCodeExt == 2056 || errorCodeExt == 1001 || errorCodeExt == 1004 ||
                 errorCodeExt == 1010 || errorCodeExt == 1016 || errorCode == 16 || errorCode == 245 ||
                 errorCode == 14 || errorCode == 23)
            {
                if (form == null)
                {
                    var Login = new LoginForm(login, false, false);
                    Login.Login += LoginToLorvoNo;
                    Login.LoginSSO += LoginSSOToLorvoNo;

                    ParentWndWrapper.CenterForm(Login, true);
                    form = Login;
                }

                // A cancelled dialog only records the cancel, and no message is shown.
                if (form.DialogResult == DialogResult.Cancel)
                {
                    CancelledLogin = true;
                }
                else
                {
                    if (errorCodeExt == 1004)
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.AccessPointError);
                        }));
                    }
                    else if (errorCodeExt == 1008)
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.NeedAuthByPki);
                        }));
                    }
                    else if (errorCodeExt == 1016)
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.NeedAuthByPwd);
                        }));
                    }
                    else if (errorCodeExt == 1017)
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.NeedAuthBySSO);
                        }));
                    }
                    else if (errorCode == 16 || errorCode == 245 || errorCodeExt == 1010) // need totp
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.ShowTOTP();
                            if (errorCode == 16)
                            {
                                form.DisplayError(OutlookAddinFromAPI.Properties.Resources.NeedTOTP);
                            }
                            else
                            {
                                form.DisplayError(OutlookAddinFromAPI.Properties.Resources.ValidateAccessByTOTP);
                            }
                        }));
                    }
                    else if (errorCode == 14 || errorCodeExt == 1001 || errorCodeExt == 2056)
                    {
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.BadLoginPwd);
                        }));
                    }
                    else if (errorCode == 23)
                    {
                        // Code 23 leads to choosing a shared-account user. Settings are gathered,
                        // the user list is read with the same count-then-fill pattern, the main
                        // credentials are kept, and the form shows the list and calls
                        // LoginSharedUserToLorvoNo on a choice.
                        GatherPostAuthenticateSettings(login, password, ssoMode, pkiMode, form);

                        Int32 count = 0;
                        LorvoNoAPI.BF_GetSharedAccountUserCount(BFDllHandleSession[0], ref count);

                        Int32[] authModes = new Int32[count];
                        IntPtr[] pStrUsers = new IntPtr[count];
                        string[] strUsers = new string[count];

                        LorvoNoAPI.BF_GetSharedAccountUsers(BFDllHandleSession[0], pStrUsers, authModes);

                        for (int i = 0; i < count; ++i)
                        {
                            strUsers[i] = Marshal.PtrToStringAnsi(pStrUsers[i]);
                        }
                        string webSiteURL = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetSiteURL(BFDllHandleSession[0]));
                        if (!pkiMode)
                            ThisAddIn.Login = login;
                        else
                            ThisAddIn.Login = LorvoNoAPI.BF_GetLogin(BFDllHandleSession[0], 1);
                        ThisAddIn.Password = password;
                        ThisAddIn.UsePKI = pkiMode;
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.ShowSharedAccountUsers(strUsers, authModes, webSiteURL);
                            form.LoginSharedUser += LoginSharedUserToLorvoNo;
                        }));
                    }
                    else
                    {
                        string error = Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandleSession[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName));
                        form.Invoke(new MethodInvoker(() =>
                        {
                            form.DisplayError(OutlookAddinFromAPI.Properties.Resources.FollowingError + "\n\n" + error);
                        }));
                    }

                }
            }
            else
            {
                string error = Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandleSession[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName));
                form?.Invoke(new MethodInvoker(() =>
                {
                    form.DisplayError(OutlookAddinFromAPI.Properties.Resources.FollowingError + "\n\n" + error);
                }));
            }
        }

        /// <summary>
        /// Authenticates a linked account through the main session, into Session, which comes
        /// filled in when the caller passes an SSO handle. On success the result is copied into a
        /// new handle. When replacing, MainContext takes it along with the account identity, and
        /// IntPtr.Zero is returned as on failure. Only the non-replacing mode returns the handle.
        /// </summary>
        static public IntPtr SwitchAccount(SwitchAccountObserver form, AssociatedAccount account, string password, IntPtr switchSession, bool replaceCurrentSession = true, bool setDefaultAccount = false)
        {

            IntPtr[] Session = { IntPtr.Zero };
            if (switchSession != IntPtr.Zero)
            {
                // Si un handle de session est déjà passé, on l'utilise (cas SSO)
                Session[0] = switchSession;
            }

            if (LorvoNoAPI.BF_SwitchAccountAuthenticate(MainContext.BFDllHandleSession[0], account.account_id, password, GetAccessPoint(), Session, (ushort)((setDefaultAccount == true) ? 1 : 0)) == 0)
            {
                if (setDefaultAccount == true)
                    MainContext.DefaultAccountID = account.account_id;

                IntPtr[] copyHandle = { IntPtr.Zero };
                LorvoNoAPI.BF_Init(copyHandle);
                LorvoNoAPI.BF_CopySession(copyHandle[0], Session[0], 0);
                Session[0] = copyHandle[0];

                if (replaceCurrentSession)
                {
                    MainContext.BFDllHandleSession[0] = Session[0];
                    MainContext.GatherPostAuthenticateSettings(null, null, false, false, null);
                    MainContext.ContextSharedUser = account.login;
                    MainContext.ContextUser = account.identifier;
                    ThisAddIn.SharedUser = account.login;
                    ThisAddIn.Login = LorvoNoAPI.BF_GetLogin(MainContext.BFDllHandleSession[0], 1);
                }
                else
                {
                    return Session[0];
                }
                if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                {
                    Utils.Log("(Invoke) Closing switch popup after switching account successfully");
                }

                form?.InvokeClose(switchTab: true);
            }
            else
            {
                int bluePassPrecision = 0;
                int errorCode = LorvoNoAPI.BF_GetLastErrorCode(MainContext.BFDllHandleSession[0], ref bluePassPrecision);
                // Password-type errors mark the account as needing a password, so later switches
                // ask for one. Code 15 with 1013 is reported as a locked account, and anything
                // else as text.
                if (errorCode == 14 || errorCode == 318 || errorCode == 320 || bluePassPrecision == 1001 || bluePassPrecision == 2056)
                {
                    account.needAuth = true;
                    form.InvokeWrongPassword();
                }
                else if (errorCode == 15 && bluePassPrecision == 1013) // erreur locked account
                {
                    form.InvokeLockedAccount();
                }
                else
                {
                    form.InvokeOtherErrors(Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(MainContext.BFDllHandleSession[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName)));
                }

            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Stores passwords as XML key/value pairs in the xmlData setting. Unreadable XML, or
        /// duplicate keys that make ToDictionary throw, start from an empty set. The setting is
        /// rewritten on every call, even when nothing changed.
        /// </summary>
        private static void RememberPassword(string login, string clearPassword, bool passwordMode, LoginForm form)
        {
            XmlSerializer ser = new XmlSerializer(typeof(StringKeyValue[]), new XmlRootAttribute { ElementName = "data" });
            string sXml = LorvoNoSettings.GetStringSetting("xmlData");

            Dictionary<string, string> aRes = null;
            if (sXml.Length > 0)
            {
                try
                {
                    aRes = ((StringKeyValue[])ser.Deserialize(new StringReader(sXml))).ToDictionary(i => i.id, i => i.value);
                }
                catch (System.Exception) 
                {
                    aRes = new Dictionary<string, string>();
                }
            }
            else
            { 
                aRes = new Dictionary<string, string>();
            }

            // When saving is not allowed, an existing entry is removed in every mode. Otherwise
            // only password mode with a form stores the encrypted password, when the user asked,
            // or removes the entry.
            if (LorvoNoSettings.GetBoolSetting("canSavePassword", false) == false && aRes.ContainsKey(login))
            {
                aRes.Remove(login);
            }
            else if (passwordMode && form != null)
            {
                if (LorvoNoSettings.GetBoolSetting("canSavePassword", false) && form.SavePassword())
                {
                    aRes[login] = SecureUserPassword.EncryptString(SecureUserPassword.ToSecureString(clearPassword));
                }
                else if (aRes.ContainsKey(login))
                {
                    aRes.Remove(login);
                }
            }

            StringWriter sw = new StringWriter();
            ser.Serialize(sw, aRes.Select(kv => new StringKeyValue { id = kv.Key, value = kv.Value }).ToArray());

            lock (LorvoNoSettings.SettingsPublicLock)
            {
                LorvoNoSettings.SetStringSetting("xmlData", sw.ToString());
                LorvoNoSettings.Save();
            }
        }


        /// <summary>
        /// Binds Context to the session of its own account. A same-user context copies an existing
        /// session. A linked account tries a cached session first. If that fails, it asks for a
        /// password when needed, or else switches silently on a background thread. Returns false
        /// when the account is not found exactly once or the silent switch fails.
        /// </summary>
        public bool GetSessionForAssociatedAccount(BlueFilesContext Context, SwitchAccountObserver switchFormObserver)
        {

            // A context with the main identity gets a copy of the session of another context that
            // has that identity.
            if (Context.ContextUser == this.ContextUser && Context.ContextSharedUser == ContextSharedUser)
            {
                foreach (BlueFilesContext context in Contextes)
                {
                    if (context != this && context.ContextUser == ContextUser && context.ContextSharedUser == ContextSharedUser)
                    {
                        LorvoNoAPI.BF_CopySession(Context.BFDllHandleSession[0], context.BFDllHandleSession[0], 0);
                        switchFormObserver?.InvokeClose(switchTab: true);
                        return true;
                        // session is already switched
                    }
                }
                // shouldn't happen
            }
            else
            {
                // The identity must match exactly one linked account; none, or more than one,
                // returns false.
                List<AssociatedAccount> associatedAccount = AssociatedAccounts.Where(acc => acc.identifier == Context.ContextUser && acc.login == Context.ContextSharedUser).ToList();

                if (associatedAccount.Count() != 1)
                    return false;

                IntPtr[] dst = { IntPtr.Zero };

                bool sessionRetrieved = false;

                // A cached session is used only after it passes a live check.
                if (this.TryGetSessionForAccount(dst, associatedAccount[0].account_id) == 0 && dst[0] != IntPtr.Zero)
                {
                    Context.BFDllHandleSession[0] = dst[0];
                    Context.GatherPostAuthenticateSettings(null, null, false, false, null);
                    if (Context.CheckSession())
                    {
                        sessionRetrieved = true;
                        //because BF_TryGetAccountSession retrieve a copy of the account session
                    }
                }
                if (!sessionRetrieved)
                {
                    if (associatedAccount[0].needAuth)
                    {
                        // A linked account that needs a password opens its own login. The new
                        // session is bound to Context when OpenedSession fires.
                        var form = new SwitchAccountLogin(associatedAccount[0].account_id, false, false);
                        // SwitchAccount closes the form only when it replaces the session, so
                        // the separate session closes it here.
                        form.OpenedSession += (NewSession) =>
                        {
                            Context.BFDllHandleSession[0] = NewSession;
                            Context.GatherPostAuthenticateSettings(null, null, false, false, null);
                            form.InvokeClose(true);
                        };

                        ParentWndWrapper.CenterForm(form, true);
                        switchFormObserver?.InvokeClose(switchTab: true);
                    }
                    else
                    {
                        // session is not associated to this context, we need to retrieve it using switch account
                        bool createObserver = false;
                        if (switchFormObserver == null)
                        {
                            createObserver = true;
                            switchFormObserver = new WaitReconnect();
                        }
                        bool success = false;
                        // The silent switch runs in the background while a WaitReconnect dialog,
                        // made here when no observer was given, blocks this thread until the
                        // switch closes it.
                        Thread th = new Thread(() =>
                        {
                            if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                            {
                                Utils.Log("Try to switch without asking for password");
                            }
                            Context.BFDllHandleSession[0] = BlueFilesContext.SwitchAccount(switchFormObserver, associatedAccount[0], null, IntPtr.Zero, false);
                            if (Context.BFDllHandleSession[0] != IntPtr.Zero)
                            {
                                Context.GatherPostAuthenticateSettings(null, null, false, false, null);
                                success = true;
                                switchFormObserver?.InvokeClose(switchTab: true);
                            }
                        });
                        th.Start();
                        if (createObserver)
                        {
                            // will be closed when switch form are closed
                            ParentWndWrapper.CenterForm(switchFormObserver as WaitReconnect, true);
                        }
                        // success is set by the background switch, which has ended once joined, so
                        // the other contexts of that account are updated only with a session that
                        // it opened.
                        th.Join();
                        if (success)
                        {
                            foreach (BlueFilesContext context in Contextes)
                            {
                                if (context != Context &&
                                    context.ContextUser == Context.ContextUser && context.ContextSharedUser == Context.ContextSharedUser)
                                {
                                    LorvoNoAPI.BF_CopySession(context.BFDllHandleSession[0], Context.BFDllHandleSession[0], 0);
                                }
                            }
                            return true;
                        }
                        return false;
                    }
                }
                else
                {
                    switchFormObserver?.InvokeClose(switchTab: true);
                    //no need to show switch account form
                }
            }
            return true;
        }
        /// <summary>
        /// Called on MainContext. While its session is valid it only binds Context. Otherwise it
        /// rebuilds the main handle, asks for the main identity's login, copies the new session to
        /// same-identity contexts, and binds Context when its identity differs.
        /// </summary>
        private bool ReconnectContext(BlueFilesContext Context)
        {
            if (CheckSession())
            {
                return GetSessionForAssociatedAccount(Context, null);
            }
            else
            {
                LorvoNoAPI.BF_Close(this.BFDllHandleSession[0]);
                int errorCode = LorvoNoAPI.BF_Init(this.BFDllHandleSession);
                if (errorCode != 0)
                {
                    ShowError(this.BFDllHandleSession[0]);
                    this.Reset();
                    return false;
                }

                SetLogFile(this.BFDllHandleSession[0]);

                errorCode = LorvoNoAPI.BF_SetConnectionServer(this.BFDllHandleSession[0], LorvoNoSettings.GetStringSetting("server"), LorvoNoSettings.GetIntSetting("port"));

                if (errorCode != 0)
                {
                    ShowError(this.BFDllHandleSession[0]);
                    return false;
                }

                LoginForm lf = new LoginForm(ContextUser, true, false);
                lf.Login += LoginToLorvoNo;
                lf.LoginSSO += LoginSSOToLorvoNo;
                ParentWndWrapper.CenterForm(lf, true);
                if (lf.DialogResult == DialogResult.Cancel)
                {
                    return false;
                }

                foreach (var c in Contextes)
                {
                    if (c != this && c.ContextUser == ContextUser && c.ContextSharedUser == ContextSharedUser)
                    {
                        LorvoNoAPI.BF_CopySession(c.BFDllHandleSession[0], BFDllHandleSession[0], 0);
                    }
                }

                return Context.ContextUser == ContextUser && Context.ContextSharedUser == ContextSharedUser || GetSessionForAssociatedAccount(Context, null);
            }
        }

        /// <summary>
        /// Remembers the calling form, login mode and error display for the SSO callbacks, then
        /// starts the SSO flow on the main handle.
        /// </summary>
        private void LoginSSOToLorvoNo(LoginForm form, string login, string codeTOTP, bool resetSSO, bool replaceSession)
        {
            ssoCallingLoginForm = form;
            ssoCallingIsSwitchAccount = false;
            DisplaySSOError = DisplaySSOErrorLogin;
            doSSOLogin(login, codeTOTP, resetSSO, replaceSession);
        }

        /// <summary>
        /// Same as above in switch mode. The result is given to form.SSOAuthenticated together with
        /// the separate switch handle, without logging in here.
        /// </summary>
        public IntPtr SwitchSSO(SwitchAccountLogin form, string login, bool resetSSO, bool replaceSession)
        {
            ssoCallingLoginForm = form;
            ssoCallingIsSwitchAccount = true;

            DisplaySSOError = DisplaySSOErrorSwitchAccount;
            SwitchSSOAuthenticated += form.SSOAuthenticated;
            return doSSOLogin(login, null, resetSSO, replaceSession);
        }

        /// <summary>
        /// Both fields are shared by every SSO callback, so only one SSO flow per context can be in
        /// progress.
        /// </summary>
        System.Windows.Forms.Form ssoCallingLoginForm = null;
        bool ssoCallingIsSwitchAccount = false;

        private void DisplaySSOErrorLogin(string error)
        {
            ssoCallingLoginForm.Invoke(new MethodInvoker(() =>
            {
                (ssoCallingLoginForm as LoginForm).DisplayError(error);
            }));
        }

        private void DisplaySSOErrorSwitchAccount(string error)
        {
            (ssoCallingLoginForm as SwitchAccountLogin).OtherErrors(error);
        }


        /// <summary>
        /// Asks the server for SSO details, then opens a web form on the calling form's thread. It
        /// returns the handle at once, before the web login finishes. Login mode uses the main
        /// handle; switch mode uses a copy that is released again on failure. IntPtr.Zero is
        /// returned on any failure.
        /// </summary>
        private IntPtr doSSOLogin(string login, string codeTOTP, bool resetSSO, bool replaceSession)
        {
            int errorCode = 0;


            IntPtr Session = MainContext.BFDllHandleSession[0];

            if (!ssoCallingIsSwitchAccount)
            {
                errorCode = LorvoNoAPI.BF_SetConnectionServer(MainContext.BFDllHandleSession[0], LorvoNoSettings.GetStringSetting("server"), LorvoNoSettings.GetIntSetting("port"));
            }
            else
            {
                LorvoNoAPI.BF_Init(SwitchSSOSessionHandle);
                LorvoNoAPI.BF_CopySession(SwitchSSOSessionHandle[0], MainContext.BFDllHandleSession[0], 0);
                Session = SwitchSSOSessionHandle[0];
            }

            if (errorCode == 0)
            {
                if (ssoCallingIsSwitchAccount)
                    errorCode = LorvoNoAPI.BF_IdentitySSOSwitchAccount(Session, login, GetAccessPoint(), (ushort)((resetSSO == true) ? 1 : 0));
                else
                    errorCode = LorvoNoAPI.BF_IdentitySSO(Session, login, GetAccessPoint(), codeTOTP, (ushort)((resetSSO == true) ? 1 : 0));

                if (errorCode == 0)
                {
                    IntPtr ssoUrlPtr = LorvoNoAPI.BF_GetSSOURL(Session);
                    IntPtr ssoCallbackPtr = LorvoNoAPI.BF_GetSSOBluePassHost(Session);
                    IntPtr ssoStatePtr = LorvoNoAPI.BF_GetSSOState(Session);
                    IntPtr ssoProtocolPtr = LorvoNoAPI.BF_GetSSOProtocol(Session);

                    // Only the URL and callback host are checked. PtrToStringAnsi gives null for a
                    // zero pointer, so state and protocol may be null.
                    if (ssoUrlPtr != IntPtr.Zero && ssoCallbackPtr != IntPtr.Zero)
                    {
                        string ssoUrl = Marshal.PtrToStringAnsi(ssoUrlPtr);
                        string ssoRedirectHost = Marshal.PtrToStringAnsi(ssoCallbackPtr);
                        string ssoState = Marshal.PtrToStringAnsi(ssoStatePtr);
                        string ssoProtocol = Marshal.PtrToStringAnsi(ssoProtocolPtr);
                        ssoCallingLoginForm.Invoke(new MethodInvoker(() =>
                        {
                            IWebFormSSO weFormSSO;
                                
                            // The WebView2 form is used when its runtime is available, and the
                            // older web form otherwise. Both report back through the same two
                            // events.
                            if(WebFormSSO2.IsWebView2Available())
                            {
                                weFormSSO = new WebFormSSO2(login, ssoRedirectHost, ssoState, ssoProtocol);
                            }
                            else
                            {
                                weFormSSO = new WebFormSSO(login, ssoRedirectHost, ssoState, ssoProtocol);
                            }
                            

                            weFormSSO.AuthenticateWebSSO += WebFormSSO_AuthenticateSSO;
                            weFormSSO.ErrorWebSSO += WebFormSSO_ErrorSSO;
                            weFormSSO.Navigate(ssoUrl);
                            ParentWndWrapper.CenterForm(weFormSSO as Form, true);
                        }));
                    }
                    else
                    {
                        DisplaySSOError.Invoke(OutlookAddinFromAPI.Properties.Resources.SSOUrlMissing);
                        if (ssoCallingIsSwitchAccount)
                        {
                            LorvoNoAPI.BF_Release(Session, 0);
                            SwitchSSOSessionHandle[0] = IntPtr.Zero;
                        }
                        return IntPtr.Zero;
                    }
                }
            }
            if (errorCode != 0)
            {
                if (ssoCallingIsSwitchAccount)
                {
                    DisplaySSOError.Invoke(OutlookAddinFromAPI.Properties.Resources.ErrorSwitchSSOIdentity);
                    if (ssoCallingIsSwitchAccount)
                    {
                        LorvoNoAPI.BF_Release(Session, 0);
                        SwitchSSOSessionHandle[0] = IntPtr.Zero;
                    }
                }
                else
                {
                    LoginCommonError(ssoCallingLoginForm as LoginForm, false, false, login, null);
                }
                return IntPtr.Zero;
            }
            return Session;
        }

        /// <summary>
        /// Both overloads end a failed SSO the same way: they release a switch handle, close the
        /// web form and show the error through the display chosen for this flow.
        /// </summary>
        private void WebFormSSO_ErrorSSO(WebFormSSO form, string error)
        {
            if (ssoCallingIsSwitchAccount)
            {
                LorvoNoAPI.BF_Release(SwitchSSOSessionHandle[0], 0);
                SwitchSSOSessionHandle[0] = IntPtr.Zero;
            }
            form.Close();
            DisplaySSOError.Invoke(error);
        }

        private void WebFormSSO_ErrorSSO(IWebFormSSO form, string error)
        {
            if (ssoCallingIsSwitchAccount)
            {
                LorvoNoAPI.BF_Release(SwitchSSOSessionHandle[0], 0);
                SwitchSSOSessionHandle[0] = IntPtr.Zero;
            }
            (form as Form).Close();
            DisplaySSOError.Invoke(error);
        }

        /// <summary>
        /// Receives the SSO parameters and the switch handle when an SSO account switch succeeds.
        /// </summary>
        public Action<string, IntPtr> SwitchSSOAuthenticated = null;

        /// <summary>
        /// A switch hands the SSO result and its separate handle to the listener without
        /// authenticating here. A plain login authenticates the main handle and then spreads the
        /// session as in LoginToLorvoNo.
        /// </summary>
        private void WebFormSSO_AuthenticateSSO(IWebFormSSO form, string login, string parameters)
        {
            (form as Form).Invoke(new MethodInvoker(() =>
            {
                // The web form is closed on its own thread before the result is processed.
                form.RequestClose();
            }));
            if (ssoCallingIsSwitchAccount)
            {
                SwitchSSOAuthenticated?.Invoke(parameters, SwitchSSOSessionHandle[0]);
                return;
            }
            else
            {
                var errorCode = LorvoNoAPI.BF_AuthenticateSSO(BFDllHandleSession[0], parameters, GetAccessPoint());
                if (errorCode != 0)
                {
                    if (!ssoCallingIsSwitchAccount)
                    {
                        // A failed SSO login uses the same error handling as a password login, so
                        // cases such as choosing a shared user also happen here.
                        LoginCommonError(ssoCallingLoginForm as LoginForm, true, false, login, null);
                    }
                    return;
                }
                else
                {
                    GatherPostAuthenticateSettings(login, null, true, false, ssoCallingLoginForm as LoginForm);
                    if (errorCode == 0)
                    {
                        ThisAddIn.Login = login;
                        ThisAddIn.SharedUser = null;
                        this.ContextUser = ThisAddIn.Login;
                        this.ContextSharedUser = null;

                        lock (LorvoNoSettings.SettingsPublicLock)
                        {
                            LorvoNoSettings.SetBoolSetting("lastAuthBySSO", true);
                            LorvoNoSettings.SetBoolSetting("lastAuthByCertificate", false);
                            LorvoNoSettings.SetStringSetting("lastUsername", login);
                            LorvoNoSettings.Save();
                        }

                        if (!ssoCallingIsSwitchAccount)
                        {
                            this.Authenticated = true;
                            SessionStateUpdate();
                            SetSessionTimer();
                            CheckLastVersion();
                        }
                        // The same spread as in LoginToLorvoNo: same-identity or identity-less
                        // contexts get a copy of the session, or the handle through Duplicate.
                        foreach (BlueFilesContext context in Contextes)
                        {
                            if (context != this)
                            {
                                if (context.ContextUser == null ||
                                    (this.ContextUser == context.ContextUser && this.ContextSharedUser == context.ContextSharedUser))
                                {
                                    context.Authenticated = true;
                                    context.ContextUser = this.ContextUser;
                                    context.ContextSharedUser = this.ContextSharedUser;
                                    if (context.BFDllHandleSession[0] != IntPtr.Zero && context.BFDllHandleSession[0] != this.BFDllHandleSession[0])
                                    {
                                        errorCode = LorvoNoAPI.BF_CopySession(context.BFDllHandleSession[0], this.BFDllHandleSession[0], 0);
                                    }
                                    else if (context.ParentContentName == null && context.ForwardTransferHandle == IntPtr.Zero)
                                    {
                                        this.Duplicate(context);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached only after a successful SSO login, because the switch and failure paths
            // returned above. It closes the login form, may open first-launch settings, and
            // switches to any default linked account.
            ssoCallingLoginForm?.Invoke(new MethodInvoker(() =>
            {
                ssoCallingLoginForm.DialogResult = DialogResult.OK;
                ssoCallingLoginForm.Close();
                if (AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("VersionSetup") != 1)
                {
                    ssoCallingLoginForm.Invoke(new MethodInvoker(() =>
                        {
                            ParentWndWrapper.CenterForm(new FirstLaunchSettings(), true);
                        }));
                }

                MainContext.DefaultAccountID = LorvoNoAPI.BF_ShouldAutoSwitchAccount(BFDllHandleSession[0]);
                if (MainContext.DefaultAccountID != 0)
                {
                    ParentWndWrapper.CenterForm(new SwitchAccountLogin(MainContext.DefaultAccountID, true, true), true);
                }
            }));

        }
    }
}
