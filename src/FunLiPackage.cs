/// <summary>
/// Message ids of the server's "FuLi" Lua module for check-in (replies on talk 21), the
/// investment plan (talk 41) and level rewards (talk 61).
/// </summary>
public enum FunLiPackage
{
    S_C_QIAODAO_VIEW = 201,
    S_C_QIAODAO_CHECK = 202,
    S_C_QIAODAO_AWARDS = 203,
    S_C_FUND_VIEW = 401,
    S_C_FUND_LINGQU = 402,
    S_C_FUND_AWARDS = 403,
    S_C_LEVEL_FULI_LIST = 601,
    S_C_LEVEL_FULI_VIEW = 602,
}
