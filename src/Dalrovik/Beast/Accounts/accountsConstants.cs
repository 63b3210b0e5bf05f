/*
 * Holds the string names of the accounts service and its account providers, a short
 * object-reference tag, and two auth-token constants, all as compile-time values that callers
 * embed directly.
 */
namespace Dalrovik.Beast.Accounts
{
    public static class accountsConstants
    {
        public const string AccountsServiceName = "accounts";
        public const string AccountServiceObjectReferenceTag = "a";
        public const string DeviceServiceName = "d";
        public const string FacebookServiceName = "fb";
        public const string GameCenterServiceName = "gc";
        public const string FakeServiceName = "fake";
        public const string DalrovikServiceName = "dalrovik";
        public const string GooglePlayServiceName = "gp";

        public const string FakeServiceAuthToken = "<FAKE_SERVICE_AUTH_TOKEN>";
        public const string DalrovikServiceAuthToken = "<SERVICE_AUTH_TOKEN>";
        
    }
}
