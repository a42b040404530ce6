public class InterMount
{
}
