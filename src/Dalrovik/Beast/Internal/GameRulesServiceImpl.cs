using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using status = Dalrovik.Beast.Core.StatusType;

//Auto generated, do not edit
namespace Dalrovik.Beast.Internal
{
   internal class GameRulesServiceImpl : GameRulesService
   {
      private IRequestWorker worker;

      private GameRulesServiceImpl(IRequestWorker worker, IEnvironment environ)
      {
         this.worker = worker;
      }

      internal static Service Create(IRequestWorker worker, IEnvironment environ)
      {
         return new GameRulesServiceImpl(worker, environ);
      }

      public static Dalrovik.Beast.GameRules.GameRulesService.Client CreateClient(
            Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
         return new Dalrovik.Beast.GameRules.GameRulesService.Client(iprot, oprot);
      }

      public override IReturnRoutine<Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse>
         GetSubscribedRuleLayersForGame(Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request)
      {
         return new MethodRoutine<Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.GameRules.GameRulesService.Client,
                       Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse>(
                  worker,
                  GameRulesService.Id(),
                  "GetSubscribedRuleLayersForGame",
                  CreateClient,
                  (client, wRequest) => { client.Begin_GetSubscribedRuleLayersForGame(null, null, request); },
                  client => { return client.End_GetSubscribedRuleLayersForGame(null); }, request.GameRef));
      }

      public override IReturnRoutine<Dalrovik.Beast.GameRules.RuleLayersResponse>
         SubscribeToRuleLayers(Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request)
      {
         return new MethodRoutine<Dalrovik.Beast.GameRules.RuleLayersResponse>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.GameRules.GameRulesService.Client,
                       Dalrovik.Beast.GameRules.RuleLayersResponse>(
                  worker,
                  GameRulesService.Id(),
                  "SubscribeToRuleLayers",
                  CreateClient,
                  (client, wRequest) => { wRequest.MustSucceed=true; client.Begin_SubscribeToRuleLayers(null, null, request); },
                  client => { return client.End_SubscribeToRuleLayers(null); }, request.GameRef));
      }

      public override IRoutine
         UnsubscribeFromRuleLayers(Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request)
      {
         return new MethodRoutine(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.GameRules.GameRulesService.Client>(
                  worker,
                  GameRulesService.Id(),
                  "UnsubscribeFromRuleLayers",
                  CreateClient,
                  (client, wRequest) => { wRequest.MustSucceed=true; client.Begin_UnsubscribeFromRuleLayers(null, null, request); },
                  client => { client.End_UnsubscribeFromRuleLayers(null); }, request.GameRef));
      }

      public override IReturnRoutine<Dalrovik.Beast.GameRules.RuleLayersResponse>
         GetAvailableRuleLayers(Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request)
      {
         return new MethodRoutine<Dalrovik.Beast.GameRules.RuleLayersResponse>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.GameRules.GameRulesService.Client,
                       Dalrovik.Beast.GameRules.RuleLayersResponse>(
                  worker,
                  GameRulesService.Id(),
                  "GetAvailableRuleLayers",
                  CreateClient,
                  (client, wRequest) => { client.Begin_GetAvailableRuleLayers(null, null, request); },
                  client => { return client.End_GetAvailableRuleLayers(null); }));
      }


   }
}
