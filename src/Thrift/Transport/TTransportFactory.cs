using System.Net.Sockets;

namespace Thrift.Transport
{
/// <summary>
/// Transport factory implementation to create transport instances.
/// The default behavior simply returns the same transport, but derived classes can
/// overwrite it to create a different transport instance (i.e. wrap the transport).
/// </summary>
public class TTransportFactory
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TTransportFactory"/> class.
	/// </summary>
	public TTransportFactory()
	{
	}

	/// <summary>
	/// Implements standard factory method.  Override for customized behavior.
	/// </summary>
	public virtual TTransport GetTransport(TTransport trans)
	{
		// The argument itself is returned, not a wrapper, so the caller and the factory result are
		// one object and closing either closes both.
		return trans;
	}
}
}
