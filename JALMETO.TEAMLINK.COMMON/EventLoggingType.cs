namespace JALMETO.TEAMLINK.COMMON
{
    /// <summary>
    /// Types of events to log
    /// </summary>
    public enum EventLoggingType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        SuccessAudit = 3,
        FailureAudit = 4,
        Exception = 5,
        ERROR = 6,
        Critical = 7
    }
}
