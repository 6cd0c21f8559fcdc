/*
 * Eight compass-point cursor directions, followed by a trailing Last member.
 */
namespace VisionToolLibrary5
{
    public enum CursorType { NW, N, NE, E, SE, S, SW, W, Last };
}
