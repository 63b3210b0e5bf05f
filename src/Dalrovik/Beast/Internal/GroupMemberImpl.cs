/*
 * Wraps a SocialGroups.Member record and exposes its ref, group, role and permissions. It also
 * keeps a game presence that is either set from outside or fetched through the GroupManagement
 * owner. RequestGamePresence asks the owner's GamePresences for this one member and stores what
 * comes back.
 */
using System.Collections;
using System.Collections.Generic;

using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    public class GroupMemberImpl : IGroupMember
    {
        private GroupManagement m_owner;

        private Dalrovik.Beast.SocialGroups.Member m_member;

        /// <summary>
        /// Null until SetGamePresence or a finished RequestGamePresence assigns it.
        /// </summary>
        private IGamePresence m_presence;

        public GroupMemberImpl(GroupManagement owner, Dalrovik.Beast.SocialGroups.Member member)
        {
            m_owner = owner;
            InternalUpdate(member);
        }

        public void InternalUpdate(Dalrovik.Beast.SocialGroups.Member member)
        {
            m_member = member;
        }

        public Dalrovik.Beast.SocialGroups.Member Member
        {
            get { return m_member; }
        }

        public GameRef GameRef
        {
            get { return m_member.Ref; }
        }

        public SocialGroupRef GroupRef
        {
            get { return m_member.GroupRef; }
        }

        public GroupMemberRole Role
        {
            get { return m_member.Role; }
        }

        public MemberPermissions Permissions
        {
            get { return m_member.Permissions; }
        }

        public IGamePresence GamePresence
        {
            get { return m_presence; }
        }

        public void SetGamePresence(IGamePresence presence)
        {
            m_presence = presence;
        }

        public IReturnRoutine<IGamePresence> RequestGamePresence()
        {
            return new MethodRoutine<IGamePresence>(DoRequestGamePresence());
        }

        private IEnumerator DoRequestGamePresence()
        {
            List<GameRef> refs = new List<GameRef>();
            refs.Add(m_member.Ref);

            IReturnRoutine<List<IGamePresence>> _p = m_owner.GamePresences.GetPresences(refs);
            // Yielding the inner routine lets the caller wait for the lookup to finish before
            // Return is read.
            yield return _p;

            IGamePresence p = null;
            List<IGamePresence> results = _p.Return.Value;
            // Only the first result is used. With no results, the stored presence is set back to
            // null.
            if (results.Count > 0)
            {
                p = results[0];
            }

            m_presence = p;
            // The final yield hands the stored presence to the outer routine as its return value.
            yield return new Return<IGamePresence>(m_presence);
        }

    }
}
