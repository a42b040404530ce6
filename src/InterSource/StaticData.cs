using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// Fixed places: SavePath is the folder where the game keeps what it saves (caches, mails).
	/// </summary>
	public static class StaticData
	{
		public static string SavePath
		{
			get { return Application.persistentDataPath; }
		}
	}
}
