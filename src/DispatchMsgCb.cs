/// <summary>
/// Where InterClient hands each server message and notice: the event id, its payload, and whether
/// it must reach the listeners at once rather than on the next frame.
/// </summary>
public delegate void DispatchMsgCb(int msgid, object param, bool executeNow);
