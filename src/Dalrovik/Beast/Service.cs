namespace Dalrovik.Beast
{
    /// <summary>
    /// Base of the back-end services a Beast hands out (see ServiceRegistry and Beast.GetService).
    /// </summary>
    public abstract class Service
    {
    }
}
