namespace VisionToolLibrary5
{
   /// <summary>
   /// Callback function definition for tool change events
   /// </summary>
   public interface IToolEventHandler
   {
      /// <summary>
      /// Handles tool/chain value changes
      /// </summary>
      void ToolChanged(object sender, ToolEventArgs pe);
   }


	/// <summary>
	/// Tool Definition for Tool Selection and Logical Tool Linkage
	/// </summary>
   public interface ITool
   {
      #region Accessors
      /// <summary>
      /// Gets/Sets the Tool's ROI
      /// </summary>
      ROI ToolRoi { get; set; }
      /// <summary>
      /// Gets/Sets the view layout
      /// </summary>
      int ViewLayout { get; set; }
      /// <summary>
      /// Gets/Sets the Tool Name/Label
      /// </summary>
      string ToolName { get; set; }
      #endregion

      #region Methods
      /// <summary>
      /// Gets the Parameter View for the specified tool
      /// </summary>
		/// <param name="viewType">The view type</param>
		/// <returns>The selected Parameter View</returns>
      ParamView GetView(int viewType);

      /// <summary>
      /// Sets the Parameter View for the specified tool
      /// </summary>
      /// <param name="view">The Parameter View to associate with a tool</param>
      /// <param name="viewType">The view type</param>
      void SetView(ParamView view, int viewType);
      #endregion
   }
}
