/// <summary>
/// States of a title in the title list (FashionUIPanel): locked, owned and usable, worn.
/// </summary>
public enum ETitleState
{
    locked = 0,
    enable = 1,
    equiped = 2,
}
