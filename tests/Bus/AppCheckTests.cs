/*
 * Checks that AppCheckBus.CheckStateMachine returns true while _StateMachineCheck is still false,
 * and that the flag turns true within eight seconds.
 */
using JALMETO.TEAMLINK.BUS;
using Xunit;

namespace Tests.Bus
{
    [Collection("Site")]
    public class AppCheckTests
    {
        [Fact]
        public void CheckStateMachineReachesItsEndState()
        {
            TestSite.Reset();
            TestSite.Request("");
            AppCheckBus v_Bus = new AppCheckBus();

            Assert.True(v_Bus.CheckStateMachine());
            Assert.False(v_Bus._StateMachineCheck);
            // SetupCheck.aspx reads the flag after 8 seconds.
            Assert.True(TestSite.WaitFor(() => v_Bus._StateMachineCheck, 8));
        }
    }
}
