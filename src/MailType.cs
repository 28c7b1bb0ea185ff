/// <summary>
/// The server's kinds of mail (EmailData.mailType).
/// </summary>
public enum MailType
{
	FacebookFansRewardMmail = 3
}
