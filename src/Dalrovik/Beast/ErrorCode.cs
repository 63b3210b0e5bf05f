/*
 * Lists the failure categories a Beast operation can report; an uninitialised ErrorCode value
 * defaults to Unknown, the first member.
 */
namespace Dalrovik.Beast
{
    public enum ErrorCode
    {
        Unknown,
        NoConnection,
        Cancelled,
        Unavailable,
        InternalError,
        InvalidOperation,
        BadRequest,
        ClientVersionBad,
        ClientNotAuthorized,
        ClientOutOfSync,
        ClientMissingTrustedAccount,
        ResourceDoesNotExist,
        TemporarilyUnavailable
    }
}
