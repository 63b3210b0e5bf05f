using System.Collections.Generic;

namespace Dalrovik.Guts.Properties
{
	/// <summary>
	/// A dependent of a property data source that can be invalidated, optionally adding deferred
	/// callbacks to a collection the caller passes; callbackCache defaults to null.
	/// </summary>
	public interface IPropertyDataSourceDependent
	{
		PropertyDataSource ParentDataSource
		{
			get;
		}
		
		void Invalidate( ICollection<DeferredCallback> callbackCache = null );
	}
}
