namespace VisionToolLibrary5
{
	/// <summary>
	/// Describes a tool which can keep tabs on values of other tools
	/// </summary>
	internal interface IToolObserver
	{
	   /// <summary>
	   /// Tells the observer that some value in another tool changed
		/// </summary>
		/// <param name="valueType">The identifier of the value which was changed</param>
		void UpdateValue(int valueType);
   }
}
