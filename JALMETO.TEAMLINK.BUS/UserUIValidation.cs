/*
 * Supplies a fixed set of strings for a user-profile form: regular-expression patterns, a pair of
 * numeric range bounds, and the error messages that go with them, each exposed through a read-only
 * property. Every pattern field is built once per instance from a base pattern returned by
 * DataValidation, with quantifier text such as "{1,200}" appended to set the allowed repetition
 * count. The message block mirrors the pattern block name for name, so a consumer reads a pattern
 * and its message through matching property names. Nothing is validated here; the class only hands
 * out strings, and no member changes after construction.
 */
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// All data lives in instance fields with initializers rather than statics, so each new
    /// UserUIValidation reruns every DataValidation call in declaration order before any property
    /// can be read; if one of those calls throws, the object is never created. There are no
    /// setters, so the only way to change a rule or message is to edit its initializer here.
    /// </summary>
    public class UserUIValidation
    {
        /// <summary>
        /// Each pattern is the base text followed directly by the quantifier, so "{1,200}" repeats
        /// only the last element of the base. If the base ends in a single character class, the
        /// result accepts 1 to 200 such characters; if it ends in a group or already carries its
        /// own quantifier, the meaning changes, so the base and this suffix must be edited
        /// together.
        /// </summary>
        private string _revAddress1_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revAddress2_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revCity_ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        /// <summary>
        /// Phone-type fields use ValidationPhone as the base and allow 1 to 25 repetitions; the
        /// same pairing recurs for the cell, fax, pager and numbered phone fields on both the
        /// residence and company side.
        /// </summary>
        private string _revCellPhone_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revCompanyAddress1_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revCompanyAddress2_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revCompanyCellPhone_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revCompanyCity_ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        private string _revCompanyFax_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        /// <summary>
        /// Company name shares the general base and the 200 cap with the address, email, title and
        /// instant-messenger fields.
        /// </summary>
        private string _revCompanyName_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revCompanyPager_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        /// <summary>
        /// The pager pin uses the general ValidationString base rather than the phone base, with a
        /// tighter cap of 20.
        /// </summary>
        private string _revCompanyPagerPin_ValidationExpression = DataValidation.ValidationString()+ "{1,20}";
        private string _revCompanyPhone1_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revCompanyPhone2_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revCompanyPhone3_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        /// <summary>
        /// Extensions also take the general base, not the phone one, and allow 1 to 10 repetitions;
        /// the three company extensions and the three residence extensions below share this rule.
        /// </summary>
        private string _revCompanyPhoneExt1_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        private string _revCompanyPhoneExt2_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        private string _revCompanyPhoneExt3_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        /// <summary>
        /// Zip fields use their own ValidationZip base with a cap of 20.
        /// </summary>
        private string _revCompanyZip_ValidationExpression = DataValidation.ValidationZip() + "{1,20}";
        /// <summary>
        /// The email field has two patterns. This one applies only the general base with a 1 to 200
        /// bound.
        /// </summary>
        private string _revEmail_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        /// <summary>
        /// This second email pattern is EmailValidationString with nothing appended, so whatever
        /// length limit it has comes entirely from that method; its message below is worded
        /// differently from the first email message.
        /// </summary>
        private string _rev2Email_ValidationExpression = DataValidation.EmailValidationString() ;
        private string _revFax_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        /// <summary>
        /// The first, maiden, nick and last name fields use ValidationStringTicks instead of
        /// ValidationString, each capped at 50, so the characters they allow can differ from those
        /// of the other text fields.
        /// </summary>
        private string _revFirstName_ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        private string _revMaidenName_ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        private string _revNickname_ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        /// <summary>
        /// The four instant-messenger fields share the general base with the 200 cap.
        /// </summary>
        private string _revIMAOL_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revIMMSN_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revIMOther_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revIMYahoo_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revLastName_ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        /// <summary>
        /// Login ID uses the general base with a 50 cap, not the Ticks base used by the name
        /// fields.
        /// </summary>
        private string _revLoginID_ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        /// <summary>
        /// The quantifier "{1,1}" asks for exactly one repetition; with a single-class base, "J"
        /// matches and "JK" does not when the whole value must match.
        /// </summary>
        private string _revMI_ValidationExpression = DataValidation.ValidationString() + "{1,1}";
        private string _revPasswordHintAnswer_ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        private string _revPhone1_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revPhone2_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revPhone3_ValidationExpression = DataValidation.ValidationPhone() + "{1,25}";
        private string _revPhoneExt1_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        private string _revPhoneExt2_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        private string _revPhoneExt3_ValidationExpression = DataValidation.ValidationString()+ "{1,10}";
        /// <summary>
        /// The password lower bound of 6 is what the "at least 6 characters" message below relies
        /// on; with a single-class base, a 5-character entry fails and 6 through 50 pass. Changing
        /// either number means changing the message text too.
        /// </summary>
        private string _revPwd_ValidationExpression = DataValidation.ValidationString() + "{6,50}";
        private string _revTitle_ValidationExpression = DataValidation.ValidationString() + "{1,200}";
        private string _revZip_ValidationExpression = DataValidation.ValidationZip() + "{1,20}";
        /// <summary>
        /// The upload-size bounds are strings, not numbers, so whoever reads them must parse them;
        /// 1000000000 is below the 32-bit signed maximum of 2147483647, so parsing as Int32 does
        /// not overflow.
        /// </summary>
        private string _rvMaxTotFileSizeUpload_MinimumValue = "0";
        /// <summary>
        /// The same two limits are written out again in the message text further down, so a change
        /// here must be repeated there or the message will quote stale numbers.
        /// </summary>
        private string _rvMaxTotFileSizeUpload_MaximumValue = "1000000000";

        /// <summary>
        /// Each property below returns the field of the same name minus the leading underscore,
        /// with no computation; strings are immutable, so callers cannot alter the stored value
        /// through the returned reference.
        /// </summary>
        public string revAddress1_ValidationExpression
        {
            get { return _revAddress1_ValidationExpression; }
        }
        public string revAddress2_ValidationExpression
        {
            get { return _revAddress2_ValidationExpression; }
        }
        public string revCity_ValidationExpression
        {
            get { return _revCity_ValidationExpression; }
        }
        public string revCellPhone_ValidationExpression
        {
            get { return _revCellPhone_ValidationExpression; }
        }
        public string revCompanyAddress1_ValidationExpression
        {
            get { return _revCompanyAddress1_ValidationExpression; }
        }
        public string revCompanyAddress2_ValidationExpression
        {
            get { return _revCompanyAddress2_ValidationExpression; }
        }
        public string revCompanyCellPhone_ValidationExpression
        {
            get { return _revCompanyCellPhone_ValidationExpression; }
        }
        public string revCompanyCity_ValidationExpression
        {
            get { return _revCompanyCity_ValidationExpression; }
        }
        public string revCompanyFax_ValidationExpression
        {
            get { return _revCompanyFax_ValidationExpression; }
        }
        public string revCompanyName_ValidationExpression
        {
            get { return _revCompanyName_ValidationExpression; }
        }
        public string revCompanyPager_ValidationExpression
        {
            get { return _revCompanyPager_ValidationExpression; }
        }
        public string revCompanyPagerPin_ValidationExpression
        {
            get { return _revCompanyPagerPin_ValidationExpression; }
        }
        public string revCompanyPhone1_ValidationExpression
        {
            get { return _revCompanyPhone1_ValidationExpression; }
        }
        public string revCompanyPhone2_ValidationExpression
        {
            get { return _revCompanyPhone2_ValidationExpression; }
        }
        public string revCompanyPhone3_ValidationExpression
        {
            get { return _revCompanyPhone3_ValidationExpression; }
        }
        public string revCompanyPhoneExt1_ValidationExpression
        {
            get { return _revCompanyPhoneExt1_ValidationExpression; }
        }
        public string revCompanyPhoneExt2_ValidationExpression
        {
            get { return _revCompanyPhoneExt2_ValidationExpression; }
        }
        public string revCompanyPhoneExt3_ValidationExpression
        {
            get { return _revCompanyPhoneExt3_ValidationExpression; }
        }
        public string revCompanyZip_ValidationExpression
        {
            get { return _revCompanyZip_ValidationExpression; }
        }
        public string revEmail_ValidationExpression
        {
            get { return _revEmail_ValidationExpression; }
        }
        /// <summary>
        /// Carries the EmailValidationString pattern, separate from revEmail_ValidationExpression
        /// above; a caller wanting both the length bound and the email format has to read both
        /// properties.
        /// </summary>
        public string rev2Email_ValidationExpression
        {
            get { return _rev2Email_ValidationExpression; }
        }
        public string revFax_ValidationExpression
        {
            get { return _revFax_ValidationExpression; }
        }
        public string revFirstName_ValidationExpression
        {
            get { return _revFirstName_ValidationExpression; }
        }
        public string revMaidenName_ValidationExpression
        {
            get { return _revMaidenName_ValidationExpression; }
        }
        public string revNickname_ValidationExpression
        {
            get { return _revNickname_ValidationExpression; }
        }
        public string revIMAOL_ValidationExpression
        {
            get { return _revIMAOL_ValidationExpression; }
        }
        public string revIMMSN_ValidationExpression
        {
            get { return _revIMMSN_ValidationExpression; }
        }
        public string revIMOther_ValidationExpression
        {
            get { return _revIMOther_ValidationExpression; }
        }
        public string revIMYahoo_ValidationExpression
        {
            get { return _revIMYahoo_ValidationExpression; }
        }
        public string revLastName_ValidationExpression
        {
            get { return _revLastName_ValidationExpression; }
        }
        public string revLoginID_ValidationExpression
        {
            get { return _revLoginID_ValidationExpression; }
        }
        public string revMI_ValidationExpression
        {
            get { return _revMI_ValidationExpression; }
        }
        public string revPasswordHintAnswer_ValidationExpression
        {
            get { return _revPasswordHintAnswer_ValidationExpression; }
        }
        public string revPhone1_ValidationExpression
        {
            get { return _revPhone1_ValidationExpression; }
        }
        public string revPhone2_ValidationExpression
        {
            get { return _revPhone2_ValidationExpression; }
        }
        public string revPhone3_ValidationExpression
        {
            get { return _revPhone3_ValidationExpression; }
        }
        public string revPhoneExt1_ValidationExpression
        {
            get { return _revPhoneExt1_ValidationExpression; }
        }
        public string revPhoneExt2_ValidationExpression
        {
            get { return _revPhoneExt2_ValidationExpression; }
        }
        public string revPhoneExt3_ValidationExpression
        {
            get { return _revPhoneExt3_ValidationExpression; }
        }
        /// <summary>
        /// Returns the pattern with the 6 to 50 quantifier; pair it with revPwd_ErrorMessage, whose
        /// wording names that minimum.
        /// </summary>
        public string revPwd_ValidationExpression
        {
            get { return _revPwd_ValidationExpression; }
        }
        public string revTitle_ValidationExpression
        {
            get { return _revTitle_ValidationExpression; }
        }
        public string revZip_ValidationExpression
        {
            get { return _revZip_ValidationExpression; }
        }
        /// <summary>
        /// Both bound properties return the raw strings "0" and "1000000000"; nothing here keeps
        /// the minimum below the maximum, so edits to the fields must preserve that order.
        /// </summary>
        public string rvMaxTotFileSizeUpload_MinimumValue
        {
            get { return _rvMaxTotFileSizeUpload_MinimumValue; }
        }
        public string rvMaxTotFileSizeUpload_MaximumValue
        {
            get { return _rvMaxTotFileSizeUpload_MaximumValue; }
        }


        /// <summary>
        /// Messages are grouped by prefix: rev ones pair with the pattern properties above, rv with
        /// the range bounds, rfv with "Must enter" text for values that have to be present, and cv
        /// with the password comparison text. The words "Residence" and "Company" tell apart fields
        /// that share the same base rule.
        /// </summary>
        private string _revAddress1_ErrorMessage = "Residence Address1 contains invalid data";
        private string _revAddress2_ErrorMessage = "Residence Address2 contains invalid data";
        private string _revCity_ErrorMessage = "Residence City contains invalid data";
        private string _revCompanyAddress1_ErrorMessage = "Company Address1 contains invalid data";
        private string _revCompanyAddress2_ErrorMessage = "Company Address2 contains invalid data";
        private string _revCompanyCellPhone_ErrorMessage = "Company Cell Phone contains invalid data";
        private string _revCompanyCity_ErrorMessage = "Company City contains invalid data";
        private string _revCompanyFax_ErrorMessage = "Company Fax contains invalid data";
        private string _revCompanyName_ErrorMessage = "Company Name contains invalid data";
        private string _revCompanyPager_ErrorMessage = "Company Pager contains invalid data";
        private string _revCompanyPagerPin_ErrorMessage = "Company Pager Pin contains invalid data";
        private string _revCompanyPhone1_ErrorMessage = "Company Phone1 contains invalid data";
        private string _revCompanyPhone2_ErrorMessage = "Company Phone2 contains invalid data";
        private string _revCompanyPhone3_ErrorMessage = "Company Phone3 contains invalid data";
        private string _revCompanyPhoneExt1_ErrorMessage = "Company Phone Extension1 contains invalid data";
        private string _revCompanyPhoneExt2_ErrorMessage = "Company Phone Extension2 contains invalid data";
        private string _revCompanyPhoneExt3_ErrorMessage = "Company Phone Extension3 contains invalid data";
        private string _revCompanyZip_ErrorMessage = "Company Zip Code contains invalid data";
        private string _revEmail_ErrorMessage = "Email Address contains invalid data";
        /// <summary>
        /// The email field gets two messages to match its two patterns: the generic "contains
        /// invalid data" one above and this shorter one for the EmailValidationString pattern.
        /// </summary>
        private string _rev2Email_ErrorMessage = "Invalid Email Address";
        private string _revFirstName_ErrorMessage = "First Name contains invalid data";
        private string _revMaidenName_ErrorMessage = "Maiden Name contains invalid data";
        private string _revNickname_ErrorMessage = "Nickname contains invalid data";
        private string _revIMAOL_ErrorMessage = "Instant Messenger AOL contains invalid data";
        private string _revIMMSN_ErrorMessage = "Instant Messenger MSN contains invalid data";
        private string _revIMOther_ErrorMessage = "Instant Messenger Other contains invalid data";
        private string _revIMYahoo_ErrorMessage = "Instant Messenger Yahoo contains invalid data";
        private string _revLastName_ErrorMessage = "Last Name contains invalid data";
        private string _revLoginID_ErrorMessage = "Login ID contains invalid data";
        private string _revMI_ErrorMessage = "Middle Initial contains invalid data";
        private string _revPasswordHintAnswer_ErrorMessage = "Password Hint Answer contains invalid data";
        private string _revCellPhone_ErrorMessage = "Residence Cell Phone contains invalid data";
        private string _revFax_ErrorMessage = "Residence Fax contains invalid data";
        private string _revPhone1_ErrorMessage = "Residence Phone1 contains invalid data";
        private string _revPhone2_ErrorMessage = "Residence Phone2 contains invalid data";
        private string _revPhone3_ErrorMessage = "Residence Phone3 contains invalid data";
        private string _revPhoneExt1_ErrorMessage = "Residence Phone Ext1 contains invalid data";
        private string _revPhoneExt2_ErrorMessage = "Residence Phone Ext2 contains invalid data";
        private string _revPhoneExt3_ErrorMessage = "Residence Phone Ext3 contains invalid data";
        /// <summary>
        /// One message covers two separate failures, bad characters and a length under 6, because a
        /// single pattern match only reports pass or fail and cannot say which rule broke.
        /// </summary>
        private string _revPwd_ErrorMessage = "Password contains invalid data or must be at least 6 characters or numbers.";
        private string _revTitle_ErrorMessage = "Title contains invalid data";
        private string _revZip_ErrorMessage = "Residence Zip Code contains invalid data";
        /// <summary>
        /// The quoted range "between 0 and 1000000000" is literal text duplicated from the bound
        /// fields, not built from them.
        /// </summary>
        private string _rvMaxTotFileSizeUpload_ErrorMessage = "Maximum Total File Size Upload contains invalid data. Must be between 0 and 1000000000.";
        /// <summary>
        /// Only email, first name, last name, login ID, password hint answer, password and the
        /// upload size have a "Must enter" message; every other field has only a content rule here.
        /// </summary>
        private string _rfvEmail_ErrorMessage = "Must enter the Member's Email Address.";
        private string _rfvFirstName_ErrorMessage = "Must enter the Member's First Name.";
        private string _rfvLastName_ErrorMessage = "Must enter the Member's Last Name.";
        private string _rfvLoginID_ErrorMessage = "Must enter the LoginID.";
        private string _rfvPasswordHintAnswer_ErrorMessage = "Must enter the Password Hint Answer.";
        private string _rfvPwd_ErrorMessage = "Must enter the Member's Password.";
        private string _rfvMaxTotFileSizeUpload_ErrorMessage = "Must enter the Maximum Total File Size Upload.";
        /// <summary>
        /// This comparison message has no pattern or bound of its own; the class supplies only the
        /// text and holds no second password value or comparison logic.
        /// </summary>
        private string _cvPwd_ErrorMessage = "Passwords are not identical.";

        /// <summary>
        /// Each message property returns its backing field unchanged; the message order differs
        /// from the pattern order (residence cell phone and fax sit later here), so pair them by
        /// name rather than position.
        /// </summary>
        public string revAddress1_ErrorMessage
        {
            get { return _revAddress1_ErrorMessage; }
        }
        public string revAddress2_ErrorMessage
        {
            get { return _revAddress2_ErrorMessage; }
        }
        public string revCity_ErrorMessage
        {
            get { return _revCity_ErrorMessage; }
        }
        public string revCompanyAddress1_ErrorMessage
        {
            get { return _revCompanyAddress1_ErrorMessage; }
        }
        public string revCompanyAddress2_ErrorMessage
        {
            get { return _revCompanyAddress2_ErrorMessage; }
        }
        public string revCompanyCellPhone_ErrorMessage
        {
            get { return _revCompanyCellPhone_ErrorMessage; }
        }
        public string revCompanyCity_ErrorMessage
        {
            get { return _revCompanyCity_ErrorMessage; }
        }
        public string revCompanyFax_ErrorMessage
        {
            get { return _revCompanyFax_ErrorMessage; }
        }
        public string revCompanyName_ErrorMessage
        {
            get { return _revCompanyName_ErrorMessage; }
        }
        public string revCompanyPager_ErrorMessage
        {
            get { return _revCompanyPager_ErrorMessage; }
        }
        public string revCompanyPagerPin_ErrorMessage
        {
            get { return _revCompanyPagerPin_ErrorMessage; }
        }
        public string revCompanyPhone1_ErrorMessage
        {
            get { return _revCompanyPhone1_ErrorMessage; }
        }
        public string revCompanyPhone2_ErrorMessage
        {
            get { return _revCompanyPhone2_ErrorMessage; }
        }
        public string revCompanyPhone3_ErrorMessage
        {
            get { return _revCompanyPhone3_ErrorMessage; }
        }
        public string revCompanyPhoneExt1_ErrorMessage
        {
            get { return _revCompanyPhoneExt1_ErrorMessage; }
        }
        public string revCompanyPhoneExt2_ErrorMessage
        {
            get { return _revCompanyPhoneExt2_ErrorMessage; }
        }
        public string revCompanyPhoneExt3_ErrorMessage
        {
            get { return _revCompanyPhoneExt3_ErrorMessage; }
        }
        public string revCompanyZip_ErrorMessage
        {
            get { return _revCompanyZip_ErrorMessage; }
        }
        public string revEmail_ErrorMessage
        {
            get { return _revEmail_ErrorMessage; }
        }
        /// <summary>
        /// Matches rev2Email_ValidationExpression, not revEmail_ValidationExpression.
        /// </summary>
        public string rev2Email_ErrorMessage
        {
            get { return _rev2Email_ErrorMessage; }
        }
        public string revFirstName_ErrorMessage
        {
            get { return _revFirstName_ErrorMessage; }
        }
        public string revMaidenName_ErrorMessage
        {
            get { return _revMaidenName_ErrorMessage; }
        }
        public string revNickname_ErrorMessage
        {
            get { return _revNickname_ErrorMessage; }
        }
        public string revIMAOL_ErrorMessage
        {
            get { return _revIMAOL_ErrorMessage; }
        }
        public string revIMMSN_ErrorMessage
        {
            get { return _revIMMSN_ErrorMessage; }
        }
        public string revIMOther_ErrorMessage
        {
            get { return _revIMOther_ErrorMessage; }
        }
        public string revIMYahoo_ErrorMessage
        {
            get { return _revIMYahoo_ErrorMessage; }
        }
        public string revLastName_ErrorMessage
        {
            get { return _revLastName_ErrorMessage; }
        }
        public string revLoginID_ErrorMessage
        {
            get { return _revLoginID_ErrorMessage; }
        }
        public string revMI_ErrorMessage
        {
            get { return _revMI_ErrorMessage; }
        }
        public string revPasswordHintAnswer_ErrorMessage
        {
            get { return _revPasswordHintAnswer_ErrorMessage; }
        }
        public string revCellPhone_ErrorMessage
        {
            get { return _revCellPhone_ErrorMessage; }
        }
        public string revFax_ErrorMessage
        {
            get { return _revFax_ErrorMessage; }
        }
        public string revPhone1_ErrorMessage
        {
            get { return _revPhone1_ErrorMessage; }
        }
        public string revPhone2_ErrorMessage
        {
            get { return _revPhone2_ErrorMessage; }
        }
        public string revPhone3_ErrorMessage
        {
            get { return _revPhone3_ErrorMessage; }
        }
        public string revPhoneExt1_ErrorMessage
        {
            get { return _revPhoneExt1_ErrorMessage; }
        }
        public string revPhoneExt2_ErrorMessage
        {
            get { return _revPhoneExt2_ErrorMessage; }
        }
        public string revPhoneExt3_ErrorMessage
        {
            get { return _revPhoneExt3_ErrorMessage; }
        }
        /// <summary>
        /// One message covers both the character rule and the 6-character minimum of
        /// revPwd_ValidationExpression.
        /// </summary>
        public string revPwd_ErrorMessage
        {
            get { return _revPwd_ErrorMessage; }
        }
        public string revTitle_ErrorMessage
        {
            get { return _revTitle_ErrorMessage; }
        }
        public string revZip_ErrorMessage
        {
            get { return _revZip_ErrorMessage; }
        }
        /// <summary>
        /// Returns the message for the range bounds; keep its quoted numbers in step with
        /// rvMaxTotFileSizeUpload_MinimumValue and rvMaxTotFileSizeUpload_MaximumValue.
        /// </summary>
        public string rvMaxTotFileSizeUpload_ErrorMessage
        {
            get { return _rvMaxTotFileSizeUpload_ErrorMessage; }
        }
        /// <summary>
        /// The rfv properties return presence messages and have no pattern property of their own;
        /// each field they name also has a rev or rv rule above.
        /// </summary>
        public string rfvEmail_ErrorMessage
        {
            get { return _rfvEmail_ErrorMessage; }
        }
        public string rfvFirstName_ErrorMessage
        {
            get { return _rfvFirstName_ErrorMessage; }
        }
        public string rfvLastName_ErrorMessage
        {
            get { return _rfvLastName_ErrorMessage; }
        }
        public string rfvLoginID_ErrorMessage
        {
            get { return _rfvLoginID_ErrorMessage; }
        }
        public string rfvPasswordHintAnswer_ErrorMessage
        {
            get { return _rfvPasswordHintAnswer_ErrorMessage; }
        }
        public string rfvPwd_ErrorMessage
        {
            get { return _rfvPwd_ErrorMessage; }
        }
        public string rfvMaxTotFileSizeUpload_ErrorMessage
        {
            get { return _rfvMaxTotFileSizeUpload_ErrorMessage; }
        }
        /// <summary>
        /// Returns the text shown when two password entries differ; nothing in this class performs
        /// that comparison.
        /// </summary>
        public string cvPwd_ErrorMessage
        {
            get { return _cvPwd_ErrorMessage; }
        }

    }
}
