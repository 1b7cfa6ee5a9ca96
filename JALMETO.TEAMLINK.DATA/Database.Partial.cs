/*
 * Defines five event severity levels with explicit integer values 0 through 4.
 */
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public enum EventSeverityTypes
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        SuccessAudit = 3,
        FailureAudit = 4
    }

}
