using Newtonsoft.Json;

#if !NO_GOOGLEGAME
namespace Dalrovik.Platform.GoogleGame
{
    public sealed class Achievement
    {
        #region Nested types.

        public enum AchievementState
        {
            Unlocked = 0,
            Revealed = 1,
            Hidden = 2,
        }

        public enum AchievementType
        {
            Standard = 0,
            Incremental = 1,
        }

        #endregion // Nested types.
        #region Public constants
        
        public const long NEVER_UPDATED_TIMESTAMP = -1;

        #endregion // Public constants.
        #region Properties

        //serialized in ascending order
        [JsonProperty("1")]
        public string Name { get; private set;}

        [JsonProperty("2")]
        public string Description { get; private set;}

        [JsonProperty("3")]
        public string Id { get; private set;}

        [JsonProperty("4")]
        public long LastUpdateTimestamp { get; private set;}

        [JsonProperty("5")]
        public string RevealedImageURI { get; private set;}

        [JsonProperty("6")]
        public string UnlockedImageURI { get; private set;}

        [JsonProperty("7")]
        public AchievementState State { get; private set;}

        [JsonProperty("8")]
        public AchievementType Type { get; private set;}

        [JsonProperty("9")]
        public int TotalSteps { get; private set;}

        [JsonProperty("10")]
        public int CurrentSteps { get; private set;}

        #endregion // Properties.

        #region ToString
        public override string ToString()
        {
            return string.Format("GoogleGame.Achievement - ID: {0} | Name: {1} | Description: {2} | Type: {3} | State: {4} | CurrentSteps: {5} | TotalSteps: {6}",
                                 Id,
                                 Name, 
                                 Description, 
                                 Type, 
                                 State, 
                                 CurrentSteps,
                                 TotalSteps);
        }
        #endregion

    } // Achievement
} // namespace Dalrovik.Platform.GoogleGame
#endif
