/*
 * Internal callback signature that receives a connection when it is recycled.
 */
namespace BestHTTP
{
	internal delegate void HTTPConnectionRecycledDelegate( ConnectionBase conn );
}
