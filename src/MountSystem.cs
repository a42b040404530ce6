public class MountSystem
{
}
