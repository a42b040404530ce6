/// <summary>
/// Title operations of InterClient.ReqOperatorTitle (wear, take off), and the bit of a title's
/// state (InterCharacter.mTitleDic[id]["state"]) that marks it worn.
/// </summary>
public enum PlayerTitleOper
{
    PTOP_USE = 1,
    PTOP_UNSUSE = 2,
    PTOP_MASK_USED = 1,
}
