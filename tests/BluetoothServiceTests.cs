using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace BluetoothRemoteControlService
{
    /// <summary>
    /// A remote drives the pointer through the service
    /// </summary>
    public class BluetoothServiceTests
    {
        static BluetoothServiceTests()
        {
            Environment.SetEnvironmentVariable("BLUETOOTH_PORT", "47321");
            new BluetoothService().StartService();
        }

        [Fact]
        public void RemoteMovesAndClicksThePointer()
        {
            NativeMethods.X = NativeMethods.Y = NativeMethods.LeftClicks = NativeMethods.RightClicks = 0;
            using (Send("MOVE 5 -3\nMOVE 2 4\nMOVE 1 x\nLEFT\nRIGHT\n"))
            {
                Until(() => NativeMethods.RightClicks == 1);
                Assert.Equal(new IntPtr(32649), NativeMethods.SystemCursor);
            }
            Until(() => NativeMethods.SystemCursor == IntPtr.Zero);
            Assert.Equal(7, NativeMethods.X);
            Assert.Equal(1, NativeMethods.Y);
            Assert.Equal(1, NativeMethods.LeftClicks);
        }

        [Fact]
        public void ServesTheNextRemoteAfterOneDrops()
        {
            NativeMethods.LeftClicks = 0;
            TcpClient dropped = Send("LEFT\n");
            Until(() => NativeMethods.LeftClicks == 1);
            dropped.Client.Close(0);
            Until(() => NativeMethods.SystemCursor == IntPtr.Zero);
            using (Send("LEFT\n"))
            {
                Until(() => NativeMethods.LeftClicks == 2);
            }
        }

        private static TcpClient Send(string lines)
        {
            TcpClient remote = new TcpClient("127.0.0.1", 47321);
            byte[] data = Encoding.ASCII.GetBytes(lines);
            remote.GetStream().Write(data, 0, data.Length);
            return remote;
        }

        private static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }
    }
}
