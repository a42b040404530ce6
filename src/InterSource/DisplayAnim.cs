namespace InterSource
{
	/// <summary>
	/// An animation loaded by the map's loader (DisplayMap.mAnimLoader.LoadAnim): its frames are the
	/// sprites of one collection, named "0", "1", ... in order.
	/// </summary>
	public class DisplayAnim
	{
		private tk2dSpriteCollectionData mFrames;

		public DisplayAnim(tk2dSpriteCollectionData frames)
		{
			mFrames = frames;
		}

		/// <summary>
		/// The collection holding the frames.
		/// </summary>
		public tk2dSpriteCollectionData GetGameObject()
		{
			return mFrames;
		}
	}
}
