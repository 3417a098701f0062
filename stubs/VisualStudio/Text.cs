// A stand-in for Visual Studio: the points and the selection in the text of the editor window.
using System;
using EnvDTE;

namespace VisualStudio
{
    /// <summary>A VirtualPoint or EditPoint: an offset in the text that moves with it when text is replaced</summary>
    public class Point
    {
        private readonly Host host;
        public int Offset;

        public Point(Host host, int offset)
        {
            this.host = host;
            Offset = offset;
        }

        private string Text
        {
            get { return host.TextBox.Text; }
        }

        public int AbsoluteCharOffset
        {
            get { return Offset + 1; }
        }

        public bool AtEndOfLine
        {
            get { return Offset == Text.Length || Text[Offset] == '\n'; }
        }

        public Host DTE
        {
            get { return host; }
        }

        public Point CreateEditPoint()
        {
            return host.NewPoint(Offset);
        }

        public void StartOfLine()
        {
            Offset = Offset == 0 ? 0 : Text.LastIndexOf('\n', Offset - 1) + 1;
        }

        public void EndOfLine()
        {
            int end = Text.IndexOf('\n', Offset);
            Offset = end < 0 ? Text.Length : end;
        }

        public string GetText(Point other)
        {
            return Text.Substring(Math.Min(Offset, other.Offset), Math.Abs(Offset - other.Offset));
        }

        public void ReplaceText(Point other, string text, int options)
        {
            host.Replace(this, other, text.Replace("\r\n", "\n"));
        }

        /// <summary>Formatting is the host's renderer: the text stays as it is</summary>
        public void SmartFormat(Point other)
        {
        }
    }

    /// <summary>The TextSelection: from the anchor to the active point</summary>
    public class Selection
    {
        public Point Anchor;
        public Point Active;

        public Point ActivePoint
        {
            get { return Active; }
        }

        public bool IsActiveEndGreater
        {
            get { return Active.Offset > Anchor.Offset; }
        }

        public string Text
        {
            get { return Active.GetText(Anchor); }
        }

        public Host DTE
        {
            get { return Active.DTE; }
        }

        public void SwapAnchor()
        {
            Point anchor = Anchor;
            Anchor = Active;
            Active = anchor;
        }

        public void StartOfLine(vsStartOfLineOptions where, bool extend)
        {
            Active.StartOfLine();
            Collapse(extend);
        }

        public void EndOfLine(bool extend)
        {
            Active.EndOfLine();
            Collapse(extend);
        }

        public void MoveToAbsoluteOffset(int offset, bool extend)
        {
            Active.Offset = offset - 1;
            Collapse(extend);
        }

        private void Collapse(bool extend)
        {
            if (!extend)
                Anchor.Offset = Active.Offset;
        }

        /// <summary>Deletes the selected text, or count characters after the caret</summary>
        public void Delete(int count)
        {
            if (Anchor.Offset == Active.Offset)
                Anchor.Offset += count;
            Active.ReplaceText(Anchor, "", 0);
        }
    }
}
