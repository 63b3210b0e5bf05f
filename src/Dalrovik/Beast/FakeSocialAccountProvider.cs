/*
 * Logs in with a test account that reuses the device install ID under the "fake" reference type.
 * Login sends device metadata with a FakeValidation built from a fixed string. It passes a plain
 * AccountImpl, tagged with this provider's name, to a RetryWorker.
 */
using Dalrovik.Beast.Internal;
using System;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class FakeSocialAccountProvider : BeastContainer, IAccountProvider
    {
        private bool forceDisable;
        private IDeviceInfoProvider deviceInfo;
        public FakeSocialAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "FakeSocialAccount";
        public string Name { get { return ProviderName; } }
        public AccountType Type { get { return AccountType.Fake; } }

        public bool Disabled
        {
            // This is checked on every read. A null or empty install ID disables the provider even
            // when the forced flag is false.
            get { return forceDisable || deviceInfo.InstallId == null || deviceInfo.InstallId == string.Empty; }
            set { forceDisable = value; }
        }

        public AccountRef Ref
        {
            // Unlike Disabled, this has no guard: it builds a reference even when the install ID
            // is null or empty.
            get { return new AccountRef("fake", deviceInfo.InstallId); }
        }

        public Platform.Coroutines.IReturnRoutine<IAccount> Login()
        {
            var validation = new AccountRefWithValidation();
            validation.AccountRef = Ref;
            validation.Metadata = deviceInfo.CreateMetadata();
            validation.Validation = new AccountValidation();
            validation.Validation = new AccountValidation();
            validation.Validation.Fake = new FakeValidation("FAKE_VALIDATION_SECRET");

            return new RetryWorker(this, "FakeSocialAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new AccountImpl();
                acct.ProviderName = ProviderName;
                return acct.Login(Beast, validation);
            }, 1);
        }
    }
}
