/*
 * Logs in with an account tied to the device's install ID, so no outside sign-in is needed. Ref
 * and the validation both take deviceInfo.InstallId. Login passes a plain AccountImpl, with the
 * base friend behaviour, to a RetryWorker.
 */
using Dalrovik.Beast.Internal;
using System;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class DeviceAccountProvider : BeastContainer, IAccountProvider
    {
        private IDeviceInfoProvider deviceInfo;
        public DeviceAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "DeviceAccount";
        public string Name { get { return ProviderName; } }
        // Always available.
        public bool Disabled { get; set; }
        public AccountType Type { get { return AccountType.Device; } }

        public AccountRef Ref
        {
            // A new reference of type "d" is built from the install ID on every read, with no
            // check for a missing ID.
            get { return new AccountRef("d", deviceInfo.InstallId); }
        }

        public Platform.Coroutines.IReturnRoutine<IAccount> Login()
        {
            var validation = new AccountRefWithValidation();
            validation.AccountRef = Ref;
            validation.Metadata = deviceInfo.CreateMetadata();
            validation.Validation = new AccountValidation();
            validation.Validation.Device = new DeviceValidation();
            validation.Validation.Device.InstallId = deviceInfo.InstallId;

            // Each run of the delegate creates a new AccountImpl and tags it with this provider's
            // name before logging in.
            return new RetryWorker(this, "DeviceAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new AccountImpl();
                acct.ProviderName = ProviderName;
                return acct.Login(Beast, validation);
            }, 1);
        }
    }
}
