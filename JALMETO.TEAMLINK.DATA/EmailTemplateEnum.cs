namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Template types the DATA layer reads by number (EmailTemplates.TemplateType).
    /// </summary>
    public static class EmailTemplateEnum
    {
        public const int ForumSubscribersNewThreadTemplate = 1;
        public const int ForumSubscribersNewPostTemplate = 2;
    }
}
