namespace Dalrovik.Platform.Core
{
    /// <summary>
    /// One deep link a platform hands over (from JSON), e.g. from a dismissed in-app message.
    /// </summary>
    public class DeepLinkData
    {
    }
}
