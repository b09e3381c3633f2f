// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): plain classes, mail items and
// folders in memory, events raised synchronously. Only the members the add-in and stubs/OutlookHost use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olPostItem = 6 }
    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }
    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }
    public enum OlDisplayType { olUser = 0, olDistList = 1, olPrivateDistList = 5 }
    public enum OlAddressEntryUserType { olExchangeUserAddressEntry = 0, olSmtpAddressEntry = 30 }
    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }

    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);
    public delegate void ApplicationEvents_11_OptionsPagesAddEventHandler(PropertyPages Pages);
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void InspectorEvents_10_CloseEventHandler();
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_10_InlineResponseEventHandler(object Item);
    public delegate void ExplorerEvents_10_InlineResponseCloseEventHandler();
    public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
    public delegate void ItemEvents_10_AttachmentAddEventHandler(Attachment Attachment);
    public delegate void ItemEvents_10_AttachmentRemoveEventHandler(Attachment Attachment);
    public delegate void ItemEvents_10_CloseEventHandler(ref bool Cancel);

    public interface InspectorEvents_10_Event
    {
        event InspectorEvents_10_CloseEventHandler Close;
    }

    public interface ExplorerEvents_10_Event
    {
        event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
        event ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
        event ExplorerEvents_10_InlineResponseCloseEventHandler InlineResponseClose;
    }

    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
        event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
        event ItemEvents_10_AttachmentRemoveEventHandler AttachmentRemove;
        event ItemEvents_10_CloseEventHandler Close;
    }

    public interface PropertyPage
    {
        void Apply();
        bool Dirty { get; }
        void GetPageInfo(ref string HelpFile, ref int HelpContext);
    }

    public interface PropertyPageSite
    {
        void OnStatusChange();
    }

    public class PropertyPages : IEnumerable
    {
        internal readonly List<KeyValuePair<object, string>> pages = new List<KeyValuePair<object, string>>();
        public int Count { get { return pages.Count; } }
        public void Add(object Page, string Title) { pages.Add(new KeyValuePair<object, string>(Page, Title)); }
        public IEnumerator GetEnumerator() { return pages.Select(p => p.Key).GetEnumerator(); }
    }

    public class Application
    {
        readonly NameSpace session;
        readonly Explorer explorer;
        object activeWindow;

        public Application()
        {
            session = new NameSpace(this);
            explorer = new Explorer(this);
            Explorers = new Explorers(explorer);
            Inspectors = new Inspectors();
            activeWindow = explorer;
        }

        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event ApplicationEvents_11_OptionsPagesAddEventHandler OptionsPagesAdd;
        public Inspectors Inspectors { get; private set; }
        public Explorers Explorers { get; private set; }
        public NameSpace Session { get { return session; } }

        public NameSpace GetNamespace(string Type) { return session; }
        public dynamic CreateItem(OlItemType ItemType)
        {
            return ItemType == OlItemType.olPostItem ? new PostItem(this) : new MailItem(this);
        }
        public Explorer ActiveExplorer() { return explorer; }
        public Inspector ActiveInspector()
        {
            return activeWindow as Inspector ?? Inspectors.list.LastOrDefault();
        }
        public dynamic ActiveWindow() { return activeWindow; }

        internal void Activate(object window)
        {
            activeWindow = window;
        }

        internal void Closed(Inspector inspector)
        {
            Inspectors.list.Remove(inspector);
            if (activeWindow == inspector)
                activeWindow = (object)Inspectors.list.LastOrDefault() ?? explorer;
        }

        internal bool RaiseItemSend(object item)
        {
            bool cancel = false;
            ItemSend?.Invoke(item, ref cancel);
            return cancel;
        }

        /// <summary>The host's (not Outlook's API): raises OptionsPagesAdd and returns the pages added.</summary>
        public PropertyPages RaiseOptionsPagesAdd()
        {
            PropertyPages pages = new PropertyPages();
            OptionsPagesAdd?.Invoke(pages);
            return pages;
        }
    }

    public class Inspectors : IEnumerable
    {
        internal readonly List<Inspector> list = new List<Inspector>();
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        public int Count { get { return list.Count; } }
        public Inspector this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        internal void Opened(Inspector inspector)
        {
            list.Add(inspector);
            NewInspector?.Invoke(inspector);
        }
    }

    public class Explorers : IEnumerable
    {
        readonly List<Explorer> list = new List<Explorer>();
        internal Explorers(Explorer explorer) { list.Add(explorer); }
        public int Count { get { return list.Count; } }
        public Explorer this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Inspector : InspectorEvents_10_Event
    {
        readonly Application app;
        Word.Document editor;
        internal bool open;

        internal Inspector(Application app, MailItem item)
        {
            this.app = app;
            CurrentItem = item;
        }

        event InspectorEvents_10_CloseEventHandler closeEvent;
        event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close
        {
            add { closeEvent += value; }
            remove { closeEvent -= value; }
        }

        public dynamic CurrentItem { get; private set; }
        public object WordEditor { get { return editor ?? (editor = new Word.Document((MailItem)CurrentItem)); } }
        public string Caption { get { return ((MailItem)CurrentItem).Subject + " - Message"; } }
        public Application Application { get { return app; } }

        /// <summary>Shows the inspector: the first time, Outlook's NewInspector is raised.</summary>
        public void Display(object Modal = null)
        {
            if (!open)
            {
                open = true;
                app.Activate(this);
                app.Inspectors.Opened(this);
            }
            app.Activate(this);
        }

        public void Activate() { Display(); }

        public void Close(OlInspectorClose SaveMode)
        {
            if (!open)
                return;
            MailItem item = (MailItem)CurrentItem;
            if (SaveMode == OlInspectorClose.olSave)
                item.Save();
            open = false;
            closeEvent?.Invoke();
            item.RaiseClose();
            app.Closed(this);
        }
    }

    public class Selection : IEnumerable
    {
        internal readonly List<object> list = new List<object>();
        public int Count { get { return list.Count; } }
        public object this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
    }

    public class Explorer : ExplorerEvents_10_Event
    {
        readonly Application app;
        readonly Selection selection = new Selection();

        internal Explorer(Application app) { this.app = app; }

        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
        public event ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
        event ExplorerEvents_10_InlineResponseCloseEventHandler inlineResponseClose;
        event ExplorerEvents_10_InlineResponseCloseEventHandler ExplorerEvents_10_Event.InlineResponseClose
        {
            add { inlineResponseClose += value; }
            remove { inlineResponseClose -= value; }
        }

        public Selection Selection { get { return selection; } }
        public dynamic ActiveInlineResponse { get; private set; }
        public NameSpace Session { get { return app.Session; } }
        public MAPIFolder CurrentFolder { get { return app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox); } }
        public string Caption { get { return "Inbox - Outlook"; } }
        public Application Application { get { return app; } }

        public void Activate() { app.Activate(this); }

        public void ClearSelection()
        {
            if (selection.Count == 0)
                return;
            selection.list.Clear();
            SelectionChange?.Invoke();
        }

        public void AddToSelection(object Item)
        {
            if (selection.list.Contains(Item))
                return;
            selection.list.Add(Item);
            SelectionChange?.Invoke();
        }

        /// <summary>The host's: opens a mail as the explorer's inline response (InlineResponse).</summary>
        public void StartInlineResponse(MailItem item)
        {
            ActiveInlineResponse = item;
            app.Activate(this);
            InlineResponse?.Invoke(item);
        }

        /// <summary>The host's: closes the inline response (InlineResponseClose).</summary>
        public void CloseInlineResponse()
        {
            if (ActiveInlineResponse == null)
                return;
            inlineResponseClose?.Invoke();
            ActiveInlineResponse = null;
        }
    }

    public class NameSpace
    {
        readonly Application app;
        readonly Dictionary<OlDefaultFolders, Folder> folders = new Dictionary<OlDefaultFolders, Folder>();
        readonly Accounts accounts = new Accounts();
        readonly Recipient currentUser;

        internal NameSpace(Application app)
        {
            this.app = app;
            string user = Environment.GetEnvironmentVariable("OUTLOOK_USER");
            if (string.IsNullOrEmpty(user))
                user = "user@example.com";
            folders[OlDefaultFolders.olFolderInbox] = new Folder("Inbox");
            folders[OlDefaultFolders.olFolderDrafts] = new Folder("Drafts");
            folders[OlDefaultFolders.olFolderSentMail] = new Folder("Sent Items");
            folders[OlDefaultFolders.olFolderOutbox] = new Folder("Outbox");
            folders[OlDefaultFolders.olFolderDeletedItems] = new Folder("Deleted Items");
            accounts.list.Add(new Account(user, new Store(this)));
            currentUser = new Recipient(null, user, OlMailRecipientType.olOriginator, true);
        }

        public Application Application { get { return app; } }
        public Accounts Accounts { get { return accounts; } }
        public Recipient CurrentUser { get { return currentUser; } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            Folder f;
            return folders.TryGetValue(FolderType, out f) ? f : null;
        }

        public dynamic GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            foreach (Folder f in folders.Values)
                foreach (MailItem m in f.Items)
                    if (m.EntryID == EntryIDItem)
                        return m;
            throw new System.Runtime.InteropServices.COMException("The item could not be found.");
        }
    }

    public class Store
    {
        readonly NameSpace session;
        internal Store(NameSpace session) { this.session = session; }
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { return session.GetDefaultFolder(FolderType); }
    }

    public class Account
    {
        internal Account(string smtp, Store store) { SmtpAddress = smtp; DeliveryStore = store; }
        public string SmtpAddress { get; private set; }
        public string DisplayName { get { return SmtpAddress; } }
        public Store DeliveryStore { get; private set; }
    }

    public class Accounts : IEnumerable
    {
        internal readonly List<Account> list = new List<Account>();
        public int Count { get { return list.Count; } }
        public Account this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string name) { Name = name; Items = new Items(); }
        public string Name { get; private set; }
        public Items Items { get; private set; }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(string name) : base(name) { }
    }

    public class Items : IEnumerable
    {
        internal readonly List<object> list = new List<object>();
        public int Count { get { return list.Count; } }
        public object this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
    }

    public class PropertyAccessor
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object GetProperty(string SchemaName)
        {
            object v;
            if (!values.TryGetValue(SchemaName, out v))
                throw new System.Runtime.InteropServices.COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
            return v;
        }

        public void SetProperty(string SchemaName, object Value) { values[SchemaName] = Value; }
    }

    public class ExchangeUser
    {
        internal ExchangeUser(string smtp) { PrimarySmtpAddress = smtp; }
        public string PrimarySmtpAddress { get; private set; }
    }

    public class AddressEntry
    {
        readonly bool exchange;

        internal AddressEntry(string name, string address, bool exchange)
        {
            Name = name;
            Address = address;
            this.exchange = exchange;
            Members = new AddressEntries();
        }

        public string Name { get; private set; }
        public string Address { get; private set; }
        public OlDisplayType DisplayType { get { return OlDisplayType.olUser; } }
        public OlAddressEntryUserType AddressEntryUserType
        {
            get { return exchange ? OlAddressEntryUserType.olExchangeUserAddressEntry : OlAddressEntryUserType.olSmtpAddressEntry; }
        }
        public AddressEntries Members { get; private set; }
        public ExchangeUser GetExchangeUser() { return exchange ? new ExchangeUser(Address) : null; }
    }

    public class AddressEntries : IEnumerable
    {
        internal readonly List<AddressEntry> list = new List<AddressEntry>();
        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Recipient
    {
        internal Recipients owner;

        internal Recipient(Recipients owner, string text, OlMailRecipientType type, bool exchange = false)
        {
            this.owner = owner;
            Match m = Regex.Match(text ?? "", @"^\s*""?([^""<]*?)""?\s*<([^>]+)>\s*$");
            string address = m.Success ? m.Groups[2].Value.Trim() : (text ?? "").Trim();
            Name = m.Success && m.Groups[1].Value.Length > 0 ? m.Groups[1].Value : address;
            Type = (int)type;
            AddressEntry = new AddressEntry(Name, address, exchange);
            PropertyAccessor = new PropertyAccessor();
            if (address.Contains("@"))
                PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x39FE001E", address);
        }

        public string Name { get; private set; }
        public string Address { get { return AddressEntry.Address; } }
        public int Type { get; set; }
        public bool Resolved { get; internal set; }
        public OlDisplayType DisplayType { get { return OlDisplayType.olUser; } }
        public AddressEntry AddressEntry { get; private set; }
        public PropertyAccessor PropertyAccessor { get; private set; }

        public bool Resolve() { Resolved = true; return true; }
        public void Delete() { owner?.Remove(this); }
    }

    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> list = new List<Recipient>();
        public int Count { get { return list.Count; } }
        public Recipient this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        public Recipient Add(string Name)
        {
            Recipient r = new Recipient(this, Name, OlMailRecipientType.olTo);
            list.Add(r);
            return r;
        }

        public bool ResolveAll()
        {
            list.ForEach(r => r.Resolve());
            return true;
        }

        public void Remove(int Index) { Remove(list[Index - 1]); }

        internal void Remove(Recipient r)
        {
            list.Remove(r);
            r.owner = null;
        }

        internal string Line(OlMailRecipientType type)
        {
            return string.Join("; ", list.Where(r => r.Type == (int)type).Select(r => r.Name));
        }

        internal void SetLine(OlMailRecipientType type, string value)
        {
            list.RemoveAll(r => r.Type == (int)type);
            foreach (string part in (value ?? "").Split(';', ','))
                if (part.Trim().Length > 0)
                    list.Add(new Recipient(this, part.Trim(), type));
        }
    }

    public class Attachment
    {
        internal Attachment(MailItem parent, string path, OlAttachmentType type, string displayName)
        {
            Parent = parent;
            PathName = path;
            Type = type;
            FileName = string.IsNullOrEmpty(displayName) ? Path.GetFileName(path) : displayName;
            Size = File.Exists(path) ? (int)new FileInfo(path).Length : 0;
        }

        public MailItem Parent { get; private set; }
        public OlAttachmentType Type { get; private set; }
        public string FileName { get; private set; }
        public string DisplayName { get { return FileName; } }
        public string PathName { get; private set; }
        public int Size { get; private set; }

        public void SaveAsFile(string Path)
        {
            File.Copy(PathName, Attachments.LocalPath(Path), true);
        }

        public void Delete() { Parent.Attachments.Remove(this); }
    }

    public class Attachments : IEnumerable
    {
        readonly MailItem parent;
        internal readonly List<Attachment> list = new List<Attachment>();
        internal Attachments(MailItem parent) { this.parent = parent; }

        public int Count { get { return list.Count; } }
        public Attachment this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }

        /// <summary>Windows paths built with '\' name files under Linux too.</summary>
        internal static string LocalPath(string path)
        {
            return System.IO.Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string path = LocalPath(Source.ToString());
            if (!File.Exists(path))
                throw new System.Runtime.InteropServices.COMException("Cannot find this file: " + path);
            OlAttachmentType type = Type is OlAttachmentType ? (OlAttachmentType)Type : OlAttachmentType.olByValue;
            Attachment a = new Attachment(parent, path, type, DisplayName as string);
            list.Add(a);
            parent.RaiseAttachment(a, true);
            return a;
        }

        public void Remove(int Index) { Remove(list[Index - 1]); }

        internal void Remove(Attachment a)
        {
            if (list.Remove(a))
                parent.RaiseAttachment(a, false);
        }
    }

    public class MailItem : ItemEvents_10_Event
    {
        static int lastId;
        readonly Application app;
        readonly Recipients recipients = new Recipients();
        readonly PropertyAccessor accessor = new PropertyAccessor();
        string subject, body, htmlBody;
        OlBodyFormat bodyFormat = OlBodyFormat.olFormatHTML;
        bool deliveryReport;
        Inspector inspector;

        internal MailItem(Application app)
        {
            this.app = app;
            Attachments = new Attachments(this);
            SendUsingAccount = app.Session.Accounts[1];
        }

        public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
        public event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
        public event ItemEvents_10_AttachmentRemoveEventHandler AttachmentRemove;
        event ItemEvents_10_CloseEventHandler closeEvent;
        event ItemEvents_10_CloseEventHandler ItemEvents_10_Event.Close
        {
            add { closeEvent += value; }
            remove { closeEvent -= value; }
        }

        public Application Application { get { return app; } }
        public MAPIFolder Parent { get; private set; }
        public string EntryID { get; private set; }
        public string MessageClass { get; set; } = "IPM.Note";
        public bool Sent { get; set; }
        public DateTime ReceivedTime { get; set; }
        public string SenderEmailAddress { get; set; }
        public Account SendUsingAccount { get; set; }
        public Recipients Recipients { get { return recipients; } }
        public Attachments Attachments { get; private set; }
        public PropertyAccessor PropertyAccessor { get { return accessor; } }

        public string To { get { return recipients.Line(OlMailRecipientType.olTo); } set { SetLine(OlMailRecipientType.olTo, "To", value); } }
        public string CC { get { return recipients.Line(OlMailRecipientType.olCC); } set { SetLine(OlMailRecipientType.olCC, "CC", value); } }
        public string BCC { get { return recipients.Line(OlMailRecipientType.olBCC); } set { SetLine(OlMailRecipientType.olBCC, "BCC", value); } }

        public string Subject
        {
            get { return subject; }
            set { if (subject != value) { subject = value; Changed("Subject"); } }
        }

        public string HTMLBody
        {
            get { return htmlBody; }
            set
            {
                if (htmlBody == value)
                    return;
                htmlBody = value;
                body = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(value ?? "", @"<(head|style|script|title)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", ""));
                Changed("HTMLBody");
            }
        }

        public string Body
        {
            get { return body; }
            set
            {
                if (body == value)
                    return;
                body = value;
                htmlBody = "<html><body>" + System.Net.WebUtility.HtmlEncode(value ?? "").Replace("\n", "<br>") + "</body></html>";
                Changed("Body");
            }
        }

        public object RTFBody
        {
            get { return Encoding.ASCII.GetBytes("{\\rtf1\\ansi " + (body ?? "").Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}").Replace("\n", "\\par ") + "}"); }
        }

        public OlBodyFormat BodyFormat
        {
            get { return bodyFormat; }
            set { if (bodyFormat != value) { bodyFormat = value; Changed("BodyFormat"); } }
        }

        public bool OriginatorDeliveryReportRequested
        {
            get { return deliveryReport; }
            set { if (deliveryReport != value) { deliveryReport = value; Changed("OriginatorDeliveryReportRequested"); } }
        }

        public Inspector GetInspector { get { return inspector ?? (inspector = new Inspector(app, this)); } }

        /// <summary>Opens the mail's inspector (compose for a draft, read for a received mail).</summary>
        public void Display(object Modal = null) { GetInspector.Display(); }

        public void Save()
        {
            if (EntryID == null)
                EntryID = (++lastId).ToString("X8");
            if (Parent == null)
                MoveTo(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts));
        }

        public void SaveAs(string Path, object Type = null)
        {
            File.WriteAllText(Attachments.LocalPath(Path), htmlBody ?? body ?? "");
        }

        public object Move(MAPIFolder DestFldr)
        {
            Save();
            MoveTo(DestFldr);
            return this;
        }

        public void Delete()
        {
            MAPIFolder deleted = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
            if (Parent == deleted)
            {
                Parent.Items.list.Remove(this);
                Parent = null;
            }
            else
                Move(deleted);
        }

        /// <summary>Raises ItemSend; unless cancelled, the mail goes to Sent Items and its inspector closes.</summary>
        public void Send()
        {
            if (app.RaiseItemSend(this))
                return;
            Sent = true;
            if (Parent != app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems))
                Move(app.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
            if (inspector != null)
                inspector.Close(OlInspectorClose.olDiscard);
        }

        void MoveTo(MAPIFolder folder)
        {
            if (Parent == folder)
                return;
            Parent?.Items.list.Remove(this);
            Parent = folder;
            folder.Items.list.Add(this);
        }

        void SetLine(OlMailRecipientType type, string name, string value)
        {
            if (recipients.Line(type) == (value ?? ""))
                return;
            recipients.SetLine(type, value);
            Changed(name);
        }

        void Changed(string name) { PropertyChange?.Invoke(name); }

        internal void RaiseAttachment(Attachment a, bool add)
        {
            if (add)
                AttachmentAdd?.Invoke(a);
            else
                AttachmentRemove?.Invoke(a);
        }

        internal void RaiseClose()
        {
            bool cancel = false;
            closeEvent?.Invoke(ref cancel);
        }
    }

    public class PostItem : MailItem
    {
        internal PostItem(Application app) : base(app) { MessageClass = "IPM.Post"; }
    }
}
