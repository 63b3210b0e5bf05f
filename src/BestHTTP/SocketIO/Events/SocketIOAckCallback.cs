/*
 * Acknowledgement callback signature that receives a socket, a packet and a variable-length
 * argument list.
 */
namespace BestHTTP.SocketIO.Events
{
    public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
}
