using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFResourceLibrary.Shared;

namespace WPFResourceLibrary.LogicalVisuals
{
    /// <summary>State shown by a LogicalElement: not connected, or the gate's last result.</summary>
    public enum LogicState
    {
        Inactive,
        TrueResult,
        FalseResult
    }

    /// <summary>
    /// A logic gate drawn as an IEC box (&amp;, &gt;=1, =1, 1, with an inversion circle for the
    /// negated gates), filled by State, outlined thicker while Focused, with Text beneath it.
    /// </summary>
    public class LogicalElement : Control
    {
        private const double BoxWidth = 44, BoxHeight = 36, TextHeight = 16;

        private ToolType type = ToolType.AND;
        private LogicState state = LogicState.Inactive;
        private string text = "";
        private bool focused;

        public LogicalElement()
        {
            Focusable = true;
        }

        public ToolType Type { get { return type; } set { type = value; InvalidateVisual(); } }
        public LogicState State { get { return state; } set { state = value; InvalidateVisual(); } }
        public string Text { get { return text; } set { text = value ?? ""; InvalidateVisual(); } }
        public bool Focused { get { return focused; } set { focused = value; InvalidateVisual(); } }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Focus();
            base.OnMouseLeftButtonDown(e);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(BoxWidth + 12, BoxHeight + TextHeight);
        }

        protected override void OnRender(DrawingContext dc)
        {
            Brush fill = state == LogicState.TrueResult ? Brushes.LightGreen
                : state == LogicState.FalseResult ? Brushes.LightCoral : Brushes.LightGray;
            Pen pen = new Pen(focused ? Brushes.Blue : Brushes.Black, focused ? 2.5 : 1);
            // Clicking anywhere in the element gives it focus.
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, BoxWidth + 12, BoxHeight + TextHeight));
            dc.DrawRectangle(fill, pen, new Rect(0, 0, BoxWidth, BoxHeight));
            bool negated = type == ToolType.NAND || type == ToolType.NOR || type == ToolType.XNOR || type == ToolType.NOT;
            if (negated)
                dc.DrawEllipse(Brushes.White, pen, new Point(BoxWidth + 4, BoxHeight / 2), 4, 4);
            FormattedText symbol = Format(Symbol(), 14);
            dc.DrawText(symbol, new Point((BoxWidth - symbol.Width) / 2, (BoxHeight - symbol.Height) / 2));
            FormattedText label = Format(text, 11);
            label.MaxTextWidth = BoxWidth + 12;
            label.MaxLineCount = 1;
            dc.DrawText(label, new Point(0, BoxHeight + 1));
        }

        private string Symbol()
        {
            switch (type)
            {
                case ToolType.AND:
                case ToolType.NAND:
                    return "&";
                case ToolType.OR:
                case ToolType.NOR:
                    return "\u22651";
                case ToolType.XOR:
                case ToolType.XNOR:
                    return "=1";
                case ToolType.NOT:
                    return "1";
                case ToolType.MAJORITY:
                    return "MAJ";
                default:
                    return "?";
            }
        }

        private FormattedText Format(string s, double size)
        {
            return new FormattedText(s, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), size, Brushes.Black);
        }
    }
}
