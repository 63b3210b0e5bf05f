/*
 * Tracks one service call as a routine. It bundles the ServiceRequest, the buffers and protocols
 * used to write and read it, and the eventual response. Its own Step does nothing, so completion
 * is set from outside through Finish, or failure through DoThrow.
 */
using System;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Core;
using Dalrovik.Beast.Core;
using Thrift.Protocol;
namespace Dalrovik.Beast.Internal
{
    internal class Request : Dalrovik.Platform.Coroutines.BasicRoutine, Dalrovik.Beast.IRequest
    {
        internal Dalrovik.Beast.Core.ServiceRequest serviceRequest;
        internal DiscardableTransport writeBuffer;
        internal DiscardableTransport readBuffer;
        /// <summary>
        /// Sequence number of this call, exposed read-only as Id.
        /// </summary>
        internal int sequence;
        public Request()
        {
        }
        public int Id {
            get {
                return sequence;
            }
        }
        public string ServiceName {
            get {
                return serviceRequest.ServiceName;
            }
        }
        public Dalrovik.Beast.IRequestContext Context { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// Reads false when the request's nullable MustSucceed is unset. Setting it always stores a
        /// concrete true or false.
        /// </summary>
        public bool MustSucceed {
            get {
                System.Nullable<System.Boolean> mustSucceed = serviceRequest.MustSucceed;
                return mustSucceed.HasValue && serviceRequest.MustSucceed.Value;
            }
            set {
                serviceRequest.MustSucceed = value;
            }
        }
        public Dalrovik.Beast.RequestPreSubmitDecorator PreSubmit { get; set; }
        public Dalrovik.Beast.RequestSubmitFinalizer Finalizer { get; set; }
        public Thrift.Protocol.TProtocol WriteProtocol { get; set; }
        public Thrift.Protocol.TProtocol ReadProtocol { get; set; }
        /// <summary>
        /// True once the request carries a Payload. A null Payload means the request is not yet
        /// finalized.
        /// </summary>
        public bool Finalized {
            get {
                return !(serviceRequest.Payload == null);
            }
        }
        public Dalrovik.Beast.Core.ServiceRequest ServiceRequest {
            get {
                return this.serviceRequest;
            }
        }
        public Dalrovik.Beast.Core.ServiceResponse ServiceResponse { get; set; }
        public override void Step()
        {
        }
        internal void Finish()
        {
            this.state = Dalrovik.Platform.Coroutines.RoutineState.Completed;
        }
        /// <summary>
        /// Fails the routine with e through the base class Throw, passing true as its second
        /// argument.
        /// </summary>
        internal void DoThrow(System.Exception e)
        {
            Throw(e, true);
        }
    }
}
