/// <summary>
/// Names of the events sent through MsgDispatch when a feature's unlock state changes; each is
/// sent with the FunctionManager.Fun concerned.
/// </summary>
public static class EventMgr
{
	public const string FuncOpen = "FuncOpen";
	public const string FreshBtnFunction = "FreshBtnFunction";
	public const string FuncTipShow = "FuncTipShow";
}
