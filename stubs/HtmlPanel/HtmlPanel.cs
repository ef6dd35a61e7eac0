// Stand-in for the HtmlPanel HTML renderer control, written from this project's calls
// (HTMLMessageBox, frmWebUpdate): it shows the HTML as wrapped plain text, with paragraphs,
// line breaks, headings and list items kept as lines.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    public class HtmlPanel : Panel
    {
        /// <summary>
        /// Layout facts of the rendered document.
        /// </summary>
        public class Container
        {
            private readonly HtmlPanel _owner;

            internal Container(HtmlPanel owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// An HTML colour name or #rrggbb.
            /// </summary>
            public string BackgroundColor
            {
                get { return ColorTranslator.ToHtml(_owner.BackColor); }
                set { _owner.BackColor = ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// Bottom of the laid-out text in pixels, at the panel's current width.
            /// </summary>
            public float ActualBottom
            {
                get { return _owner.Padding.Top + _owner.MeasureText().Height; }
            }
        }

        private string _html = "";
        private string _plain = "";
        private readonly Container _container;

        public HtmlPanel()
        {
            _container = new Container(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
        }

        public Container HtmlContainer
        {
            get { return _container; }
        }

        public override string Text
        {
            get { return _html; }
            set
            {
                _html = value ?? "";
                _plain = ToPlainText(_html);
                MeasureBounds();
                Invalidate();
            }
        }

        /// <summary>
        /// Block tags become line breaks, list items get a bullet, other tags are dropped and
        /// entities decoded. Style and script blocks are removed whole.
        /// </summary>
        internal static string ToPlainText(string html)
        {
            string s = Regex.Replace(html, @"<(style|script|head)[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<li[^>]*>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div|h[1-6]|tr|ul|ol|table)(\s[^>]*)?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @" *\n *", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return s.Trim();
        }

        private Size MeasureText()
        {
            int width = Math.Max(1, ClientSize.Width - Padding.Horizontal);
            return TextRenderer.MeasureText(_plain, Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
        }

        /// <summary>
        /// Sets the scroll area to the text's size at the current width.
        /// </summary>
        public void MeasureBounds()
        {
            Size size = MeasureText();
            AutoScrollMinSize = new Size(0, size.Height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(Padding.Left + AutoScrollPosition.X, Padding.Top + AutoScrollPosition.Y,
                Math.Max(1, ClientSize.Width - Padding.Horizontal), MeasureText().Height);
            TextRenderer.DrawText(e.Graphics, _plain, Font, r, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
