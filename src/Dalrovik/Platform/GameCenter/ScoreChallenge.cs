using Newtonsoft.Json;

#if !NO_GAMECENTER
namespace Dalrovik.Platform.GameCenter
{
    public class ScoreChallenge
    {
        public ScoreChallenge() { }

        [JsonProperty("1")]
        public string OpponentId { get; set; }
        [JsonProperty("2")]
        public string Message { get; set; }
        [JsonProperty("3")]
        public string LeaderboardId { get; set; }
        [JsonProperty("4")]
        public long Score { get; set; }
        [JsonProperty("5")]
        public ChallengeState State { get; set; }
        [JsonProperty("6")]
        public ChallengeIssuer Issuer { get; set; }
    }
}
#endif
