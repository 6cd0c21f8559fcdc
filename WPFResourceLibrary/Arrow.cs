namespace WPFResourceLibrary
{
    /// <summary>A line from (X1, Y1) to (X2, Y2) with one arrowhead at (X2, Y2).</summary>
    public class Arrow : Arrowheads.ArrowLine
    {
    }
}
