namespace CustomDSControls
{
    /// <summary>
    /// The count bar of the parameter views: the same control and API as ProgressEx.ProgressEx.
    /// </summary>
    public class ProgressExDS : ProgressEx.ProgressEx
    {
    }
}
