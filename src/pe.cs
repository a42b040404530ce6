/// <summary>
/// Event ids of the talk, window and gift notices that InterClient dispatches.
/// </summary>
public enum pe
{
    EM_INTER_GUI_SHOW_MERGE_EQUIP = 17700,
    EM_INTER_NOTIFYENABLEWINDOW = 17701,
    EM_INTER_NOTIFYSHOWGIFTLIST = 17702,
    EM_INTER_NOTIFY_HIGH_FOCUS = 17703,
    EM_INTER_NOTIFY_LIST_TALK_CONTENT = 17704,
    EM_INTER_NOTIFY_LIST_TALK_TITLE = 17705,
    EM_INTER_NOTIFY_USER_LIST_TALK_LIST = 17706,
}
