/// <summary>
/// The mail panel's state: mEmailNum is the number of unread mails shown on the mail button.
/// </summary>
public static class EmailController
{
	public static int mEmailNum;
}
