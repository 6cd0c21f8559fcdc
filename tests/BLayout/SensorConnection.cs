using System;
using BLayout;
using Tests.StandIns;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs a test on a connection handler connected, as Form1 connects it, to the sensor
    /// stand-in on 127.0.0.1; the connection and the stand-in are closed after it.
    /// </summary>
    internal static class SensorConnection
    {
        public static void Run(Action<SVSConnectionHandler> test)
        {
            using (StandInProcess sensor = new StandInProcess("SensorStandIn", 5423))
            {
                SVSConnectionHandler handler = new SVSConnectionHandler();
                Assert.True(handler.ConnectToSVS("127.0.0.1", 5423, StandInProcess.Worker()));
                try
                {
                    test(handler);
                }
                finally
                {
                    handler.DisconnectFromSVS();
                }
            }
        }
    }
}
