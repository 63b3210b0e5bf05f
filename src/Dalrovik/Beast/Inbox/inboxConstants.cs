/*
 * Shared string keys and limits for the inbox service; both metadata keys begin with the reserved
 * "$" prefix, and message queries cap at 100.
 */
namespace Dalrovik.Beast.Inbox
{
	public static class inboxConstants
	{
        public const string InboxServiceName = "inbox";
        public const string InboxMessagingCategory = "inbox";
        public const string DalrovikRefId = "bfs";
        public const string ReservedMetadataKeyPrefix = "$";
        public const string MessageMetadataKey = "$m";
        public const string CleanMessageMetadataKey = "$cm";

        public const int QueryMessagesMaxLimit = 100;		
    }
}
