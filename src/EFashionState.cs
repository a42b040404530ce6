/// <summary>
/// States of a fashion in the fashion list (FashionUIPanel): locked, owned, worn, for sale.
/// </summary>
public enum EFashionState
{
    locked = 0,
    owned = 1,
    equiped = 2,
    buy = 3,
}
