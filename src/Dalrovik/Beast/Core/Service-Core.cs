/*
 * Defines the core service's error codes, device platforms and payload formats, plus the header
 * names, endpoint path and API version used when building requests.
 */
namespace Dalrovik.Beast.Core
{
    /// <summary>
    /// Each member has an explicit value, so reordering or inserting members leaves every existing
    /// code's number unchanged.
    /// </summary>
    public enum ServiceErrorCode
    {
        UnknownError = 0,
        BadClientInputError = 1,
        ClientOutOfDateError = 2,
        ClientOutOfSyncError = 3,
        TrustedAccountError = 4,
        NotAuthorizedError = 5,
        InvalidOperationError = 6,
        InternalServerError = 7,
        NoSuchServiceError = 8,
        ServiceRequestError = 9,
        ResourceDoesNotExistError = 10,
        ServiceSpecificError = 11,
        TemporarilyUnavailable = 12
    }

    public enum DevicePlatform
    {
        /// <summary>
        /// Editor is 0, the default value of DevicePlatform, so an uninitialized field reads as
        /// Editor.
        /// </summary>
        Editor = 0,
        iOS = 1,
        Android = 2,
        Android_Amazon = 3,
        Android_Samsung = 4
    }

    /// <summary>
    /// Numbering starts at 1, so a default-initialized PayloadFormat holds 0, which matches no
    /// named member.
    /// </summary>
    public enum PayloadFormat {
        BINARY = 1,
        JSON = 2,
        JSON_PRETTY = 3,
        BINARY_UNTRUSTED = 4
    }

    public static class coreConstants
    {
        public const int API_VERSION = 3;
        public const string AnonSessionIdHeader = "AnonSessionId";
        public const string DeviceNameHeader = "DeviceName";
        public const string InputProtocolHeader = "Iproto";
        public const string OutputProtocolHeader = "Oproto";
        public const string ApiVersionHeader = "ApiVersion";
        public const string ClientVersionHeader = "ClientVersion";
        public const string ClientBuildHeader = "ClientBuild";
        public const string ServerVersionHeader = "ServerVersion";
        public const string ServiceEndpointPath = "/service";
        public const string RequestBodyFingerprint = "f4df557d";
        public const string CoreServiceName = "core";
    }
}
