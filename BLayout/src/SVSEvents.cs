namespace BLayout
{
    /// <summary>
    /// SVSConnectionHandler event codes as Form1's SVSStatusChanged compares them with the event's
    /// type; SVSEventArgs.STATUS raises the same numbers.
    /// </summary>
    public enum SVSEvents { IMAGE, TIMEOUT, ERROR, STARTLIVE, STOPLIVE }

    /// <summary>
    /// SVSSimConnectionHandler2 event codes: it raises 0 when the link closes.
    /// </summary>
    public enum SVSSimEvents { SIMERROR, SIMITMEOUT }
}
