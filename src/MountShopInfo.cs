public class MountShopInfo
{
}
