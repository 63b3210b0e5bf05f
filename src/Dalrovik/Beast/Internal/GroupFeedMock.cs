/*
 * Builds an in-memory group event feed from generated content rather than any fetched data.
 * Initialize runs DoInitialize, which fills eventMap with fifty events keyed by ids 0 to 49 and
 * sets currentId to the last id. Events and EventsSinceId then read that map, so Initialize must
 * run first or eventMap is still null. The Generate methods build chat messages, help requests,
 * join or leave notices and role changes, and each one gets a member made by GetRandomMember from
 * the fixed names list. Refresh, ForceRefresh and RequestOldEvents finish without changing any
 * state, and Read, Write and the SetFocused routine do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.SocialGroups;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Literally useless class, but used for debugging
    /// </summary>
    public class GroupFeedMock : BeastContainer, IGroupFeed
    {
        private IGameInternal owner;
        /// <summary>
        /// Events keyed by their id. Only DoInitialize fills it, and Events and EventsSinceId read
        /// it.
        /// </summary>
        private Dictionary<Int64, IGroupEvent> eventMap;
        /// <summary>
        /// Sorted snapshot of eventMap, built on the first read of Events and reused as it is after
        /// that.
        /// </summary>
        private List<IGroupEvent> events;
        /// <summary>
        /// Highest id generated by DoInitialize, which is 49 after it runs and zero before.
        /// </summary>
        private Int64 currentId;
		private event System.Action m_update;
		/// <summary>
		/// Each subscribe and unsubscribe is forwarded to the private m_update delegate, so all
		/// handlers are kept in one place.
		/// </summary>
		public event System.Action Update
		{
			add
			{
				m_update += value;
			}
			
			remove
			{
				m_update -= value;
			}
		}

        public GroupFeedMock(IGameInternal owner)
        {
            this.owner = owner;
        }

        public IGameInternal Owner { get { return owner; } }

        public Int64 CurrentId { get { return currentId; } }

        public IList<IGroupEvent> Events
        {
            get
            {
                // Once built, the cached list is returned on every later read. Events added to
                // eventMap afterwards, or a fresh map from a second Initialize, do not appear
                // here.
                if (events != null)
                {
                    return events;
                }

                List<IGroupEvent> toReturn = new List<IGroupEvent>();
                // Dictionary enumeration order is not defined, so the keys are copied and sorted
                // into ascending id order, for example 0, 1, ... 49 after Initialize.
                List<Int64> keys = eventMap.Keys.ToList();
                keys.Sort();

                foreach (Int64 key in keys)
                {
                    toReturn.Add(eventMap[key]);
                }

                // cache for efficiency
                events = toReturn;

                return events;
            }
        }

        /// <summary>
        /// Retrieves old message feed
        /// </summary>
        public IRoutine Initialize()
        {
            // DoInitialize does all its work before its only yield, so the map is filled as soon
            // as the enumerator is first advanced.
            return new MethodRoutine(DoInitialize());
        }

        /// <summary>
        /// Fixed message texts. GenerateChatMessage picks one at random for each chat event.
        /// </summary>
        private List<String> messages = new List<String>()
        {
            "Lorem ipsum dolor sit amet, consectetuer adipiscing elit. Aenean commodo ligula eget dolor.",
"Aenean massa. Cum sociis natoque penatibus et magnis dis parturient montes, nascetur ridiculus mus.",
"Donec quam felis, ultricies nec, pellentesque eu, pretium quis, sem. Nulla consequat massa quis enim.",
"Donec pede justo, fringilla vel, aliquet nec, vulputate eget, arcu.",
"In enim justo, rhoncus ut, imperdiet a, venenatis vitae, justo.",
"Nullam dictum felis eu pede mollis pretium. Integer tincidunt. Cras dapibus.",
"Vivamus elementum semper nisi. Aenean vulputate eleifend tellus.",
"Aenean leo ligula, porttitor eu, consequat vitae, eleifend ac, enim.",
"Aliquam lorem ante, dapibus in, viverra quis, feugiat a, tellus.",
"Phasellus viverra nulla ut metus varius laoreet. Quisque rutrum. Aenean imperdiet.",
"Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi. Nam eget dui. Etiam rhoncus.",
"Maecenas tempus, tellus eget condimentum rhoncus, sem quam semper libero, sit amet adipiscing sem neque sed ipsum.",
"Nam quam nunc, blandit vel, luctus pulvinar, hendrerit id, lorem.",
"Maecenas nec odio et ante tincidunt tempus. Donec vitae sapien ut libero venenatis faucibus.",
"Nullam quis ante. Etiam sit amet orci eget eros faucibus tincidunt. Duis leo.",
"Sed fringilla mauris sit amet nibh. Donec sodales sagittis magna.",
"Sed consequat, leo eget bibendum sodales, augue velit cursus nunc, quis gravida magna mi a libero.",
"Fusce vulputate eleifend sapien. Vestibulum purus quam, scelerisque ut, mollis sed, nonummy id, metus.",
"Nullam accumsan lorem in dui. Cras ultricies mi eu turpis hendrerit fringilla.",
"Vestibulum ante ipsum primis in faucibus orci luctus et ultrices posuere cubilia Curae; In ac dui quis mi consectetuer lacinia.",
"Nam pretium turpis et arcu. Duis arcu tortor, suscipit eget, imperdiet nec, imperdiet iaculis, ipsum.",
"Sed aliquam ultrices mauris. Integer ante arcu, accumsan a, consectetuer eget, posuere ut, mauris.",
"Praesent adipiscing. Phasellus ullamcorper ipsum rutrum nunc. Nunc nonummy metus.",
"Vestibulum volutpat pretium libero. Cras id dui. Aenean ut eros et nisl sagittis vestibulum.",
"Nullam nulla eros, ultricies sit amet, nonummy id, imperdiet feugiat, pede. Sed lectus.",
"Donec mollis hendrerit risus. Phasellus nec sem in justo pellentesque facilisis.",
"Etiam imperdiet imperdiet orci. Nunc nec neque.",
"Phasellus leo dolor, tempus non, auctor et, hendrerit quis, nisi.",
"Curabitur ligula sapien, tincidunt non, euismod vitae, posuere imperdiet, leo. Maecenas malesuada.",
"Praesent congue erat at massa. Sed cursus turpis vitae tortor. Donec posuere vulputate arcu.",
"Phasellus accumsan cursus velit.",
"Vestibulum ante ipsum primis in faucibus orci luctus et ultrices posuere cubilia Curae; Sed aliquam, nisi quis porttitor congue, elit erat euismod orci, ac placerat dolor lectus quis orci.",
"Phasellus consectetuer vestibulum elit. Aenean tellus metus, bibendum sed, posuere ac, mattis non, nunc.",
"Vestibulum fringilla pede sit amet augue. In turpis. Pellentesque posuere. Praesent turpis.",
"Aenean posuere, tortor sed cursus feugiat, nunc augue blandit nunc, eu sollicitudin urna dolor sagittis lacus.",
"Donec elit libero, sodales nec, volutpat a, suscipit non, turpis. Nullam sagittis.",
"Suspendisse pulvinar, augue ac venenatis condimentum, sem libero volutpat nibh, nec pellentesque velit pede quis nunc.",
"Vestibulum ante ipsum primis in faucibus orci luctus et ultrices posuere cubilia Curae; Fusce id purus.",
"Ut varius tincidunt libero. Phasellus dolor. Maecenas vestibulum mollis diam. Pellentesque ut neque.",
"Pellentesque habitant morbi tristique senectus et netus et malesuada fames ac turpis egestas.",
"In dui magna, posuere eget, vestibulum et, tempor auctor, justo. In ac felis quis tortor malesuada pretium.",
"Pellentesque auctor neque nec urna. Proin sapien ipsum, porta a, auctor quis, euismod ut, mi.",
"Aenean viverra rhoncus pede.",
"Pellentesque habitant morbi tristique senectus et netus et malesuada fames ac turpis egestas.",
"Ut non enim eleifend felis pretium feugiat. Vivamus quis mi. Phasellus a est. Phasellus magna.",
"In hac habitasse platea dictumst. Curabitur at lacus ac velit ornare lobortis.",
"Curabitur a felis in nunc fringilla tristique. Morbi mattis ullamcorper velit. Phasellus gravida semper nisi.",
"Nullam vel sem. Pellentesque libero tortor, tincidunt et, tincidunt eget, semper nec, quam. Sed hendrerit.",
"Morbi ac felis. Nunc egestas, augue at pellentesque laoreet, felis eros vehicula leo, at malesuada velit leo quis pede.",
"Donec interdum, metus et hendrerit aliquet, dolor diam sagittis ligula, eget egestas libero turpis vel mi. Nunc nulla.",
"Fusce risus nisl, viverra et, tempor et, pretium in, sapien. Donec venenatis vulputate lorem. Morbi nec metus.",
"Phasellus blandit leo ut odio.",
"Maecenas ullamcorper, dui et placerat feugiat, eros pede varius nisi, condimentum viverra felis nunc et lorem.",
"Sed magna purus, fermentum eu, tincidunt eu, varius ut, felis. In auctor lobortis lacus.",
"Quisque libero metus, condimentum nec, tempor a, commodo mollis, magna. Vestibulum ullamcorper mauris at ligula.",
"Fusce fermentum. Nullam cursus lacinia erat. Praesent blandit laoreet nibh.",
"Fusce convallis metus id felis luctus adipiscing.",
"Pellentesque egestas, neque sit amet convallis pulvinar, justo nulla eleifend augue, ac auctor orci leo non est.",
"Quisque id mi. Ut tincidunt tincidunt erat. Etiam feugiat lorem non metus. Vestibulum dapibus nunc ac augue.",
"Curabitur vestibulum aliquam leo. Praesent egestas neque eu enim. In hac habitasse platea dictumst. Fusce a quam.",
"Etiam ut purus mattis mauris sodales aliquam. Curabitur nisi. Quisque malesuada placerat nisl.",
"Nam ipsum risus, rutrum vitae, vestibulum eu, molestie vel, lacus.",
"Sed augue ipsum, egestas nec, vestibulum et, malesuada adipiscing, dui.",
"Vestibulum facilisis, purus nec pulvinar iaculis, ligula mi congue nunc, vitae euismod ligula urna in dolor.",
"Mauris sollicitudin fermentum libero. Praesent nonummy mi in odio. Nunc interdum lacus sit amet orci.",
"Vestibulum rutrum, mi nec elementum vehicula, eros quam gravida nisl, id fringilla neque ante vel mi. Morbi mollis tellus ac sapien.",
"Phasellus volutpat, metus eget egestas mollis, lacus lacus blandit dui, id egestas quam mauris ut lacus. Fusce vel dui.",
"Sed in libero ut nibh placerat accumsan. Proin faucibus arcu quis ante. In consectetuer turpis ut velit. Nulla sit amet est.",
"Praesent metus tellus, elementum eu, semper a, adipiscing nec, purus. Cras risus ipsum, faucibus ut, ullamcorper id, varius ac, leo.",
"Suspendisse feugiat. Suspendisse enim turpis, dictum sed, iaculis a, condimentum nec, nisi.",
"Praesent nec nisl a purus blandit viverra. Praesent ac massa at ligula laoreet iaculis.",
"Nulla neque dolor, sagittis eget, iaculis quis, molestie non, velit. Mauris turpis nunc, blandit et, volutpat molestie, porta ut, ligula.",
"Fusce pharetra convallis urna. Quisque ut nisi. Donec mi odio, faucibus at, scelerisque quis, convallis in, nisi.",
"Suspendisse non nisl sit amet velit hendrerit rutrum. Ut leo. Ut a nisl id ante tempus hendrerit.",
"Proin pretium, leo ac pellentesque mollis, felis nunc ultrices eros, sed gravida augue augue mollis justo. Suspendisse eu ligula.",
"Nulla facilisi. Donec id justo. Praesent porttitor, nulla vitae posuere iaculis, arcu nisl dignissim dolor, a pretium mi sem ut ipsum.",
"Curabitur suscipit suscipit tellus. Praesent vestibulum dapibus nibh. Etiam iaculis nunc ac metus.",
"Ut id nisl quis enim dignissim sagittis.",
"Etiam sollicitudin, ipsum eu pulvinar rutrum, tellus ipsum laoreet sapien, quis venenatis ante odio sit amet eros. Proin magna.",
"Duis vel nibh at velit scelerisque suscipit. Curabitur turpis. Vestibulum suscipit nulla quis orci.",
"Fusce ac felis sit amet ligula pharetra condimentum. Maecenas egestas arcu quis ligula mattis placerat. Duis lobortis massa imperdiet quam.",
"Suspendisse potenti. Pellentesque commodo eros a enim. Vestibulum turpis sem, aliquet eget, lobortis pellentesque, rutrum eu, nisl. Sed libero.",
"Aliquam erat volutpat. Etiam vitae tortor. Morbi vestibulum volutpat enim. Aliquam eu nunc. Nunc sed turpis.",
"Sed mollis, eros et ultrices tempus, mauris ipsum aliquam libero, non adipiscing dolor urna a orci. Nulla porta dolor.",
"Class aptent taciti sociosqu ad litora torquent per conubia nostra, per inceptos hymenaeos. Pellentesque dapibus hendrerit tortor.",
"Praesent egestas tristique nibh. Sed a libero. Cras varius. Donec vitae orci sed dolor rutrum auctor. Fusce egestas elit eget lorem.",
"Suspendisse nisl elit, rhoncus eget, elementum ac, condimentum eget, diam. Nam at tortor in tellus interdum sagittis. Aliquam lobortis.",
"Donec orci lectus, aliquam ut, faucibus non, euismod id, nulla. Curabitur blandit mollis lacus. Nam adipiscing. Vestibulum eu odio. Vivamus laoreet.",
"Nullam tincidunt adipiscing enim. Phasellus tempus. Proin viverra, ligula sit amet ultrices semper, ligula arcu tristique sapien, a accumsan nisi mauris ac eros.",
"Fusce neque. Suspendisse faucibus, nunc et pellentesque egestas, lacus ante convallis tellus, vitae iaculis lacus elit id tortor. Vivamus aliquet elit ac nisl.",
"Fusce fermentum odio nec arcu. Vivamus euismod mauris. In ut quam vitae odio lacinia tincidunt. Praesent ut ligula non mi varius sagittis. Cras sagittis.",
"Praesent ac sem eget est egestas volutpat. Vivamus consectetuer hendrerit lacus. Cras non dolor. Vivamus in erat ut urna cursus vestibulum.",
"Fusce commodo aliquam arcu. Nam commodo suscipit quam. Quisque id odio. Praesent venenatis metus at tortor pulvinar varius.",
"Lorem ipsum dolor sit amet, consectetuer adipiscing elit. Aenean commodo ligula eget dolor. Aenean massa.",
"Cum sociis natoque penatibus et magnis dis parturient montes, nascetur ridiculus mus. Donec quam felis, ultricies nec, pellentesque eu, pretium quis, sem.",
"Nulla consequat massa quis enim. Donec pede justo, fringilla vel, aliquet nec, vulputate eget, arcu. In enim justo, rhoncus ut, imperdiet a, venenatis vitae, justo.",
"Nullam dictum felis eu pede mollis pretium. Integer tincidunt. Cras dapibus. Vivamus elementum semper nisi. Aenean vulputate eleifend tellus.",
"Aenean leo ligula, porttitor eu, consequat vitae, eleifend ac, enim. Aliquam lorem ante, dapibus in, viverra quis, feugiat a, tellus. Phasellus viverra nulla ut metus varius laoreet. Quisque rutrum.",
"Aenean imperdiet. Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi. Nam eget dui. Etiam rhoncus."
        };

        /// <summary>
        /// Display names used for generated members. GetRandomMember picks one per call, so the
        /// same name can repeat.
        /// </summary>
        private List<String> names = new List<String>
        {
"Adelia Andes",
"Wanda Whipkey",
"Dana Dison",
"Claude Commodore",
"Rosalie Ristow",
"Doretha Drain",
"Svetlana Shaffer",
"Ruby Rego",
"Georgine Gaddis",
"Donte Dustin",
"Pok Paramo",
"Janeen Jaques",
"Merrilee Miraglia",
"Everett Ehrman",
"Cyrstal Chenail",
"Michaela Madonna",
"Queenie Quarterman",
"Christinia Calle",
"Fletcher Farless",
"Donette Ditto",
"Ayako Allinder",
"Booker Belizaire",
"Tiffiny Terwilliger",
"Jolene Jenson",
"Hang Hollow",
"Clarita Clontz",
"Usha Urban",
"Irvin Ibrahim",
"Faustina Fetters",
"Marcie Midgette"
        };

        /// <summary>
        /// Builds a presence whose only set field is the display name, held at
        /// presence.CachedPresence.Presence. Every link in that chain is created here, so a caller
        /// can read the name without null checks.
        /// </summary>
        private IGamePresence GetRandomMember()
        {
            String name = names[new Random().Next(names.Count)];
            GamePresence presence = new GamePresence();
            presence.CachedPresence = new Games.CachedGamePresence();
            presence.CachedPresence.Presence = new Games.GamePresence();
            presence.CachedPresence.Presence.DisplayName = name;
            return presence;
        }

        /// <summary>
        /// Creates a chat event with the given id, both timestamps set to now and a random text.
        /// CleanedMessage is the same text as Message. A deleter member is attached only when
        /// deleted is true; otherwise Deleter keeps its default.
        /// </summary>
        private GroupChatMessage GenerateChatMessage(Int64 id, bool deleted)
        {
            GroupChatMessage toReturn = new GroupChatMessage();
            toReturn.Id = id;
            toReturn.Sent = DateTime.Now;
            toReturn.LastUpdated = DateTime.Now;
            toReturn.Member = GetRandomMember();
            toReturn.Message = messages[new Random().Next(messages.Count)];
            toReturn.CleanedMessage = toReturn.Message;
            toReturn.Deleted = deleted;
            if (deleted)
            {
                toReturn.Deleter = GetRandomMember();
            }

            return toReturn;
        }

        private HelpRequest GenerateHelpRequest(Int64 id)
        {
            HelpRequest toReturn = new HelpRequest();
            toReturn.Id = id;
            toReturn.Sent = DateTime.Now;
            toReturn.Member = GetRandomMember();
            toReturn.Metadata = new Dictionary<String, String>();
            // The request expires ten hours after it is created.
            toReturn.Expires = DateTime.Now.Add(new TimeSpan(10, 0, 0));

            // Next(10) returns 0 to 9, so a request gets between zero and nine helpers, and the
            // same name can appear more than once.
            var next = new Random().Next(10);

            toReturn.Helpers = new List<IGamePresence>();

            for (int i = 0; i < next; i++)
            {
                toReturn.Helpers.Add(GetRandomMember());
            }

            return toReturn;
        }

        private MemberJoinLeave GenerateMemberJoinLeave(Int64 id)
        {
            MemberJoinLeave toReturn = new MemberJoinLeave();
            toReturn.Id = id;
            toReturn.Sent = DateTime.Now;
            toReturn.Member = GetRandomMember();
            toReturn.LastUpdated = DateTime.Now;
            // Even ids become joins and odd ids become leaves. Among the ids DoInitialize sends
            // here, 4 and 42 join and 23 leaves.
            toReturn.Joined = id % 2 == 0;
            return toReturn;
        }

        private MemberRoleChange GenerateMemberRoleChange(Int64 id)
        {
            MemberRoleChange toReturn = new MemberRoleChange();
            toReturn.Id = id;
            toReturn.Sent = DateTime.Now;
            toReturn.Member = GetRandomMember();
            toReturn.LastUpdated = DateTime.Now;
            // Role values are listed in declaration order. Next(4) picks one of the first four as
            // the old role, so the enum needs at least four values.
            var list = Enum.GetValues(typeof(GroupMemberRole)).Cast<GroupMemberRole>().ToList();
            var old = list[new Random().Next(4)];
            list.Remove(old);
            toReturn.OldRole = old;
            // The old role has been removed, so Next(3) picks from the remaining values and the
            // new role always differs from the old one.
            var newRole = list[new Random().Next(3)];
            list.Remove(old);
            toReturn.NewRole = newRole;
            return toReturn;
        }

        private IEnumerator DoInitialize()
        {
            // A fresh map on each call, so running Initialize again replaces every event.
            eventMap = new Dictionary<long, IGroupEvent>();

            int i = 0;
            for (i = 0; i < 50; i++)
            {
                // i % 19 picks the kind of event: ids 4, 23 and 42 are joins or leaves, 6, 25 and
                // 44 are help requests, 15 and 34 are role changes, and the rest are chat
                // messages.
                switch (i % 19)
                {
                    case 4:
                        eventMap[i] = (IGroupEvent)GenerateMemberJoinLeave(i);
                        break;
                    case 6:
                        eventMap[i] = (IGroupEvent)GenerateHelpRequest(i);
                        break;
                    case 15:
                        eventMap[i] = (IGroupEvent)GenerateMemberRoleChange(i);
                        break;
                    default:
                        // A chat event is marked deleted when its id is a multiple of six. Ids 6
                        // and 42 are taken by the cases above, which leaves 0, 12, 18, 24, 30, 36
                        // and 48 as deleted chat.
                        eventMap[i] = (IGroupEvent)GenerateChatMessage(i, i % 6 == 0);
                        break;
                }
            }

            // The loop exits with i at 50, so the last id used, 49, becomes currentId.
            currentId = i - 1;

            // The routine ends without pausing; all events exist by this point.
            yield break;
        }

        /// <summary>
        /// Returns events whose id is strictly greater than the argument, in ascending id order.
        /// Passing 45 gives events 46 to 49, and passing currentId (49) gives an empty list.
        /// Initialize must have run first.
        /// </summary>
        public IList<IGroupEvent> EventsSinceId(Int64 id)
        {
            HashSet<IGroupEvent> recentEvents = new HashSet<IGroupEvent>();

            foreach (var entry in eventMap)
            {
                if (entry.Key > id)
                {
                    recentEvents.Add(entry.Value);
                }
            }

            List<IGroupEvent> toReturn = recentEvents.ToList();
            // The set has no order, so the result is sorted by Id here.
            toReturn.Sort((e1, e2) => e1.Id.CompareTo(e2.Id));
            return toReturn;
        }

        /// <summary>
        /// Refrsh the Client social group events.
        /// </summary>
        public IRoutine Refresh()
        {
            // DoRefresh yields nothing, so this routine completes at once and the events stay as
            // generated.
            return new MethodRoutine(DoRefresh());
        }

        /// <summary>
        /// Refresh the social group events from the server, ignoring time-limited rate limiting.
        /// </summary>
        /// <returns>The refresh.</returns>
        public IRoutine ForceRefresh()
        {
            // Runs the same DoRefresh as Refresh, with no rate limit here to skip.
            return new MethodRoutine(DoRefresh());
        }

        private IEnumerator DoRefresh()
        {
            yield break;
        }

        /// <summary>
        /// Read yields nothing and Write has an empty body, so neither one reads or stores
        /// anything.
        /// </summary>
        public IEnumerator Read()
        {
            yield break;
        }

        public void Write()
        {
        }

        /// <summary>
        /// The new modifier hides the BeastContainer members of the same name. Code that holds this
        /// object as a BeastContainer reaches the base members, not these auto properties.
        /// </summary>
        public new bool NeedsUpdate { get; set; }
        public new Action UpdateDelegate { get; set; }

        public IRoutine SetFocused(bool focused)
        {
            // Unlike the other routines, this one is passed through the inherited ServiceViaBeast.
            // The inner routine itself yields nothing.
            return ServiceViaBeast(new MethodRoutine(doSetFocused(focused)));
        }

        private IEnumerator doSetFocused(bool focused)
        {
            yield break;
        }

        public IRoutine RequestOldEvents()
        {
            // Reuses DoRefresh, so no older events are added.
            return new MethodRoutine(DoRefresh());
        }
    }
}
