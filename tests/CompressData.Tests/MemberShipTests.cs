using System.Net;
using System.Net.Sockets;
using System.Threading;
using CompressData.MemberShip;
using CompressData.MemberShip.StandIn;
using Xunit;

namespace CompressData.Tests
{
    public class MemberShipTests
    {
        [Fact]
        public void ClientCallsTheServiceAndItsAsyncFormsRaiseCompleted()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (BsServiceStandIn service = new BsServiceStandIn(port))
            using (BsService client = new BsService { Url = service.Url })
            {
                Assert.Equal("ali", client.checkUser("ali", "pw", "ws", "wspw", 1).UserName);
                Assert.Equal("reza", client.CheckUserNameToCreateFKS("reza", "ws", "wspw", 1).UserName);
                Assert.Equal("sara", client.checkUserSalary("sara", "pw", "ws", "wspw", "127.0.0.1").UserName);
                // A null user argument is not rejected by the client; it comes back as a null
                // UserName.
                Assert.Null(client.checkUserTaklifi(null, "pw", "ws", "wspw", "127.0.0.1").UserName);

                string user = null;
                // One AutoResetEvent serves all four handlers. It resets itself after each
                // successful WaitOne, so the calls below must run one at a time and each wait only
                // sees the completion of the call just made.
                AutoResetEvent done = new AutoResetEvent(false);
                client.checkUserCompleted += (sender, e) => { user = e.Result.UserName; done.Set(); };
                client.CheckUserNameToCreateFKSCompleted += (sender, e) => { user = e.Result.UserName; done.Set(); };
                client.checkUserSalaryCompleted += (sender, e) => { user = e.Result.UserName; done.Set(); };
                client.checkUserTaklifiCompleted += (sender, e) => { user = e.Result.UserName; done.Set(); };
                client.checkUserAsync("a1", "pw", "ws", "wspw", 1);
                // The wait is bounded at 20000 ms, so a missing Completed event fails the assert
                // instead of hanging the test.
                Assert.True(done.WaitOne(20000) && user == "a1");
                client.CheckUserNameToCreateFKSAsync("a2", "ws", "wspw", 1);
                Assert.True(done.WaitOne(20000) && user == "a2");
                client.checkUserSalaryAsync("a3", "pw", "ws", "wspw", "127.0.0.1");
                Assert.True(done.WaitOne(20000) && user == "a3");
                client.checkUserTaklifiAsync("a4", "pw", "ws", "wspw", "127.0.0.1");
                Assert.True(done.WaitOne(20000) && user == "a4");
            }
        }
    }
}
