namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Role ids given to super team admins (Super) and to users taken back to plain members (DataEntry).
    /// </summary>
    public enum eUserTypes
    {
        Super = 2,
        DataEntry = 6
    }
}
