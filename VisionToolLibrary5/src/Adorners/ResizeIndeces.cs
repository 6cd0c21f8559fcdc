namespace VisionToolLibrary5.Adorners
{
    /// <summary>
    /// Handle positions around a ROI, clockwise from the origin corner. Even values are corners,
    /// odd values edge midpoints; the order matches CursorType, so the rotation twist works.
    /// </summary>
    public enum ResizeIndeces { TopLeft = 0, Top = 1, TopRight = 2, Right = 3, BottomRight = 4, Bottom = 5, BottomLeft = 6, Left = 7, Last = 8 };
}
