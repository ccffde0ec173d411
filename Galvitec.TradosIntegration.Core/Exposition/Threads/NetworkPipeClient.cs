using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galvitec.TradosIntegration.Core.Exposition.Threads
{
    /// <summary>
    /// One end of the pipe between the service and a worker process: objects go over a TCP socket on
    /// the loopback address, serialized with BinaryFormatter.
    /// </summary>
    public class NetworkPipeClient
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly BinaryFormatter formatter = new BinaryFormatter();

        /// <summary>The worker's end: connects to the port on which the service listens.</summary>
        public NetworkPipeClient(int port)
        {
            client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            stream = client.GetStream();
        }

        /// <summary>The service's end: a connection accepted by <see cref="Listen"/>.</summary>
        internal NetworkPipeClient(TcpClient acceptedClient)
        {
            client = acceptedClient;
            stream = acceptedClient.GetStream();
        }

        public object read()
        {
            return formatter.Deserialize(stream);
        }

        public void write(object value)
        {
            formatter.Serialize(stream, value);
            stream.Flush();
        }

        public void close()
        {
            stream.Close();
            client.Close();
        }

        /// <summary>A listener on a free loopback port, for one worker to connect to.</summary>
        internal static TcpListener Listen()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }
    }
}
