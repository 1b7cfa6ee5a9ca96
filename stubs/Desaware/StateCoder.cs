// Stand-in for Desaware StateCoder (state-machine engine): a small working engine written from the
// calls this project makes. Only the members this project calls.
//
// How it runs:
// - Start() enters the machine's [InitialState] class, and starts its AlarmMessageSource.
// - Each alarm tick is a message, handed to the current state's MessageReceived.
// - NextState("ShortName") picks the state among the machine's [ContainsState] types by its short
//   class name; it is entered (EnterState) as soon as the running state code returns.
// - Entering a [FinalState] stops the alarm and raises ReachedEndState.
// - Start only queues work: every message and all state code run on thread-pool threads, one at a
//   time per machine, never on the caller's (request) thread.
// - An exception thrown by state code goes to that state's ExceptionReceived when the flags include
//   CatchExceptions; without it the exception is only traced. Either way it never leaves the engine
//   (a timer thread must not take the process down), and the machine goes on with the next message.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Desaware.StateCoder
{
    /// <summary>
    /// Machine options. CatchExceptions and NoMessageQueue change what the engine does; the others
    /// name what it already does (a message that the current state doesn't handle is ignored, never
    /// an error) and are accepted as they are.
    /// </summary>
    [Flags]
    public enum StateMachineFlags
    {
        DefaultFlags = 0,
        CatchExceptions = 1,
        ExplicitTransitions = 2,
        NoMessageQueue = 4,
        NoExceptionOnUnexpectedEvent = 8,
        WarnErrorConditions = 16,
        IgnoreBadMessages = 32
    }

    public static class SCTraceSwitch
    {
        /// <summary>What the engine writes to System.Diagnostics.Trace (errors are always written).</summary>
        [Flags]
        public enum TraceOptions
        {
            Info = 1,
            States = 2,
            Events = 4,
            QueueAdd = 8,
            QueueFlush = 16,
            StateTrace = 32,
            Stats = 64,
            StateTransitions = 128,
            All = 255
        }
    }

    public static class StateManager
    {
        /// <summary>Kept as set by the caller; the engine runs its work on the .NET thread pool.</summary>
        public static int MaxThreadPoolSize { get; set; } = 25;
    }

    /// <summary>On a machine class: the full type name (in the machine's assembly) of one of its states.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ContainsStateAttribute : Attribute
    {
        public ContainsStateAttribute(string stateTypeName)
        {
            StateTypeName = stateTypeName;
        }

        public string StateTypeName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InitialStateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FinalStateAttribute : Attribute
    {
    }

    public interface IMessageSource
    {
    }

    /// <summary>Sends the machine a message (the tick time, UTC) after dueTime and then every period.</summary>
    public class AlarmMessageSource : IMessageSource
    {
        private readonly TimeSpan dueTime;
        private readonly TimeSpan period;
        private Timer timer;

        public AlarmMessageSource(TimeSpan dueTime, TimeSpan period)
        {
            this.dueTime = dueTime;
            this.period = period;
        }

        internal void Start(StateMachineBase machine)
        {
            timer = new Timer(delegate { machine.Post(DateTime.UtcNow, this); }, null, dueTime, period);
        }

        internal void Stop()
        {
            Timer t = Interlocked.Exchange(ref timer, null);
            if (t != null)
            {
                t.Dispose();
            }
        }
    }

    internal interface IStateCode
    {
        void Attach(StateMachineBase machine);
        void MessageReceived(object message, IMessageSource source);
        void EnterState();
        void ExceptionReceived(Exception ex);
    }

    /// <summary>Base of every state class; a new instance is made each time the state is entered.</summary>
    public abstract class State<TMachine> : IStateCode where TMachine : StateMachineBase
    {
        public TMachine Machine { get; private set; }

        void IStateCode.Attach(StateMachineBase machine)
        {
            Machine = (TMachine)machine;
        }

        /// <summary>Moves to the state class of that short name once the running state code returns.</summary>
        protected void NextState(string stateClassName)
        {
            Machine.RequestState(stateClassName);
        }

        public virtual void MessageReceived(object message, IMessageSource source)
        {
        }

        public virtual void EnterState()
        {
        }

        public virtual void ExceptionReceived(Exception ex)
        {
        }
    }

    public abstract class StateMachineBase : IDisposable
    {
        public delegate void ReachedEndStateEventHandler(object sender);

        public event ReachedEndStateEventHandler ReachedEndState;

        private static SCTraceSwitch.TraceOptions traceLevel;
        // Started machines until they end or are disposed, so that nothing collects them (and their
        // alarm timers) while only the timer refers to them.
        private static readonly HashSet<StateMachineBase> running = new HashSet<StateMachineBase>();

        private readonly StateMachineFlags flags;
        private readonly object sync = new object();
        private readonly Queue<Action> queue = new Queue<Action>();
        private bool busy;
        private bool ended;
        private IMessageSource source;
        private IStateCode current;
        private Type pending;

        protected StateMachineBase(StateMachineFlags flags)
        {
            this.flags = flags;
        }

        public static void SetTraceLevel(SCTraceSwitch.TraceOptions level)
        {
            traceLevel = level;
        }

        public IMessageSource ActiveMessageSource
        {
            set { source = value; }
        }

        public void Start()
        {
            Type initial = null;
            foreach (Type t in StateTypes())
            {
                if (t.IsDefined(typeof(InitialStateAttribute), false))
                {
                    initial = t;
                }
            }
            if (initial == null)
            {
                throw new InvalidOperationException(GetType().FullName + " has no [InitialState] class among its [ContainsState] types.");
            }
            lock (running)
            {
                running.Add(this);
            }
            Enqueue(delegate { pending = initial; EnterPending(); }, false);
            AlarmMessageSource alarm = source as AlarmMessageSource;
            if (alarm != null)
            {
                alarm.Start(this);
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                ended = true;
                queue.Clear();
            }
            Stop();
        }

        internal void Post(object message, IMessageSource from)
        {
            // NoMessageQueue: a message that finds the machine busy is dropped instead of queued.
            Enqueue(delegate { Deliver(message, from); }, (flags & StateMachineFlags.NoMessageQueue) != 0);
        }

        internal void RequestState(string stateClassName)
        {
            foreach (Type t in StateTypes())
            {
                if (t.Name == stateClassName)
                {
                    pending = t;
                    return;
                }
            }
            throw new ArgumentException("No state class named " + stateClassName + " among the [ContainsState] types of " + GetType().FullName + ".");
        }

        private List<Type> StateTypes()
        {
            List<Type> types = new List<Type>();
            foreach (ContainsStateAttribute a in GetType().GetCustomAttributes(typeof(ContainsStateAttribute), true))
            {
                types.Add(GetType().Assembly.GetType(a.StateTypeName, true));
            }
            return types;
        }

        private void Enqueue(Action work, bool dropWhenBusy)
        {
            lock (sync)
            {
                if (ended || (busy && dropWhenBusy))
                {
                    return;
                }
                queue.Enqueue(work);
                if (busy)
                {
                    return;
                }
                busy = true;
            }
            ThreadPool.QueueUserWorkItem(Drain);
        }

        // One drain loop per machine at a time: messages are handled one after the other.
        private void Drain(object unused)
        {
            while (true)
            {
                Action work;
                lock (sync)
                {
                    if (ended || queue.Count == 0)
                    {
                        queue.Clear();
                        busy = false;
                        return;
                    }
                    work = queue.Dequeue();
                }
                work();
            }
        }

        private void Deliver(object message, IMessageSource from)
        {
            IStateCode state = current;
            if (state == null || ended)
            {
                return;
            }
            Log(SCTraceSwitch.TraceOptions.Events, "message to " + state.GetType().Name);
            Run(state, delegate { state.MessageReceived(message, from); });
            EnterPending();
        }

        private void EnterPending()
        {
            while (pending != null && !ended)
            {
                Type t = pending;
                pending = null;
                IStateCode state = (IStateCode)Activator.CreateInstance(t, true);
                state.Attach(this);
                current = state;
                Log(SCTraceSwitch.TraceOptions.StateTransitions | SCTraceSwitch.TraceOptions.States, "enter " + t.Name);
                Run(state, state.EnterState);
                if (t.IsDefined(typeof(FinalStateAttribute), false))
                {
                    End();
                }
            }
        }

        private void Run(IStateCode state, Action code)
        {
            try
            {
                code();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("StateCoder: " + GetType().Name + "." + state.GetType().Name + ": " + ex);
                if ((flags & StateMachineFlags.CatchExceptions) == 0)
                {
                    return;
                }
                try
                {
                    state.ExceptionReceived(ex);
                }
                catch (Exception ex2)
                {
                    System.Diagnostics.Trace.TraceError("StateCoder: " + state.GetType().Name + ".ExceptionReceived: " + ex2);
                }
            }
        }

        private void End()
        {
            lock (sync)
            {
                ended = true;
            }
            Stop();
            ReachedEndStateEventHandler handler = ReachedEndState;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(this);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("StateCoder: ReachedEndState handler of " + GetType().Name + ": " + ex);
            }
        }

        private void Stop()
        {
            AlarmMessageSource alarm = source as AlarmMessageSource;
            if (alarm != null)
            {
                alarm.Stop();
            }
            lock (running)
            {
                running.Remove(this);
            }
        }

        private static void Log(SCTraceSwitch.TraceOptions kind, string text)
        {
            if ((traceLevel & kind) != 0)
            {
                System.Diagnostics.Trace.WriteLine("StateCoder: " + text);
            }
        }
    }

    public class StateMachine : StateMachineBase
    {
        public StateMachine(StateMachineFlags flags)
            : base(flags)
        {
        }
    }
}
