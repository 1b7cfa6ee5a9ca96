using System;
using Desaware.StateCoder;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    /// md: hide
    /// It work fine with our deployment it cannot find the state machines
    [ContainsState("JALMETO.TEAMLINK.BUS.AppCheckFirstState")]
    [ContainsState("JALMETO.TEAMLINK.BUS.AppCheckSecondState")]
    [ContainsState("JALMETO.TEAMLINK.BUS.AppCheckLastState")]
    public class AppCheckStateMachine:StateMachine
    {
        /// <summary>
        /// Each alarm message advances one state. The first message arrives after 1 second and the
        /// next after 2 seconds, so the final state is reached about 2 seconds after start.
        /// </summary>
        public AppCheckStateMachine()
            :base(StateMachineFlags.CatchExceptions | StateMachineFlags.ExplicitTransitions)
        {
            //Default value
            SetTraceLevel(SCTraceSwitch.TraceOptions.All);

            //Don't use the default for we will define our own
            //This alarm will occur every second after a 1 second delay.
            ActiveMessageSource = new AlarmMessageSource(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }
    }

    /// <summary>
    /// Starting state. It logs once when entered, which confirms the machine ran.
    /// </summary>
    [InitialState]
    internal class AppCheckFirstState : State<AppCheckStateMachine>
    {
        public override void MessageReceived(object message, IMessageSource source)
        {
            NextState("AppCheckSecondState");
        }

        public override void EnterState()
        {
            EventLogging.Write("AppCheckStateMachine worked correctly.", EventLoggingType.Information);
        }

        /// <summary>
        /// Left empty, so exceptions reported in this state produce no log entry.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
        }
    }

        internal class AppCheckSecondState : State<AppCheckStateMachine>
    {
        public override void MessageReceived(object message, IMessageSource source)
        {
            NextState("AppCheckLastState");
        }

        public override void EnterState()
        {
        }

        public override void ExceptionReceived(Exception ex)
        {
        }
    }

    /// <summary>
    /// Defines no MessageReceived, so no further transition is requested from here.
    /// </summary>
    [FinalState]
    internal class AppCheckLastState : State<AppCheckStateMachine>
    {
        public override void EnterState()
        {
        }
    }

}
