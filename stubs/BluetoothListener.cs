//Stand-in for the Bluetooth listener and device in the tests: TCP on 127.0.0.1, port BLUETOOTH_PORT (9000 when unset)
using System;
using System.Net;
using System.Net.Sockets;

namespace InTheHand.Net.Sockets
{
    /// <summary>
    /// Listens for remotes over TCP
    /// </summary>
    public class BluetoothListener : TcpListener
    {
        public BluetoothListener(Guid service)
            : base(IPAddress.Loopback, int.Parse(Environment.GetEnvironmentVariable("BLUETOOTH_PORT") ?? "9000"))
        {
        }

        public BluetoothClient AcceptBluetoothClient()
        {
            BluetoothClient client = new BluetoothClient();
            client.Client = AcceptSocket();
            return client;
        }
    }

    /// <summary>
    /// A remote connected over TCP
    /// </summary>
    public class BluetoothClient : TcpClient
    {
    }
}
