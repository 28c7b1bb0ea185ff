/*
 * The callback type that a NotificationCenter registration is called with for each posted message.
 */
namespace GameLib.NotificationCenter
{
	public delegate void NotificationDelegate(NotificationMessage message);
}
