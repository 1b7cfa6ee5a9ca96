/*
 * Sends mail over SMTP. Callers set envelope and header fields, then request an action; DoAction
 * runs one action at a time under the shared lock, connecting, greeting and optionally
 * authenticating before it sends a MAIL-style command, the RCPT TO lines, the built header block
 * and the body. When queueFile is open, v(...) writes that same command sequence to a file instead
 * of the network. ai(...) later replays each queued file in a directory over one connection,
 * renaming it .sending first and then to .sent, deleting it, or renaming it to .failed. Log lines,
 * reply text, transfer progress and errors go to the owner object only when the constructor
 * received one and ck is null.
 */
using System;

namespace nsoftware.core {
	internal class ipw61c42ba : ipw61c42aj {
		/// <summary>
		/// Action codes stored in currentAction; ActionIdle means no action is running, which t()
		/// reports.
		/// </summary>
		private const int ActionIdle = 0;
		private const int ActionConnect = 1;
		private const int ActionDisconnect = 2;
		private const int ActionSend = 3;
		private const int ActionReset = 4;
		private const int ActionExpand = 5;
		private const int ActionVerify = 6;
		private const int ActionSendAndMail = 7;
		private const int ActionSendOrMail = 8;
		private const int ActionSendToTerminal = 9;
		private const int ActionCommand = 10;

