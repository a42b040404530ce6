// Stand-in for XLua's code-generation markers (GenFlag, LuaCallCSharpAttribute); they change nothing here.
using System;

namespace XLua
{
	public enum GenFlag
	{
		No = 0
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class LuaCallCSharpAttribute : Attribute
	{
		public GenFlag Flag { get; private set; }

		public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
		{
			Flag = flag;
		}
	}
}
