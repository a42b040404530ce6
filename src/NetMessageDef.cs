/// <summary>
/// Client-side event ids that InterClient dispatches for its own notices. MSG_NOTIFYPROPERTY and
/// MSG_NOTIFYUNDERATTACK are the commands 16132 and 16133, whose delayed updates processDelayTimer
/// matches under these names.
/// </summary>
public enum NetMessageDef
{
    MSG_CHRIS_RESPROTECTITEM = 17600,
    MSG_HAVENOVIPPROPS = 17601,
    MSG_IFVIPHAVE_SHOWBONUSDIALOG = 17602,
    MSG_INTERCLIENT = 17603,
    MSG_INTER_LUA = 17604,
    MSG_INTER_PING = 17605,
    MSG_NOTIFYACHIEVE = 17606,
    MSG_NOTIFYCHINALIMITLV = 17607,
    MSG_NOTIFYGEMFUSION = 17608,
    MSG_NOTIFYMAPMEET = 17609,
    MSG_NOTIFYPROPERTY = 16132,
    MSG_NOTIFYSTRONGINFO = 17611,
    // A title got, changed or lost (the fashion and title panel listens under 13493).
    MSG_NOTIFYTITLE = 13493,
    MSG_NOTIFYUNDERATTACK = 16133,
    MSG_NOTIFYUSERTITLE = 17614,
    MSG_NOTIFYVIPDRAWSTAUTS = 17615,
    MSG_NOTIFYVIPINFO = 17616,
}
