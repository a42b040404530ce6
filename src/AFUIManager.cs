public class AFUIManager
{
}
