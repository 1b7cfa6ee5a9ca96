/*
 * Final state of ForumStateMachine: on entry it releases the forum data, links and mail objects
 * held by the machine and sets each to null.
 */
using Desaware.StateCoder;

namespace JALMETO.TEAMLINK.BUS
{
    [FinalState]
    class ForumLastState : State<ForumStateMachine>
    {
        public override void EnterState()
        {
            // The null checks let entry succeed even if an object was never set; damFsm is dropped
            // without calling Dispose.
            if( Machine.damFsm != null) 
            {
                Machine.damFsm = null;
            }

            if( Machine.damLinks != null)
            {
                Machine.damLinks.Dispose();
                Machine.damLinks = null;
            }

            if( Machine.EmailIPWorks != null)
            {
                Machine.EmailIPWorks.Dispose();
                Machine.EmailIPWorks = null;
            }
        }//public override void EnterState()
    }//class ForumLastState : State<ForumStateMachine>
}//namespace JALMETO.TEAMLINK.BUS
