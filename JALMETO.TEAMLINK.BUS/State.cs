/*
 * Reads named query-string values from the current HTTP request, checks each whole value against a
 * case-insensitive regular expression, and parses the result into a number, boolean or string.
 * Every typed getter goes through SafeQueryString, and a value that fails its pattern raises an
 * ApplicationException before any parsing happens. The file also defines a forum state machine
 * built on the Desaware StateCoder library, which holds forum IDs, a flag and data-access helpers.
 * Its initial state moves to ForumSecondState on the first message it receives.
 */
using System;
using Desaware.StateCoder;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Overloads that take a pattern reject a null or empty one up front, while the single-argument
	/// overloads supply a built-in default pattern.
	/// </summary>
	public static class Qs
	{
		/// <summary>
		/// Returns the raw query-string value unchanged once it passes the pattern; an empty or
		/// null pattern skips validation entirely.
		/// </summary>
		private static string SafeQueryString(string p_ParamKey, string p_ValidRegExpr)
		{
			// The QueryString indexer yields null when the key is absent from the URL.
			string paramValue = HttpContext.Current.Request.QueryString[p_ParamKey];

			if (paramValue == null)
			{
				ActionReturn ar = new ActionReturn(false, "Error: User attempted to access page [" +
					HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"] + "] without the required parameter [" + p_ParamKey + 
					"]. (Possible QueryString Parameter Tampering)", true);
			}

			if (p_ValidRegExpr != null && p_ValidRegExpr.Length > 0)
			{
				// Wrapping the pattern in ^ and $ forces the whole value to match, not just a
				// substring: with \d{1,10}, "123" passes but "12a" fails.
				System.Text.RegularExpressions.Regex regExpr = new System.Text.RegularExpressions.Regex("^" + p_ValidRegExpr + "$", 
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				if (!regExpr.IsMatch(paramValue))
				{
					ActionReturn ar = new ActionReturn(false, "Error: User attempted to access page [" +
						HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"] + "] without the required parameter [" + p_ParamKey + 
						"]. (Possible QueryString Parameter Tampering)", true);
					// The message carries the rejected value and pattern, so both appear wherever
					// the exception is logged.
					throw new ApplicationException("Querystring with key [" + p_ParamKey + "] and value [" + paramValue + 
						"] does not match regular expression [" + p_ValidRegExpr + "]");
				}
			}
			return paramValue;
		}

		public static Int32 getInt32(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Int32.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static Int32 getInt32(string p_ParamKey)
		{
			// With the default pattern, "0042" passes the digit check and Int32.Parse turns it
			// into 42.
			return Int32.Parse(SafeQueryString(p_ParamKey, @"\d{1,10}"));
		}

		public static Int16 getInt16(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Int16.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static Int16 getInt16(string p_ParamKey)
		{
			return Int16.Parse(SafeQueryString(p_ParamKey, @"\d{1,10}"));
		}

		public static string getString(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Convert.ToString(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static double getDouble(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Double.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static bool getBoolean(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Boolean.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static bool getBoolean(string p_ParamKey)
		{
			// The parentheses keep both alternatives inside the anchors, and IgnoreCase lets
			// "TRUE" through, which Boolean.Parse also accepts regardless of case.
			return Boolean.Parse(SafeQueryString(p_ParamKey, @"(true|false)"));
		}

		public static Int64 getInt64(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Int64.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}

		public static float getSingle(string p_ParamKey, string p_ValidRegExpr)
		{
			if (p_ValidRegExpr == null || p_ValidRegExpr == String.Empty)
			{
				throw new ApplicationException("Must supply a regular expression for validation");
			}
			return Single.Parse(SafeQueryString(p_ParamKey, p_ValidRegExpr));
		}
	}

	/// <summary>
	/// Maintains a finite state machine
	/// </summary>
	[ContainsState("JALMETO.TEAMLINK.BUS.ForumLastState")]
	[ContainsState("JALMETO.TEAMLINK.BUS.ForumFirstState")]
	[ContainsState("JALMETO.TEAMLINK.BUS.ForumSecondState")]
	public class ForumStateMachine : StateMachine
	{
		/// <summary>
		/// These IDs start at zero and the flag at false until code that uses the machine assigns
		/// them.
		/// </summary>
		public int TeamID                              = 0;
		public int ForumID                             = 0; 
		public int ThreadID                            = 0;
		public int PostID                              = 0;
		public bool NewThreadFlag                      = false;
		public EmailIPWorks EmailIPWorks               = null;
		public JALMETO.TEAMLINK.DATA.ForumStateMachineDAM damFsm   = null;
		public string VirDir                           = string.Empty;
		public JALMETO.TEAMLINK.DATA.LinksDAM damLinks   = null;

		public ForumStateMachine() : base(StateMachineFlags.DefaultFlags)
		{
			// SetTraceLevel is called on StateMachineBase rather than on this instance, so it
			// applies at the base-class level with every trace option turned on.
			StateMachineBase.SetTraceLevel(SCTraceSwitch.TraceOptions.All);
			// Gives the machine an alarm-driven message source built from two one-second spans,
			// created before the other helpers.
			this.ActiveMessageSource = new AlarmMessageSource(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
			this.EmailIPWorks = new EmailIPWorks();
			this.damFsm = new JALMETO.TEAMLINK.DATA.ForumStateMachineDAM();
			this.damLinks = new JALMETO.TEAMLINK.DATA.LinksDAM();
            // The virtual directory is computed once here, so later changes to it are not seen by
            // an existing machine.
            this.VirDir = JALMETO.TEAMLINK.COMMON.ConvertPaths.VirDir();
		}
	}

	/// <summary>
	/// A state in the state machine
	/// </summary>
	[InitialState()]
	class ForumFirstState : State<ForumStateMachine>
	{
		/// <summary>
		/// Called when a message unhandled by the alarm or transition code appears.
		/// </summary>
		/// <param name="message">Message appearing</param>
		/// <param name="source">Message source</param>
		public override void MessageReceived(object message, IMessageSource source)
		{
			// The target is named by string, so it must match one of the state classes listed in
			// the ContainsState attributes on ForumStateMachine.
			base.NextState("ForumSecondState");
		}

		public override void EnterState()
		{
		}
        
        /// <summary>
		/// What to do when an exception appears within the code of the state machine
		/// </summary>
		/// <param name="ex">Exception that appeared.</param>
		public override void ExceptionReceived(System.Exception ex)
		{
		}
	}
}
