public class MountTrainAttributeInfo
{
}
