namespace InterMsg
{
	/// <summary>
	/// A level with its reborn part. As an int it is mRebornLevel * 1000 + mLevel, so
	/// (int)(Level)n == n for every n from 0 up.
	/// </summary>
	public struct Level
	{
		public int mLevel;
		public int mRebornLevel;

		public static explicit operator int(Level lv)
		{
			return lv.mRebornLevel * 1000 + lv.mLevel;
		}

		public static explicit operator Level(int value)
		{
			Level lv;
			lv.mLevel = value % 1000;
			lv.mRebornLevel = value / 1000;
			return lv;
		}

		public static bool operator ==(Level a, Level b)
		{
			return a.mLevel == b.mLevel && a.mRebornLevel == b.mRebornLevel;
		}

		public static bool operator !=(Level a, Level b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Level && this == (Level)obj;
		}

		public override int GetHashCode()
		{
			return (int)this;
		}

		/// <summary>
		/// "[2转]50" with a reborn part, "50" without.
		/// </summary>
		public override string ToString()
		{
			if (mRebornLevel > 0)
			{
				return "[" + mRebornLevel + "转]" + mLevel;
			}
			return mLevel.ToString();
		}
	}
}
