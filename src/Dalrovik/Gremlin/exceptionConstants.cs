/*
 * Enumerations naming rollup keys, comparison operators, return value types and segment
 * dimensions, plus the exception service name.
 */
namespace Dalrovik.Gremlin
{
	public enum RollupType
	{
		FILENAME = 0,
		MESSAGE = 1,
		METHOD = 2,
		TYPE = 3,
		BASE = 4
	}
	
	/// <summary>
	/// Values 0 to 3 cover equality, inequality and the two inclusive range comparisons.
	/// </summary>
	public enum OperatorType
	{
		EQUAL_TO = 0,
		NOT_EQUAL_TO = 1,
		GREATHER_THAN_OR_EQUAL_TO = 2,
		LESS_THAN_OR_EQUAL_TO = 3
	}
	
	public enum ReturnType
	{
		STRING = 0,
		INT = 1,
		TIMESTAMP = 2
	}
	
	public enum SegmentType
	{		
		DEVICE = 0,
		CLIENT_VERSION = 1,
		RULES_VERSION = 2,
		OS_VERSION = 3,
		OS_NAME = 4
	}
	
	public static class exceptionConstants
	{
		public const string ExceptionServiceName = "exception";
	}
}
