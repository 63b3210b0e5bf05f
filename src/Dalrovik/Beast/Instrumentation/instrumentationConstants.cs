/*
 * Defines instrumentation event kinds, an error code, the service name and a 64-bit session file
 * header constant.
 */
using System;

namespace Dalrovik.Beast.Instrumentation
{
	public enum ApplicationEventType
	{
		Unknown = 0,
		InternalService = 1,
		GameSpecific = 2,
	}
	
	public enum ErrorCode
	{
		SessionRuntimeError = 0,
	}

	public static class instrumentationConstants
	{
		public const string InstrumentationServiceName = "instrumentation";
		public const Int64 SessionFileHeaderV2 = 0x20F0F0F0F0F0F0F0;
	}
}