		/// <summary>
		/// Message fields written as headers by ah(); ResetFields and the null-checking setters set
		/// them to ipw61c42a1.d.
		/// </summary>
		private j2cs.ipw61c42h from;
		private j2cs.ipw61c42h sendTo;
		private j2cs.ipw61c42h cc;
		private j2cs.ipw61c42h bcc;
		private j2cs.ipw61c42h replyTo;
		private j2cs.ipw61c42h subject;
		private j2cs.ipw61c42h otherHeaders;
		private j2cs.ipw61c42h messageText;
		/// <summary>
		/// While non-null, every command goes into this file through a(h, e), and no server reply
		/// is read.
		/// </summary>
		private j2cs.ipw61c42e queueFile;
		/// <summary>
		/// Cache of messageText encoded by s(); g(...) and ResetFields set it to null so the next
		/// s() encodes again.
		/// </summary>
		private byte[] messageBytes;
		private bool sessionStarted;
		/// <summary>
		/// Set under the lock by DoAction, which rejects a second action with error 166 while it is
		/// not ActionIdle.
		/// </summary>
		private int currentAction = ActionIdle;
		/// <summary>
		/// Passed to q.a or q.b with To, From, Subject and similar header text; the setter p(int)
		/// turns negative values into 0.
		/// </summary>
		private int maxHeaderLength = 72;
		/// <summary>
		/// When true, Connect sends EHLO first and falls back to HELO if that command raises
		/// ipw61c42e.
		/// </summary>
		private bool useEhlo = true;
		private j2cs.ipw61c42h helloName = j2cs.ipw61c42h.a("");
		private j2cs.ipw61c42h command = j2cs.ipw61c42h.a("");
		private j2cs.ipw61c42h user = j2cs.ipw61c42h.a("");
		private j2cs.ipw61c42h password = j2cs.ipw61c42h.a("");
		private j2cs.ipw61c42h returnPath = j2cs.ipw61c42h.a("");
		private bool keepQueue = false;
		private j2cs.ipw61c42h dispositionNotificationTo = ipw61c42a1.d;
		private j2cs.ipw61c42h returnReceiptTo = ipw61c42a1.d;
		private int priority = 0;
		private int importance = 0;
		private int sensitivity = 0;
		/// <summary>
		/// Set only when the constructor's first argument is an ipw61c42s; every event forwarder
		/// below does nothing while it is null.
		/// </summary>
		private ipw61c42s owner = null;
		private ipw61c42f dateFormatter = new ipw61c42f();
		private ipw61c42a6 messageIdGenerator = new ipw61c42a6();
		protected internal static byte[] gd = ipw61c42h.a(j2cs.ipw61c42h.a("220"));
		protected internal static byte[] ge = ipw61c42h.a(j2cs.ipw61c42h.a("250"));
		protected internal static byte[] gf = ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(""),
			ipw61c42a1.g));

		/// <summary>
		/// An ipw61c42e from the w and x setup calls is swallowed, so construction still reaches
		/// ResetFields.
		/// </summary>
		public ipw61c42ba(object A_0, object A_1):base(A_0, A_1) 
		{
			if (A_0 is ipw61c42s) {
				owner = (ipw61c42s) A_0;
			}
			((ipw61c42ae) this).b(ipw61c42a1.k);
			try {
				((ipw61c42ae) this).w(5000);
				base.x(25);
			} catch (ipw61c42e) {
			}
			ResetFields();
		}

		/// <summary>
		/// Named-setting access: when A_0.a() is true the current value is returned as text,
		/// otherwise the value carried by A_0 is stored and ipw61c42a1.d is returned; unmatched
		/// names go to base.a4.
		/// </summary>
		protected internal override j2cs.ipw61c42h a4(ipw61c42ah A_0)
		{
			// The bool is concatenated onto ipw61c42a1.d to give its text form.
			if (A_0.a(j2cs.ipw61c42h.a("KeepQueue"))) {
				if (A_0.a()) {
					return j2cs.ipw61c42h.a(string.Concat(j2cs.ipw61c42h.a(ipw61c42a1.d),
						keepQueue));
				}
				keepQueue = A_0.d();
			} else if (A_0.a(j2cs.ipw61c42h.a("OtherHeaders"))) {
				if (A_0.a()) {
					return q();
				}
				ah(A_0.f());
			} else if (A_0.a(j2cs.ipw61c42h.a("MaxHeaderLength"))) {
				if (A_0.a()) {
					return j2cs.ipw61c42h.a(string.Concat(j2cs.ipw61c42h.a(ipw61c42a1.d), al()));
				}
				p(A_0.b());
			} else if (A_0.a(j2cs.ipw61c42h.a("Hello"))) {
				if (A_0.a()) {
					return j2cs.ipw61c42h.a(ipw61c42a1.d, aq());
				}
				ak(A_0.c());
			} else if (A_0.a(j2cs.ipw61c42h.a("ReturnPath"))) {
				if (A_0.a()) {
					return returnPath;
				}
				returnPath = A_0.c();
			} else {
				return base.a4(A_0);
			}
			return ipw61c42a1.d;
		}

		/// <summary>
		/// aa() and p() only hand their action code to c(int), so they share DoAction's busy check
		/// and cleanup.
		/// </summary>
		public void aa()
		{
			c(ActionConnect);
		}

		public void p()
		{
			c(ActionDisconnect);
		}

		/// <summary>
		/// Replays every file that the ipw61c42ax filter selects from directory A_0, using one
		/// Connect for all of them; A_0 is replaced by queueDir.f() so later path building uses
		/// that form.
		/// </summary>
		public void ai(j2cs.ipw61c42h A_0)
		{
			j2cs.ipw61c42d queueDir;
			j2cs.ipw61c42h[] fileList;
			int i;
			lock (((ipw61c42a1) this).s) {
				queueDir = new j2cs.ipw61c42d(j2cs.ipw61c42h.a(A_0));
				A_0 = j2cs.ipw61c42h.a(queueDir.f());
				if (queueDir.c()) {
					fileList = queueDir.a((j2cs.ipw61c42f) new ipw61c42ax());
					// No matching files means no connection is opened at all.
					if (fileList.Length == 0) {
						return;
					}
					// The first file that throws stops the loop, and Disconnect in the finally
					// block still runs.
					try {
						try {
							Connect();
							for (i = 0; i < fileList.Length; i++) {
								SendQueuedFile(A_0, fileList[i]);
							}
						} catch (ipw61c42e e) {
							throw e;
						}
					} finally {
						Disconnect();
					}
				}
			}
		}

		/// <summary>
		/// Replays one queue file: it is renamed to base.sending, the command lines are sent with
		/// replies checked, and the rest is streamed raw. The finally block then renames or deletes
		/// the file according to the outcome.
		/// </summary>
		private void SendQueuedFile(j2cs.ipw61c42h A_0, j2cs.ipw61c42h A_1)
		{
			j2cs.ipw61c42d f = null;
			j2cs.ipw61c42q stream = null;
			j2cs.ipw61c42h path;
			j2cs.ipw61c42h baseName;
			bool finished = false;
			lock (((ipw61c42a1) this).s) {
				k();
				f = null;
				stream = null;
				// The separator is appended when missing. For example, directory "q" and file
				// "m1.queued" give path "q" + separator + "m1.queued" and baseName "q" + separator
				// + "m1".
				if (!A_0.b(j2cs.ipw61c42d.a())) {
					A_0 = j2cs.ipw61c42h.a(A_0, j2cs.ipw61c42h.a(j2cs.ipw61c42d.a()));
				}
				path = j2cs.ipw61c42h.a(A_0, A_1);
				baseName = j2cs.ipw61c42h.a(path.a(0, path.d(".")));
				finished = false;
				try {
					try {
						f = new j2cs.ipw61c42d(j2cs.ipw61c42h.a(path));
						// If this rename fails, the thrown error 306 reaches the finally block
						// with finished false, so the original file is renamed to .failed there.
						if (!f.a(new j2cs.ipw61c42d(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
							baseName, j2cs.ipw61c42h.a(".sending"))))))
						{
							throw new ipw61c42a(306, j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
								j2cs.ipw61c42h.a("Could not create file \""), baseName),
								j2cs.ipw61c42h.a(".sending\".")));
						}
						f = new j2cs.ipw61c42d(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(baseName,
							j2cs.ipw61c42h.a(".sending"))));
						stream = new j2cs.ipw61c42q(j2cs.ipw61c42h.a(f.f()), j2cs.ipw61c42h.a("r"));
						// RSET clears any transaction left by the previous file on the shared
						// connection.
						ab(j2cs.ipw61c42h.a("RSET"));
						j2cs.ipw61c42h line = j2cs.ipw61c42h.a("");
						// Lines are sent one by one as commands. The loop ends after the line
						// matching DATA, or at a zero-length line.
						while ((line = j2cs.ipw61c42h.a(stream.b())).b() > 0) {
							ab(line);
							if (line.c("DATA")) {
								break;
							}
						}
						// Everything after DATA was written by SendMessage, including the closing
						// "." line, so it is copied in ba()-sized chunks between the ae and af
						// notifications.
						byte[] buffer = new byte[(int) ba()];
						int count = 0;
						ae();
						while ((count = stream.l(buffer, 0, buffer.Length)) > 0)
						{
							a(buffer, 0, count, 2);
						}
						af();
						// Only the server's reply to the streamed data is read here.
						ab(null);
						finished = true;
					} catch (System.IO.IOException) {
						throw new ipw61c42a(305, j2cs.ipw61c42h.a("Could not read file."));
					}
				} finally {
					try {
						if (stream != null) {
							stream.a();
						}
					} catch (System.IO.IOException) {
					}
					// After a success the file becomes .sent when keepQueue is set and is deleted
					// otherwise; after any failure it becomes .failed.
					if (finished) {
						if (keepQueue) {
							if (!f.a(new j2cs.ipw61c42d(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(baseName,
								j2cs.ipw61c42h.a(".sent"))))))
							{
								throw new ipw61c42a(306, j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
									j2cs.ipw61c42h.a("Could not create file \""), baseName),
									j2cs.ipw61c42h.a(".sent\".")));
							}
						} else {
							if (!f.d()) {
								throw new ipw61c42a(304, j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
									j2cs.ipw61c42h.a("Could not delete file \""), baseName),
									j2cs.ipw61c42h.a(".sending\".")));
							}
						}
					} else {
						if (!f.a(new j2cs.ipw61c42d(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(baseName,
							j2cs.ipw61c42h.a(".failed"))))))
						{
							throw new ipw61c42a(306, j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
								j2cs.ipw61c42h.a("Could not create file \""), baseName),
								j2cs.ipw61c42h.a(".failed\".")));
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes one message to a queue file. The Send action runs while queueFile is open, so
		/// DoAction skips Connect and every command goes to the file; the file is then renamed to a
		/// unique .queued name, which is returned.
		/// </summary>
		public j2cs.ipw61c42h v(j2cs.ipw61c42h A_0)
		{
			j2cs.ipw61c42d f = null;
			j2cs.ipw61c42h qfilename;
			j2cs.ipw61c42h nf;
			int n;
			j2cs.ipw61c42h fullfilename;
			lock (((ipw61c42a1) this).s) {
				f = null;
				f = j2cs.ipw61c42d.a(j2cs.ipw61c42h.a(A_0));
				qfilename = j2cs.ipw61c42h.a(f.f());
				try {
					// CloseQueueFile in the finally block clears queueFile even on failure, so
					// later actions talk to the server again.
					OpenQueueFile(qfilename);
					ac();
				} finally {
					CloseQueueFile();
				}
				nf = j2cs.ipw61c42h.a(qfilename.a(0, qfilename.d(".")));
				n = 0;
				// Renames are tried until one succeeds or n reaches 10000. For example,
				// "out/m.tmp" tries "out/m.queued", then "out/m_0.queued", "out/m_1.queued", and
				// so on.
				while (!f.a(new j2cs.ipw61c42d(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(nf,
					j2cs.ipw61c42h.a(".queued")))))
					 && n < 10000)
				{
					nf = j2cs.ipw61c42h.a(string.Concat(qfilename.a(0, qfilename.d(".")),
						"_", n++));
				}
				fullfilename = j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(nf, j2cs.ipw61c42h.a(".queued")));
			}
			return fullfilename;
		}

		public void aj()
		{
			c(ActionReset);
		}

		/// <summary>
		/// Runs the plain MAIL send; v(...) relies on it to fill the queue file.
		/// </summary>
		public virtual void ac()
		{
			c(ActionSend);
		}

		/// <summary>
		/// Sends A_0 on the live connection and checks the reply; ab(null) runs only c and the
		/// reply loop, which Connect and SendQueuedFile use.
		/// </summary>
		internal void ab(j2cs.ipw61c42h A_0)
		{
			a(A_0, (j2cs.ipw61c42e) null);
		}

		/// <summary>
		/// When A_1 is non-null, the line plus ipw61c42a1.g is written to that file and the method
		/// returns without reading a reply; otherwise the reply loop below runs.
		/// </summary>
		internal void a(j2cs.ipw61c42h A_0, j2cs.ipw61c42e A_1)
		{
			if (A_0 != null) {
				ad(0, A_0);
			}
			if (A_1 != null) {
				try {
					A_1.b(ipw61c42h.b(j2cs.ipw61c42h.a(A_0, ipw61c42a1.g)));
				} catch (System.IO.IOException ioe) {
					// A write failure on the queue file becomes error 304 with the IO message.
					throw new ipw61c42a(304, j2cs.ipw61c42h.a(ioe.Message));
				}
				return;
			}
			c(A_0, ipw61c42a1.g);
			bool failed = false;
			while (true) {
				ad(1, base.f);
				int length = base.f.b();
				if (length > 0) {
					// The first character of base.f decides the outcome: '1' keeps looping; '2'
					// returns unless index 3 is '-', as in the continued line "250-SIZE"; '3'
					// returns; anything else, or an empty line, throws error 161.
					switch (base.f.b(0)) {
						case '1':
							break;
						case '2':
							if (length > 3) {
								// During EXPN, each 2xx line's text from index 4 goes to s(...);
								// for "250-a <x@y>" that text is "a <x@y>".
								if (currentAction == ActionExpand) {
									s(j2cs.ipw61c42h.a(base.f.a(4)));
								}
								if (base.f.b(3) == '-') {
									break;
								}
							}
							return;
						case '3':
							return;
						default :
							failed = true;
							break;
					}
				} else {
					failed = true;
				}
				if (failed) {
					throw new ipw61c42e(161, j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						j2cs.ipw61c42h.a("SMTP protocol error. "), base.f),
						j2cs.ipw61c42h.a(".")));
				}
				ax();
			}
		}

		private j2cs.ipw61c42h ExtractAddress(j2cs.ipw61c42h A_0)
		{
			int lptr = A_0.b('<') + 1;
			int tptr = A_0.b('>');
			if (tptr == -1) {
				tptr = A_0.b();
			}
			if (tptr - lptr > 256) {
				tptr = lptr + 256;
			}
			j2cs.ipw61c42h ret = j2cs.ipw61c42h.a(A_0.a(lptr, tptr));
			return ret;
		}

		/// <summary>
		/// Builds the header block in a fixed order; bcc is never written here and appears only as
		/// RCPT TO commands in SendMessage.
		/// </summary>
		public j2cs.ipw61c42h ah()
		{
			j2cs.ipw61c42a hdr = new j2cs.ipw61c42a();
			if (sendTo.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.a(
					j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("To: "), sendTo), maxHeaderLength),
					ipw61c42a1.g)));
			}
			if (from.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.a(
					j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("From: "), from), maxHeaderLength),
					ipw61c42a1.g)));
			}
			// A default text/plain Content-Type with the q.c() charset is added only when the
			// check on cti does not match a content-type header already in otherHeaders.
			if (((ipw61c42a1) this).q.c().b() > 0) {
				int cti = otherHeaders.c().IndexOf("content-type:");
				if (cti == -1 || (cti > 0 && otherHeaders.a(j2cs.ipw61c42h
					.a(ipw61c42a1.g), cti) + 2 != cti))
				{
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.b(
						j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Content-Type: text/plain; charset="),
						((ipw61c42a1) this).q.c()), maxHeaderLength), ipw61c42a1.g)));
				}
			}
			if (subject.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.a(
					j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Subject: "), subject), maxHeaderLength),
					ipw61c42a1.g)));
			}
			if (replyTo.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.a(
					j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Reply-To: "), replyTo), maxHeaderLength),
					ipw61c42a1.g)));
			}
			// Date and Message-Id are always written, using v() and ad(), which both drop a
			// leading "*".
			hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.b(
				j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Date: "), v()), maxHeaderLength),
				ipw61c42a1.g)));
			hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.b(
				j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Message-Id: <"), ad()),
				j2cs.ipw61c42h.a(">")), maxHeaderLength), ipw61c42a1.g)));
			if (cc.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(((ipw61c42a1) this).q.a(
					j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("Cc: "), cc), maxHeaderLength),
					ipw61c42a1.g)));
			}
			if (dispositionNotificationTo.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
					"Disposition-Notification-To: "), dispositionNotificationTo), ipw61c42a1.g)));
			}
			if (returnReceiptTo.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
					"Return-Receipt-To: "), returnReceiptTo), ipw61c42a1.g)));
			}
			// Codes 1 to 3 select the header text; for example, priority 2 writes "Priority:
			// Urgent", while 0 or any other value writes nothing. Importance and Sensitivity
			// follow the same rule.
			switch (priority) {
				case 1:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Priority: Normal"), ipw61c42a1.g)));
					break;
				case 2:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Priority: Urgent"), ipw61c42a1.g)));
					break;
				case 3:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Priority: Non-Urgent"), ipw61c42a1.g)));
					break;
				default :
					break;
			}
			switch (importance) {
				case 1:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Importance: High"), ipw61c42a1.g)));
					break;
				case 2:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Importance: Normal"), ipw61c42a1.g)));
					break;
				case 3:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Importance: Low"), ipw61c42a1.g)));
					break;
				default :
					break;
			}
			switch (sensitivity) {
				case 1:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Sensitivity: Personal"), ipw61c42a1.g)));
					break;
				case 2:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Sensitivity: Private"), ipw61c42a1.g)));
					break;
				case 3:
					hdr.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(
						"Sensitivity: Company-Confidential"), ipw61c42a1.g)));
					break;
				default :
					break;
			}
			// otherHeaders is appended last and unchanged, after the normalisation done by its
			// setter.
			if (otherHeaders.b() > 0) {
				hdr.a(j2cs.ipw61c42h.a(otherHeaders));
			}
			j2cs.ipw61c42h ch = hdr.b();
			return ch;
		}

		/// <summary>
		/// A_0 is the command verb; for example, "SOML" with From "Ann &lt;a@b&gt;" sends "SOML
		/// FROM: &lt;a@b&gt;". Each step passes queueFile, so the same sequence can go to a file
		/// instead.
		/// </summary>
		private void SendMessage(j2cs.ipw61c42h A_0)
		{
			if (from.b() == 0) {
				throw new ipw61c42ap(164);
			}
			if (sendTo.b() == 0) {
				throw new ipw61c42ap(165);
			}
			// RSET is sent only on a live session, since a queue file gets its own RSET when
			// SendQueuedFile replays it.
			if (queueFile == null) {
				ab(j2cs.ipw61c42h.a("RSET"));
			}
			// The envelope sender is taken from returnPath when it is set, otherwise from from.
			a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a(A_0, j2cs.ipw61c42h.a(" FROM: <")),
				ExtractAddress(returnPath.b() > 0 ? returnPath : from)), j2cs.ipw61c42h.a(">")),
				queueFile);
			ipw61c42bc e = new ipw61c42bc(sendTo);
			while (((j2cs.ipw61c42s) e).bb()) {
				a(j2cs.ipw61c42h.a(string.Concat("RCPT TO: <", ((j2cs.ipw61c42s) e).ba(), ">")),
					queueFile);
			}
			e = new ipw61c42bc(cc);
			while (((j2cs.ipw61c42s) e).bb()) {
				a(j2cs.ipw61c42h.a(string.Concat("RCPT TO: <", ((j2cs.ipw61c42s) e).ba(), ">")),
					queueFile);
			}
			// Errors for bcc recipients are swallowed, so a rejected hidden recipient does not
			// stop the send; errors for To and Cc recipients propagate.
			e = new ipw61c42bc(bcc);
			while (((j2cs.ipw61c42s) e).bb()) {
				try {
					a(j2cs.ipw61c42h.a(string.Concat("RCPT TO: <", ((j2cs.ipw61c42s) e).ba(), ">")),
						queueFile);
				} catch (ipw61c42e) {
				}
			}
			a(j2cs.ipw61c42h.a("DATA"), queueFile);
			// The header block plus ipw61c42a1.g is written, followed by the body.
			base.a(j2cs.ipw61c42h.a(ah(), ipw61c42a1.g), (j2cs.ipw61c42m) queueFile);
			// Both values are set back to "*" after the header is built, the same value
			// ResetFields gives the date.
			dateFormatter.b(j2cs.ipw61c42h.a("*"));
			messageIdGenerator.a(j2cs.ipw61c42h.a("*"));
			byte[] msg = s();
			// The body is sent only when it is non-empty, with gc set to 0 and the ae and af
			// notifications around it.
			if (msg.Length > 0) {
				gc = 0L;
				ae();
				ipw61c42x mime = new ipw61c42x().a(msg);
				a(ipw61c42h.a(mime).d(), 2, (j2cs.ipw61c42m) queueFile);
				af();
			}
			if (base.h.b() > 0) {
				gc = 0L;
				ae();
				a(ipw61c42aj.d, 2, queueFile);
				af();
			}
			// A final ipw61c42a1.g and the single "." line end the DATA section.
			base.a(ipw61c42a1.g, (j2cs.ipw61c42m) queueFile);
			a(j2cs.ipw61c42h.a("."), queueFile);
		}

		/// <summary>
		/// Maps an action code to its command verb; any other code sends nothing.
		/// </summary>
		private void Send(int A_0)
		{
			switch (A_0) {
				case ActionSendOrMail :
					SendMessage(j2cs.ipw61c42h.a("SOML"));
					break;
				case ActionSendAndMail :
					SendMessage(j2cs.ipw61c42h.a("SAML"));
					break;
				case ActionSendToTerminal :
					SendMessage(j2cs.ipw61c42h.a("SEND"));
					break;
				case ActionSend :
					SendMessage(j2cs.ipw61c42h.a("MAIL"));
					break;
				default :
					break;
			}
		}

		private void Expand()
		{
			ab(((ipw61c42a1) this).q.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("EXPN "), sendTo),
				maxHeaderLength));
		}

		/// <summary>
		/// After VRFY, sendTo is replaced by base.f.
		/// </summary>
		private void Verify()
		{
			ab(((ipw61c42a1) this).q.a(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("VRFY "), sendTo),
				maxHeaderLength));
			sendTo = base.f;
		}

		/// <summary>
		/// Clears the message fields, base.h and the body cache; helloName, user, password,
		/// command, keepQueue, maxHeaderLength and the message-id setting are left unchanged.
		/// </summary>
		private void ResetFields()
		{
			from = sendTo = cc = bcc = replyTo = subject = otherHeaders = messageText = base.h
				= returnReceiptTo = dispositionNotificationTo = returnPath = ipw61c42a1.d;
			messageBytes = null;
			dateFormatter.b(j2cs.ipw61c42h.a("*"));
			sensitivity = importance = priority = 0;
		}

		/// <summary>
		/// Does nothing when a5() is already true, so actions that call it on an open session reuse
		/// that session.
		/// </summary>
		private void Connect()
		{
			if (!a5()) {
				j2cs.ipw61c42h hostName = helloName;
				// When no hello name is set, the local host name from Dns.GetHostName is used.
				if (helloName.b() == 0) {
					try {
						hostName = j2cs.ipw61c42h.a(System.Net.Dns.GetHostName());
					} catch (j2cs.ipw61c42n she) {
						throw new ipw61c42e((System.Exception) she);
					}
				}
				ad(2, j2cs.ipw61c42h.a("Connecting to mail server."));
				sessionStarted = false;
				av();
				try {
					ab(null);
					bool useHelo = true;
					if (useEhlo) {
						try {
							ab(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("EHLO "), hostName));
							useHelo = false;
						} catch (ipw61c42e) {
						}
					}
					if (useHelo) {
						ab(j2cs.ipw61c42h.a(j2cs.ipw61c42h.a("HELO "), hostName));
					}
					ipw61c42g saslClient = new ipw61c42g(null, ((ipw61c42a1) this).s);
					saslClient.k = 1;
					// base.j picks the login: 0 sends AUTH LOGIN only when both user and password
					// are non-empty; 1 sends AUTH CRAM-MD5 and answers from the reply text after
					// the space; any other value skips authentication.
					switch (base.j) {
						case 0:
							if (user.b() > 0 && password.b() > 0) {
								ab(j2cs.ipw61c42h.a("AUTH LOGIN"));
								saslClient.a(ipw61c42h.b(user));
								saslClient.d(4);
								ab(ipw61c42h.a(saslClient.i()));
								saslClient.a(ipw61c42h.b(password));
								saslClient.d(4);
								ab(ipw61c42h.a(saslClient.i()));
							}
							break;
						case 1:
							ab(j2cs.ipw61c42h.a("AUTH CRAM-MD5"));
							j2cs.ipw61c42h challenge = j2cs.ipw61c42h.a(base.f.a(base.f.f(" ") + 1));
							j2cs.ipw61c42h response = new j2cs.ipw61c42h(a(ipw61c42h.b(
								challenge), user, password));
							ab(response);
							break;
						default :
							break;
					}
				} catch (ipw61c42e connectError) {
					Disconnect();
					throw connectError;
				}
			}
		}

		/// <summary>
		/// Failures of QUIT and of d(false) are both swallowed, so neither step makes Disconnect
		/// throw.
		/// </summary>
		private void Disconnect()
		{
			if (a5()) {
				try {
					ad(2, j2cs.ipw61c42h.a("Forcing disconnection from SMTP server."));
					ab(j2cs.ipw61c42h.a("QUIT"));
				} catch (System.Exception) {
				}
				try {
					d(false);
				} catch (System.Exception) {
				}
			}
		}

		public bool t()
		{
			bool r = currentAction == ActionIdle;
			return r;
		}

		public void c(int A_0)
		{
			DoAction(A_0);
		}

		/// <summary>
		/// ActionIdle calls o() and returns without touching the lock or the busy check.
		/// </summary>
		private void DoAction(int A_0)
		{
			if (A_0 == ActionIdle) {
				o();
				return;
			}
			lock (((ipw61c42a1) this).s) {
				if (currentAction != ActionIdle) {
					throw new ipw61c42ap(166);
				}
				k();
				currentAction = A_0;
			}
			// Computed before the action runs. A one-shot action that finds no open session
			// connects and then disconnects in finally; after aa() or while already connected, the
			// session stays open.
			bool connected = a5() || A_0 == ActionConnect;
			try {
				switch (A_0) {
					case ActionSend :
					case ActionSendAndMail :
					case ActionSendOrMail :
					case ActionSendToTerminal :
						if (queueFile == null) {
							Connect();
						}
						Send(A_0);
						break;
					case ActionConnect :
						Connect();
						break;
					case ActionDisconnect :
						Disconnect();
						break;
					case ActionReset :
						ResetFields();
						break;
					case ActionExpand :
						Connect();
						Expand();
						break;
					case ActionVerify :
						Connect();
						Verify();
						break;
					case ActionCommand :
						Connect();
						if (command.b() > 0) {
							ab(command);
						}
						break;
				}
			} catch (ipw61c42e actionError) {
				f(actionError);
			} finally {
				// The stored ck is rethrown after cleanup, and code 201 first triggers
				// base.a(false, true); currentAction returns to idle in the inner finally even
				// when ck is thrown.
				if (!connected) {
					Disconnect();
				}
				lock (((ipw61c42a1) this).s) {
					try {
						if (ck != null) {
							if (ck.b() == 201) {
								try {
									base.a(false, true);
								} catch (ipw61c42e) {
								}
							}
							throw ck;
						}
					} finally {
						currentAction = ActionIdle;
						ab();
					}
				}
			}
		}

		/// <summary>
		/// The credential and address setters store ipw61c42a1.d in place of null.
		/// </summary>
		public void ae(j2cs.ipw61c42h A_0)
		{
			user = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h ap()
		{
			j2cs.ipw61c42h r = user;
			return r;
		}

		public void ag(j2cs.ipw61c42h A_0)
		{
			password = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h x()
		{
			j2cs.ipw61c42h r = password;
			return r;
		}

		public j2cs.ipw61c42h ak()
		{
			j2cs.ipw61c42h r = a8();
			return r;
		}

		public void u(j2cs.ipw61c42h A_0)
		{
			try {
				ar(A_0);
			} catch (ipw61c42e e) {
				throw e;
			}
		}

		public int y()
		{
			int r = bb();
			return r;
		}

		public void r(int A_0)
		{
			base.x(A_0);
		}

		public j2cs.ipw61c42h z()
		{
			j2cs.ipw61c42h r = from;
			return r;
		}

		public void t(j2cs.ipw61c42h A_0)
		{
			from = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h ag()
		{
			j2cs.ipw61c42h r = sendTo;
			return r;
		}

		public void af(j2cs.ipw61c42h A_0)
		{
			sendTo = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h m()
		{
			j2cs.ipw61c42h r = cc;
			return r;
		}

		public void aj(j2cs.ipw61c42h A_0)
		{
			cc = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h ar()
		{
			j2cs.ipw61c42h r = bcc;
			return r;
		}

		public void ad(j2cs.ipw61c42h A_0)
		{
			bcc = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public j2cs.ipw61c42h ao()
		{
			j2cs.ipw61c42h r = replyTo;
			return r;
		}

		public void w(j2cs.ipw61c42h A_0)
		{
			replyTo = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		/// <summary>
		/// Drops a leading "*" from the formatter's value; for example, "*abc" becomes "abc". ad()
		/// does the same with the generated id.
		/// </summary>
		public j2cs.ipw61c42h v()
		{
			j2cs.ipw61c42h r = dateFormatter.a();
			if (r.g("*")) {
				r = j2cs.ipw61c42h.a(r.a(1));
			}
			return r;
		}

		public void ac(j2cs.ipw61c42h A_0)
		{
			dateFormatter.b(A_0);
		}

		public j2cs.ipw61c42h w()
		{
			j2cs.ipw61c42h r = ((ipw61c42a1) this).q.a(subject, maxHeaderLength);
			return r;
		}

		public void x(j2cs.ipw61c42h A_0)
		{
			subject = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		protected internal j2cs.ipw61c42h q()
		{
			j2cs.ipw61c42h r = otherHeaders;
			return r;
		}

		protected internal void ah(j2cs.ipw61c42h A_0)
		{
			otherHeaders = ipw61c42aj.b(A_0);
		}

		/// <summary>
		/// Encodes messageText once and then returns the cached bytes until g(...) or ResetFields
		/// clears them.
		/// </summary>
		internal byte[] s()
		{
			if (messageBytes == null) {
				try {
					messageBytes = ((ipw61c42a1) this).q.e(messageText);
				} catch (ipw61c42e encodeError) {
					throw encodeError;
				}
			}
			byte[] r = messageBytes;
			return r;
		}

		public void g(j2cs.ipw61c42h A_0)
		{
			messageText = A_0 != null ? A_0 : ipw61c42a1.d;
			messageBytes = null;
		}

		public j2cs.ipw61c42h aq()
		{
			j2cs.ipw61c42h r = helloName;
			return r;
		}

		public void ak(j2cs.ipw61c42h A_0)
		{
			helloName = A_0 != null ? A_0 : ipw61c42a1.d;
		}

		public int al()
		{
			int r = maxHeaderLength;
			return r;
		}

		/// <summary>
		/// Negative lengths become 0.
		/// </summary>
		public void p(int A_0)
		{
			maxHeaderLength = (A_0 > 0) ? A_0 : 0;
		}

		/// <summary>
		/// Stores the command and runs it at once through DoAction, which connects first when
		/// needed and sends nothing when the command is empty.
		/// </summary>
		public void z(j2cs.ipw61c42h A_0)
		{
			command = A_0 != null ? A_0 : ipw61c42a1.d;
			DoAction(ActionCommand);
		}

		/// <summary>
		/// Closes any queue file still open before opening a new one at A_0; an IO failure becomes
		/// error 303.
		/// </summary>
		private void OpenQueueFile(j2cs.ipw61c42h A_0)
		{
			lock (((ipw61c42a1) this).s) {
				try {
					CloseQueueFile();
					queueFile = new j2cs.ipw61c42e(j2cs.ipw61c42h.a(A_0));
				} catch (System.IO.IOException ioe) {
					throw new ipw61c42a(303, j2cs.ipw61c42h.a(ioe.Message));
				}
			}
		}

		/// <summary>
		/// Close errors are ignored, and queueFile is set to null in any case.
		/// </summary>
		private void CloseQueueFile()
		{
			lock (((ipw61c42a1) this).s) {
				if (queueFile != null) {
					try {
						queueFile.a2();
					} catch (System.IO.IOException) {
					} finally {
						queueFile = null;
					}
				}
			}
		}

		public void o(int A_0)
		{
			priority = A_0;
		}

		public int n()
		{
			int r = priority;
			return r;
		}

		public void l(int A_0)
		{
			sensitivity = A_0;
		}

		public int ai()
		{
			int r = sensitivity;
			return r;
		}

		public j2cs.ipw61c42h @as()
		{
			j2cs.ipw61c42h r = dispositionNotificationTo;
			return r;
		}

		/// <summary>
		/// Unlike the other address setters, the receipt addresses go through ipw61c42h.d rather
		/// than a null check.
		/// </summary>
		public void aa(j2cs.ipw61c42h A_0)
		{
			dispositionNotificationTo = ipw61c42h.d(A_0);
		}

		public int am()
		{
			int r = importance;
			return r;
		}

		public void m(int A_0)
		{
			importance = A_0;
		}

		public j2cs.ipw61c42h ad()
		{
			j2cs.ipw61c42h r = messageIdGenerator.b(from);
			if (r.g("*")) {
				r = j2cs.ipw61c42h.a(r.a(1));
			}
			return r;
		}

		public void al(j2cs.ipw61c42h A_0)
		{
			messageIdGenerator.a(A_0);
		}

		public j2cs.ipw61c42h an()
		{
			j2cs.ipw61c42h r = returnReceiptTo;
			return r;
		}

		public void y(j2cs.ipw61c42h A_0)
		{
			returnReceiptTo = ipw61c42h.d(A_0);
		}

		/// <summary>
		/// Forwards the first three arguments to the owner; A_3 is not passed on.
		/// </summary>
		public override void a5(j2cs.ipw61c42h A_0, int A_1, j2cs.ipw61c42h A_2, 
			j2cs.ipw61c42h A_3)
		{
			if (owner != null) {
				owner.a(A_0, A_1, A_2);
			}
		}

		/// <summary>
		/// A zero A_0 logs "Connected."; any other value reports error 162 through a9. a7 does the
		/// same for disconnection.
		/// </summary>
		public override void a6(int A_0, j2cs.ipw61c42h A_1)
		{
			if (A_0 == 0) {
				ad(2, j2cs.ipw61c42h.a("Connected."));
			} else {
				a9((ipw61c42e) new ipw61c42ap(162));
			}
		}

		public override void a7(int A_0, j2cs.ipw61c42h A_1)
		{
			if (A_0 == 0) {
				ad(2, j2cs.ipw61c42h.a("Disconnected."));
			} else {
				a9((ipw61c42e) new ipw61c42ap(162));
			}
		}

		/// <summary>
		/// The forwarders ad, s, ae and af check ck and owner under the shared lock; a8 checks them
		/// without taking it.
		/// </summary>
		public virtual void ad(int A_0, j2cs.ipw61c42h A_1)
		{
			lock (((ipw61c42a1) this).s) {
				if (ck == null && owner != null) {
					owner.b(A_0, A_1);
				}
			}
		}

		public virtual void s(j2cs.ipw61c42h A_0)
		{
			lock (((ipw61c42a1) this).s) {
				if (ck == null && owner != null) {
					owner.a(A_0);
				}
			}
		}

		public virtual void ae()
		{
			lock (((ipw61c42a1) this).s) {
				if (ck == null && owner != null) {
					owner.b();
				}
			}
		}

		public override void a8(long A_0, byte[] A_1)
		{
			if (ck == null && owner != null) {
				owner.a(A_0);
			}
		}

		public virtual void af()
		{
			lock (((ipw61c42a1) this).s) {
				if (ck == null && owner != null) {
					owner.a();
				}
			}
		}

		/// <summary>
		/// Passes the error's b() and bc() values to the owner, whether or not ck is set.
		/// </summary>
		public override void a9(ipw61c42e A_0)
		{
			if (owner != null) {
				owner.a(A_0.b(), A_0.bc());
			}
		}
	}
}
