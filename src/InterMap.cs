public class InterMap
{
}
