/*
 * Each social-groups operation becomes a routine that runs one remote call through a shared
 * request worker. Every public method passes the same kind of arguments to
 * ServiceRequestHelper.DoRequest and wraps the result in a MethodRoutine. Those arguments are the
 * stored worker, the service id, the operation name, the CreateClient factory, a lambda that
 * starts the Thrift call, a static delegate that finishes it, and a last per-request value. That
 * last value is request.GameRef for group and membership changes, request.Sender for help and chat
 * calls, and null for the read calls. Operations with a response yield typed routines, and the
 * rest yield plain IRoutine.
 */
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.SocialGroups;
using SocialGroupsClient = Dalrovik.Beast.SocialGroups.SocialGroupsService.Client;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Code outside this class can get an instance only through Create, because the constructor is
    /// private.
    /// </summary>
    internal class SocialGroupsServiceImpl : SocialGroupsService
    {
        /// <summary>
        /// Assigned once in the constructor and handed unchanged to every DoRequest call, so all
        /// operations on one instance go through the same worker.
        /// </summary>
        private IRequestWorker       worker;

        /// <summary>
        /// Completion delegates, one per operation that returns a value. Each calls the matching
        /// End_ method on the client and passes null as its only argument. Being static, each
        /// lambda is built once and shared by every request and every instance.
        /// </summary>
        static ServiceRequestHelperBase<SocialGroupsClient, GetMembershipResponse>.End		getMembership_e       = (client) => { return client.End_GetMembership(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, GetGroupResponse>.End            getGroup_e            = (client) => { return client.End_GetGroup(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, GetGroupsForRefsResponse>.End    getGroupsForRefs_e    = (client) => { return client.End_GetGroupsForRefs(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, CreateGroupResponse>.End         createGroup_e         = (client) => { return client.End_CreateGroup(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, FindGroupResponse>.End           findGroup_e           = (client) => { return client.End_FindGroup(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, MembershipRequestActionResponse>.End membershipRequestAction_e = (client) => { return client.End_MembershipRequestAction(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, MembershipInviteActionResponse>.End membershipInviteAction_e = (client) => { return client.End_MembershipInviteAction(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, ModifyMembershipResponse>.End       modifyMembership_e       = (client) => { return client.End_ModifyMembership(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, ModifyGroupResponse>.End            modifyGroup_e            = (client) => { return client.End_ModifyGroup(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, EventStreamResponse>.End        getEventStream_e        = (client) => { return client.End_GetEventStream(null); };
        static ServiceRequestHelperBase<SocialGroupsClient, EventStreamDetailsResponse>.End getEventStreamDetails_e = (client) => { return client.End_GetEventStreamDetails(null); };
        /// <summary>
        /// Uses the single-type-argument End delegate, which returns nothing, for operations
        /// without a response body. The End_ call is still made so the call is finished the same
        /// way as the valued ones.
        /// </summary>
        static ServiceRequestHelperBase<SocialGroupsClient>.End                                                   requestHelp_e           = (client) => { client.End_RequestHelp(null); };
        static ServiceRequestHelperBase<SocialGroupsClient>.End                                                   moderateChat_e          = (client) => { client.End_ModerateChat(null); };
        static ServiceRequestHelperBase<SocialGroupsClient>.End                                                   acknowledge_e           = (client) => { client.End_Acknowledge(null); };
        static ServiceRequestHelperBase<SocialGroupsClient>.End                                                   sendChat_e              = (client) => { client.End_SendChat(null); };
        static ServiceRequestHelperBase<SocialGroupsClient>.End                                                   endHelp_e               = (client) => { client.End_EndHelp(null); };

        /// <summary>
        /// Stores only the worker; nothing else is kept on the instance.
        /// </summary>
        private SocialGroupsServiceImpl(IRequestWorker worker, IEnvironment environ)
        {
            this.worker = worker;
        }

        /// <summary>
        /// Factory entry point that returns the instance typed as the base Service, so callers see
        /// only that abstraction.
        /// </summary>
        internal static Service Create(IRequestWorker worker, IEnvironment environ)
        {
            return new SocialGroupsServiceImpl(worker, environ);
        }

        /// <summary>
        /// Passed as a method group to every DoRequest call, so the helper supplies the input and
        /// output Thrift protocols and gets a fresh generated client each time.
        /// </summary>
        public static SocialGroupsClient CreateClient(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
        {
            return new SocialGroupsClient(iprot, oprot);
        }

        /// <summary>
        /// Returns immediately with a routine. The actual request is run by the helper through the
        /// worker, and the response comes from getMembership_e.
        /// </summary>
        public override IReturnRoutine<GetMembershipResponse> GetMembership(GetMembershipRequest request)
        {
            return new MethodRoutine<GetMembershipResponse> (
                    ServiceRequestHelper.DoRequest(
                        worker,SocialGroupsService.Id(), "GetMembership",
                        CreateClient, 
                        (client, wRequest)=>
                        {
                            // The begin lambda ignores wRequest and uses the captured request. Its
                            // two leading null arguments leave the Thrift begin call's callback
                            // and state unset, because the static end delegate collects the result
                            // instead.
                            client.Begin_GetMembership(null,null, request);
                        },
                        getMembership_e,
                        null
                    )
            );
        }

        /// <summary>
        /// Read call, so the last DoRequest argument is null and no game reference is attached.
        /// </summary>
        public override IReturnRoutine<GetGroupResponse> GetGroup(GetGroupRequest request)
        {
            return new MethodRoutine<GetGroupResponse> (
                ServiceRequestHelper.DoRequest(
                    worker,SocialGroupsService.Id(), "GetGroup",
                    CreateClient, 
                    (client, wRequest)=> 
                    {
                        client.Begin_GetGroup(null,null, request);
                    },
                    getGroup_e,
                    null
                )
            );
        }

        /// <summary>
        /// Same pattern as GetGroup. The request object is captured by the lambda, so changes made
        /// to it before the helper begins the call would be sent.
        /// </summary>
        public override IReturnRoutine<GetGroupsForRefsResponse> GetGroupsForRefs(GetGroupsForRefsRequest request)
        {
            return new MethodRoutine<GetGroupsForRefsResponse> (
                ServiceRequestHelper.DoRequest(
                    worker,SocialGroupsService.Id(), "GetGroupsForRefs",
                    CreateClient,
                    (client, wRequest)=> 
                    {
                        client.Begin_GetGroupsForRefs(null,null, request);
                    },
                    getGroupsForRefs_e,
                    null
                )
            );
        }

		/// <summary>
		/// Unlike the read calls, this one passes request.GameRef as the last DoRequest argument.
		/// Reading that property happens here, when the routine is built, not when the call starts.
		/// </summary>
		public override IReturnRoutine<CreateGroupResponse> CreateGroup(CreateGroupRequest request)
        {
            return new MethodRoutine<CreateGroupResponse> (
                ServiceRequestHelper.DoRequest(
                    worker,SocialGroupsService.Id(), "CreateGroup",
                    CreateClient, 
                    (client, wRequest)=> 
                    {
                        // Begins the create on the Thrift client. The group created, or any
                        // failure, comes back through createGroup_e.
                        client.Begin_CreateGroup(null,null, request);
                    },
                    createGroup_e,
                    request.GameRef
                )
            );
        }

        /// <summary>
        /// Another read-style call with a null last argument, matching GetGroup and GetMembership.
        /// </summary>
        public override IReturnRoutine<FindGroupResponse> FindGroup(FindGroupRequest request)
        {
            return new MethodRoutine<FindGroupResponse> (
                ServiceRequestHelper.DoRequest(
                    worker,SocialGroupsService.Id(), "FindGroup",
                    CreateClient, 
                    (client, wRequest)=> 
                    {
                        client.Begin_FindGroup(null,null, request);
                    },
                    findGroup_e,
                    null
                )
            );
        }

        /// <summary>
        /// Changes membership state, so like CreateGroup it hands request.GameRef to the helper.
        /// </summary>
        public override IReturnRoutine<MembershipRequestActionResponse> MembershipRequestAction(MembershipRequestActionRequest request)
        {
            return new MethodRoutine<MembershipRequestActionResponse> (
			    ServiceRequestHelper.DoRequest(
                    worker, SocialGroupsService.Id(), "MembershipRequestAction",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
					    client.Begin_MembershipRequestAction(null,null, request);
				    },
				    membershipRequestAction_e,
				    request.GameRef
			    )
            );
        }
        
        /// <summary>
        /// Mirrors MembershipRequestAction, with the invite-specific request, Begin_ call and end
        /// delegate, and it also forwards request.GameRef.
        /// </summary>
        public override IReturnRoutine<MembershipInviteActionResponse> MembershipInviteAction(MembershipInviteActionRequest request)
        {
            return new MethodRoutine<MembershipInviteActionResponse> (
		        ServiceRequestHelper.DoRequest(
			        worker, SocialGroupsService.Id(), "MembershipInviteAction",
			        CreateClient, 
			        (client, wRequest)=> 
			        {
				            client.Begin_MembershipInviteAction(null,null, request);
			        },
			        membershipInviteAction_e,
			        request.GameRef
		        )
            );
        }

        /// <summary>
        /// Forwards request.GameRef like the other write operations. The typed routine yields the
        /// ModifyMembershipResponse returned by modifyMembership_e.
        /// </summary>
        public override IReturnRoutine<ModifyMembershipResponse> ModifyMembership(ModifyMembershipRequest request)
        {
            return new MethodRoutine<ModifyMembershipResponse> (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "ModifyMembership",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
					    client.Begin_ModifyMembership(null,null, request);
				    },
				    modifyMembership_e,
				    request.GameRef
			    )
            );
        }

        /// <summary>
        /// Same shape as ModifyMembership, but for group-level changes, completed by modifyGroup_e.
        /// </summary>
        public override IReturnRoutine<ModifyGroupResponse> ModifyGroup(ModifyGroupRequest request)
        {
            return new MethodRoutine<ModifyGroupResponse> (
                ServiceRequestHelper.DoRequest(
                    worker,SocialGroupsService.Id(), "ModifyGroup",
                    CreateClient, 
                    (client, wRequest)=> 
                    {
                        client.Begin_ModifyGroup(null,null, request);
                    },
                    modifyGroup_e,
                    request.GameRef
                )
            );
        }

        /// <summary>
        /// Read call for the event stream with a null last argument. The result is whatever
        /// getEventStream_e gets from End_GetEventStream.
        /// </summary>
        public override IReturnRoutine<EventStreamResponse> GetEventStream(EventStreamRequest request)
        {
            return new MethodRoutine<EventStreamResponse> (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "GetEventStream",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
					    client.Begin_GetEventStream(null,null, request);
				    },
				    getEventStream_e,
				    null
			    )
            );
        }

        /// <summary>
        /// Paired with GetEventStream but uses its own request type and end delegate. It also
        /// passes null as the last argument.
        /// </summary>
        public override IReturnRoutine<EventStreamDetailsResponse> GetEventStreamDetails(EventStreamDetailsRequest request)
        {
            return new MethodRoutine<EventStreamDetailsResponse> (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "GetEventStreamDetails",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
					    client.Begin_GetEventStreamDetails(null,null, request);
				    },
				    getEventStreamDetails_e,
				    null
			    )
            );
        }

        /// <summary>
        /// Returns an untyped routine because the operation has no response value. Here the last
        /// DoRequest argument is request.Sender rather than a game reference.
        /// </summary>
        public override IRoutine RequestHelp(SocialGroups.HelpRequest request)
        {
            return new MethodRoutine (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "RequestHelp",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
				        // The help request type is written with its SocialGroups namespace prefix.
				        // The call otherwise follows the same begin pattern as the others.
				        client.Begin_RequestHelp(null, null, request);
				    },
				    requestHelp_e,
				    request.Sender
			    )
            );
        }

        /// <summary>
        /// Same untyped shape as RequestHelp. It passes request.Sender and finishes through
        /// moderateChat_e.
        /// </summary>
        public override IRoutine ModerateChat(ModerateChatRequest request)
        {
            return new MethodRoutine (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "ModerateChat",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
				        client.Begin_ModerateChat(null, null, request);
				    },
				    moderateChat_e,
				    request.Sender
			    )
            );
        }

        /// <summary>
        /// Untyped routine, with request.Sender forwarded to the helper and completion through
        /// acknowledge_e.
        /// </summary>
        public override IRoutine Acknowledge(AcknowledgeRequest request)
        {
            return new MethodRoutine (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "Acknowledge",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
				        client.Begin_Acknowledge(null, null, request);
				    },
				    acknowledge_e,
				    request.Sender
			    )
            );
        }

        /// <summary>
        /// Sending chat follows the same Sender-based untyped pattern. The routine completes once
        /// sendChat_e has called End_SendChat.
        /// </summary>
        public override IRoutine SendChat(SendChatRequest request)
        {
            return new MethodRoutine (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "SendChat",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
				        client.Begin_SendChat(null, null, request);
				    },
				    sendChat_e,
				    request.Sender
			    )
            );
        }

        /// <summary>
        /// Closes out the help operations with the same untyped shape, passing request.Sender and
        /// finishing through endHelp_e.
        /// </summary>
        public override IRoutine EndHelp(EndHelpRequest request)
        {
            return new MethodRoutine (
			    ServiceRequestHelper.DoRequest(
				    worker, SocialGroupsService.Id(), "EndHelp",
				    CreateClient, 
				    (client, wRequest)=> 
				    {
				        client.Begin_EndHelp(null, null, request);
				    },
				    endHelp_e,
				    request.Sender
			    )
            );
        }
    }
}
