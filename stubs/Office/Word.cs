// Stand-in for Word's object model (Microsoft.Office.Interop.Word) as an Outlook inspector's editor: the
// document is the mail's HTML body, positions are offsets in it, and "WordOpenXML" is simply HTML.
using System.Reflection;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal readonly Outlook.MailItem mail;

        internal Document(Outlook.MailItem mail)
        {
            this.mail = mail;
            int start = BodyStart();
            Application = new Application(new Selection(this, start, start));
        }

        public Application Application { get; private set; }

        internal string Html { get { return mail.HTMLBody ?? ""; } set { mail.HTMLBody = value; } }

        /// <summary>Offset just after the opening body tag (0 without one).</summary>
        internal int BodyStart()
        {
            Match m = Regex.Match(Html, @"<body[^>]*>", RegexOptions.IgnoreCase);
            return m.Success ? m.Index + m.Length : 0;
        }

        internal int BodyEnd()
        {
            int i = Html.LastIndexOf("</body>", System.StringComparison.OrdinalIgnoreCase);
            return i >= BodyStart() ? i : Html.Length;
        }

        /// <summary>Range(): the whole body; Range(start, end): offsets in the HTML body.</summary>
        public Range Range(object Start = null, object End = null)
        {
            bool whole = Start == null || Start == Missing.Value;
            int s = whole ? BodyStart() : System.Convert.ToInt32(Start);
            int e = End == null || End == Missing.Value ? (whole ? BodyEnd() : s) : System.Convert.ToInt32(End);
            return new Range(this, s, e);
        }
    }

    public class Application
    {
        internal Application(Selection selection) { Selection = selection; }
        public Selection Selection { get; private set; }
    }

    public class Range
    {
        readonly Document doc;

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            int length = doc.Html.Length;
            Start = System.Math.Max(0, System.Math.Min(start, length));
            End = System.Math.Max(Start, System.Math.Min(end, length));
        }

        public int Start { get; private set; }
        public int End { get; private set; }
        /// <summary>
        /// Here Text returns the raw HTML markup between the offsets, while Word's Range.Text gives
        /// the plain text without markup.
        /// </summary>
        public string Text { get { return doc.Html.Substring(Start, End - Start); } }
        public string WordOpenXML { get { return Text; } }

        public void Select()
        {
            doc.Application.Selection.Start = Start;
            doc.Application.Selection.End = End;
        }
    }

    public class Selection
    {
        readonly Document doc;

        internal Selection(Document doc, int start, int end)
        {
            this.doc = doc;
            Start = start;
            End = end;
        }

        public int Start { get; set; }
        public int End { get; set; }
        public Range Range { get { return new Range(doc, Start, End); } }

        public void InsertXML(string XML)
        {
            object transform = null;
            InsertXML(XML, ref transform);
        }

        /// <summary>Replaces the selection with the given HTML fragment; the selection ends after it.</summary>
        public void InsertXML(string XML, ref object Transform)
        {
            // The Transform argument is ignored here, whereas Word applies it as an XSL transform
            // to the XML before inserting.
            Range r = Range;
            string html = doc.Html;
            doc.Html = html.Substring(0, r.Start) + XML + html.Substring(r.End);
            Start = End = r.Start + (XML ?? "").Length;
        }
    }
}
