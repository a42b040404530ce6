public class MountShopGood
{
}
