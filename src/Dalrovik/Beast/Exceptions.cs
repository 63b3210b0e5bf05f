/*
 * Defines Beast's exception types. The base class has only protected constructors, so only
 * subclasses are created from it. CancelledException carries no message. UnrecoverableError
 * carries an error code plus optional raw text, a service error and a context.
 */
using System;
using Dalrovik.Beast.Core;

namespace Dalrovik.Beast
{
	public class BeastException : Exception {
		protected BeastException() {}
		protected BeastException(string msg) : base(msg) {}
	}

	public class CancelledException : BeastException {
		public CancelledException() {}
	}

	public class UnrecoverableError : BeastException {
		public UnrecoverableError(ErrorCode reason) {
			this.Reason = reason;
			// Extra defaults to empty, so Message prints "raw=" with nothing after it.
			this.Extra = string.Empty;
		}
		public UnrecoverableError(ErrorCode reason, string extra) {
			this.Reason = reason;
			this.Extra = extra;
		}
		public UnrecoverableError(ErrorCode reason, string extra, ServiceError e) {
			this.Reason = reason;
			this.Extra = extra;
			this.ServiceError = e;
		}
		public UnrecoverableError(ErrorCode reason, string extra, ServiceError e, string context)
		{
			Reason = reason;
			Extra = extra;
			ServiceError = e;
			Context = context;
		}

		public string Extra { get; internal set; }
		public string Context { get; internal set; }
		public ErrorCode Reason { get; internal set; }
		public ServiceError ServiceError { get; internal set; }

		public override string Message {
			get {
				// Context appears in the text only when it is non-empty; a null or empty Context
				// gives the shorter format without the context field.
				if(string.IsNullOrEmpty(Context))
				{
					return string.Format ("Beast.UnrecoverableServerError - code={0}, raw={1}", this.Reason.ToString(), Extra);
				}

				return string.Format ("Beast.UnrecoverableServerError - context={2}, code={0}, raw={1}", this.Reason.ToString(), Extra, this.Context);
			}
		}
	}
}
