/// <summary>
/// The currency shop (InterClient.VcoinShopList). UseType is the shop page listed by use; the
/// callers name pages 0 and 1 by number.
/// </summary>
public class VcoinShopMgs
{
    public enum UseType
    {
        UT_Clothing = 2,
    }
}
