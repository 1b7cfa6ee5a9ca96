/*
 * Emails every subscriber of a forum when a thread or post is added, acting as the working state
 * of ForumStateMachine. On entry it reads the team, forum, thread and post IDs and the data and
 * mail objects from the machine. It loads the subscribers, forum, thread and post, then chooses
 * the new-thread or new-post template according to NewThreadFlag. Tokens shared by all recipients
 * are filled once. For each subscriber, a GUID link row that expires after 14 days is stored, and
 * a personal copy with names and a login link is sent. Any later message moves the machine to
 * ForumLastState, which releases those objects.
 */
using System;
using System.Text;//for StringBuilder
using Desaware.StateCoder;
using System.Data;
using System.Web;//for HttpUtility
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;

namespace JALMETO.TEAMLINK.BUS
{
    class ForumSecondState : State<ForumStateMachine>
    {
        /// <summary>
        /// Whatever the message contains, it ends this state; all of the sending happens in
        /// EnterState.
        /// </summary>
        public override void MessageReceived( object message, IMessageSource source )
        {
            NextState( "ForumLastState" );
        }//public override void MessageReceived


        public override void EnterState()
        {
            // A null mailer, the condition ForumLastState leaves behind, means nothing below runs
            // and nothing is sent.
            if( Machine.EmailIPWorks == null ) return;

            int m_TeamID = Machine.TeamID;
            int m_ForumID = Machine.ForumID;
            int m_ThreadID = Machine.ThreadID;
            int m_PostID = Machine.PostID;
            bool m_NewThreadFlag = Machine.NewThreadFlag;//true' if this is a newly created thread, and not a post

            StringBuilder l_sb = new StringBuilder();
            ConvHex l_cv = new ConvHex();

            // Each lookup below returns early on null, so a missing forum, thread or post means no
            // link rows are written and no email goes to anyone.
            ForumStateMachineDAM l_damFsm = Machine.damFsm;
            if( l_damFsm == null ) return;

            // Subscribers are looked up by forum and team together. An empty table passes this
            // check, and the loops below then send nothing.
            DataTable l_dtblSubscribers = l_damFsm.GetSubscribers( m_ForumID, m_TeamID );
            if( l_dtblSubscribers == null ) return;

            DataTable l_dtblForum = l_damFsm.GetForum( m_ForumID );
            if( l_dtblForum == null ) return;

            DataTable l_dtblThread = l_damFsm.GetForumThread( m_ThreadID );
            if( l_dtblThread == null ) return;

            DataTable l_dtblPost = l_damFsm.GetForumPost( m_PostID );
            if( l_dtblPost == null ) return;

            // Link rows are written through the machine's links object, which ForumLastState later
            // disposes.
            LinksDAM l_dam = Machine.damLinks;

            string m_strLink = String.Empty;
            // Both branches follow one pattern: fill the item's tokens into the template once,
            // then make a personal copy for each subscriber.
            if( m_NewThreadFlag )
            {

                DataTable l_dtblTemplate = l_damFsm.GetEmailTemplate(JALMETO.TEAMLINK.DATA.EmailTemplateEnum.ForumSubscribersNewThreadTemplate);
                // The body is read from a byte column and HTML-decoded back into markup. Values
                // inserted afterwards are HTML-encoded, so a "<" in a forum name shows as text
                // rather than starting a tag.
                string l_strTemplateBodyHtml = (HttpUtility.HtmlDecode(Db.getStringFromByteArray(l_dtblTemplate, 
                                0, "TemplateBodyhtml")));

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ForumNm]", HttpUtility.HtmlEncode(Db.getString(l_dtblForum, 
                                0, "ForumNm")));

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ThreadDesc]", HttpUtility.HtmlEncode(Db.getString(l_dtblThread, 
                                0, "ThreadDesc")));

                // For a new thread, the text shown is the MsgText of the post row loaded by
                // PostID.
                String l_strThreadText = Db.getString(l_dtblPost, 0, "MsgText");
                // Only the first 150 characters go in the email: a 400-character message becomes
                // 150 characters plus "...", 153 in all. Cutting happens before encoding, so an
                // entity such as &amp; is never split.
                if( l_strThreadText.Length > 150 )
                {
                    l_strThreadText = l_strThreadText.Substring( 0, 150 ) + "...";
                }//if( l_strThreadText.Length > 150 );

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ThreadText]", HttpUtility.HtmlEncode(l_strThreadText));

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ThreadCreator]", HttpUtility.HtmlEncode(Db.getString(l_dtblThread, 
                                0, "CreateNm")));

                // The loop never changes l_strTemplateBodyHtml; each subscriber's names and link
                // go into a new string, so one subscriber's details cannot carry over into the
                // next email.
                for( int ii=0; ii<l_dtblSubscribers.Rows.Count; ii++ )
                {
                    int l_intUserID = Db.getInt32( l_dtblSubscribers, ii, "UserID" );
                    DataTable l_dtblSubscriber = l_damFsm.GetUserDetails( l_intUserID );
                    // A subscriber whose details cannot be loaded is skipped, with no link row and
                    // no email; the remaining subscribers are still processed.
                    if( l_dtblSubscriber == null ) continue;

                    //Create the link and write it to the Link table
                    String l_strGuid = Guid.NewGuid().ToString();
                    
                    // Stores the link GUID, the subscriber's name as "FirstNm LastNm", their user
                    // GUID, the team, the target page and query, and an expiry 14 days from now.
                    // With ThreadID 12 and ForumID 3, the query is "tID=12&fID=3".
                    l_dam.SetLink( ConvertNull.ToGuidString( l_strGuid )
                        ,Db.getString(l_dtblSubscriber, 0, "FirstNm") +
                            " " + Db.getString(l_dtblSubscriber, 0, "LastNm")
                        ,ConvertNull.ToGuidString( Db.getString(l_dtblSubscriber, 0, "UserGuid"))
                        ,m_TeamID
                        ,"home/forum/ThreadViewCtr.aspx"
                        ,"tID=" + m_ThreadID + "&fID=" + m_ForumID
                        ,DateTime.Now.AddDays(14) );

                    // The builder is shared across iterations and must be emptied first; otherwise
                    // the second subscriber's anchor would be appended after the first one's.
                    if( l_sb.Length > 0 ) l_sb.Remove(0, l_sb.Length);
                    l_sb.Append( "<a href=\"" );
                    l_sb.Append( Machine.VirDir );
                    // The slash is added only when VirDir lacks one, so "app" and "app/" both
                    // produce "app/login.aspx?LinkID=" followed by the GUID.
                    if( !Machine.VirDir.EndsWith("/") ) l_sb.Append( "/" );
                    l_sb.Append( "login.aspx?" );
                    l_sb.Append( "LinkID=" );
                    m_strLink = l_strGuid.ToString().Replace("{","");
                    m_strLink = m_strLink.Replace("}","");
                    l_sb.Append( m_strLink );
                    l_sb.Append( "\">CLICK HERE</a>" );

                    string l_strBodyHtml = l_strTemplateBodyHtml.Replace("[SubscriberFirstNm]", HttpUtility.HtmlEncode(Db.getString(
                                    l_dtblSubscriber, 0, "FirstNm")));

                    l_strBodyHtml = l_strBodyHtml.Replace("[SubscriberLastNm]", HttpUtility.HtmlEncode(Db.getString(
                                    l_dtblSubscriber, 0, "LastNm")));

                    // The link is inserted as raw markup rather than encoded, because it is the
                    // anchor tag itself; it carries the same GUID just stored with SetLink.
                    l_strBodyHtml = l_strBodyHtml.Replace("[LinkUrl]", l_sb.ToString());

                    //Send the Subscriber the Email
                    Machine.EmailIPWorks.Send(Db.getString(l_dtblSubscriber, 0, "EmailAddress"),
                        Db.getString(l_dtblTemplate, 0, "ReplyEmailAddress"), //ReplyTo
                        Db.getString(l_dtblTemplate, 0, "ReplyEmailAddress"), //From
                        string.Empty, //CC
                        string.Empty, //BCC
                        Db.getString(l_dtblTemplate, 0, "TemplateSubject"),
                        l_strBodyHtml,
                        nsoftware.IPWorks.HtmlmailerPriorities.mpNormal);
                }//for( int ii=0; ii<l_dtblSubscribers.Rows.Count; ii++ )
            }//if( m_NewThreadFlag )
            else
            {
                // This branch fills [PostText] and [PostCreator] instead of the thread tokens.
                DataTable l_dtblTemplate = l_damFsm.GetEmailTemplate(JALMETO.TEAMLINK.DATA.EmailTemplateEnum.ForumSubscribersNewPostTemplate);
                string l_strTemplateBodyHtml = (HttpUtility.HtmlDecode(Db.getStringFromByteArray(l_dtblTemplate, 
                                0, "TemplateBodyhtml")));

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ForumNm]", HttpUtility.HtmlEncode(Db.getString(l_dtblForum, 
                                0, "ForumNm")));

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[ThreadDesc]", HttpUtility.HtmlEncode(Db.getString(l_dtblThread, 
                                0, "ThreadDesc")));

                String l_strPostText = Db.getString(l_dtblPost, 0, "MsgText");
                // A text of exactly 150 characters is kept whole with no "..."; only texts of 151
                // characters or more are cut.
                if( l_strPostText.Length > 150 )
                {
                    l_strPostText = l_strPostText.Substring( 0, 150 ) + "...";
                }//if( l_strPostText.Length > 150 );

                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[PostText]", HttpUtility.HtmlEncode(l_strPostText));

                // The creator name comes from the post row here, whereas the thread branch takes
                // it from the thread row.
                l_strTemplateBodyHtml = l_strTemplateBodyHtml.Replace("[PostCreator]", HttpUtility.HtmlEncode(Db.getString(l_dtblPost, 
                                0, "CreateNm")));

                for( int ii=0; ii<l_dtblSubscribers.Rows.Count; ii++ )
                {
                    int l_intUserID = Db.getInt32( l_dtblSubscribers, ii, "UserID" );
                    DataTable l_dtblSubscriber = l_damFsm.GetUserDetails( l_intUserID );
                    if( l_dtblSubscriber == null ) continue;

                    //Create the link and write it to the Link table
                    Guid l_guidNew = System.Guid.NewGuid();
                    
                    // The link row matches the thread branch; the GUID is created as a Guid value
                    // and turned into text for both SetLink and the anchor.
                    l_dam.SetLink( ConvertNull.ToGuidString( l_guidNew.ToString() )
                        ,Db.getString(l_dtblSubscriber, 0, "FirstNm") +
                            " " + Db.getString(l_dtblSubscriber, 0, "LastNm")
                        ,ConvertNull.ToGuidString( Db.getString(l_dtblSubscriber, 0, "UserGuid"))
                        ,m_TeamID
                        ,"home/forum/ThreadViewCtr.aspx"
                        ,"tID=" + m_ThreadID + "&fID=" + m_ForumID
                        ,DateTime.Now.AddDays(14) );

                    if( l_sb.Length > 0 ) l_sb.Remove(0, l_sb.Length);
                    l_sb.Append( "<a href=\"" );
                    l_sb.Append( Machine.VirDir );
                    if( !Machine.VirDir.EndsWith("/") ) l_sb.Append( "/" );
                    l_sb.Append( "login.aspx?" );
                    l_sb.Append( "LinkID=" );
                    m_strLink = l_guidNew.ToString().Replace("{","");
                    m_strLink = m_strLink.Replace("}","");
                    l_sb.Append( m_strLink );
                    l_sb.Append( "\">CLICK HERE</a>" );

                    string l_strBodyHtml = l_strTemplateBodyHtml.Replace("[SubscriberFirstNm]", HttpUtility.HtmlEncode(Db.getString(
                                    l_dtblSubscriber, 0, "FirstNm")));

                    l_strBodyHtml = l_strBodyHtml.Replace("[SubscriberLastNm]", HttpUtility.HtmlEncode(Db.getString(
                                    l_dtblSubscriber, 0, "LastNm")));

                    // Each copy gets its own link. The subject is taken from the template as it
                    // stands, with no token replacement.
                    l_strBodyHtml = l_strBodyHtml.Replace("[LinkUrl]", l_sb.ToString());

                    //Send the Subscriber the Email
                    Machine.EmailIPWorks.Send(Db.getString(l_dtblSubscriber, 0, "EmailAddress"),
                        Db.getString(l_dtblTemplate, 0, "ReplyEmailAddress"), //ReplyTo
                        Db.getString(l_dtblTemplate, 0, "ReplyEmailAddress"), //From
                        string.Empty, //CC
                        string.Empty, //BCC
                        Db.getString(l_dtblTemplate, 0, "TemplateSubject"),
                        l_strBodyHtml,
                        nsoftware.IPWorks.HtmlmailerPriorities.mpNormal);
                }//for( int ii=0; ii<l_dtblSubscribers.Rows.Count; ii++ )
            }//else//if( m_NewThreadFlag )
        }//public override void EnterState

        /// <summary>
        /// The body is empty, so an exception passed to this state causes no action and no change
        /// of state here.
        /// </summary>
        public override void ExceptionReceived( Exception ex )
        {
        }//public override void ExceptionReceived
    }//class ForumSecondState : State<ForumStateMachine>
}//namespace JALMETO.TEAMLINK.BUS
