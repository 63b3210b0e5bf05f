/*
 * Logs in through every account provider with the fake social provider switched on. Each returned
 * account must match the provider's service id, service name and type, and must have a non-empty
 * display name and an auth object. Fail throws, so the first failed check ends the test.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Guts.PTree;
using System;
using System.Collections;

namespace Dalrovik.Tests.BeastTest {

    class TestAccountsBeastBehavior : TestBaseBeastBehavior
    {
        public TestAccountsBeastBehavior() {}

        protected override IEnumerator HandleTest() {
            UnityEngine.Debug.Log("---------- Test Accounts");
            yield return TestAccount();
            Pass();
        }

        protected IEnumerator TestAccount() {
            // Must be set before ResetBeast, because GetAccountProviders reads this flag when the
            // providers are built.
            EnableFakeSocialService = true;
            ResetBeast();
            foreach (var provider in this.Beast.AccountProviders) {
                var req = provider.Login();
                yield return req;
                var account = req.Return.Value;
                if (account.Ref.ServiceId != provider.Ref.ServiceId || account.Ref.ServiceName != provider.Ref.ServiceName) {
                    Fail("refs do not match");
                }
                if (account.Type != provider.Ref.Type()) {
                    Fail("bad type");
                }
                if (account.DisplayName == null || account.DisplayName == string.Empty) {
                    Fail("missing display name");
                }
                if (account.Auth == null) {
                    Fail("missing auth");
                }
            }
        }
    }
}
