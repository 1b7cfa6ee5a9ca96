/*
 * Builds a MIME message out of a plain-text body, an optional HTML body, embedded images, linked
 * files and attachments. HTML, given as a string or read from a file, goes through an
 * HtmlBodyParser whose callbacks all forward to this class's Append methods. Those methods rebuild
 * the HTML, rewrite local image, link and background references to cid: URLs, record each
 * referenced file in parallel vectors, and build a plain-text rendition at the same time. Sending
 * (action 1) reads these buffers and lists, writes a multipart/related message to a temporary
 * file, and hands the headers and the file to the base class. A lock on s plus runningAction stops
 * two sends from overlapping, and whatever ck holds after cleanup is rethrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;
using JString = nsoftware.core.j2cs.ipw61c42h;
using JStringBuilder = nsoftware.core.j2cs.ipw61c42a;
using JVector = nsoftware.core.j2cs.ipw61c42g;
using JFile = nsoftware.core.j2cs.ipw61c42d;
using JFileInputStream = nsoftware.core.j2cs.ipw61c42r;
namespace nsoftware.core {
	/// <summary>
	/// Holds the two body buffers, the parse state and the file lists that DoAction turns into MIME
	/// parts.
	/// </summary>
	internal class ipw61c42az: ipw61c42ba {
		private JStringBuilder plainText;
		private JStringBuilder htmlText;
		private ipw61c42y parser;
		private ipw61c42v events;
		private bool parseHtml = false;
		private bool preformatted = false;
		/// <summary>
		/// Zero while idle; while a message is being built it holds the running action, and
		/// DoAction refuses to start another.
		/// </summary>
		private int runningAction = 0;
		/// <summary>
		/// The three image vectors are parallel: slot i of each describes the same file, so they
		/// are always resized together.
		/// </summary>
		private JVector imageFiles = new JVector();
		private JVector imageIds = new JVector();
		private JVector imageTypes = new JVector();
		/// <summary>
		/// Linked files (stylesheets, body backgrounds) use the same parallel layout as the images,
		/// but are indexed from 0.
		/// </summary>
		private JVector linkedFiles = new JVector();
		private JVector linkedIds = new JVector();
		private JVector linkedTypes = new JVector();
		private JVector attachments = new JVector();
		private JString otherHeaders = ipw61c42a1.d;
		private JString htmlFile = ipw61c42a1.d;
		private JString currentDirectory = ipw61c42a1.d;
		/// <summary>
		/// Events are forwarded only when the owner implements ipw61c42v. The parser gets a null
		/// event sink and this instance as its callback target.
		/// </summary>
		public ipw61c42az(object owner, object context): base(owner, context) {
			if (owner is ipw61c42v) {
				events = (ipw61c42v) owner;
			}
			plainText = new JStringBuilder();
			htmlText = new JStringBuilder();
			parser = new HtmlBodyParser((ipw61c42v) null, context, this);
		}
		public override  void ac() {
			c(1);
		}
		public  void j() {
			c(0);
		}
		public  void c(int action) {
			DoAction(action);
		}
		public JString d() {
			return otherHeaders;
		}
		public  void l(JString headers) {
			otherHeaders = ipw61c42h.c(headers);
		}
		private  void DoAction(int action) {
			if (action == 0) {
				o();
			} else if (action == 1) {
				// Checking and setting runningAction under the same lock means two concurrent
				// calls cannot both get past the check.
				lock (s) {
					if (runningAction != 0) {
						throw new ipw61c42ap(166);
					}
					k();
					runningAction = action;
				}
				JFile tempFile = null;
				ipw61c42k alternativePart = null;
				ipw61c42k message = new ipw61c42k(null, s);
				try {
					// One body part plus one part per image, attachment and linked file; for
					// example 2 images, 1 attachment and 0 linked files gives 4 parts.
					int partCount = 1 + g() + l() + LinkedCount();
					message.au(JString.a("MaxParts=" + partCount + 3));
					message.t(partCount);
					message.g(JString.a("multipart/related"));
					// An empty HTML buffer, for instance when HTML parsing is off, yields a
					// message with a single text/plain body part and no alternative part.
					if (htmlText.a() > 0) {
						// With HTML present, part 0 becomes a nested multipart/alternative: plain
						// text at index 0 and HTML at index 1, both tagged with the charset when
						// one is set.
						alternativePart = new ipw61c42k(null, s);
						alternativePart.t(2);
						alternativePart.aa(bn());
						alternativePart.g(JString.a("multipart/alternative"));
						alternativePart.a(0, q.e(plainText.b()));
						alternativePart.e(0, JString.a("text/plain"));
						alternativePart.b(0, 1);
						alternativePart.a(1, q.e(htmlText.b()));
						alternativePart.b(1, 1);
						alternativePart.e(1, JString.a("text/html"));
						JString charset = q.c();
						if (charset.b() > 0) {
							alternativePart.f(0, JString.a(JString.a(JString.a("charset=\""), charset), JString.a("\"")));
							alternativePart.f(1, JString.a(JString.a(JString.a("charset=\""), charset), JString.a("\"")));
						}
						alternativePart.s(4);
						message.a(0, alternativePart.f());
						message.b(0, 4);
						message.b(0, alternativePart.g());
					}
					else {
						if (q.c().b() != 0) {
							message.b(0, 0);
							message.f(0, JString.a(JString.a(JString.a("charset=\""), q.c()), JString.a("\"")));
						}
						else {
							message.b(0, 1);
						}
						message.e(0, JString.a("text/plain"));
						message.a(0, plainText == null ? ipw61c42a1.b : q.e(plainText.b()));
					}
					// The remaining parts are filled in the fixed order images, attachments,
					// linked files, so partIndex runs from 1 to partCount - 1. Every file must
					// exist, otherwise error 303 stops the build.
					if (partCount > 1) {
						JStringBuilder parameters = new JStringBuilder();
						int partIndex = 1;
						for (int image = 1; image <= g(); image++) {
							JString imageFile = g(image);
							CheckFileExists(imageFile);
							JString imageId = h(image);
							message.c(partIndex, imageFile);
							message.d(partIndex, JString.a(JString.a(JString.a("<"), imageId), JString.a(">")));
							message.b(partIndex, 2);
							// Truncating to length 0 lets one builder be reused for each part's
							// name parameter, which carries only the file name without its
							// directory.
							parameters.b(0);
							parameters.a("name=\"" + new FileInfo(JString.a(imageFile)).Name + "\"");
							message.b(partIndex, 2);
							message.e(partIndex, k(image));
							message.f(partIndex, parameters.b());
							partIndex++;
						}
						for (int attachment = 1; attachment <= l(); attachment++) {
							JString attachmentFile = f(attachment);
							CheckFileExists(attachmentFile);
							parameters.b(0);
							parameters.a("name=\"" + new FileInfo(JString.a(attachmentFile)).Name + "\"");
							message.c(partIndex, attachmentFile);
							message.b(partIndex, 2);
							message.e(partIndex, JString.a("application/binary"));
							message.f(partIndex, parameters.b());
							partIndex++;
						}
						// Linked files are read by 0-based index, unlike the 1-based image and
						// attachment accessors.
						for (int linked = 0; linked < linkedFiles.c(); linked++) {
							JString linkedFile = LinkedFile(linked);
							JString linkedId = LinkedContentId(linked, linkedFile);
							CheckFileExists(linkedFile);
							message.c(partIndex, linkedFile);
							message.d(partIndex, JString.a(JString.a(JString.a("<"), linkedId), JString.a(">")));
							message.b(partIndex, 2);
							JString extension = JString.a("");
							// The extension runs from the last dot. Files ending in .css are sent
							// as text/css; any other linked file uses the type recorded when it
							// was registered.
							if (linkedFile.d(".") >= 0) {
								extension = JString.a(linkedFile.a(linkedFile.f(".")));
							}
							if (extension.c(".css")) {
								message.b(partIndex, 1);
								message.e(partIndex, JString.a("text/css"));
							}
							else {
								message.b(partIndex, 2);
								message.e(partIndex, LinkedContentType(linked));
							}
							partIndex++;
						}
					}
					// The assembled message goes to a temporary file, whose path is then given to
					// the base class as the data to send.
					tempFile = JFile.a("ipw", "tmp");
					message.a(ipw61c42h.b(JString.a(tempFile.f())));
					message.s(3);
					ah(JString.a(d(), message.g()));
					base.g(JString.a(JString.a(JString.a(ipw61c42a1.g, JString.a("This is a message encoded in MIME format.")), ipw61c42a1.g), ipw61c42a1.g));
					an(JString.a(tempFile.f()));
					base.c(3);
				}
				catch (ipw61c42e error) {
					f(error);
				}
				finally {
					// ck is read before cleanup so the delete step and its reporting cannot change
					// what gets rethrown.
					ipw61c42e pending = ck;
					if (tempFile != null) {
						try {
							tempFile.d();
						}
						catch (Exception) {
							// A failed delete is reported through a9 as error 304 and not thrown,
							// so it never replaces the original error.
							a9(new ipw61c42a(304, JString.a(JString.a(JString.a("Could not delete temporary file \""), tempFile.g()), JString.a("\"."))));
						}
						tempFile = null;
					}
					// runningAction is reset even after a failure, so the next send is not blocked
					// permanently.
					lock (s) {
						runningAction = 0;
						ab();
						if (pending != null) {
							throw pending;
						}
					}
				}
			}
		}
		/// <summary>
		/// Handles the "CurrentDirectory" setting here and passes every other name to the base
		/// class. A set returns the empty default.
		/// </summary>
		protected internal override JString a4(ipw61c42ah setting) {
			if (setting.a(JString.a("CurrentDirectory"))) {
				if (setting.a()) {
					return h();
				}
				m(setting.c());
			}
			else {
				return base.a4(setting);
			}
			return ipw61c42a1.d;
		}
		private  void CheckFileExists(JString fileName) {
			if (!(new JFile(JString.a(fileName)).c())) {
				throw new ipw61c42a(303, JString.a(JString.a(JString.a("File '"), fileName), JString.a("' does not exist.")));
			}
		}
		public  void j(int count) {
			attachments.c(count);
		}
		public  int l() {
			return attachments.c();
		}
		/// <summary>
		/// Indexes are 1-based. Anything outside 1..l() throws 158 and the vector is left
		/// unchanged.
		/// </summary>
		public  void d(int index, JString fileName) {
			if (index < 1 || index > l()) {
				throw new ipw61c42ao(158);
			}
			attachments.a(fileName, index - 1);
		}
		public  JString f(int index) {
			if (index < 1 || index > l()) {
				throw new ipw61c42ao(158);
			}
			return (JString) attachments.b(index - 1);
		}
		/// <summary>
		/// Appends by growing the list by one and then filling the new last slot.
		/// </summary>
		public  void i(JString fileName) {
			j(l() + 1);
			d(l(), fileName);
		}
		/// <summary>
		/// Clears only the images and linked files found in the HTML; attachments added by the
		/// caller stay.
		/// </summary>
		private  void ClearEmbeddedLists() {
			i(0);
			SetLinkedCount(0);
		}
		/// <summary>
		/// Both buffers and the PRE state are reset first, so each call replaces the previous body.
		/// When parseHtml is false, both bodies end up empty.
		/// </summary>
		private  void ParseHtml(JString html) {
			ClearEmbeddedLists();
			plainText.b(0);
			htmlText.b(0);
			preformatted = false;
			if (parseHtml) {
				if (html.b() > 0 || htmlFile.b() >= 0) {
					parser.l();
					parser.at(bp());
					parser.e(html);
					parser.j();
				}
			}
		}
		public  int g() {
			return imageFiles.c();
		}
		/// <summary>
		/// Resizes all three image vectors together to keep their slots aligned.
		/// </summary>
		public  void i(int count) {
			imageFiles.c(count);
			imageIds.c(count);
			imageTypes.c(count);
		}
		/// <summary>
		/// Indexes are 1-based. Any failure from the vector, such as an out-of-range index, is
		/// turned into error 301.
		/// </summary>
		public  JString h(int index) {
			try {
				return (JString) imageIds.b(index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  void e(int index, JString imageId) {
			try {
				imageIds.a(imageId, index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  JString g(int index) {
			try {
				return (JString) imageFiles.b(index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  void f(int index, JString imageFile) {
			try {
				imageFiles.a(imageFile, index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  JString k(int index) {
			try {
				return (JString) imageTypes.b(index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  void c(int index, JString imageType) {
			try {
				imageTypes.a(imageType, index - 1);
			}
			catch (Exception) {
				throw new ipw61c42ao(301);
			}
		}
		public  JString c() {
			return htmlText.b();
		}
		/// <summary>
		/// Setting HTML parses it immediately; c() later returns the rebuilt HTML with cid:
		/// references, not this input.
		/// </summary>
		public  void k(JString html) {
			ParseHtml(html);
		}
		public  JString h() {
			return currentDirectory;
		}
		/// <summary>
		/// Changes the process-wide current directory, which affects how relative file names are
		/// resolved in every later existence check and file read.
		/// </summary>
		public  void m(JString directory) {
			Environment.CurrentDirectory = JString.a(directory);
		}
		public  JString f() {
			return htmlFile;
		}
		/// <summary>
		/// Reads the file in 2048-byte chunks. It then makes the path prefix the current directory
		/// so relative references in the HTML resolve against it. An empty name parses empty
		/// content, which clears both bodies.
		/// </summary>
		public  void p(JString fileName) {
			htmlFile = ipw61c42h.d(fileName);
			JStringBuilder content = new JStringBuilder();
			if (fileName.b() > 0) {
				JFileInputStream input = null;
				try {
					input = new JFileInputStream(JString.a(fileName));
					int read = 0;
					byte[] buffer = new byte[2048];
					while ((read = input.ay(buffer)) > 0) {
						content.a(JString.a(ipw61c42h.b(buffer, 0, read)));
					}
					m(JString.a(fileName.a(0, fileName.d(JFile.a()) + 1)));
				}
				catch (Exception) {
					// Any failure while opening or reading, including from the directory change,
					// is reported as error 303 with the file name.
					throw new ipw61c42a(303, JString.a(JString.a(JString.a("Could not open/read file \""), fileName), JString.a("\".")));
				}
				finally {
					try {
						if (input != null) {
							input.a2();
						}
					}
					catch (Exception) {
					}
				}
			}
			ParseHtml(content.b());
		}
		/// <summary>
		/// Keeps letters and digits and replaces every other character with its decimal code; for
		/// example "a.gif" becomes "a46gif".
		/// </summary>
		private  JString MakeContentId(JString fileName) {
			JStringBuilder builder = new JStringBuilder();
			for (int i = 0; i < fileName.b(); i++) {
				char ch = fileName.b(i);
				if (Char.IsLetterOrDigit(ch)) {
					builder.a(ch);
				}
				else {
					builder.a((object) (int) ch);
				}
			}
			return builder.b();
		}
		/// <summary>
		/// The name is normalized first, and an index of -1 or one out of range falls back to a
		/// lookup by name. This means repeated references to the same file share one entry and one
		/// part. New entries get an id, plus a type taken from the extension: .GIF, .JPG/.JPEG, or
		/// application/binary for anything else.
		/// </summary>
		private  JString GetOrAddContentId(int index, JVector files, JVector ids, JVector types, JString fileName) {
			fileName = ipw61c42h.b(3, fileName);
			if (index == -1 || index >= files.c()) {
				index = files.b((object) fileName);
			}
			if (index == -1) {
				files.e(fileName);
				ids.e(MakeContentId(fileName));
				JString extension = JString.a(fileName.f(".") >= 0 ? fileName.a(fileName.f(".")) : "");
				if (extension.e(".GIF")) {
					types.e(JString.a("image/gif"));
				}
				else if (extension.e(".JPG") || extension.e(".JPEG")) {
					types.e(JString.a("image/jpeg"));
				}
				else {
					types.e(JString.a("application/binary"));
				}
				index = files.c() - 1;
			}
			JString contentId = (JString) ids.b(index);
			// Fills in an id lazily when the slot has none, so every returned id is non-null.
			if (contentId == null) {
				ids.a(contentId = MakeContentId(fileName), index);
			}
			return contentId;
		}
		private  JString ImageContentId(int index, JString fileName) {
			return GetOrAddContentId(index, imageFiles, imageIds, imageTypes, fileName);
		}
		private  JString LinkedContentId(int index, JString fileName) {
			return GetOrAddContentId(index, linkedFiles, linkedIds, linkedTypes, fileName);
		}
		private  JString LinkedFile(int index) {
			return (JString) linkedFiles.b(index);
		}
		private  JString LinkedContentType(int index) {
			return (JString) linkedTypes.b(index);
		}
		private  int LinkedCount() {
			return linkedFiles.c();
		}
		private  void SetLinkedCount(int count) {
			linkedFiles.c(count);
			linkedIds.c(count);
			linkedTypes.c(count);
		}
		public  JString i() {
			return plainText.b();
		}
		public  void g(JString text) {
			plainText.b(0);
			if (text != null) {
				plainText.a(JString.a(text));
			}
		}
		public  bool e() {
			return parseHtml;
		}
		public  void a(bool value) {
			parseHtml = value;
		}
		public override  void a5(JString name, int code, JString value, JString extra) {
			if (events != null) {
				events.a(name, code, value);
			}
		}
		/// <summary>
		/// The forwarders below stay silent while ck holds a value.
		/// </summary>
		public override  void a9(ipw61c42e error) {
			if (events != null && ck == null) {
				events.a(error.b(), error.bc());
			}
		}
		public override  void ad(int code, JString text) {
			if (events != null && ck == null) {
				events.b(code, text);
			}
		}
		public override  void ae() {
			if (events != null && ck == null) {
				events.b();
			}
		}
		public override  void a8(long bytes, byte[] data) {
			if (events != null && ck == null) {
				events.a(bytes);
			}
		}
		public override  void af() {
			if (events != null && ck == null) {
				events.a();
			}
		}
		internal  void AppendText(JString text) {
			bool lastWasSpace = false;
			// The flag starts from the last plain-text character, so whitespace split across two
			// calls still collapses.
			if (plainText.a() > 0) {
				char last = plainText.c(plainText.a() - 1);
				if (last == ' ' || last == '\n') {
					lastWasSpace = true;
				}
			}
			for (int i = 0; i < text.b(); i++) {
				char ch = text.b(i);
				switch (ch) {
				case '\t':
				case '\n':
				case '\r':
				case ' ':
					htmlText.a(ch);
					if (preformatted) {
						plainText.a(ch);
					}
					else if (! lastWasSpace) {
						plainText.a(' ');
					}
					lastWasSpace = true;
					continue;
				case '\u0001':
					plainText.a('<');
					lastWasSpace = false;
					htmlText.a("&lt;");
					continue;
				case '\u0002':
					plainText.a('>');
					lastWasSpace = false;
					htmlText.a("&gt;");
					continue;
				case '\u0003':
					plainText.a('&');
					lastWasSpace = false;
					htmlText.a("&amp;");
					continue;
				// The placeholder written for nbsp becomes a space in plain text and adds nothing
				// to the HTML.
				case '\u0004':
					plainText.a(' ');
					lastWasSpace = true;
					htmlText.a("");
					continue;
				case '\u0005':
					plainText.a('"');
					lastWasSpace = false;
					htmlText.a("&quot;");
					continue;
				}
				plainText.a(ch);
				lastWasSpace = false;
				htmlText.a(ch);
			}
		}
		internal  void IgnoreEvent(JString first, JString second) {
		}
		internal  void IgnoreEvent(JString text) {
		}
		/// <summary>
		/// The raw text goes only to the HTML. The plain text just gets a separating space when it
		/// doesn't already end in whitespace.
		/// </summary>
		internal  void AppendRaw(JString text) {
			if (plainText.a() > 0) {
				char last = plainText.c(plainText.a() - 1);
				if (last != ' ' && last != '\n') {
					plainText.a(' ');
				}
			}
			htmlText.a(JString.a(text));
		}
		/// <summary>
		/// For the five entities handled here, it overwrites the first character with a placeholder
		/// and truncates the output to length 1. Unknown entities leave the output untouched. The
		/// placeholders let AppendText tell decoded markup characters apart from literal text.
		/// </summary>
		internal  void DecodeEntity(JString entity, JStringBuilder output) {
			if (entity.e("lt")) {
				output.a(0, '\u0001');
			}
			else if (entity.e("gt")) {
				output.a(0, '\u0002');
			}
			else if (entity.e("amp")) {
				output.a(0, '\u0003');
			}
			else if (entity.e("nbsp")) {
				output.a(0, '\u0004');
			}
			else if (entity.e("quot")) {
				output.a(0, '\u0005');
			}
			else {
				return;
			}
			output.b(1);
		}
		/// <summary>
		/// Copies the tag into the HTML and rewrites local references. A value counts as local when
		/// it has no "://". Local references are IMG SRC, LINK HREF not starting with '/', and BODY
		/// BACKGROUND; each becomes "cid:" plus an id from the image or linked list. Attributes
		/// with empty values are written as a bare name.
		/// </summary>
		internal  void AppendStartTag(JString namespaceUri, JString prefix, JString tag, bool empty) {
			htmlText.a("<").a(JString.a(tag));
			bool isImage = tag.e("IMG");
			bool isLink = tag.e("LINK");
			bool isBody = tag.e("BODY");
			if (tag.e("PRE")) {
				preformatted = true;
			}
			for (int i = 1; i <= parser.n(); i++) {
				JString name = parser.c(i);
				JString value = parser.b(i);
				htmlText.a(JString.a(JString.a(JString.a(" "), name)));
				if (value.b() > 0) {
					bool isUrl = value.f("://") >= 0;
					htmlText.a("=\"");
					if (isImage && ! isUrl && name.e("SRC")) {
						htmlText.a(JString.a(JString.a(JString.a("cid:"), ImageContentId(-1, value))));
					}
					else if (isLink && ! isUrl && name.e("HREF") && value.b(0) != '/') {
						htmlText.a(JString.a(JString.a(JString.a("cid:"), LinkedContentId(-1, value))));
					}
					else if (isBody && ! isUrl && name.e("BACKGROUND")) {
						htmlText.a(JString.a(JString.a(JString.a("cid:"), LinkedContentId(-1, value))));
					}
					else {
						// Any other value has its entity placeholders re-escaped, so a decoded
						// &quot; cannot end the quoted attribute early.
						char[] chars = JString.a(value).ToCharArray();
						for (int j = 0; j < chars.Length; j++) {
							switch (chars[j]) {
							case '\u0001':
								htmlText.a("&lt;");
								continue;
							case '\u0002':
								htmlText.a("&gt;");
								continue;
							case '\u0003':
								htmlText.a("&amp;");
								continue;
							case '\u0004':
								htmlText.a("");
								continue;
							case '\u0005':
								htmlText.a("&quot;");
								continue;
							}
							htmlText.a(chars[j]);
						}
					}
					htmlText.a("\"");
				}
			}
			htmlText.a(">");
			// P adds a blank line to the plain text, and the listed block tags add one line break;
			// other tags add nothing.
			if (tag.e("P")) {
				plainText.a("\r\n\r\n");
			}
			else if (tag.e("BR") || tag.e("LI") || tag.e("DT") || tag.e("DD") || tag.e("UL") || tag.e("H1") || tag.e("H2") || tag.e("H3") || tag.e("H4") || tag.e("H5") || tag.e("H6") || tag.e("H7") || tag.e("H8") || tag.e("H9") || tag.e("DIV")) {
				plainText.a("\r\n");
			}
		}
		/// <summary>
		/// Closing tags only matter to the plain text for PRE, where they restore whitespace
		/// collapsing.
		/// </summary>
		internal  void AppendEndTag(JString namespaceUri, JString prefix, JString tag, bool empty) {
			if (tag.e("PRE")) {
				preformatted = false;
			}
			htmlText.a(JString.a(JString.a(JString.a(JString.a("</"), tag), JString.a(">"))));
		}
		/// <summary>
		/// Processing instructions, comments, marked sections and declarations are copied back into
		/// the HTML only, never into the plain text.
		/// </summary>
		internal  void AppendProcessingInstruction(JString text) {
			htmlText.a(JString.a(JString.a(JString.a(JString.a("<?"), text), JString.a(">"))));
		}
		internal  void AppendComment(JString text) {
			htmlText.a(JString.a(JString.a(JString.a(JString.a("<!--"), text), JString.a("-->"))));
		}
		internal  void AppendMarkedSection(JString keyword, JString text) {
			htmlText.a(JString.a(JString.a(JString.a(JString.a(JString.a(JString.a("<![ "), keyword), JString.a(" [")), text), JString.a("]]>"))));
		}
		internal  void AppendDeclaration(JString text) {
			htmlText.a(JString.a(JString.a(JString.a(JString.a("<!"), text), JString.a(">"))));
		}
	}
	/// <summary>
	/// An adapter whose overrides each forward one parse callback to the mailer; the two
	/// IgnoreEvent callbacks drop their text from both bodies.
	/// </summary>
	internal class HtmlBodyParser : ipw61c42y {
		private ipw61c42az mailer;
		internal HtmlBodyParser(ipw61c42v events, object context, ipw61c42az owner):
			base((ipw61c42v) null, context) {
			mailer = owner;
		}
		public override  void a(JString text) {
			mailer.AppendText(text);
		}
		public override  void b(JString first, JString second) {
			mailer.IgnoreEvent(first, second);
		}
		public override  void c(JString text) {
			mailer.IgnoreEvent(text);
		}
		public override  void d(JString text) {
			mailer.AppendRaw(text);
		}
		public override  void e(JString entity, JStringBuilder output) {
			mailer.DecodeEntity(entity, output);
		}
		public override  void f(JString namespaceUri, JString prefix, JString tag, bool empty) {
			mailer.AppendStartTag(namespaceUri, prefix, tag, empty);
		}
		public override  void g(JString namespaceUri, JString prefix, JString tag, bool empty) {
			mailer.AppendEndTag(namespaceUri, prefix, tag, empty);
		}
		public override  void h(JString text) {
			mailer.AppendProcessingInstruction(text);
		}
		public override  void i(JString text) {
			mailer.AppendComment(text);
		}
		public override  void j(JString keyword, JString text) {
			mailer.AppendMarkedSection(keyword, text);
		}
		public override  void k(JString text) {
			mailer.AppendDeclaration(text);
		}
	}
}
