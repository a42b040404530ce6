using UnityEngine;

namespace InterSource
{
	/// <summary>
	/// Fixed places: SavePath is the folder where the game keeps what it saves (caches, mails);
	/// MAINURL the resource server's root.
	/// </summary>
	public static class StaticData
	{
		public static string SavePath
		{
			get { return Application.persistentDataPath; }
		}

		/// <summary>
		/// The resource server's root, before paths such as "data/boss/1.png": the web folder on the
		/// chosen server address (Global.GetBestIP), as FunctionVersion and coordinate reach it.
		/// </summary>
		public static string MAINURL
		{
			get { return "http://" + Global.GetBestIP() + "/asset/wzzb/"; }
		}
	}
}
