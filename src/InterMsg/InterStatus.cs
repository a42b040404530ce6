namespace InterMsg
{
	/// <summary>
	/// One status (buff or debuff) on a ghost: its id, remaining duration and parameter.
	/// </summary>
	public class InterStatus
	{
		public int id;
		public int dura;
		public int param;
	}
}
