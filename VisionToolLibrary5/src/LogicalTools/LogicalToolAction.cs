namespace VisionToolLibrary5.LogicalTools
{
   /// <summary>
   /// The types of actions which cause the logical tool list collection to be modified
   /// </summary>
   public enum LogicalToolAction
   {
      /// <summary>
      /// An Input was added to a logical tool
      /// </summary>
      InputAdded = 0,
      /// <summary>
      /// An Input was removed from a logical tool
      /// </summary>
      InputRemoved = 1,
      /// <summary>
      /// A logical tool was deleted
      /// </summary>
      ToolDeleted = 10,
      /// <summary>
      /// The name of a logical tool was changed
      /// </summary>
      NameChanged = 4
   }
}
