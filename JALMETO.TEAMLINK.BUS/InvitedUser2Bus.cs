/*
 * Turns a filled-in invitation form into a new member account, and serves the lookup lists that
 * form uses. Each instance creates one InvitedUserDAM in its constructor and releases it in
 * Dispose, and every public method works through that object. Insert runs in stages: character and
 * length checks on every field, then lookup-list checks, required-field checks and an email
 * uniqueness check. It then cleans and formats selected fields, hashes the password, checks the
 * login ID, records the agreement through UsaBus, inserts the row and writes a log entry. The
 * first stage that fails sets the out message and returns false.
 */
using System;
using System.Data;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS {
    /// <summary>
    /// Dispose is a plain public method here, not an IDisposable implementation, so callers release
    /// an instance by calling it directly.
    /// </summary>
    public class InvitedUser2Bus {
        /// <summary>
        /// The data access object behind every method. Dispose(true) sets it to null, so any
        /// lookup, GetLink or Insert call made after Dispose would dereference null.
        /// </summary>
        protected InvitedUserDAM _damInvitedUser;
        /// <summary>
        /// Guards Dispose(bool) so the data access object is released at most once, even when
        /// Dispose is called repeatedly.
        /// </summary>
        private bool disposed = false;

        #region Constructor/Destructor Region
        public InvitedUser2Bus() {
            disposed = false;
            // Created eagerly, so each instance holds a data access object from construction until
            // Dispose.
            _damInvitedUser = new InvitedUserDAM();
        }

        /// <summary>
        /// The finalizer path passes false, so it only marks the instance disposed. It leaves the
        /// managed data access object alone, because that object may already have been finalized.
        /// </summary>
        ~InvitedUser2Bus() {
            //  Call Dispose method that does the actual cleanup work
            this.Dispose(false);
        }
        #endregion

        #region Dispose Method
        public void Dispose() {
            // This object will be cleaned up by the Dispose method.
            this.Dispose(true);
            // We want the GC to skip this object.
            //  If GC takes this object, it invokes the finalizer.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Dispose Method(bool)
        /// <summary>
        /// Cleans up the resources associated with an InvitedUser2Bus object instance.
        /// </summary>
        /// <remarks>
        /// This method is called when an InvitedUser2Bus object instance needs to 
        /// be cleaned up.
        /// 
        /// This method cannot be marked with the override keyword as the base class 
        /// System.Object does not contain a virtual Dispose method.
        /// 
        /// This method caches a boolean (disposed) to handle cases where multiple calls 
        /// are made to this InvitedUser2Bus object instance.
        /// 
        /// </remarks>
        private void Dispose(bool disposing) {
            try {
                // Once disposed is true, later calls skip the release and only set the flag again,
                // so repeated Dispose calls do nothing further.
                if (!this.disposed) {
                    // Only the explicit Dispose() path releases managed objects.
                    if (disposing) {
                        // Clearing the field after disposing it means the same object is never
                        // disposed twice through this instance.
                        if (_damInvitedUser != null) {
                            _damInvitedUser.Dispose();
                            _damInvitedUser = null;
                        }
                    }
                }
                // Set whether or not disposing is true, so a finalizer run also marks the instance
                // disposed.
                this.disposed = true;
            } finally {
            }
        }
        #endregion

        /// <summary>
        /// Looks up an invitation link after converting the id through ConvertNull.ToGuidString. A
        /// table is returned only when it has at least one row; a null table and an empty table
        /// both come back as null, so callers need to test only for null.
        /// </summary>
        public DataTable GetLink(string p_LinkID) {
            DataTable t = _damInvitedUser.GetLinkID(ConvertNull.ToGuidString(p_LinkID));
            if (t != null) {
                if (t.Rows.Count > 0) {
                    return t;
                }
            }
            return null;
        }

        #region Get DataTables Region
        /// <summary>
        /// Each category below is a triple over one data-entry type key: the full list as a
        /// DataTable, the display text for one option value, and whether a value belongs to the
        /// list. Insert uses the IsValid methods to reject values that are not in these lists.
        /// </summary>
        public DataTable GetPasswordHint() { return _damInvitedUser.DataEntryGetByType("PASSWORDHINT"); }
        public string GetPasswordHintText(string p_OptionValue) {	return _damInvitedUser.DataEntryGetText("PASSWORDHINT", p_OptionValue);}
        public bool IsValidPasswordHint(string p_OptionValue) {return _damInvitedUser.DataEntryIsValid("PASSWORDHINT", p_OptionValue);}

        /// <summary>
        /// Insert checks both the residence state and the company state against this STATES list.
        /// </summary>
        public DataTable GetStates() { return _damInvitedUser.DataEntryGetByType("STATES"); }
        public string GetStateText(string p_OptionValue) { return _damInvitedUser.DataEntryGetText("STATES", p_OptionValue); }
        public bool IsValidState(string p_OptionValue) { return _damInvitedUser.DataEntryIsValid("STATES", p_OptionValue); }

        /// <summary>
        /// Insert checks both country fields against this list, after first limiting each to two
        /// characters.
        /// </summary>
        public DataTable GetCountry() { return _damInvitedUser.DataEntryGetByType("COUNTRY"); }
        public string GetCountryText(string p_OptionValue) { return _damInvitedUser.DataEntryGetText("COUNTRY", p_OptionValue); }
        public bool IsValidCountry(string p_OptionValue) { return _damInvitedUser.DataEntryIsValid("COUNTRY", p_OptionValue); }

        /// <summary>
        /// Insert checks the salutation against this list after its ten-character check.
        /// </summary>
        public DataTable GetSalutation() { return _damInvitedUser.DataEntryGetByType("SALUTATION"); }
        public string GetSalutationText(string p_OptionValue) { return _damInvitedUser.DataEntryGetText("SALUTATION", p_OptionValue); }
        public bool IsValidSalutation(string p_OptionValue) { return _damInvitedUser.DataEntryIsValid("SALUTATION", p_OptionValue); }

        #endregion
        /// <summary>
        /// Creates a member from an invitation. It returns true only when every stage succeeds, and
        /// then p_Msg stays empty; on false, p_Msg holds the message of the first failing stage.
        /// p_UserInvitedGuid goes to UsaBus.Set and, after conversion, to UserInsert.
        /// </summary>
        public bool Insert(string p_UserInvitedGuid,
                string p_Salutation, string p_FirstNm, string p_MiddleNm, string p_LastNm, int p_TimeZoneNum, string p_MaidenNm, string p_NickNm, string p_EmailAddress, string p_LoginID, string p_Pwd, string p_PasswordHintQuestion, string p_PasswordHintAnswer, bool p_ViewResidence,
                string p_Address1, string p_Address2, string p_City, string p_State, string p_Zip, string p_Country, string p_Phone1, string p_Phone2, string p_Phone3,
                string p_PhoneExt1, string p_PhoneExt2, string p_PhoneExt3, string p_Fax, string p_CellPhone, string p_IM_MSN, string p_IM_AOL, string p_IM_Yahoo, string p_IM_Other,
                string p_Title, string p_CompanyNm, string p_CompanyAddress1, string p_CompanyAddress2, string p_CompanyCity, string p_CompanyState, string p_CompanyZip, string p_CompanyCountry,
                string p_CompanyPhone1, string p_CompanyPhone2, string p_CompanyPhone3, string p_CompanyPhoneExt1, string p_CompanyPhoneExt2, string p_CompanyPhoneExt3, string p_CompanyFax,
                string p_CompanyCellPhone, string p_CompanyPagerNum, string p_CompanyPagerPin, out string p_Msg) {
            // The general allow-list is fetched once and reused for most fields. Names use
            // ValidationStringTicks, the email uses its own inline set, zips use ValidationZip and
            // phone-like fields use ValidationPhone.
            string allowList = DataValidation.ValidationString();
            p_Msg = string.Empty;

            #region Validate Data Types and Sizes
            // Each check passes an allowed-character set, -1 and a maximum size. The sizes run
            // from 1 for the middle initial to 200 for addresses, IM names, title, company name
            // and email. The salutation, password hint question, states and countries also get a
            // lookup-list check once their character check passes.
            if (!DataValidation.Validate(p_Salutation, allowList, -1, 10)) { 
                p_Msg = "Member Insert Failed. [Salutation] contains bad data."; return false; }
            if (!IsValidSalutation(p_Salutation)) {
                p_Msg = "Member Insert Failed. [Salutation] contains bad data."; return false; }

            if (!DataValidation.Validate(p_FirstNm, DataValidation.ValidationStringTicks(), -1, 50)) { p_Msg = "Member Insert Failed. [First Name] contains bad data."; return false; }
            
            if (!DataValidation.Validate(p_MiddleNm, allowList, -1, 1)) { 
                p_Msg = "Member Insert Failed. [Middle Initial] contains bad data."; return false; }

            if (!DataValidation.Validate(p_LastNm, DataValidation.ValidationStringTicks(), -1, 50)) { p_Msg = "Member Insert Failed. [Last Name] contains bad data."; return false; }

            if (!DataValidation.Validate(p_MaidenNm, DataValidation.ValidationStringTicks(), -1, 50)) { 
                p_Msg = "Member Insert Failed. [Maiden Name] contains bad data."; return false; }

            if (!DataValidation.Validate(p_NickNm, DataValidation.ValidationStringTicks(), -1, 50)) { p_Msg = "Member Insert Failed. [Nickname] contains bad data.";  return false; }

            // The email uses a literal set rather than a shared list; after C# unescaping, the
            // text inside the brackets contains \- and \\. Only its characters and size are
            // checked here, and uniqueness is checked later.
            if (!DataValidation.Validate(p_EmailAddress, "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 200)) { 
                p_Msg = "Member Insert Failed. [Email Address] contains bad data."; return false; }

            if (!DataValidation.Validate(p_LoginID, allowList, -1, 50)) { 
                p_Msg = "Member Insert Failed. [Login ID] contains bad data."; return false; }

            if (!DataValidation.Validate(p_Pwd, allowList, -1, 100)) { 
                p_Msg = "Member Insert Failed. [Password] contains bad data."; return false; }

            if (!DataValidation.Validate(p_PasswordHintQuestion, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Password Hint Question] contains bad data."; return false; }
            // The hint question must be one of the PASSWORDHINT options, while the answer below
            // gets only the character and size check.
            if (!IsValidPasswordHint(p_PasswordHintQuestion)) { p_Msg = "Member Insert Failed. [Password Hint Question] contains bad data."; return false; }

            if (!DataValidation.Validate(p_PasswordHintAnswer, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Password Hint Answer] contains bad data."; return false; }

            //RESIDENCE
            if (!DataValidation.Validate(p_Address1, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Residence Address1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_Address2, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Residence Address2] contains bad data."; return false; }

            if (!DataValidation.Validate(p_City, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Residence City] contains bad data."; return false; }
            if (!DataValidation.Validate(p_State, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Residence State] contains bad data."; return false; }
            if (!IsValidState(p_State)) { p_Msg = "Member Insert Failed. [Residence State] contains bad data."; return false; }

            // Zip codes are limited to 20 characters here and are passed through USZip only after
            // every check has passed.
            if (!DataValidation.Validate(p_Zip, DataValidation.ValidationZip(), -1, 20)) { p_Msg = "Member Insert Failed. [Residence Zip] contains bad data."; return false; }

            // Country codes are limited to 2 characters, and the next line also requires a COUNTRY
            // list entry.
            if (!DataValidation.Validate(p_Country, allowList, -1, 2)) { p_Msg = "Member Insert Failed. [Residence Country] contains bad data."; return false; }
            if (!IsValidCountry(p_Country)) { p_Msg = "Member Insert Failed. [Residence Country] contains bad data."; return false; }

            // Phone, fax, cell and pager fields share ValidationPhone and a 25-character limit.
            // They are reformatted by USPhoneNumber only after all checks pass, so validation
            // always sees the raw input.
            if (!DataValidation.Validate(p_Phone1, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Residence Phone1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_Phone2, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Residence Phone2] contains bad data."; return false; }
            if (!DataValidation.Validate(p_Phone3, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Residence Phone3] contains bad data."; return false; }

            // Extensions use the general allow-list with a limit of 10 and are not reformatted
            // later.
            if (!DataValidation.Validate(p_PhoneExt1, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Residence PhoneExt1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_PhoneExt2, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Residence PhoneExt2] contains bad data."; return false; }
            if (!DataValidation.Validate(p_PhoneExt3, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Residence PhoneExt3] contains bad data."; return false; }

            if (!DataValidation.Validate(p_Fax, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Residence Fax] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CellPhone, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Residence Cell Phone] contains bad data."; return false; }

            if (!DataValidation.Validate(p_IM_MSN, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [IM MSN] contains bad data."; return false; }
            if (!DataValidation.Validate(p_IM_AOL, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [IM AOL] contains bad data."; return false; }
            if (!DataValidation.Validate(p_IM_Yahoo, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [IM Yahoo] contains bad data."; return false; }
            if (!DataValidation.Validate(p_IM_Other, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [IM Other] contains bad data."; return false; }

            if (!DataValidation.Validate(p_Title, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Title] contains bad data."; return false; }

            //COMPANY
            if (!DataValidation.Validate(p_CompanyNm, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Company Name] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyAddress1, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Company Address1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyAddress2, allowList, -1, 200)) { p_Msg = "Member Insert Failed. [Company Address2] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyCity, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Company City] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyState, allowList, -1, 50)) { p_Msg = "Member Insert Failed. [Company State] contains bad data."; return false; }
            // Company state and country are validated against the same lookup lists as the
            // residence ones.
            if (!IsValidState(p_CompanyState)) { p_Msg = "Member Insert Failed. [Company State] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyZip, DataValidation.ValidationZip(), -1, 20)) { p_Msg = "Member Insert Failed. [Company Zip] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyCountry, allowList, -1, 2)) { p_Msg = "Member Insert Failed. [Company Country] contains bad data."; return false; }
            if (!IsValidCountry(p_CompanyCountry)) { p_Msg = "Member Insert Failed. [Company Country] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyPhone1, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Phone1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyPhone2, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Phone2] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyPhone3, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Phone3] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyPhoneExt1, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Company PhoneExt1] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyPhoneExt2, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Company PhoneExt2] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyPhoneExt3, allowList, -1, 10)) { p_Msg = "Member Insert Failed. [Company PhoneExt3] contains bad data."; return false; }

            if (!DataValidation.Validate(p_CompanyFax, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Fax] contains bad data."; return false; }
            if (!DataValidation.Validate(p_CompanyCellPhone, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Cell Phone] contains bad data."; return false; }

            //PAGER
            if (!DataValidation.Validate(p_CompanyPagerNum, DataValidation.ValidationPhone(), -1, 25)) { p_Msg = "Member Insert Failed. [Company Pager Number] contains bad data."; return false; }
            // The pager PIN uses the general allow-list with a limit of 20 and is passed to
            // UserInsert unformatted.
            if (!DataValidation.Validate(p_CompanyPagerPin, allowList, -1, 20)) { p_Msg = "Member Insert Failed. [Company Pager Pin] contains bad data."; return false; }
            #endregion

            #region Validate input
            // Required-field checks run only after every character check, so a bad-character error
            // on any field is reported before a missing required field. Trim makes whitespace-only
            // values count as missing.
            if (p_FirstNm.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [First Name] is required."; return false; }
            if (p_LastNm.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [Last Name] is required."; return false; }
            if (p_EmailAddress.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [Email Address] is required."; return false; }
            if (p_LoginID == string.Empty) { p_Msg = "Member Insert Failed. [LoginID] is required."; return false; }
            if (p_Pwd.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [Password] is required."; return false; }
            // Length counts the untrimmed characters. For example, "abc   " passes the
            // trimmed-empty check and has length 6, so it is accepted.
            if (p_Pwd.Length < 6) { p_Msg = "Member Insert Failed. [Password] must be at least 6 characters or numbers."; return false; }
            if (p_PasswordHintQuestion.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [Password Hint Question] is required."; return false; }
            if (p_PasswordHintAnswer.Trim() == string.Empty) { p_Msg = "Member Insert Failed. [Password Hint Answer] is required."; return false; }

            #region Validate Email is unique
            // This empty table is replaced by the out argument. If CheckUniqueEmail returns false
            // or a null table, a generic error results; any row means the email is already in use.
            DataTable dt = new DataTable();
            bool Success = _damInvitedUser.CheckUniqueEmail(p_EmailAddress, out dt);
            if (!Success) { p_Msg = "Error checking for Unique Email Address."; return false; }
            if (dt == null) { p_Msg = "Error checking for Unique Email Address."; return false; }
            if (dt.Rows.Count != 0) { p_Msg = "Error: Another Member already has this Email Address. Member Email Address must be unique."; return false; }
            #endregion

            #endregion

            // Clean.SQL rewrites these four name fields in place through ref. It runs after
            // validation, so the checks saw the raw text, and the cleaned values are what
            // UserInsert and the log message receive. Other text fields are passed on as
            // validated.
            Clean.SQL(ref p_FirstNm);
            Clean.SQL(ref p_LastNm);
            Clean.SQL(ref p_MaidenNm);
            Clean.SQL(ref p_NickNm);
            // The formatted values replace the parameters that are later passed to UserInsert.
            // Formatting happens only after all validation and the email check have passed.
            p_Phone1 = FormatText.USPhoneNumber(p_Phone1);
            p_Phone2 = FormatText.USPhoneNumber(p_Phone2);
            p_Phone3 = FormatText.USPhoneNumber(p_Phone3);
            p_Fax = FormatText.USPhoneNumber(p_Fax);
            p_CellPhone = FormatText.USPhoneNumber(p_CellPhone);
            p_Zip = FormatText.USZip(p_Zip);
            p_CompanyPhone1 = FormatText.USPhoneNumber(p_CompanyPhone1);
            p_CompanyPhone2 = FormatText.USPhoneNumber(p_CompanyPhone2);
            p_CompanyPhone3 = FormatText.USPhoneNumber(p_CompanyPhone3);
            p_CompanyFax = FormatText.USPhoneNumber(p_CompanyFax);
            p_CompanyCellPhone = FormatText.USPhoneNumber(p_CompanyCellPhone);
            p_CompanyPagerNum = FormatText.USPhoneNumber(p_CompanyPagerNum);
            p_CompanyZip = FormatText.USZip(p_CompanyZip);

            #region Encrypt Pwd
            // The hash input is the trimmed, lower-cased LoginID followed by the password exactly
            // as entered. For example, " Bob " with "pass123" hashes "bobpass123", so the login ID
            // acts as a salt and its letter case does not change the hash. This hash, not p_Pwd,
            // goes to UserInsert in the password position.
            Hashing hash = new Hashing();
            string Plaintext = string.Empty;
            string Salt2Hash = hash.Hash(p_LoginID.Trim().ToLower().ToString() + p_Pwd.ToString());
            #endregion

            #region Validate LoginID not exists
            // Uses p_LoginID as passed. A null table gives an error and any row means the ID is
            // taken. This check runs before any write is made.
            DataTable dtExists = _damInvitedUser.GetUserByLoginID(p_LoginID);
            if (dtExists == null) { p_Msg = "Error validating User Login ID."; return false; }
            if (dtExists.Rows.Count > 0) { p_Msg = "LoginID already exists, please choose another User Login ID"; return false; }
            #endregion

            // The agreement acceptance is recorded for the invitation guid before the user row is
            // inserted. If UserInsert then fails, the method returns false with the agreement
            // already recorded by Set.
            UsaBus objUSA = new UsaBus();
            Success = objUSA.Set(p_UserInvitedGuid);
            if (!Success) {
                p_Msg = "Error inserting acceptance of Use Of Services Agreement. Please try again or contact support.";
                return false;
            }

            // The role is fixed to AppRolesTypes.Member, converted through ConvertNull.ToInt32.
            // The argument order must match UserInsert's parameter list, because adjacent string
            // parameters would accept swapped values without a compile error.
            Success = _damInvitedUser.UserInsert(
                    ConvertNull.ToGuidString(p_UserInvitedGuid), ConvertNull.ToInt32(AppRolesTypes.Member),
                    p_Salutation, p_FirstNm, p_MiddleNm, p_LastNm, p_TimeZoneNum, p_MaidenNm, p_NickNm, p_EmailAddress,
                    p_LoginID, Salt2Hash, p_PasswordHintQuestion, p_PasswordHintAnswer, p_ViewResidence,
                    p_Address1, p_Address2, p_City, p_State, p_Zip, p_Country, 
                    p_Phone1, p_Phone2, p_Phone3, p_PhoneExt1, p_PhoneExt2, p_PhoneExt3, 
                    p_Fax, p_CellPhone, p_IM_MSN, p_IM_AOL, p_IM_Yahoo, p_IM_Other, p_Title,
                    p_CompanyNm, p_CompanyAddress1, p_CompanyAddress2, p_CompanyCity, 
                    p_CompanyState, p_CompanyZip, p_CompanyCountry, 
                    p_CompanyPhone1, p_CompanyPhone2, p_CompanyPhone3, 
                    p_CompanyPhoneExt1, p_CompanyPhoneExt2, p_CompanyPhoneExt3, p_CompanyFax, p_CompanyCellPhone, 
                    p_CompanyPagerNum, p_CompanyPagerPin);
            if (!Success) { p_Msg = "Error inserting Member information. Please try again or contact support."; return false; }

            // Logs only after a successful insert, and the logger is disposed right after its
            // single write.
            EventLogger logger = new EventLogger();
            logger.WriteInfoNUS("Created new Member from invitation LoginID=[" + p_LoginID + "] Name=[" + p_FirstNm + " " + p_LastNm + "].");
            if (logger != null) { logger.Dispose(); logger = null; }

            // Success is always true here, because every false path has already returned.
            return Success;
        }
    }
}
