/*
 * Event carrying a friend's game presence and whether it was applauded.
 */
namespace Dalrovik.Beast
{
    public interface IFriendEvent : IEvent
    {
        IGamePresence Friend { get; }
        bool Applauded { get; }
    }
}
