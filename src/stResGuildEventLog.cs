public class stResGuildEventLog
{
}
