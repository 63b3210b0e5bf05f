/*
 * Drives an in-app purchase roundtrip. It creates a test game service on the Beast, awaits a new
 * game and asks the game for its purchase object. It then issues 25 real purchases of one product
 * with the same payload and properties, each given Success as the validation status.
 */
using System.Collections;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;
using IAP = Dalrovik.Beast.IAP;

namespace Dalrovik.Tests.BeastTest {
class TestIAPBeastBehavior : TestBaseBeastBehavior {
  public TestIAPBeastBehavior () {
  }

  protected override IEnumerator HandleTest() {
    UnityEngine.Debug.Log("---------- TestPresend");

    yield return TestRoundtrip();

    Pass();
  }

  private IEnumerator TestRoundtrip() {
    var gamesService = IGameServiceFactory.CreateGameService<
      TestGameService>(this.Beast);

    var gameReq = gamesService.NewGame("some stupid game");
    yield return gameReq;

    // The as casts give null on a type mismatch, which would surface as an exception at the next
    // call.
    var game = gameReq.Return.Value as TestGame;

    var iapReq = game.GetInAppPurchase();
    yield return iapReq;

    var iap = iapReq.Return.Value as IInAppPurchase;
    for (var i=0; i<25; ++i) {
      // fire 25 requests simultaneously
      yield return iap.Purchase(IAP.PurchaseType.Real, "test_product_id", "{}",
                                new System.Collections.Generic.Dictionary<string, string> { {"a", "b"}, {"c", "d"} },
                                IAP.ValidationStatus.Success);
    }

  }
}
}
