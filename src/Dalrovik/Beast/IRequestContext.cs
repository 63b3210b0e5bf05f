namespace Dalrovik.Beast
{
    /// <summary>
    /// What a request was made for, carried on the request for whoever finishes it.
    /// </summary>
    public interface IRequestContext
    {
    }
}
