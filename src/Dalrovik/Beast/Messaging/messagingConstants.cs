/*
 * Message read states and the messaging service name, which is "message".
 */
namespace Dalrovik.Beast.Messaging
{
	public enum MessageState
	{
		Unread = 0,
		Read = 1,
		ActionTaken = 2,
	}
	
	public static class messagingConstants
	{
		public const string MessagingServiceName = "message";
	}
}
