/*
 * A cache that exposes a settable Dirty flag and a Write method.
 */
namespace Dalrovik.Beast.Internal
{
	public interface IServiceCache
	{		
		bool Dirty
		{
			get;
			set;
		}
		
		void Write();
	}
}
