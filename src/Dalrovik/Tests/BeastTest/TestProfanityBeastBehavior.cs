/*
 * Checks the profanity filter that TestGameService provides: a clean phrase must come back
 * unchanged and not be flagged, while "sux" must be masked and any sentence containing it must be
 * flagged. Each request is yielded before its Return value is read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime;

using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Messaging;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

using UnityEngine;

namespace Dalrovik.Tests.BeastTest
{
	class TestProfanityBeastBehavior : TestBaseBeastBehavior
	{

		public TestProfanityBeastBehavior() : base() { }

		protected override IEnumerator HandleTest()
		{
			UnityEngine.Debug.Log("---------- TestProfanity");
			yield return TestProfanity();

			Pass();
		}

		protected IEnumerator TestProfanity()
		{
			IGameService _gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
			var adapterReq = _gamesService.CreateProfanityFilter();
			yield return adapterReq;
			IProfanityFilter adapter = adapterReq.Return.Value;

			var result = adapter.FilterProfanity("clean text");
			yield return result;
			if (result.Return.Value.CleanedMessage != "clean text")
			{
				Fail("service failed to leave clean text alone");
			}

			var result2 = adapter.IsProfane("clean text");
			yield return result2;
			if (result2.Return.Value)
			{
				Fail("service said clean text was profane");
			}

			result = adapter.FilterProfanity("sux");
			yield return result;
			// The expected mask has one asterisk per character, so the three letters of "sux"
			// become "***".
			if (result.Return.Value.CleanedMessage != "***")
			{
				Fail("service failed to remove dorwins filthy name");
			}

			// The test word sits inside a longer sentence here, so the check covers finding it
			// among clean words.
			result2 = adapter.IsProfane("i hear that dorwin sux");
			yield return result2;
			if (!result2.Return.Value)
			{
				Fail("service failed to realize that dorwin is a filthy name");
			}
		}
	}
}
