namespace Dalrovik.Platform.Core
{
    /// <summary>
    /// The device's advertising identity.
    /// </summary>
    public class AdvertisingInfo
    {
        public string AdvertisingId { get; set; }
    }
}
