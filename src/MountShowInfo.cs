public class MountShowInfo
{
}
