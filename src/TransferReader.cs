/*
 * Shows one received secure transfer, identified by a token, in a Windows Forms window. It first
 * authenticates or switches to an associated account. A background thread then reads the content's
 * metadata, message and file tree through native LorvoNoAPI calls and fills the header, HTML view
 * and attachment browser on the UI thread. Password prompts, expired or obsolete content end that
 * thread early, and InvokeClose(true) starts it again. Downloads run on their own threads and
 * write progress into FileEntry objects, which a 250 ms timer rolls up; reply, reply-all and
 * forward open Outlook mails whose BlueFilesContext is filled from the same native session and
 * token.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;
using Outlook = Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI.Properties;
using WinFormAnimation;


namespace OutlookAddinFromAPI
{
    public partial class TransferReader : System.Windows.Forms.Form, SwitchAccountObserver
    {
        /// <summary>
        /// Selectors for one attribute of the content, passed either to BF_GetContentSpecificInfo,
        /// which returns a native string pointer, or to BF_GetContentSpecificInfoI, which returns
        /// an integer; the date, obsolete, expired and drop-page selectors are read through the
        /// integer form, the others used here as strings.
        /// </summary>
        private const int CONTENT_INFO_SENDER_MAIL = 0;
        private const int CONTENT_INFO_SENDER_FIRSTNAME = 1;
        private const int CONTENT_INFO_SENDER_LASTNAME = 2;
        private const int CONTENT_INFO_TITLE = 3;
        private const int CONTENT_INFO_SENDDATE = 4;
        private const int CONTENT_INFO_OBSOLETE = 5;
        private const int CONTENT_INFO_EXPIRED = 6;
        private const int CONTENT_INFO_SENDER_FINGERPRINT = 7;
        private const int CONTENT_INFO_DROP_PAGE = 8;
        private const int CONTENT_INFO_CONTENTNAME = 9;
        private const int CONTENT_INFO_CONTENTID = 10;
        private const int CONTENT_INFO_ROOT_HAS_PASSWORD = 11;
        private const int CONTENT_INFO_FORCED_PASSWORD = 12;
        private const int CONTENT_INFO_HAS_ROOT_ACCESS = 13;
        private const int CONTENT_INFO_SITEURL = 14;

        /// <summary>
        /// Content token sent with every native call in this form and handed to the forward context
        /// as ForwardToken.
        /// </summary>
        private string token;
        /// <summary>
        /// Root entries of the content's file tree, deserialized by PrepareForm; the download,
        /// timer, reply and forward code all iterate it, so it has to be set before any of them
        /// run.
        /// </summary>
        private FileEntry[] fileStructure;
        private string targetUser;
        /// <summary>
        /// Incremented before each background download thread starts and decremented when that
        /// thread ends, so it counts downloads in flight.
        /// </summary>
        private int saveCounter;
        /// <summary>
        /// Transfer password; stays null until TryGetContentInfo accepts one, and is then passed
        /// unchanged to every content call.
        /// </summary>
        private string password;
        /// <summary>
        /// Set once PrepareForm has passed the password, signature, expiry and obsolete checks, so
        /// a later run of PrepareForm goes straight to loading the content.
        /// </summary>
        private bool hasContentInfos;
        /// <summary>
        /// Filled from the native restorer list when the content is obsolete and handed to the
        /// RestoreAccess window.
        /// </summary>
        private Restorer[] restorers;
        /// <summary>
        /// Sender fingerprint string; an empty value hides the fingerprint button.
        /// </summary>
        private string fingerprint;
        private Ribbon AddinRibbon;
        private ContentRecipients RecipientByType;
        /// <summary>
        /// Sender address: shown in the header, used as the To of a reply and left out of the
        /// reply-all CC list.
        /// </summary>
        private string SenderMail;
        /// <summary>
        /// Whether every To address is listed; starts true only for two or fewer recipients and
        /// becomes true when the user asks for the rest. The Cc and Cci flags follow the same rule.
        /// </summary>
        private bool ShowAllTo;
        private bool ShowAllCc;
        private bool ShowAllCci;
        /// <summary>
        /// Created lazily when the Nextcloud target is chosen, and set back to null when that
        /// browser is cancelled or the save finishes.
        /// </summary>
        private NextcloudBrowser nextcloudBrowser;
        /// <summary>
        /// Background thread running PrepareForm; kept so the close handler can wait for it before
        /// releasing the native session.
        /// </summary>
        private Thread prepareThread;
        /// <summary>
        /// Copy of the main context created in OnShown; its first handle slot is the native session
        /// used by every call in this form.
        /// </summary>
        private BlueFilesContext ReaderContext;

        /// <summary>
        /// Callbacks set by the owner: the reply panel for a new reply's inspector, the attachment
        /// panel for a forward, and the reply-recipient check posted back from the reply context.
        /// </summary>
        public Action<BlueFilesContext, Outlook.Inspector> OpenReplyPanel;
        public Action<BlueFilesContext, Outlook.MailItem> OpenAttachmentPanel;
        public Action<BlueFilesContext, Outlook.MailItem, bool> CheckReplyRecipients;

        private IContainer components;
        private FlowLayoutPanel MessageHeader;
        private WebBrowser MessagePanel;
        private SplitContainer SplitMsgAttachments;
        private OutlookAddinFromAPI.Components.CircularProgress ProgressB;
        private FlowLayoutPanel HeaderRecipientsPanel;
        private FlowLayoutPanel ActionDatePanel;
        private FlowLayoutPanel ActionBtnPanel;
        private Button DownloadMsgBtn;
        private Button ShowAttachmentBtn;
        private Button ReplyBtn;
        private Button ReplyAllBtn;
        private Button ForwardBtn;
        private FlowLayoutPanel SentDatePanel;
        private Label SentDateLabel;
        private FlowLayoutPanel SentByPanel;
        private Label FromLabel;
        private Label SenderAddress;
        private Button ShowSenderFingerprintBtn;
        private FlowLayoutPanel ToRecipientPanel;
        private Label ToLabel;
        private FlowLayoutPanel ToRecipientAddressPanel;
        private Button OtherToBtn;
        private FlowLayoutPanel CcRecipientPanel;
        private Label CcLabel;
        private FlowLayoutPanel CcRecipientAddressPanel;
        private FlowLayoutPanel CciRecipientPanel;
        private Label CciLabel;
        private FlowLayoutPanel CciRecipientAddressPanel;
        private FlowLayoutPanel ObjetPanel;
        private Label ObjectLabel;
        private FlowLayoutPanel ObjectTextPanel;
        private Button OtherCcBtn;
        private Button OtherCciBtn;
        private Label TransferObject;
        private Panel SpringPanel;
        private PrintDialog printDialog1;
        private Label CcRecipientAddressLabel;
        private Label CciRecipientAddressLabel;
        private GrowLabel ToRecipientAddressLabel;

        /// <summary>
        /// Raises Elapsed every 250 ms on a thread-pool thread while it runs; downloadFile starts
        /// it and UpdateAllDownloadProgress stops it once nothing is downloading.
        /// </summary>
        private System.Timers.Timer updateDLTimer = new System.Timers.Timer(250);
        private AttachmentBrowser attachmentBrowser = new AttachmentBrowser();
        /// <summary>
        /// Holds the reader's original native session after PrepareForm swaps in a fresh receiver
        /// handle; forwarding passes this parked handle, not the swapped one.
        /// </summary>
        private IntPtr[] SessionHandleForTransfer = new IntPtr[] { IntPtr.Zero };

      
        /// <summary>
        /// One potential restorer parsed by Newtonsoft from the BF_GetPotentialRestorers JSON into
        /// these public fields; ToString supplies the text the restore window can display.
        /// </summary>
        public class Restorer
        {
            public bool indirect_sender_restorer;
            public bool owner_restorer;
            public bool direct_sender;
            public bool is_owner;
            public bool is_child;
            public string username;
            public string firstname;
            public string lastname;
            /// <summary>
            /// With firstname "Ann" and lastname "Lee" this gives "Ann Lee &lt;username&gt;"; when
            /// both names are empty or blank, Trim leaves nothing and the bare username is
            /// returned.
            /// </summary>
            public string getUsername()
            {
                string res = (firstname+" "+lastname).Trim();
                if(res.Length > 0) {
                    res = res+" <"+username+">";
                } else {
                    res = username;
                }
                return res;
            }
            public override string ToString() => getUsername();
        }

        /// <summary>
        /// Builds the idle layout only: the attachment pane starts collapsed, the header and every
        /// action button stay hidden until PrepareForm fills them, and the attachment browser's
        /// download and Nextcloud events are routed to this form. No native call is made until the
        /// form is shown.
        /// </summary>
        public TransferReader(string token, Ribbon AddinRibbon, string targetUser)
        {
            InitializeComponent();

            this.targetUser = targetUser;
            this.AddinRibbon = AddinRibbon;

            updateDLTimer.Elapsed += new ElapsedEventHandler(UpdateAllDownloadProgress);
            this.token = token;
           
            
            // The attachment pane's minimum width is 550 scaled by DpiX/144: at 96 DPI that is 366
            // pixels, at 144 DPI 550. The splitter is then placed so the right pane gets exactly
            // that width.
            Graphics graphics = this.CreateGraphics();
            this.SplitMsgAttachments.Panel2Collapsed = true;
            this.SplitMsgAttachments.Panel2MinSize = (int)(550 * graphics.DpiX/144);
            this.SplitMsgAttachments.SplitterDistance = this.SplitMsgAttachments.Size.Width - SplitMsgAttachments.Panel2MinSize;
            graphics.Dispose();

            ShowAttachmentBtn.Visible = false;
            DownloadMsgBtn.Visible = false;
            ReplyBtn.Visible = false;
            ReplyAllBtn.Visible = false;
            ForwardBtn.Visible = false;
            SentDateLabel.Visible = false;

            HeaderRecipientsPanel.Visible = false;

            this.ProgressB.Location = new Point((this.SplitMsgAttachments.Panel1.Size.Width - this.ProgressB.Size.Width) / 2, (this.SplitMsgAttachments.Panel1.Size.Height - this.ProgressB.Size.Height) / 2);
            // The fingerprint button uses the same colour for its normal, pressed and hover
            // states.
            ShowSenderFingerprintBtn.FlatStyle = FlatStyle.Flat;
            ShowSenderFingerprintBtn.FlatAppearance.BorderSize = 0;
            ShowSenderFingerprintBtn.BackColor = Color.FromArgb(128, 191, 230);
            ShowSenderFingerprintBtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 191, 230);
            ShowSenderFingerprintBtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 191, 230);

            attachmentBrowser.DownloadEntry += new Action<FileEntry, bool>(DownloadEntry);
            attachmentBrowser.DownloadAll += new Action(DownloadAll);
            attachmentBrowser.DisplayNextcloudBrowser += new Action(DisplayNextcloudBrowser);
            SplitMsgAttachments.Panel2.Controls.Add(attachmentBrowser);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ReaderContext?.UnregisterContext();
        }
        /// <summary>
        /// Runs once the window is visible. It makes sure the main session is authenticated and
        /// closes the form if it still is not, duplicates the main context for this reader, then
        /// either requests an associated account's session or sets the font path and starts
        /// PrepareForm on a background thread.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!BlueFilesContext.MainContext.CheckSession())
            {
                BlueFilesContext.setAPIName();
                BlueFilesContext.MainContext.Authenticate();

            }
            if (!BlueFilesContext.MainContext.Authenticated)
            {
                Close();
                return;
            } 
  
            // Every native call below goes through this duplicate's handle slot, not the main
            // context's.
            ReaderContext = BlueFilesContext.MainContext.Duplicate();
            ReaderContext.IsTranferReader = true;

            // The account switch happens only when targetUser is non-empty, differs from the
            // add-in login and matches exactly one associated account identifier; zero or several
            // matches fall through to the main account.
            if (targetUser.Length > 0 && targetUser != ThisAddIn.Login &&
                BlueFilesContext.MainContext.AssociatedAccounts != null)
            {
                var accs = BlueFilesContext.MainContext.AssociatedAccounts.Where(acc => acc.identifier == targetUser).ToList();
                if(accs.Count() == 1) {
                    ReaderContext.BFDllHandleSession[0] = IntPtr.Zero;

                    // ContextUser is the account identifier in both branches; ContextSharedUser
                    // holds the account's login only for a shared account and is cleared
                    // otherwise.
                    if(accs[0].shared) {
                        ReaderContext.ContextUser = accs[0].identifier;
                        ReaderContext.ContextSharedUser = accs[0].login;
                    } else {
                        ReaderContext.ContextUser = accs[0].identifier;
                        ReaderContext.ContextSharedUser = null;
                    }
                    // This form is passed as the SwitchAccountObserver; on this path PrepareForm
                    // is started only by InvokeClose(true).
                    BlueFilesContext.MainContext.GetSessionForAssociatedAccount(ReaderContext, this);
                    return;
                }
            }
            // Resolves the add-in assembly's folder from CodeBase, unescaping URL encoding such as
            // %20. For an assembly in C:\Addin\bin the native library receives
            // C:\Addin\bin\Fonts\: GetDirectoryName drops the trailing separator and one is
            // appended again.
            FileInfo dllPath = new FileInfo(
                Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
            LorvoNoAPI.BF_SetFontPath(Path.GetDirectoryName(dllPath.Directory.FullName + "\\Fonts\\") + "\\");

            prepareThread = new Thread(() => PrepareForm());
            prepareThread.Start();
        }

        /// <summary>
        /// Tries a candidate password against the content. On success it is stored for PrepareForm
        /// and every later content call; on failure the native error is shown through Invoke.
        /// Returns true only when the native result is 0.
        /// </summary>
        public bool TryGetContentInfo(string pwd)
        {
            int res = LorvoNoAPI.BF_GetContentInfos(
                ReaderContext.BFDllHandleSession[0],
                token,
                pwd, 
                1);

            if (res == 0)
            {
                password = pwd;

            }
            else
            {
                ShowLastBFError(true);
            }
            return res == 0;
        }
        /// <summary>
        /// Runs the blocking restore request as a thread-pool task so the awaiting RestoreEvent
        /// handler does not freeze the UI; the native result is returned unchanged, and the handler
        /// treats 0 as sent.
        /// </summary>
        private async Task<int> RestoreRequest(string restorer)
        {
            Task<int> task = new Task<int>(() =>
            {
                return LorvoNoAPI.BF_RequestRestore(
                    ReaderContext.BFDllHandleSession[0],
                    token,
                    restorer,
                    1);
            });

            task.Start();
            return await task;
        }
        /// <summary>
        /// Reads the value as seconds since 1970-01-01 UTC and converts it to local time; 86400
        /// gives 1970-01-02 00:00 UTC expressed in the machine's time zone.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dateTime;
        }
        /// <summary>
        /// Started on a background thread, so every control update goes through Invoke. It swaps in
        /// a receiver session, checks the password, signature, expiry and obsolescence once, each
        /// failure showing a dialog and returning early, then loads the file tree, message and
        /// header data and fills the form in a single Invoke.
        /// </summary>
        public void PrepareForm()
        {
            int res = 0;

            // The swap runs only while SessionHandleForTransfer is still empty, so a repeated
            // PrepareForm keeps the handles it already has. A new receiver handle is created and
            // given to BF_CopySession together with the reader's current handle; the current one
            // is parked for forwarding, and the new one becomes the reader's session.
            if (SessionHandleForTransfer[0] == IntPtr.Zero)
            {
                IntPtr[] ptr = { IntPtr.Zero };

                res = LorvoNoAPI.BF_Init_Receiver(ptr);
                LorvoNoAPI.BF_CopySession(ptr[0], ReaderContext.BFDllHandleSession[0], 0);
                this.SessionHandleForTransfer[0] = ReaderContext.BFDllHandleSession[0];
                ReaderContext.BFDllHandleSession[0] = ptr[0];
            }


            if (!hasContentInfos)
            {
                res = LorvoNoAPI.BF_GetContentInfos(
                    ReaderContext.BFDllHandleSession[0],
                    token,
                    password,
                    1);
                // A result of 1 is a failure. When BF_GetLastErrorCode returns 140 with code 2102,
                // the AskPassword dialog opens and this run ends; any other error is shown and the
                // form closes.
                if (res == 1)
                {
                    int code = 0;
                    res = LorvoNoAPI.BF_GetLastErrorCode(ReaderContext.BFDllHandleSession[0], ref code);
                    if (res == 140 && code == 2102)
                    {
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            ParentWndWrapper.CenterForm(new AskPassword(this));
                        });
                        return;
                    }
                    ShowLastBFError(true, true);
                    return;
                }
                // The signature is checked only when the drop-page flag is 0; otherwise res keeps
                // the BF_GetContentInfos result. Results 0, 208 and 210 let loading go on, and any
                // other value shows the error and closes the form.
                if (LorvoNoAPI.BF_GetContentSpecificInfoI(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_DROP_PAGE, 1) == 0)
                {
                    res = LorvoNoAPI.BF_CheckContentSignature(ReaderContext.BFDllHandleSession[0], token, 1);
                } 
                switch (res)
                {
                    case 0:
                    case 208:
                    case 210:
                        break;
                    default:
                        ShowLastBFError(true, true);
                        return;
                }
                // Expired content shows a message and closes the form on the UI thread; nothing is
                // loaded.
                if (LorvoNoAPI.BF_GetContentSpecificInfoI(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_EXPIRED, 1) == 1)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.ExpiredContent);
                        Close();
                    });
                    return;
                }
                // For obsolete content the potential restorers are fetched as JSON. A native error
                // shows a message and closes the form; otherwise this reader closes and a
                // RestoreAccess window lists the restorers.
                if (LorvoNoAPI.BF_GetContentSpecificInfoI(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_OBSOLETE, 1) == 1)
                {
                    string restorersJSON = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetPotentialRestorers(ReaderContext.BFDllHandleSession[0], token, 1));
                    int code = 0;
                    if (LorvoNoAPI.BF_GetLastErrorCode(ReaderContext.BFDllHandleSession[0], ref code) != 0)
                    {
                        ShowLastBFError(true, true);
                        return;
                    }
                    restorers = JsonConvert.DeserializeObject<Restorer[]>(restorersJSON);

                    this.Invoke((MethodInvoker)delegate ()
                    {
                        Close();
                        var restoreWnd = new RestoreAccess(restorers);
                        // Each restore choice awaits RestoreRequest with the restorer's username.
                        // On success a confirmation is shown and the window closes; on failure the
                        // error is shown directly, without Invoke, and the window is enabled again
                        // for another try.
                        restoreWnd.RestoreEvent += async (r) => {
                            int restoreRes = await RestoreRequest(r.username);

                            // success
                            if(restoreRes == 0)
                            {
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.RestoreRequestSent);
                                restoreWnd.Close();
                            }
                            // fail
                            else
                            {
                                ShowLastBFError(false);
                                restoreWnd.Enable();
                            }
                        };
                        ParentWndWrapper.CenterForm(restoreWnd);
                    });
                    return;
                }
                hasContentInfos = true;
            }

            // A zero pointer from BF_GetBlueContent means the file tree could not be read; the
            // error is shown and the form closes.
            IntPtr jsonPtr = LorvoNoAPI.BF_GetBlueContent(
                ReaderContext.BFDllHandleSession[0],
                token,
                password,
                1);

            if (jsonPtr == IntPtr.Zero)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    ShowLastBFError(true, true);
                    Close();
                });
                return;
            }
            string json = Marshal.PtrToStringAnsi(jsonPtr);
            // The JSON array becomes the root entries, and SetChildrenParent is called on each
            // root before any path is built by walking entry.parent.
            fileStructure = JsonConvert.DeserializeObject<FileEntry[]>(json);

            attachmentBrowser.fileStructure = fileStructure;

            foreach (FileEntry entry in fileStructure)
            {
                entry.SetChildrenParent();
            }
            string messageStr = null;

            foreach (FileEntry entry in fileStructure)
            {
                // Only a root-level file named message.html counts as the message, and the loop
                // stops at the first one. If its extraction fails, messageStr stays null and the
                // no-message view is shown.
                if (entry.name == "message.html" && !entry.isdir)
                {
                    IntPtr bodyPtr = LorvoNoAPI.BF_ExtractContentMessage(ReaderContext.BFDllHandleSession[0], token, password, 1, 1);
                    if (bodyPtr == IntPtr.Zero)
                    {
                        ShowLastBFError(true);
                        break;
                    }

                    int count = 0;
                    // The body is scanned up to its terminating zero byte and decoded as UTF-8
                    // instead of through PtrToStringAnsi, which would use the ANSI code page; the
                    // title below is read the same way.
                    while (Marshal.ReadByte(bodyPtr, count) != 0) { count++; }
                    byte[] rawString = new byte[count];
                    Marshal.Copy(bodyPtr, rawString, 0, rawString.Length);
                    messageStr = Encoding.UTF8.GetString(rawString);

                    // Checks for embedded images.
                    var doc = new HtmlDocument();
                    doc.LoadHtml(messageStr);

                    // Removes whole script, iframe, frame, object, embed and applet elements
                    // before the HTML reaches the WebBrowser control.
                    var nodesScript = doc.DocumentNode.SelectNodes("//script|//iframe|//frame|//object|//embed|//applet");
                    if (nodesScript != null)
                    {
                        foreach (var node in nodesScript)
                        {
                            node.Remove();
                        }
                    }
                    // Then drops every attribute whose name starts with "on", and every attribute
                    // whose value, after decoding entities and deleting characters 0x00 to 0x20,
                    // starts with javascript: or vbscript: in any letter case. For example "
                    // JavaScript:go()" becomes "JavaScript:go()" and matches. ToList collects the
                    // matches before any of them is removed.
                    foreach (var attr in doc.DocumentNode.Descendants().SelectMany(n => n.Attributes).Where(a => a.Name.StartsWith("on") || Regex.IsMatch(Regex.Replace(HtmlEntity.DeEntitize(a.Value), @"[\x00-\x20]", ""), "^(java|vb)script:", RegexOptions.IgnoreCase)).ToList())
                    {
                        attr.Remove();
                    }
                    // Each img inside the cid-images div carries a reference in data-cid and the
                    // image data in src. Every img in the lorvono-message div whose src equals
                    // that reference takes over the data as its src, and the cid-images div is
                    // then removed. Nothing changes when either div is missing.
                    var embImagesDiv = doc.DocumentNode.SelectSingleNode("//div[@id='cid-images']");
                    if (embImagesDiv != null)
                    {
                        var msgDiv = doc.DocumentNode.SelectSingleNode("//div[@id='lorvono-message']");
                        if (msgDiv != null)
                        {
                            var allCidImages = embImagesDiv.SelectNodes("//div[@id='cid-images']/img");
                            if (allCidImages != null)
                            {
                                foreach (var node in allCidImages)
                                {
                                    string srcCid = node.GetAttributeValue("data-cid", "");
                                    string srcData = node.GetAttributeValue("src", "");
                                    // These XPath expressions start with //, so they search from
                                    // the document root whatever node they are called on.
                                    HtmlNodeCollection relCids = msgDiv.SelectNodes("//div[@id='lorvono-message']//img[@src='" + srcCid + "']");
                                    if (relCids != null)
                                    {
                                        foreach (var im in relCids)
                                        {
                                            im.SetAttributeValue("src", srcData);
                                        }
                                    }
                                }
                            }
                            embImagesDiv.Remove();
                        }
                    }
                    // Rebuild HTML body without escaped (\<) character
                    messageStr = doc.DocumentNode.OuterHtml;
                    break;
                }
            }


            SenderMail = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_SENDER_MAIL, 1));

            string firstname = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_SENDER_FIRSTNAME, 1));
            string lastname = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_SENDER_LASTNAME, 1));

            string senderName = (firstname + " " + lastname).Trim();

            IntPtr titlePtr = LorvoNoAPI.BF_GetContentSpecificInfo(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_TITLE, 1);

            string title = "";
            int count2 = 0;
            while (Marshal.ReadByte(titlePtr, count2) != 0) { count2++; }
            byte[] rawString2 = new byte[count2];
            Marshal.Copy(titlePtr, rawString2, 0, rawString2.Length);
            title = Encoding.UTF8.GetString(rawString2);

            fingerprint = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_SENDER_FINGERPRINT, 1));

            // The send date arrives through the integer selector as a Unix time and is formatted
            // as long date plus short time in the current culture.
            DateTime creation = TransferReader.UnixTimeStampToDateTime(LorvoNoAPI.BF_GetContentSpecificInfoI(ReaderContext.BFDllHandleSession[0], token, CONTENT_INFO_SENDDATE, 1)).ToLocalTime();
            string sCreationDate = creation.ToLongDateString() + " " + creation.ToShortTimeString();

            // When BF_HasNextcloudAccount returns 1, the attachment browser shows its Nextcloud
            // download target.
            bool hasNextcloudAccount =
                LorvoNoAPI.BF_HasNextcloudAccount(ReaderContext.BFDllHandleSession[0]) == 1;

            string recipientJSON = LorvoNoAPI.BF_GetRecipients(ReaderContext.BFDllHandleSession[0], token, 1, 1);
            RecipientByType = ContentRecipients.fromJSON(recipientJSON);
            // All control updates happen in this one Invoke, after the native reads, so the form
            // changes from the spinner to the full view in one step.
            this.Invoke((MethodInvoker)delegate ()
            {
                ShowSenderFingerprintBtn.Visible = fingerprint.Length > 0;
                if(senderName.Length > 0)
                {
                    SenderAddress.Text = Utils.ConvertToUTF8(senderName + " <" + SenderMail + ">");
                }
                else 
                {
                    SenderAddress.Text = SenderMail;
                }
                TransferObject.Text = title;
                SentDateLabel.Text = sCreationDate;
                SentDateLabel.Visible = true;

                // Without a message the pane shows a localized placeholder, and
                // ShowAttachments_Click toggles the collapsed attachment pane open so the files
                // are visible at once.
                if(messageStr != null)
                {
                    MessagePanel.DocumentText = messageStr;
                    DownloadMsgBtn.Enabled = true;
                }
                else
                {
                    MessagePanel.DocumentText = "<span style=\"font-style: italic; text-align: center; width: 100%;\">" + OutlookAddinFromAPI.Properties.Resources.NoMessage + "<span>";
                    ShowAttachments_Click(null, null);
                }
                attachmentBrowser.SetAttachments(fileStructure);
                ShowAttachmentBtn.Enabled = true;
   
                // Two or fewer addresses are listed in full; with more, only the first two show
                // and a button offers the rest.
                ShowAllTo = RecipientByType.To.Length <= 2;
                ShowAllCc = RecipientByType.Cc.Length <= 2;
                ShowAllCci = RecipientByType.Cci.Length <= 2;

                SetRecipientAddress(ToRecipientPanel, RecipientByType.To, OtherToBtn, ShowAllTo, ToRecipientAddressLabel);
                SetRecipientAddress(CcRecipientPanel, RecipientByType.Cc, OtherCcBtn, ShowAllCc, CcRecipientAddressLabel);
                SetRecipientAddress(CciRecipientPanel, RecipientByType.Cci, OtherCciBtn, ShowAllCci, CciRecipientAddressLabel);

                ShowAttachmentBtn.Visible = true;
                DownloadMsgBtn.Visible = true;
                ReplyBtn.Visible = true;
                ReplyAllBtn.Visible = true;
                ForwardBtn.Visible = true;

                ProgressB.Visible = false;
                MessagePanel.Visible = true;
                HeaderRecipientsPanel.Visible = true;
                attachmentBrowser.DownloadToNextcloud.Visible = hasNextcloudAccount;

                // hasDownloadableEntry is called on each root with a shared flag, and the loop
                // stops at the first root that sets it.
                bool canDowldAll = false;
                foreach (FileEntry entry in fileStructure)
                {
                    entry.hasDownloadableEntry(ref canDowldAll);
                    if (canDowldAll)
                        break;
                }
                attachmentBrowser.setCanDownloadAll(canDowldAll);


                // Header widths depend on the texts just set, so the label limits and the spacer
                // are recomputed and the panes are fitted again.
                this.ResizeHeaderPanel();
                AttachmentView_Resize(null, null);
            });
        }

        /// <summary>
        /// Fills one recipient row, and an empty list hides the whole row. When all are shown, the
        /// label lists every address and the button is hidden. Otherwise the label holds the first
        /// two and the button counts the rest: 5 addresses give "a, b" with MoreRecipients where XX
        /// becomes 3, and 3 addresses use the singular MoreRecipient text. The collapsed branch
        /// copies two entries; callers pass show = false only for more than two.
        /// </summary>
        private void SetRecipientAddress(FlowLayoutPanel container, string[] recipients, Button showOther, bool show, Label label)
        {
            if (recipients.Length == 0)
            {
                container.Visible = false;
                return;
            }
            if (show)
            {
                label.Text = string.Join(", ", recipients);
                showOther.Visible = false;
            }
            else
            {
                string[] first2 = new string[2];

                Array.Copy(recipients, first2, 2);

                int others = recipients.Length - 2;
                if (others == 1)
                {
                    showOther.Text = OutlookAddinFromAPI.Properties.Resources.MoreRecipient;
                }
                else
                {
                    showOther.Text = OutlookAddinFromAPI.Properties.Resources.MoreRecipients.Replace("XX", others.ToString());
                }
                label.Text = string.Join(", ", first2);
                showOther.Visible = true;

            }
        }

        /// <summary>
        /// Each address label may grow to the header width minus the action/date block, both
        /// blocks' margins, the row caption and the label's own margin. A MaximumSize height of 0
        /// leaves the height unbounded. SpringPanel takes whatever width the two blocks leave,
        /// clamped at 0 for a narrow window.
        /// </summary>
        private void ResizeHeaderPanel()
        {
            int ToDelta = this.MessageHeader.Width 
                                - this.ActionDatePanel.Width 
                                - this.HeaderRecipientsPanel.Margin.Horizontal 
                                - this.ActionDatePanel.Margin.Horizontal 
                                - this.ToLabel.Width 
                                - this.ToLabel.Margin.Horizontal
                                - this.ToRecipientAddressLabel.Margin.Horizontal;
            int CcDelta = this.MessageHeader.Width 
                                - this.ActionDatePanel.Width 
                                - this.HeaderRecipientsPanel.Margin.Horizontal 
                                - this.ActionDatePanel.Margin.Horizontal 
                                - this.CcLabel.Width 
                                - this.CcLabel.Margin.Horizontal
                                - this.CcRecipientAddressLabel.Margin.Horizontal;
            int CciDelta = this.MessageHeader.Width 
                                - this.ActionDatePanel.Width 
                                - this.HeaderRecipientsPanel.Margin.Horizontal 
                                - this.ActionDatePanel.Margin.Horizontal 
                                - this.CciLabel.Width 
                                - this.CciLabel.Margin.Horizontal
                                - this.CciRecipientAddressLabel.Margin.Horizontal;
            this.ToRecipientAddressLabel.MaximumSize = new Size(ToDelta, 0);
            this.CcRecipientAddressLabel.MaximumSize = new Size(CcDelta, 0);
            this.CciRecipientAddressLabel.MaximumSize = new Size(CciDelta, 0);
            int SpringDelta = this.MessageHeader.Width - this.HeaderRecipientsPanel.Width - this.ActionDatePanel.Width -  this.HeaderRecipientsPanel.Margin.Horizontal - this.ActionDatePanel.Margin.Horizontal;
            this.SpringPanel.Width = Math.Max(0,SpringDelta);
        }
        /// <summary>
        /// A file that is not downloadable opens the content's site URL through the shell instead;
        /// if that throws, the message is shown and the download code below still runs. Any other
        /// entry is either saved under a folder the user picks or extracted into a fresh temp
        /// folder and opened, each on its own thread.
        /// </summary>
        private void DownloadEntry(FileEntry entry, bool toTempAndOpen = false)
        {
            if (!entry.isdir && !entry.downloadable)
            {
                try
                {
                    string url = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(
                        ReaderContext.BFDllHandleSession[0],
                        token,
                        CONTENT_INFO_SITEURL,
                        1));
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = url,
                        UseShellExecute = true
                    });
                    return;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            if(!toTempAndOpen)
            {
                using (var dlg = new CommonOpenFileDialog())
                {
                    dlg.Title = OutlookAddinFromAPI.Properties.Resources.SelectTargetDir;
                    dlg.IsFolderPicker = true;
                    dlg.EnsurePathExists = true;
                    dlg.Multiselect = false;

                    if (dlg.ShowDialog() == CommonFileDialogResult.Ok &&
                        !String.IsNullOrWhiteSpace(dlg.FileName))
                    {
                        string selectedPath = dlg.FileName;


                        // DateTime.Now.ToFileTime gives a new ID for each request. It is stamped
                        // on the entry and passed down, and downloadFile skips any entry whose
                        // downloadID no longer matches, so an entry requested again before this
                        // thread reaches it is skipped here.
                        long downloadID = DateTime.Now.ToFileTime();

                        entry.downloadID = downloadID;
                        saveCounter++;
                        // The finally keeps saveCounter balanced even when extraction throws.
                        Thread extractThread = new Thread(() =>
                        {
                            try
                            {
                                if (entry.isdir)
                                {
                                    downloadDir(entry, selectedPath, downloadID);
                                }
                                else
                                {
                                    downloadFile(entry, selectedPath, downloadID);
                                }
                            }
                            finally
                            {
                                saveCounter--;
                            }
                        });
                        extractThread.Start();
                    }
                }
            }
            else
            {
                long downloadID = DateTime.Now.ToFileTime();
                entry.downloadID = downloadID;
                // Each open-in-place request writes into a folder of its own,
                // %TEMP%\LorvoNo\<downloadID>.
                string tempDownloadDir =
                    Path.Combine(
                        Path.GetTempPath(), "LorvoNo",
                        downloadID.ToString());
                Directory.CreateDirectory(tempDownloadDir);
                saveCounter++;
                // A folder is opened in the shell after all its files are extracted. A single file
                // is opened only if downloadFile returned a path that exists; otherwise the
                // FileNotFoundException thrown here is caught below and nothing is shown.
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        if (entry.isdir)
                        {
                            downloadDir(entry, tempDownloadDir, downloadID);
                            OpenWithShell(tempDownloadDir);
                        }
                        else
                        {
                            string savedPath = downloadFile(entry, tempDownloadDir, downloadID);
                            if (!string.IsNullOrWhiteSpace(savedPath) && System.IO.File.Exists(savedPath))
                            {
                                OpenWithShell(savedPath);
                            }
                            else
                            {
                                throw new FileNotFoundException("Downloaded file could not be found.", savedPath);
                            }
                        }
                    }
                    catch(Exception )
                    {

                    }
                    finally
                    {
                        saveCounter--;
                    }
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Opens a file or folder with its registered shell handler, as a double-click in Explorer
        /// would.
        /// </summary>
        private static void OpenWithShell(string path)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = path,
                UseShellExecute = true
            });
        }


        /// <summary>
        /// Recreates one folder of the tree on disk and fills it depth-first. If the folder path
        /// would leave folderPath, nothing is created. All children are first passed to
        /// SetDownloadingRecursive with this downloadID; subfolders are then processed before this
        /// folder's own files.
        /// </summary>
        private void downloadDir(FileEntry entry, string folderPath, long downloadID)
        {
            string entryName = Utils.ConvertToUTF8(entry.name);


            string newDirPath = Path.Combine(folderPath, entryName);
            if (!IsInsideFolder(folderPath, newDirPath))
            {
                return;
            }
            Directory.CreateDirectory(newDirPath);
            entry.downloading = true;
            entry.downloadPath = newDirPath;
            entry.progress = 0;
            entry.cancel = 0;
            // The entry's Update callback runs on the UI thread so its row can redraw with the new
            // downloading state.
            this.Invoke((MethodInvoker)delegate ()
            {
                entry.Update?.Invoke();
            });
            if (entry.children != null)
            {

                List<FileEntry> filesList = new List<FileEntry>();
                foreach (var child in entry.children)
                {
                    child.SetDownloadingRecursive(true, downloadID);
                }
                foreach (var child in entry.children)
                {
                    if (child.isdir)
                    {
                        downloadDir(child, newDirPath, downloadID);
                    }
                    else
                    {
                        filesList.Add(child);
                    }
                }
                foreach (var file in filesList)
                {
                    downloadFile(file, newDirPath, downloadID);
                }
            }
        }

        /// <summary>
        /// Accepts path only when its full form lies under folderPath, ignoring case. A separator
        /// is appended to the base so a sibling with a longer name does not match: with base
        /// C:\Out, C:\Out\a.txt passes, while C:\Outside\a.txt and C:\Out\..\a.txt (full form
        /// C:\a.txt) fail. Any exception from GetFullPath counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Timer handler on a thread-pool thread: recomputes progress for every root, stops the
        /// timer once no entry is downloading, and updates the browser's download button state
        /// through Invoke.
        /// </summary>
        private void UpdateAllDownloadProgress(object sender, EventArgs e)
        {
            bool hasDownload = false;
            foreach (FileEntry entry in fileStructure)
            {
                UpdateDownloadProgress(entry, ref hasDownload);
            }
            if (!hasDownload)
            {
                updateDLTimer.Stop();
            }
            this.Invoke((MethodInvoker)delegate ()
            {
                attachmentBrowser.UpdateDownloadButtonState(hasDownload);
            });
        }
        /// <summary>
        /// Walks the tree and records whether any entry is downloading. Progress is in thousandths,
        /// and 1000 means done. A folder's progress is rebuilt after its children are updated: each
        /// child adds size×progress/1000 bytes, or its full size if cancel is non-zero. Children of
        /// 400 bytes at 500 and 600 bytes cancelled give 200+600=800; with a folder size of 1000
        /// that is 800. A folder of size 0 counts as 1000.
        /// </summary>
        private void UpdateDownloadProgress(FileEntry entry, ref bool hasDownload)
        {
            hasDownload |= entry.downloading;
            if (entry.isdir)
            {
                long size = 0L;
                if (entry.children != null)
                {
                    foreach (var child in entry.children)
                    {
                        UpdateDownloadProgress(child, ref hasDownload);
                        if (child.cancel == 0)
                        {
                            size += (child.size * child.progress) / 1000;
                        }
                        else
                        {
                            size += child.size;
                        }
                    }
                }
                entry.progress = entry.size > 0 ? (int)((size * 1000) / entry.size) : 1000;
            }
            // Reaching 1000 clears downloading and redraws the row; an entry still downloading
            // gets a progress refresh instead, each through Invoke.
            if (entry.progress == 1000)
            {
                entry.downloading = false;
                this.Invoke((MethodInvoker)delegate ()
                {
                    entry.Update?.Invoke();
                });
                
            }
            if (entry.downloading)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    entry.UpdateProgress?.Invoke();
                });
            }

        }
        /// <summary>
        /// Extracts one file into folderPath and returns the path chosen for it. It returns null
        /// without extracting when the entry belongs to another download request, is not
        /// downloadable, or its path would leave folderPath. After a native failure it still
        /// returns the chosen path.
        /// </summary>
        private string downloadFile(FileEntry entry, string folderPath, long downloadID)
        {
            if (entry.downloadID != downloadID)
            {
                return null;
            }
            if (!entry.downloadable)
            {
                return null;
            }
            FileEntry parent = entry.parent;
            string name = entry.name;
            // i is the collision counter used in the " (n)" suffix.
            long i = 1;

            // re-decode the filename bytes as UTF8
            byte[] asLocal = Encoding.Default.GetBytes(entry.name);
            string strName = Encoding.UTF8.GetString(asLocal);

            string completePath = System.IO.Path.Combine(folderPath, strName);

            // Existing files are never overwritten: "report.pdf" becomes "report (1).pdf", then
            // "report (2).pdf", and a name without a dot gets the suffix at its end, "README (1)".
            // Each try starts from the original name, so suffixes do not stack.
            while (File.Exists(completePath))
            {
                int idx = strName.LastIndexOf('.');
                string append = "";
                if (idx == -1)
                {
                    append = strName + " (" + i.ToString() + ")";
                }
                else
                {
                    append = strName.Substring(0, idx) + " (" + i.ToString() + ")" +
                                 strName.Substring(idx);
                }
                completePath = System.IO.Path.Combine(folderPath, append);
                i++;
            }

            if (!IsInsideFolder(folderPath, completePath))
            {
                return null;
            }

            // Separately from the disk path, the in-content path is built from the parent chain
            // with '/' separators, such as "docs/sub/report.pdf", using the raw entry names rather
            // than the re-decoded one.
            while (parent != null)
            {
                name = parent.name + "/" + name;
                parent = parent.parent;
            }
            // The entry is marked active and the progress timer is running before the blocking
            // extract starts, so progress can be polled while the call blocks.
            entry.downloading = true;
            entry.downloadPath = completePath;
            entry.progress = 0;
            if(!updateDLTimer.Enabled)
            {
                updateDLTimer.Start();
            }
            this.Invoke((MethodInvoker)delegate ()
            {
                attachmentBrowser.UpdateDownloadButtonState(true);
                attachmentBrowser.ResizeFileTree();
            });
            // The target path goes to the native call as a zero-terminated UTF-8 buffer in
            // unmanaged memory, which is freed right after the call returns.
            byte[] strDir = Encoding.UTF8.GetBytes(completePath + "\0");
            IntPtr fullPath = Marshal.AllocHGlobal(strDir.Length);

            Marshal.Copy(strDir, 0, fullPath, strDir.Length);
            // progress and cancel are passed by reference to the entry's own fields; the 250 ms
            // timer reads entry.progress while this call blocks.
            int res = LorvoNoAPI.BF_ExtractContentEntryFile(
                ReaderContext.BFDllHandleSession[0],
                token,
                name,
                fullPath,
                password,
                1,
                ref entry.progress,
                ref entry.cancel); 
            Marshal.FreeHGlobal(fullPath);

            // On failure the entry is reset and the localized native error is shown on the UI
            // thread; when BF_GetLastErrorCode itself returns 280, an extra session-interruption
            // text is appended.
            if(res != 0)
            {
                entry.downloading = false;
                entry.downloadPath = null;
                int code = 0;
                int codeRes = LorvoNoAPI.BF_GetLastErrorCode(ReaderContext.BFDllHandleSession[0], ref code);
                IntPtr errorPtr = LorvoNoAPI.BF_GetLastErrorUNI(
                    ReaderContext.BFDllHandleSession[0],
                    System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                string error = Marshal.PtrToStringUni(errorPtr);
                if (codeRes == 280)
                {
                    error = error + " " + Properties.Resources.ErrorInterruptedSession;
                }

                this.Invoke((MethodInvoker)delegate ()
                {
                    attachmentBrowser.ResizeFileTree();
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.FollowingError + "\n " + error);
                });
            }
            else
            {
                // Delete file if it was cancelled.
                if(entry.cancel == 1)
                {
                    File.Delete(completePath);
                }

                // Success is finished on the UI thread: progress is forced to 1000, and the
                // download button shows whether any entry anywhere is still downloading.
                this.Invoke((MethodInvoker)delegate ()
                {
                    entry.progress = 1000;
                    entry.downloading = false;

                    attachmentBrowser.ResizeFileTree();
                    bool attDLStatus = false;
                    foreach (FileEntry etr in fileStructure)
                    {
                        etr.hasDownloadingEntry(ref attDLStatus);
                    }
                    attachmentBrowser.UpdateDownloadButtonState(attDLStatus);
                });
            }
            return completePath;
        }

        /// <summary>
        /// Shared handler for form resize, split container resize and splitter moves, and skipped
        /// while the window is minimized. It re-centres the progress ring, sizes the attachment
        /// browser and, if present, the Nextcloud browser to Panel2, and recomputes header widths.
        /// </summary>
        private void AttachmentView_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            this.ProgressB.Location = new Point((this.SplitMsgAttachments.Panel1.Size.Width - this.ProgressB.Size.Width) / 2, (this.SplitMsgAttachments.Panel1.Size.Height - this.ProgressB.Size.Height) / 2);
            this.attachmentBrowser.Size = new Size(this.SplitMsgAttachments.Panel2.Width, this.SplitMsgAttachments.Panel2.Height);
            if (nextcloudBrowser != null)
            {
                nextcloudBrowser.Size = new Size(this.SplitMsgAttachments.Panel2.Width, this.SplitMsgAttachments.Panel2.Height);
            }
            ResizeHeaderPanel();
            MessagePanel.Invalidate();
       }

       /// <summary>
       /// Toggles the attachment pane and resets its DPI-scaled minimum width and splitter the same
       /// way the constructor does; controls are fitted again only when the pane becomes visible.
       /// </summary>
       private void ShowAttachments_Click(object sender, EventArgs e)
        {
            Graphics graphics = this.CreateGraphics();
            this.SplitMsgAttachments.Panel2Collapsed = !this.SplitMsgAttachments.Panel2Collapsed;
            this.SplitMsgAttachments.Panel2MinSize = (int)(550 * graphics.DpiX / 144);
            this.SplitMsgAttachments.SplitterDistance = this.SplitMsgAttachments.Size.Width - SplitMsgAttachments.Panel2MinSize;
            graphics.Dispose();

            if (!this.SplitMsgAttachments.Panel2Collapsed)
            {
                AttachmentView_Resize(null, null);
            }
        }

        /// <summary>
        /// Saves every root entry into one chosen folder on a single thread. All entries share the
        /// ID -1, which is passed to SetDownloadingRecursive and to every downloadDir and
        /// downloadFile call, and those calls compare it with each entry's downloadID.
        /// </summary>
        private void DownloadAll()
        {
            using (var dlg = new CommonOpenFileDialog())
            {
                dlg.Title = OutlookAddinFromAPI.Properties.Resources.SelectTargetDir;
                dlg.IsFolderPicker = true;
                dlg.EnsurePathExists = true;
                dlg.Multiselect = false;

                if (dlg.ShowDialog() == CommonFileDialogResult.Ok &&
                    !String.IsNullOrWhiteSpace(dlg.FileName))
                {
                    string selectedPath = dlg.FileName;
                    long downloadID = -1L;
                    saveCounter++;
                    Thread extractThread = new Thread(() =>
                    {
                        foreach (FileEntry entry in fileStructure)
                        {
                            entry.SetDownloadingRecursive(true, downloadID);
                        }
                        foreach (FileEntry entry in fileStructure)
                        {
                            if(entry.isdir)
                            {
                                downloadDir(entry, selectedPath, downloadID);
                            }
                            else
                            {
                                downloadFile(entry, selectedPath, downloadID);
                            }
                        }
                        saveCounter--;
                    });
                    extractThread.Start();
                }
            }
        }

        /// <summary>
        /// Saves the root message.html through the folder-picker path of DownloadEntry, and does
        /// nothing if there is none.
        /// </summary>
        private void DownloadMsg_Click(object sender, EventArgs e)
        {
            foreach(FileEntry entry in fileStructure)
            {
                if(entry.name == "message.html")
                {
                    DownloadEntry(entry);
                    return;
                }
            }
        }

        private void Fingerprint_Click(object sender, EventArgs e)
        {
            ParentWndWrapper.CenterForm(new ShowFingerprint(fingerprint));
        }

        /// <summary>
        /// Replaces the attachment browser with the Nextcloud folder browser in Panel2, creating it
        /// and its handlers only when none exists. Cancelling brings the attachment browser back;
        /// choosing a folder shows a loader and runs SaveToNextcloud on a new thread.
        /// </summary>
        private void DisplayNextcloudBrowser()
        {
            attachmentBrowser.Visible = false;
            if (nextcloudBrowser == null)
            {
                nextcloudBrowser = new NextcloudBrowser(ReaderContext, true);
                nextcloudBrowser.CancelBrowser += new System.Action(() =>
                {
                    attachmentBrowser.Visible = true;
                    attachmentBrowser.CancelNextcloud();
                    SplitMsgAttachments.Panel2.Controls.Remove(nextcloudBrowser);
                    nextcloudBrowser = null;
                });
                nextcloudBrowser.SaveToNextcloudFolder += new Action<FileEntry>((FileEntry fe) =>
                {
                    nextcloudBrowser.SetLoader(true);
                    Thread saveToNcThread = new Thread(() =>
                    {
                        SaveToNextcloud(fe);
                    });
                    saveToNcThread.Start();
                });
            }

            SplitMsgAttachments.Panel2.Controls.Add(nextcloudBrowser);
            AttachmentView_Resize(null, null);
        }

        /// <summary>
        /// Uploads the attachments selected in the attachment browser into a Nextcloud folder,
        /// breadth-first, through a queue of (entry, target path) pairs; a null destination means
        /// "/". A folder only queues its children with its name appended: a root folder "A" holding
        /// "b.txt" with a null destination uploads in-content "A/b.txt" into "/A/". A failed upload
        /// shows its error and the rest continue; at the end the attachment browser comes back on
        /// the UI thread.
        /// </summary>
        private void SaveToNextcloud(FileEntry destination)
        {
            Queue queue = new Queue();
            foreach (FileEntry rootEntry in attachmentBrowser.GetSelectedAttachments())
            {
                queue.Enqueue(new Tuple<FileEntry, string>(rootEntry, destination != null ? destination.fullpath : "/"));
            }

            while (queue.Count > 0)
            {
                var tuple = queue.Dequeue() as Tuple<FileEntry, string>;
                var entry = tuple.Item1;
                string parentPath = tuple.Item2;
                if (entry != null)
                {
                    FileEntry parent = entry.parent;
                    string name = entry.name;
                    while (parent != null)
                    {
                        name = parent.name + "/" + name;
                        parent = parent.parent;
                    }

                    if (entry.isdir)
                    {
                        if (entry.children != null)
                        {
                            foreach (var child in entry.children)
                            {
                                queue.Enqueue(new Tuple<FileEntry, string>(child, parentPath + entry.name + "/"));
                            }
                        }
                    }
                    else
                    {
                        int res = LorvoNoAPI.BF_UploadContentEntryFileToNextcloud(
                            ReaderContext.BFDllHandleSession[0],
                            token,
                            name,
                            parentPath,
                            password,
                            1);
                        if (res != 0)
                        {
                            ShowLastBFError(true);
                        }
                    }
                }
            }

            this.Invoke((MethodInvoker)delegate ()
            {
                attachmentBrowser.Visible = true;
                attachmentBrowser.CancelNextcloud();
                attachmentBrowser.AttachmentView_Resize(null, null);
                SplitMsgAttachments.Panel2.Controls.Remove(nextcloudBrowser);
                nextcloudBrowser = null;
            });
        }
        /// <summary>
        /// Builds the HTML quoted into a reply or forward. It returns "" when the tree has no
        /// message.html, null when extraction fails, and otherwise a header block with sender, date
        /// and title followed by the message, with the same element and attribute removal as
        /// PrepareForm. It reads form labels, so it has to run on the UI thread.
        /// </summary>
        private string ExtractRawMessage()
        {
            bool hasMessage = false;
            foreach (FileEntry entry in fileStructure)
            {
                if (entry.name == "message.html")
                {
                    hasMessage = true;
                    break;
                }
            }
            if (!hasMessage)
            {
                return "";
            }

            IntPtr bodyPtr = LorvoNoAPI.BF_ExtractContentMessage(
                ReaderContext.BFDllHandleSession[0],
                token,
                password,
                1,
                0);

            if (bodyPtr == IntPtr.Zero)
            {
                ShowLastBFError();
                return null;
            }

            int count = 0;
            while (Marshal.ReadByte(bodyPtr, count) != 0) { count++; }
            byte[] rawString = new byte[count];
            Marshal.Copy(bodyPtr, rawString, 0, rawString.Length);
            string messageStr = Encoding.UTF8.GetString(rawString);

            // Remove JS scripts, event handlers and other active markup (security reasons if transfer is resent) should never happen but...
            var doc = new HtmlDocument();
            doc.LoadHtml(messageStr);

            var nodesScript = doc.DocumentNode.SelectNodes("//script|//iframe|//frame|//object|//embed|//applet");
            if (nodesScript != null)
            {
                foreach (var node in nodesScript)
                {
                    node.Remove();
                }
            }
            foreach (var attr in doc.DocumentNode.Descendants().SelectMany(n => n.Attributes).Where(a => a.Name.StartsWith("on") || Regex.IsMatch(Regex.Replace(HtmlEntity.DeEntitize(a.Value), @"[\x00-\x20]", ""), "^(java|vb)script:", RegexOptions.IgnoreCase)).ToList())
            {
                attr.Remove();
            }

            // Sender and title come from labels and are HTML-encoded before insertion; the date
            // label text is inserted as it is.
            return
                "<br><br><hr><div style=\"width: 100%; background: #EEEEFF\"><div>" +
                OutlookAddinFromAPI.Properties.Resources.Sender + ": " + System.Net.WebUtility.HtmlEncode(SenderAddress.Text) + "</div><div>" +
                OutlookAddinFromAPI.Properties.Resources.SendDate + ": " + SentDateLabel.Text + "</div><div>" +
                OutlookAddinFromAPI.Properties.Resources.Object + ": " + System.Net.WebUtility.HtmlEncode(TransferObject.Text) + "</div></div><br><br>" +
                doc.DocumentNode.OuterHtml;
        }

        /// <summary>
        /// Opens a new mail quoting the transfer; its context comes from the ribbon once its
        /// inspector is shown.
        /// </summary>
        private BlueFilesContext OpenAnswer(Outlook.MailItem mail, string prefix)
        {
            mail.Subject = prefix + TransferObject.Text;
            mail.HTMLBody = ExtractRawMessage();
            mail.Display();
            BlueFilesContext ctx = AddinRibbon.GetBlueFilesContext(mail);
            // The context is marked for manual secured sending before the caller fills in the rest
            // of it.
            ctx.ManualSecuredSending = true;
            return ctx;
        }

        /// <summary>
        /// Shared by Reply and Reply all, which are told apart by sender. The reply goes to the
        /// sender. Reply-all adds every To and Cc address as CC except the sender and the current
        /// user, meaning the context's user or the add-in login when none is set. The new mail's
        /// context then receives the parent content's name, links, ownership, password and
        /// root-access flags and the mandatory reply recipients, all read through this reader's
        /// session.
        /// </summary>
        private void ReplyTo_Click(object sender, EventArgs e)
        {
            IntPtr handle = ReaderContext.BFDllHandleSession[0];
            Outlook.MailItem reply = ThisAddIn.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
            reply.To = SenderMail;
            if (sender == ReplyAllBtn)
            {
                string self = ReaderContext.ContextUser ?? ThisAddIn.Login;
                reply.CC = string.Join(";", RecipientByType.To.Concat(RecipientByType.Cc).Where(r => r != SenderMail && r != self));
            }
            BlueFilesContext ctx = OpenAnswer(reply, "RE: ");
            ctx.ParentContentName = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(handle, token, CONTENT_INFO_CONTENTNAME, 1));
            ctx.LinkedContents = LorvoNoAPI.BF_GetLinkedContentInfos(handle, token, 1, 1);
            ctx.IsRootOwner = LorvoNoAPI.BF_IsRootOwner(handle, token, 1) == 1;
            ctx.RootContentHasPassword = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(handle, token, CONTENT_INFO_ROOT_HAS_PASSWORD, 1)) == "1";
            ctx.ForcePassword = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(handle, token, CONTENT_INFO_FORCED_PASSWORD, 1)) == "1";
            ctx.HasRootAccess = Marshal.PtrToStringAnsi(LorvoNoAPI.BF_GetContentSpecificInfo(handle, token, CONTENT_INFO_HAS_ROOT_ACCESS, 1)) == "1";
            // A null reply-recipient JSON string is read as an empty list.
            ctx.MandatoryReplyRecipients = JsonConvert.DeserializeObject<List<string>>(LorvoNoAPI.BF_GetReplyRecipients(handle, token, 1, 1) ?? "[]");
            BlueFilesContext.RegisterReply(reply);
            OpenReplyPanel?.Invoke(ctx, reply.GetInspector);
            // Captures the click handler's UI context, so whatever thread calls
            // UpdateReplyRecipientCheck, CheckReplyRecipients runs through Post on that context.
            SynchronizationContext ui = SynchronizationContext.Current;
            ctx.UpdateReplyRecipientCheck = ok => ui.Post(_ => CheckReplyRecipients?.Invoke(ctx, reply, ok), null);
        }

        /// <summary>
        /// Forward opens a new mail with the quoted message and lists every root entry except
        /// message.html as a special attachment from this transfer. Its context carries the parked
        /// original session handle, the token and the password of this transfer.
        /// </summary>
        private void Transfer_Click(object sender, EventArgs e)
        {
            Outlook.MailItem forward = ThisAddIn.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
            BlueFilesContext ctx = OpenAnswer(forward, "TR: ");
            ctx.ForwardTransferHandle = SessionHandleForTransfer[0];
            ctx.ForwardToken = token;
            ctx.ForwardPassword = password;
            foreach (FileEntry entry in fileStructure.Where(f => f.name != "message.html"))
            {
                ctx.AddSpecialAttachments(new FileEntry { name = entry.name, fullpath = entry.fullpath, size = entry.size - 32, isdir = entry.isdir, source = FileEntry.FileSource.SRC_BLUEFILES_TRANSFER });
            }
            BlueFilesContext.RegisterTransfer(forward);
            OpenAttachmentPanel?.Invoke(ctx, forward);
        }


        /// <summary>
        /// Fetches the last native error in the current UI language. With invokeShow the bare
        /// message is shown through Invoke and the form can be closed; this is the form used from
        /// background threads here. Without it the message gets the FollowingError prefix and is
        /// shown directly, so the caller has to be on the UI thread already.
        /// </summary>
        private void ShowLastBFError(bool invokeShow = false, bool close = false)
        {
            IntPtr errorPtr = LorvoNoAPI.BF_GetLastErrorUNI(
                ReaderContext.BFDllHandleSession[0],
                System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            string error = Marshal.PtrToStringUni(errorPtr);

            if(invokeShow)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    System.Windows.Forms.MessageBox.Show(error);
                    if (close)
                    {
                        Close();
                    }
                });
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FollowingError + "\n " + error);
            }
        }

        /// <summary>
        /// Releases the reader's current native session and clears the slot. If PrepareForm was
        /// started, the release waits for it on a separate thread: PrepareForm Invokes onto the UI
        /// thread, so joining it here on the UI thread could leave both threads waiting on each
        /// other.
        /// </summary>
        private void TransferReader_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ReaderContext != null && ReaderContext.BFDllHandleSession[0] != IntPtr.Zero)
            {
                /*
                 * It needs to join the thread first which is inside a LorvoNoAPI generated by PrepareForm 
                 * to avoid crashes on release. 
                 */
                if (prepareThread != null)
                {
                    new System.Threading.Thread(() =>
                    {
                        prepareThread.Join();
                        LorvoNoAPI.BF_Release(ReaderContext.BFDllHandleSession[0], 0);
                        ReaderContext.BFDllHandleSession[0] = IntPtr.Zero;
                    }).Start();
                }
                else
                {
                    LorvoNoAPI.BF_Release(ReaderContext.BFDllHandleSession[0], 0);
                    ReaderContext.BFDllHandleSession[0] = IntPtr.Zero;
                }
            }
            BlueFilesContext.UnregisterReader(this);
        }

        /// <summary>
        /// Account-switch callback: on success it starts PrepareForm on a new thread; on failure
        /// nothing happens and the form keeps its spinner.
        /// </summary>
        public void InvokeClose(bool success)
        {
            if (success)
            {
                prepareThread = new Thread(() => PrepareForm());
                prepareThread.Start();
            }
        }

        public void InvokeWrongPassword()
        {
        }

        public void InvokeLockedAccount()
        {
        }

        public void InvokeOtherErrors(string error)
        {
        }

        /// <summary>
        /// Expanding a recipient row lists every address, hides its button and recomputes header
        /// widths because the row has grown. The Cc and Cci handlers below do the same.
        /// </summary>
        private void OtherToBtn_Click(object sender, EventArgs e)
        {
            ShowAllTo = true;
            SetRecipientAddress(ToRecipientPanel, RecipientByType.To, OtherToBtn, ShowAllTo, ToRecipientAddressLabel);
            ResizeHeaderPanel();
        }
        private void OtherCcBtn_Click(object sender, EventArgs e)
        {
            ShowAllCc = true;
            SetRecipientAddress(CcRecipientPanel, RecipientByType.Cc, OtherCcBtn, ShowAllCc, CcRecipientAddressLabel);
            ResizeHeaderPanel();
        }
        private void OtherCciBtn_Click(object sender, EventArgs e)
        {
            ShowAllCci = true;
            SetRecipientAddress(CciRecipientPanel, RecipientByType.Cci, OtherCciBtn, ShowAllCci, CciRecipientAddressLabel);
            ResizeHeaderPanel();
        }

        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. SplitMsgAttachments holds the progress ring and the WebBrowser in
        /// Panel1, and Panel2 receives the attachment browser in the constructor. MessageHeader
        /// holds the recipients block, SpringPanel and the action/date block. The WebBrowser has
        /// navigation, drop and its context menu disabled. Reply and Reply all share one click
        /// handler, and three resize-type events go to AttachmentView_Resize.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransferReader));
            this.SplitMsgAttachments = new SplitContainer();
            this.ProgressB = new OutlookAddinFromAPI.Components.CircularProgress();
            this.MessagePanel = new WebBrowser();
            this.MessageHeader = new FlowLayoutPanel();
            this.HeaderRecipientsPanel = new FlowLayoutPanel();
            this.SentByPanel = new FlowLayoutPanel();
            this.FromLabel = new Label();
            this.SenderAddress = new Label();
            this.ShowSenderFingerprintBtn = new Button();
            this.ToRecipientPanel = new FlowLayoutPanel();
            this.ToLabel = new Label();
            this.ToRecipientAddressPanel = new FlowLayoutPanel();
            this.ToRecipientAddressLabel = new GrowLabel();
            this.OtherToBtn = new Button();
            this.CcRecipientPanel = new FlowLayoutPanel();
            this.CcLabel = new Label();
            this.CcRecipientAddressPanel = new FlowLayoutPanel();
            this.CcRecipientAddressLabel = new Label();
            this.OtherCcBtn = new Button();
            this.CciRecipientPanel = new FlowLayoutPanel();
            this.CciLabel = new Label();
            this.CciRecipientAddressPanel = new FlowLayoutPanel();
            this.CciRecipientAddressLabel = new Label();
            this.OtherCciBtn = new Button();
            this.ObjetPanel = new FlowLayoutPanel();
            this.ObjectLabel = new Label();
            this.ObjectTextPanel = new FlowLayoutPanel();
            this.TransferObject = new Label();
            this.SpringPanel = new Panel();
            this.ActionDatePanel = new FlowLayoutPanel();
            this.ActionBtnPanel = new FlowLayoutPanel();
            this.DownloadMsgBtn = new Button();
            this.ShowAttachmentBtn = new Button();
            this.ReplyBtn = new Button();
            this.ReplyAllBtn = new Button();
            this.ForwardBtn = new Button();
            this.SentDatePanel = new FlowLayoutPanel();
            this.SentDateLabel = new Label();
            this.printDialog1 = new PrintDialog();
            ((ISupportInitialize)(this.SplitMsgAttachments)).BeginInit();
            this.SplitMsgAttachments.Panel1.SuspendLayout();
            this.SplitMsgAttachments.SuspendLayout();
            this.MessageHeader.SuspendLayout();
            this.HeaderRecipientsPanel.SuspendLayout();
            this.SentByPanel.SuspendLayout();
            this.ToRecipientPanel.SuspendLayout();
            this.ToRecipientAddressPanel.SuspendLayout();
            this.CcRecipientPanel.SuspendLayout();
            this.CcRecipientAddressPanel.SuspendLayout();
            this.CciRecipientPanel.SuspendLayout();
            this.CciRecipientAddressPanel.SuspendLayout();
            this.ObjetPanel.SuspendLayout();
            this.ObjectTextPanel.SuspendLayout();
            this.ActionDatePanel.SuspendLayout();
            this.ActionBtnPanel.SuspendLayout();
            this.SentDatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitMsgAttachments
            // 
            this.SplitMsgAttachments.BackColor = Color.White;
            this.SplitMsgAttachments.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.SplitMsgAttachments, "SplitMsgAttachments");
            this.SplitMsgAttachments.Name = "SplitMsgAttachments";
            this.SplitMsgAttachments.Panel1.Controls.Add(this.ProgressB);
            this.SplitMsgAttachments.Panel1.Controls.Add(this.MessagePanel);
            this.SplitMsgAttachments.SplitterMoved += new SplitterEventHandler(this.AttachmentView_Resize);
            this.SplitMsgAttachments.Resize += new EventHandler(this.AttachmentView_Resize);
            // 
            // ProgressB
            // 
            this.ProgressB.AnimationFunction = KnownAnimationFunctions.Liner;
            this.ProgressB.AnimationSpeed = 500;
            this.ProgressB.BackColor = Color.White;
            resources.ApplyResources(this.ProgressB, "ProgressB");
            this.ProgressB.ForeColor = Color.White;
            this.ProgressB.InnerColor = Color.White;
            this.ProgressB.InnerMargin = 2;
            this.ProgressB.InnerWidth = -1;
            this.ProgressB.MarqueeAnimationSpeed = 2000;
            this.ProgressB.Name = "ProgressB";
            this.ProgressB.OuterColor = Color.White;
            this.ProgressB.OuterMargin = -25;
            this.ProgressB.OuterWidth = 26;
            this.ProgressB.ProgressColor = Color.FromArgb(128, 191, 230);
            this.ProgressB.ProgressWidth = 16;
            this.ProgressB.SecondaryFont = new Font("Microsoft Sans Serif", 36F);
            this.ProgressB.StartAngle = 270;
            this.ProgressB.Style = ProgressBarStyle.Marquee;
            this.ProgressB.SubscriptColor = Color.FromArgb(166, 166, 166);
            this.ProgressB.SubscriptMargin = new Padding(10, -35, 0, 0);
            this.ProgressB.SubscriptText = ".23";
            this.ProgressB.SuperscriptColor = Color.FromArgb(166, 166, 166);
            this.ProgressB.SuperscriptMargin = new Padding(10, 35, 0, 0);
            this.ProgressB.SuperscriptText = "°C";
            this.ProgressB.TextMargin = new Padding(8, 8, 0, 0);
            this.ProgressB.Value = 68;
            // 
            // MessagePanel
            // 
            this.MessagePanel.AllowNavigation = false;
            this.MessagePanel.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.MessagePanel, "MessagePanel");
            this.MessagePanel.IsWebBrowserContextMenuEnabled = false;
            this.MessagePanel.Name = "MessagePanel";
            // 
            // MessageHeader
            // 
            resources.ApplyResources(this.MessageHeader, "MessageHeader");
            this.MessageHeader.BackColor = Color.White;
            this.MessageHeader.BorderStyle = BorderStyle.FixedSingle;
            this.MessageHeader.Controls.Add(this.HeaderRecipientsPanel);
            this.MessageHeader.Controls.Add(this.SpringPanel);
            this.MessageHeader.Controls.Add(this.ActionDatePanel);
            this.MessageHeader.ForeColor = Color.White;
            this.MessageHeader.Name = "MessageHeader";
            // 
            // HeaderRecipientsPanel
            // 
            resources.ApplyResources(this.HeaderRecipientsPanel, "HeaderRecipientsPanel");
            this.HeaderRecipientsPanel.Controls.Add(this.SentByPanel);
            this.HeaderRecipientsPanel.Controls.Add(this.ToRecipientPanel);
            this.HeaderRecipientsPanel.Controls.Add(this.CcRecipientPanel);
            this.HeaderRecipientsPanel.Controls.Add(this.CciRecipientPanel);
            this.HeaderRecipientsPanel.Controls.Add(this.ObjetPanel);
            this.HeaderRecipientsPanel.Name = "HeaderRecipientsPanel";
            // 
            // SentByPanel
            // 
            resources.ApplyResources(this.SentByPanel, "SentByPanel");
            this.SentByPanel.Controls.Add(this.FromLabel);
            this.SentByPanel.Controls.Add(this.SenderAddress);
            this.SentByPanel.Controls.Add(this.ShowSenderFingerprintBtn);
            this.SentByPanel.Name = "SentByPanel";
            // 
            // FromLabel
            // 
            resources.ApplyResources(this.FromLabel, "FromLabel");
            this.FromLabel.ForeColor = Color.Black;
            this.FromLabel.Name = "FromLabel";
            // 
            // SenderAddress
            // 
            resources.ApplyResources(this.SenderAddress, "SenderAddress");
            this.SenderAddress.ForeColor = Color.FromArgb(64, 64, 64);
            this.SenderAddress.Name = "SenderAddress";
            // 
            // ShowSenderFingerprintBtn
            // 
            resources.ApplyResources(this.ShowSenderFingerprintBtn, "ShowSenderFingerprintBtn");
            this.ShowSenderFingerprintBtn.BackColor = Color.Transparent;
            this.ShowSenderFingerprintBtn.BackgroundImage = Properties.Resources.fingerprint_new;
            this.ShowSenderFingerprintBtn.Cursor = Cursors.Hand;
            this.ShowSenderFingerprintBtn.FlatAppearance.BorderSize = 0;
            this.ShowSenderFingerprintBtn.Name = "ShowSenderFingerprintBtn";
            this.ShowSenderFingerprintBtn.TabStop = false;
            this.ShowSenderFingerprintBtn.UseVisualStyleBackColor = false;
            this.ShowSenderFingerprintBtn.Click += new EventHandler(this.Fingerprint_Click);
            // 
            // ToRecipientPanel
            // 
            resources.ApplyResources(this.ToRecipientPanel, "ToRecipientPanel");
            this.ToRecipientPanel.Controls.Add(this.ToLabel);
            this.ToRecipientPanel.Controls.Add(this.ToRecipientAddressPanel);
            this.ToRecipientPanel.Controls.Add(this.OtherToBtn);
            this.ToRecipientPanel.Name = "ToRecipientPanel";
            // 
            // ToLabel
            // 
            resources.ApplyResources(this.ToLabel, "ToLabel");
            this.ToLabel.ForeColor = Color.Black;
            this.ToLabel.Name = "ToLabel";
            // 
            // ToRecipientAddressPanel
            // 
            resources.ApplyResources(this.ToRecipientAddressPanel, "ToRecipientAddressPanel");
            this.ToRecipientAddressPanel.Controls.Add(this.ToRecipientAddressLabel);
            this.ToRecipientAddressPanel.Name = "ToRecipientAddressPanel";
            // 
            // ToRecipientAddressLabel
            // 
            resources.ApplyResources(this.ToRecipientAddressLabel, "ToRecipientAddressLabel");
            this.ToRecipientAddressLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.ToRecipientAddressLabel.Name = "ToRecipientAddressLabel";
            // 
            // OtherToBtn
            // 
            resources.ApplyResources(this.OtherToBtn, "OtherToBtn");
            this.OtherToBtn.ForeColor = Color.Black;
            this.OtherToBtn.Name = "OtherToBtn";
            this.OtherToBtn.UseVisualStyleBackColor = true;
            this.OtherToBtn.Click += new EventHandler(this.OtherToBtn_Click);
            // 
            // CcRecipientPanel
            // 
            resources.ApplyResources(this.CcRecipientPanel, "CcRecipientPanel");
            this.CcRecipientPanel.Controls.Add(this.CcLabel);
            this.CcRecipientPanel.Controls.Add(this.CcRecipientAddressPanel);
            this.CcRecipientPanel.Controls.Add(this.OtherCcBtn);
            this.CcRecipientPanel.Name = "CcRecipientPanel";
            // 
            // CcLabel
            // 
            resources.ApplyResources(this.CcLabel, "CcLabel");
            this.CcLabel.ForeColor = Color.Black;
            this.CcLabel.Name = "CcLabel";
            // 
            // CcRecipientAddressPanel
            // 
            resources.ApplyResources(this.CcRecipientAddressPanel, "CcRecipientAddressPanel");
            this.CcRecipientAddressPanel.Controls.Add(this.CcRecipientAddressLabel);
            this.CcRecipientAddressPanel.Name = "CcRecipientAddressPanel";
            // 
            // CcRecipientAddressLabel
            // 
            resources.ApplyResources(this.CcRecipientAddressLabel, "CcRecipientAddressLabel");
            this.CcRecipientAddressLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.CcRecipientAddressLabel.Name = "CcRecipientAddressLabel";
            // 
            // OtherCcBtn
            // 
            resources.ApplyResources(this.OtherCcBtn, "OtherCcBtn");
            this.OtherCcBtn.ForeColor = Color.Black;
            this.OtherCcBtn.Name = "OtherCcBtn";
            this.OtherCcBtn.UseVisualStyleBackColor = true;
            this.OtherCcBtn.Click += new EventHandler(this.OtherCcBtn_Click);
            // 
            // CciRecipientPanel
            // 
            resources.ApplyResources(this.CciRecipientPanel, "CciRecipientPanel");
            this.CciRecipientPanel.Controls.Add(this.CciLabel);
            this.CciRecipientPanel.Controls.Add(this.CciRecipientAddressPanel);
            this.CciRecipientPanel.Controls.Add(this.OtherCciBtn);
            this.CciRecipientPanel.Name = "CciRecipientPanel";
            // 
            // CciLabel
            // 
            resources.ApplyResources(this.CciLabel, "CciLabel");
            this.CciLabel.ForeColor = Color.Black;
            this.CciLabel.Name = "CciLabel";
            // 
            // CciRecipientAddressPanel
            // 
            resources.ApplyResources(this.CciRecipientAddressPanel, "CciRecipientAddressPanel");
            this.CciRecipientAddressPanel.Controls.Add(this.CciRecipientAddressLabel);
            this.CciRecipientAddressPanel.Name = "CciRecipientAddressPanel";
            // 
            // CciRecipientAddressLabel
            // 
            resources.ApplyResources(this.CciRecipientAddressLabel, "CciRecipientAddressLabel");
            this.CciRecipientAddressLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.CciRecipientAddressLabel.Name = "CciRecipientAddressLabel";
            // 
            // OtherCciBtn
            // 
            resources.ApplyResources(this.OtherCciBtn, "OtherCciBtn");
            this.OtherCciBtn.ForeColor = Color.Black;
            this.OtherCciBtn.Name = "OtherCciBtn";
            this.OtherCciBtn.UseVisualStyleBackColor = true;
            this.OtherCciBtn.Click += new EventHandler(this.OtherCciBtn_Click);
            // 
            // ObjetPanel
            // 
            resources.ApplyResources(this.ObjetPanel, "ObjetPanel");
            this.ObjetPanel.Controls.Add(this.ObjectLabel);
            this.ObjetPanel.Controls.Add(this.ObjectTextPanel);
            this.ObjetPanel.Name = "ObjetPanel";
            // 
            // ObjectLabel
            // 
            resources.ApplyResources(this.ObjectLabel, "ObjectLabel");
            this.ObjectLabel.ForeColor = Color.Black;
            this.ObjectLabel.Name = "ObjectLabel";
            // 
            // ObjectTextPanel
            // 
            resources.ApplyResources(this.ObjectTextPanel, "ObjectTextPanel");
            this.ObjectTextPanel.Controls.Add(this.TransferObject);
            this.ObjectTextPanel.Name = "ObjectTextPanel";
            // 
            // TransferObject
            // 
            resources.ApplyResources(this.TransferObject, "TransferObject");
            this.TransferObject.ForeColor = Color.FromArgb(64, 64, 64);
            this.TransferObject.Name = "TransferObject";
            // 
            // SpringPanel
            // 
            resources.ApplyResources(this.SpringPanel, "SpringPanel");
            this.SpringPanel.Name = "SpringPanel";
            // 
            // ActionDatePanel
            // 
            resources.ApplyResources(this.ActionDatePanel, "ActionDatePanel");
            this.ActionDatePanel.Controls.Add(this.ActionBtnPanel);
            this.ActionDatePanel.Controls.Add(this.SentDatePanel);
            this.ActionDatePanel.Name = "ActionDatePanel";
            // 
            // ActionBtnPanel
            // 
            resources.ApplyResources(this.ActionBtnPanel, "ActionBtnPanel");
            this.ActionBtnPanel.Controls.Add(this.DownloadMsgBtn);
            this.ActionBtnPanel.Controls.Add(this.ShowAttachmentBtn);
            this.ActionBtnPanel.Controls.Add(this.ReplyBtn);
            this.ActionBtnPanel.Controls.Add(this.ReplyAllBtn);
            this.ActionBtnPanel.Controls.Add(this.ForwardBtn);
            this.ActionBtnPanel.Name = "ActionBtnPanel";
            // 
            // DownloadMsgBtn
            // 
            this.DownloadMsgBtn.BackgroundImage = Properties.Resources.download_new;
            resources.ApplyResources(this.DownloadMsgBtn, "DownloadMsgBtn");
            this.DownloadMsgBtn.ForeColor = Color.White;
            this.DownloadMsgBtn.Name = "DownloadMsgBtn";
            this.DownloadMsgBtn.UseVisualStyleBackColor = true;
            this.DownloadMsgBtn.Click += new EventHandler(this.DownloadMsg_Click);
            // 
            // ShowAttachmentBtn
            // 
            this.ShowAttachmentBtn.BackgroundImage = Properties.Resources.attachment_new;
            resources.ApplyResources(this.ShowAttachmentBtn, "ShowAttachmentBtn");
            this.ShowAttachmentBtn.Name = "ShowAttachmentBtn";
            this.ShowAttachmentBtn.UseVisualStyleBackColor = true;
            this.ShowAttachmentBtn.Click += new EventHandler(this.ShowAttachments_Click);
            // 
            // ReplyBtn
            // 
            this.ReplyBtn.BackgroundImage = Properties.Resources.reply_new;
            resources.ApplyResources(this.ReplyBtn, "ReplyBtn");
            this.ReplyBtn.Name = "ReplyBtn";
            this.ReplyBtn.UseVisualStyleBackColor = true;
            this.ReplyBtn.Click += new EventHandler(this.ReplyTo_Click);
            // 
            // ReplyAllBtn
            // 
            this.ReplyAllBtn.BackgroundImage = Properties.Resources.reply_all_new;
            resources.ApplyResources(this.ReplyAllBtn, "ReplyAllBtn");
            this.ReplyAllBtn.Name = "ReplyAllBtn";
            this.ReplyAllBtn.UseVisualStyleBackColor = true;
            this.ReplyAllBtn.Click += new EventHandler(this.ReplyTo_Click);
            // 
            // ForwardBtn
            // 
            this.ForwardBtn.BackgroundImage = Properties.Resources.forward_new;
            resources.ApplyResources(this.ForwardBtn, "ForwardBtn");
            this.ForwardBtn.Name = "ForwardBtn";
            this.ForwardBtn.UseVisualStyleBackColor = true;
            this.ForwardBtn.Click += new EventHandler(this.Transfer_Click);
            // 
            // SentDatePanel
            // 
            resources.ApplyResources(this.SentDatePanel, "SentDatePanel");
            this.SentDatePanel.Controls.Add(this.SentDateLabel);
            this.SentDatePanel.Name = "SentDatePanel";
            // 
            // SentDateLabel
            // 
            resources.ApplyResources(this.SentDateLabel, "SentDateLabel");
            this.SentDateLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.SentDateLabel.Name = "SentDateLabel";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // TransferReader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.SplitMsgAttachments);
            this.Controls.Add(this.MessageHeader);
            this.Name = "TransferReader";
            this.FormClosed += new FormClosedEventHandler(this.TransferReader_FormClosed);
            this.Resize += new EventHandler(this.AttachmentView_Resize);
            this.SplitMsgAttachments.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitMsgAttachments)).EndInit();
            this.SplitMsgAttachments.ResumeLayout(false);
            this.MessageHeader.ResumeLayout(false);
            this.MessageHeader.PerformLayout();
            this.HeaderRecipientsPanel.ResumeLayout(false);
            this.HeaderRecipientsPanel.PerformLayout();
            this.SentByPanel.ResumeLayout(false);
            this.SentByPanel.PerformLayout();
            this.ToRecipientPanel.ResumeLayout(false);
            this.ToRecipientPanel.PerformLayout();
            this.ToRecipientAddressPanel.ResumeLayout(false);
            this.ToRecipientAddressPanel.PerformLayout();
            this.CcRecipientPanel.ResumeLayout(false);
            this.CcRecipientPanel.PerformLayout();
            this.CcRecipientAddressPanel.ResumeLayout(false);
            this.CcRecipientAddressPanel.PerformLayout();
            this.CciRecipientPanel.ResumeLayout(false);
            this.CciRecipientPanel.PerformLayout();
            this.CciRecipientAddressPanel.ResumeLayout(false);
            this.CciRecipientAddressPanel.PerformLayout();
            this.ObjetPanel.ResumeLayout(false);
            this.ObjetPanel.PerformLayout();
            this.ObjectTextPanel.ResumeLayout(false);
            this.ObjectTextPanel.PerformLayout();
            this.ActionDatePanel.ResumeLayout(false);
            this.ActionDatePanel.PerformLayout();
            this.ActionBtnPanel.ResumeLayout(false);
            this.SentDatePanel.ResumeLayout(false);
            this.SentDatePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
