/*
 * Declares the exceptions for group feed and group membership failures, plus the options that pick
 * which group data a read asks for. Every membership error derives from GroupManagementException,
 * so a single catch of that type covers all of them. GroupFeedUnavailableException sits apart,
 * directly under BeastException, and is the only one here built with a fixed message.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using System;

namespace Dalrovik.Beast {
    public class GroupFeedUnavailableException : BeastException {
        public GroupFeedUnavailableException()
        : base("group feed temporarily unavailable") {
        }
    }

    /// <summary>
    /// Options for read operations, telling the server which data to include in the response. All options default to false, so relevant data must be explicitly requested. Use this argument to save communication bandwidth by only including the data that is required for each use case.
    /// </summary>
    public struct GroupReadOptions {

        /// <exclude />
        public Nullable<Boolean> IncludeInfo;

        /// <exclude />
        public Nullable<Boolean> IncludeMembers;

        /// <exclude />
        public Nullable<Boolean> IncludePendingInvites;

        /// <exclude />
        public Nullable<Boolean> IncludePendingRequests;

        /// <exclude />
        public GroupReadOptions(Nullable<Boolean> includeInfo=null, Nullable<Boolean> includeMembers=null, Nullable<Boolean> includePendingInvites=null, Nullable<Boolean> includePendingRequests=null, Nullable<Boolean> includePresences=null) {
            // Every parameter defaults to null, and default(GroupReadOptions) also leaves all five
            // flags null, so a flag is set only when a caller passes it.
            this.IncludeInfo = includeInfo;
            this.IncludeMembers = includeMembers;
            this.IncludePendingInvites = includePendingInvites;
            this.IncludePendingRequests = includePendingRequests;
            // IncludePresences is assigned here although its field is declared after the
            // constructor; field order does not matter in C#.
            this.IncludePresences = includePresences;
        }

        /// <exclude />
        public Nullable<Boolean> IncludePresences;

    }

    /// <summary>
    /// None of the subclasses below adds data or a message of its own, so callers can tell them
    /// apart only by their type.
    /// </summary>
    public class GroupManagementException : BeastException {
        public GroupManagementException()
        : base() {
        }
    }

    public class AlreadyInGroupException : GroupManagementException {
        public AlreadyInGroupException()
        : base() {
        }
    }

    public class NotInGroupException : GroupManagementException {
        public NotInGroupException()
        : base() {
        }
    }

    public class GroupMembershipClosedException : GroupManagementException {
        public GroupMembershipClosedException()
        : base() {
        }
    }

    public class GroupFullException : GroupManagementException {
        public GroupFullException()
        : base() {
        }
    }

    public class NotAuthorizedException : GroupManagementException {
        public NotAuthorizedException()
        : base() {
        }
    }

    public class RequestMembershipFailedInvalidGroupAccessException : GroupManagementException {
        public RequestMembershipFailedInvalidGroupAccessException()
        : base() {
        }
    }

    public class InvalidPendingMembershipRequestException : GroupManagementException {
        public InvalidPendingMembershipRequestException()
        : base() {
        }
    }

    public class InvalidPendingMembershipInviteException : GroupManagementException {
        public InvalidPendingMembershipInviteException()
        : base() {
        }
    }

    public class LeaderCannotLeaveGroupException : GroupManagementException {
        public LeaderCannotLeaveGroupException()
        : base() {
        }
    }
}
