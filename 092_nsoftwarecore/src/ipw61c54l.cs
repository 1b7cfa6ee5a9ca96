/*
 * Parses markup one character at a time through a numbered-state machine and reports text, start
 * and end tags, entity references, comments, processing instructions, declarations and marked
 * sections to overridable callbacks that forward to an optional handler. Input comes from a file
 * through k(path), from a string through h or l, or one character at a time through f(char), and
 * every path ends in parseChar. parseChar buffers pieces in text, token and entityName and calls a
 * read or flush helper when a construct is complete. When buildTree is set, startElement and
 * endElement link ipw61c54k nodes through bw, and j(path) later moves the bx cursor so the
 * attribute and namespace getters read the chosen node. v() resets everything for a new document,
 * and x() flushes pending text when input ends.
 */
using System;
using System.IO;

namespace nsoftware.core
{
internal class ipw61c54l : ipw61c54a
{
  protected internal ipw61c54b ba = null;
  /// <summary>
  /// Current parseChar state; 0 means content between or outside tags, and each case of parseChar
  /// is labelled with what it has just read.
  /// </summary>
  private int state = 0;
  /// <summary>
  /// The last two characters processed, used to spot multi-character endings such as "--&gt;",
  /// "]]&gt;", "?&gt;" and "/&gt;". They are updated only at the end of parseChar.
  /// </summary>
  private char lastChar = ' ', prevChar = ' ';
  /// <summary>
  /// Pending character data; inside a marked section it also holds the section content until
  /// "]]&gt;".
  /// </summary>
  private nsoftware.core.j2cs.ipw61c54a text = new nsoftware.core.j2cs.ipw61c54a();
  private nsoftware.core.j2cs.ipw61c54a entityName = new nsoftware.core.j2cs.ipw61c54a();
  /// <summary>
  /// The construct being read: a tag or attribute name, an attribute value, or the body of a
  /// comment, instruction or declaration.
  /// </summary>
  private nsoftware.core.j2cs.ipw61c54a token = new nsoftware.core.j2cs.ipw61c54a();
  private nsoftware.core.j2cs.ipw61c54a entityValue = new nsoftware.core.j2cs.ipw61c54a();
  /// <summary>
  /// When non-null, f(char) appends every incoming character here. initState renews it only if it
  /// already exists.
  /// </summary>
  private nsoftware.core.j2cs.ipw61c54a captured = null;
  private nsoftware.core.j2cs.ipw61c54f elementName = nsoftware.core.j2cs.ipw61c54f.a("");
  private nsoftware.core.j2cs.ipw61c54f attributeName = nsoftware.core.j2cs.ipw61c54f.a("");
  private bool processNamespaces = false;
  private bool buildTree = false;
  protected internal nsoftware.core.j2cs.ipw61c54d bn = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d bo = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d bp = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d bq = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d br = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d bs = new nsoftware.core.j2cs.ipw61c54d();
  protected internal nsoftware.core.j2cs.ipw61c54d bt = new nsoftware.core.j2cs.ipw61c54d();
  private nsoftware.core.j2cs.ipw61c54d elementPrefixes = new nsoftware.core.j2cs.ipw61c54d();
  private nsoftware.core.j2cs.ipw61c54d elementUris = new nsoftware.core.j2cs.ipw61c54d();
  private nsoftware.core.j2cs.ipw61c54f extraNameChars = nsoftware.core.j2cs.ipw61c54f.a("");
  private nsoftware.core.j2cs.ipw61c54f extraSpaceChars = nsoftware.core.j2cs.ipw61c54f.a("");
  /// <summary>
  /// bw is the node built for the innermost open element while buildTree is on; bx is the cursor
  /// set by j(path) and read by the node getters.
  /// </summary>
  protected internal ipw61c54k bw = null;
  protected internal ipw61c54k bx = null;

  /// <summary>
  /// Bit 0x01 makes an unresolved attribute prefix a reported error rather than a thrown one; bit
  /// 0x02 does the same for element prefixes.
  /// </summary>
  private int flags = 0;
  private bool flushOnNewline = true;
  private bool inScript = false;
  /// <summary>
  /// position counts the characters fed since the last reset; tagStart is the zero-based offset of
  /// the most recent '&lt;'.
  /// </summary>
  private int position = 0, tagStart = 0;

  private ipw61c54d handler = null;

  /// <summary>
  /// handler is set only when the first argument is an ipw61c54d; otherwise every callback does
  /// nothing unless a subclass overrides it.
  /// </summary>
  public ipw61c54l(object A_0, object A_1) : base(A_1) {
    if (A_0 is ipw61c54d) {handler = (ipw61c54d)A_0;}
    initState();
  }

  /// <summary>
  /// Handles the two prefix settings by name and passes any other name to the base. When A_0.a() is
  /// false, the value from A_0.c() sets the flag and ipw61c54a.d is returned; otherwise the current
  /// flag is returned appended to ipw61c54a.d.
  /// </summary>
  protected internal override nsoftware.core.j2cs.ipw61c54f b(ipw61c54c A_0) {
    if (A_0.a(nsoftware.core.j2cs.ipw61c54f.a("IgnoreBadAttributePrefixes"))) {
      if (!A_0.a()) {
        c(A_0.c());
        return ipw61c54a.d;
      }
      else {
        return nsoftware.core.j2cs.ipw61c54f.a(string.Concat(nsoftware.core.j2cs.ipw61c54f.a(ipw61c54a.d), y()));
      }
    }
    else if (A_0.a(nsoftware.core.j2cs.ipw61c54f.a("IgnoreBadElementPrefixes"))) {
      if (!A_0.a()) {
        f(A_0.c());
        return ipw61c54a.d;
      }
      else {
        return nsoftware.core.j2cs.ipw61c54f.a(string.Concat(nsoftware.core.j2cs.ipw61c54f.a(ipw61c54a.d), u()));
      }
    }
    else {
      return base.b(A_0);
    }
  }

  /// <summary>
  /// Sets or clears bit 0x01, which resolveAttributePrefix tests before throwing error 203.
  /// </summary>
  public void c(bool A_0) {
    flags = (A_0) ? flags | 0x01 : flags & ~0x01;
  }

  public bool y() {
    return ((flags & 0x01) != 0);
  }

  /// <summary>
  /// Sets or clears bit 0x02, which resolveElementPrefix tests before throwing error 202.
  /// </summary>
  public void f(bool A_0) {
    flags = (A_0) ? flags | 0x02 : flags & ~0x02;
  }

  public bool u() {
    return ((flags & 0x02) != 0);
  }

  /// <summary>
  /// Replaces each buffer and list with a new object rather than clearing it, so lists already
  /// handed to tree nodes by startElement keep their contents.
  /// </summary>
  private void initState() {
    state = 0;
    lastChar = prevChar = ' ';
    position = 0;
    inScript = false;
    text = new nsoftware.core.j2cs.ipw61c54a();
    entityName = new nsoftware.core.j2cs.ipw61c54a();
    token = new nsoftware.core.j2cs.ipw61c54a();
    entityValue = new nsoftware.core.j2cs.ipw61c54a();
    elementName = nsoftware.core.j2cs.ipw61c54f.a("");
    attributeName = nsoftware.core.j2cs.ipw61c54f.a("");
    bn = new nsoftware.core.j2cs.ipw61c54d();
    bo = new nsoftware.core.j2cs.ipw61c54d();
    bp = new nsoftware.core.j2cs.ipw61c54d();
    bq = new nsoftware.core.j2cs.ipw61c54d();
    br = new nsoftware.core.j2cs.ipw61c54d();
    bs = new nsoftware.core.j2cs.ipw61c54d();
    bt = new nsoftware.core.j2cs.ipw61c54d();
    elementPrefixes = new nsoftware.core.j2cs.ipw61c54d();
    elementUris = new nsoftware.core.j2cs.ipw61c54d();
    bw = bx = null;
    if (captured!=null) {captured = new nsoftware.core.j2cs.ipw61c54a();}
  }

  /// <summary>
  /// br and bt are filled in step by attributeRead, so the index of a name in br is also the index
  /// of its value in bt. An unknown name gives an empty string.
  /// </summary>
  public nsoftware.core.j2cs.ipw61c54f g(nsoftware.core.j2cs.ipw61c54f A_0) {
    int index = br.b(A_0);
    if (index>=0) {return (nsoftware.core.j2cs.ipw61c54f)(bt.a(index));}
    else {return nsoftware.core.j2cs.ipw61c54f.a("");}
  }

  public void k() {
    x();
  }

  public void l(nsoftware.core.j2cs.ipw61c54f A_0) {
    h(A_0);
  }

  /// <summary>
  /// Reads the file in 10000-character chunks and feeds each character through f. After each chunk
  /// it checks ba; once ba is set, reading stops and ba is thrown. An IOException is wrapped in
  /// ipw61c54b, and a failure while closing is ignored.
  /// </summary>
  public void k(nsoftware.core.j2cs.ipw61c54f A_0) {

    StreamReader reader = null;
    try {
      reader = new StreamReader(nsoftware.core.j2cs.ipw61c54f.a(A_0));
      char[] cbuf = new char[10000];
      int i = reader.Read(cbuf, 0, cbuf.Length);
      while (i>0&&ba==null) {
        for (int j=0; j<i; j++) {
          f(cbuf[j]);
        }
        i = reader.Read(cbuf, 0, cbuf.Length);
      }
      if (ba != null) {
    throw ba;
      }
    }
    catch (IOException e) {
      throw new ipw61c54b(e);
    }
    finally {
      if (reader != null) {
        try {
          reader.Close();
        }
        catch (IOException) {
        }
      }
    }
  }

  public void ac() {
    v();
  }

  public int j() {return br.c();}

  /// <summary>
  /// Indexes are 1-based and are decremented before the lookup. Any exception, such as one from an
  /// out-of-range index, gives an empty string.
  /// </summary>
  public nsoftware.core.j2cs.ipw61c54f h(int A_0) {
    try {
      nsoftware.core.j2cs.ipw61c54f e = (nsoftware.core.j2cs.ipw61c54f)(br.a(--A_0));
      return nsoftware.core.j2cs.ipw61c54f.a(e.a(e.f(":") + 1));
    } catch (Exception) {return nsoftware.core.j2cs.ipw61c54f.a("");}
  }

  public nsoftware.core.j2cs.ipw61c54f b(int A_0) {try {return (nsoftware.core.j2cs.ipw61c54f)(bt.a(--A_0));} catch (Exception) {return nsoftware.core.j2cs.ipw61c54f.a("");}}
  public nsoftware.core.j2cs.ipw61c54f c(int A_0) {try {return (nsoftware.core.j2cs.ipw61c54f)(bs.a(--A_0));} catch (Exception) {return nsoftware.core.j2cs.ipw61c54f.a("");}}

  public nsoftware.core.j2cs.ipw61c54f g(int A_0) {
    try {
      nsoftware.core.j2cs.ipw61c54f s = (nsoftware.core.j2cs.ipw61c54f)(br.a(--A_0));
      return nsoftware.core.j2cs.ipw61c54f.a(s.a(0, s.f(":")));
    } catch (Exception) {return nsoftware.core.j2cs.ipw61c54f.a("");}
  }

  public int ae() {return bp.c();}
  /// <summary>
  /// Unlike the attribute getters above, these namespace getters wrap a failed lookup in ipw61c54b
  /// and throw it instead of returning an empty string.
  /// </summary>
  public nsoftware.core.j2cs.ipw61c54f e(int A_0) {try {return (nsoftware.core.j2cs.ipw61c54f)(bp.a(--A_0));} catch (Exception E) {throw new ipw61c54b(E);}}
  public int n() {return bn.c();}
  public nsoftware.core.j2cs.ipw61c54f d(int A_0) {try {return (nsoftware.core.j2cs.ipw61c54f)(bo.a(--A_0));} catch (Exception E) {throw new ipw61c54b(E);}}
  public nsoftware.core.j2cs.ipw61c54f f(int A_0) {try {return (nsoftware.core.j2cs.ipw61c54f)(bn.a(--A_0));} catch (Exception E) {throw new ipw61c54b(E);}}
  public nsoftware.core.j2cs.ipw61c54f o() {nsoftware.core.j2cs.ipw61c54f rc = extraNameChars;return rc;}
  public nsoftware.core.j2cs.ipw61c54f t() {nsoftware.core.j2cs.ipw61c54f rc = extraSpaceChars;return rc;}
  /// <summary>
  /// A null argument is ignored. Otherwise A_0 is combined with the current set, and the result is
  /// what isNameChar accepts beyond its built-in characters.
  /// </summary>
  public void b(
     nsoftware.core.j2cs.ipw61c54f A_0) {
    if (A_0 == null) {return;}
    extraNameChars = nsoftware.core.j2cs.ipw61c54f.a(extraNameChars,A_0);
  }

  /// <summary>
  /// A null argument is ignored. Otherwise A_0 is combined with the current set, and the result is
  /// what isSpace accepts beyond its built-in whitespace.
  /// </summary>
  public void d(
     nsoftware.core.j2cs.ipw61c54f A_0) {
    if (A_0 == null) {return;}
    extraSpaceChars = nsoftware.core.j2cs.ipw61c54f.a(extraSpaceChars,A_0);
  }

  public bool z() {bool rc = flushOnNewline;return rc;}
  public void g(
     bool A_0) { flushOnNewline = A_0; }
  public bool ab() {bool rc = buildTree;return rc;}
  /// <summary>
  /// Turning tree building on also turns namespace processing on, because tree nodes store resolved
  /// prefixes. Turning it off leaves processNamespaces as it was.
  /// </summary>
  public void d(
     bool A_0) {
    buildTree=A_0;
    if (A_0) {processNamespaces = true;}
  }

  public bool aa() {bool rc = processNamespaces;return rc;}
  public void e(
     bool A_0) { processNamespaces = A_0; }
  public int m() {int rc = position;return rc;}

  /// <summary>
  /// Feeds each character through f, so position and the state carry over between calls, and a tag
  /// may be split across calls.
  /// </summary>
  public void h(nsoftware.core.j2cs.ipw61c54f A_0) {
    int len = A_0.b();
    for (int i=0; i<len; i++) {
      f(A_0.b(i));
    }
  }

  // Resets the XML, such that it can be parsed as a new XML document.
  public virtual void v() {
    // Pending text is flushed first, so it still reaches the handler before the state is
    // discarded.
    flushText(0);
    initState();
    ba = null;
  }

  /// <summary>
  /// Marks the end of input. Pending text is reported, and error 206 is thrown when namespaces are
  /// processed and bp.c() is still positive.
  /// </summary>
  internal void x() {
    flushText(0);
    if (processNamespaces && bp.c() > 0) {
      throw new ipw61c54e(206);
    }
  }

  /// <summary>
  /// These getters read the node selected by j(path). With no cursor they return 0 or an empty
  /// string.
  /// </summary>
  public int l() {int rc;if (bx == null) {rc = 0;} else {rc = bx.a();}return rc;}
  public nsoftware.core.j2cs.ipw61c54f r() {nsoftware.core.j2cs.ipw61c54f rc;if (bx == null) {rc = nsoftware.core.j2cs.ipw61c54f.a("");} else {rc = bx.c;}return rc;}
  public nsoftware.core.j2cs.ipw61c54f w() {nsoftware.core.j2cs.ipw61c54f rc;if (bx == null) {rc = nsoftware.core.j2cs.ipw61c54f.a("");} else {rc = bx.cf;}return rc;}
  public nsoftware.core.j2cs.ipw61c54f s() {nsoftware.core.j2cs.ipw61c54f rc;if (bx == null || bx.ce == null) {rc = nsoftware.core.j2cs.ipw61c54f.a("");} else {rc = bx.ce.c;}return rc;}

  /// <summary>
  /// Returns the part of r() before index i when i is positive; otherwise it returns an empty
  /// string.
  /// </summary>
  public nsoftware.core.j2cs.ipw61c54f ad() {
    int i = r().a(':');
    nsoftware.core.j2cs.ipw61c54f rc = nsoftware.core.j2cs.ipw61c54f.a(i > 0 ? r().a(0, i) : "");
    return rc;
  }

  public nsoftware.core.j2cs.ipw61c54f q() {nsoftware.core.j2cs.ipw61c54f rc;if (bx == null) {rc = nsoftware.core.j2cs.ipw61c54f.a("");} else {rc = bx.p.b();}return rc;}

  /// <summary>
  /// Walks from the cursor through the ce links until null, combining "/" and each node's c with
  /// the result built so far.
  /// </summary>
  public nsoftware.core.j2cs.ipw61c54f p() {
    if (bx == null) {return nsoftware.core.j2cs.ipw61c54f.a("");}
    nsoftware.core.j2cs.ipw61c54f rc = nsoftware.core.j2cs.ipw61c54f.a("");
    for (ipw61c54k pel = bx; pel != null; pel = pel.ce) {
      rc = nsoftware.core.j2cs.ipw61c54f.a(nsoftware.core.j2cs.ipw61c54f.a(nsoftware.core.j2cs.ipw61c54f.a("/"), pel.c), rc);
    }
    return rc;
  }

  /// <summary>
  /// A null, empty or "." path leaves the cursor as it is, and a path on a tree that was never
  /// built is error 210. bx is assigned only after every segment resolves, so a failed path (error
  /// 207) leaves the cursor unchanged.
  /// </summary>
  public void j(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (A_0 == null || A_0.c("") || A_0.c(".")) {
      return;
    }
    if (bw == null) {
      throw new ipw61c54e(210);
    }

    nsoftware.core.j2cs.ipw61c54c elpath = new nsoftware.core.j2cs.ipw61c54c(A_0, nsoftware.core.j2cs.ipw61c54f.a("/"));

    // A leading "/" or a missing cursor starts from bw, which after parsing is the outermost node.
    // root is true only for the first segment.
    bool root = (A_0.g("/") || bx == null);
    ipw61c54k par = (root) ? bw : bx;

    while (elpath.c()) {
      par = findChild(par, elpath.b(), root);
      if (par == null) {
        throw new ipw61c54e(207);
      }
      root = false;
    }
    
    // The attribute and namespace lists of the chosen node are installed in the working fields, so
    // g, h, b, c and the namespace getters now read that node.
    bx = par;
    br = bx.h;
    bt = bx.j;
    bs = bx.i;
    bn = bx.f;
    bo = bx.g;
  }

  /// <summary>
  /// ".." returns the parent, which is null above the outermost node. For the first segment from
  /// the top (A_2), the name must begin with the node's c, d or e, or be "[1]". That part is
  /// stripped, and if nothing is left the node itself is returned.
  /// </summary>
  private ipw61c54k findChild(ipw61c54k A_0, nsoftware.core.j2cs.ipw61c54f A_1, bool A_2) {
    if (A_1.c("..")) {
      return A_0.ce;
    }
    if (A_2) {
      if (A_1.g(nsoftware.core.j2cs.ipw61c54f.a(A_0.c))) {
        A_1 = nsoftware.core.j2cs.ipw61c54f.a(A_1.a(A_0.c.b()));
      }
      else if (A_1.g(nsoftware.core.j2cs.ipw61c54f.a(A_0.d))) {
        A_1 = nsoftware.core.j2cs.ipw61c54f.a(A_1.a(A_0.d.b()));
      }
      else if (A_1.g(nsoftware.core.j2cs.ipw61c54f.a(A_0.e))) {
        A_1 = nsoftware.core.j2cs.ipw61c54f.a(A_1.a(A_0.e.b()));
      }
      else if (A_1.c("[1]")) {
        A_1 = nsoftware.core.j2cs.ipw61c54f.a("");
      }
      else {
        return null;
      }
      if (A_1.b() == 0) {
        return A_0;
      }
    }
    // An exact child match is tried first; the bracketed forms are handled only when it fails.
    int i = A_0.b(A_1);
    if (i != -1) {
      return A_0.a(i);
    }
    else if (A_1.b("]")) {  // el like x[1]
      int n = A_1.f("[");
      if (n == -1) {
        return null;
      }
      try {
        // The number between '[' and the closing ']' is made zero-based. A number that fails to
        // parse ends in the catch and returns null.
        i = int.Parse(A_1.a(n + 1, A_1.b() - 1)) - 1;
        if (n > 0) {
          // x[i] is the i-th child named x, counted among its same-named siblings.
          string name = A_1.a(0, n);
          // For "item[2]", i starts at 1: the first matching child only drops i to 0, and the
          // second matching child is returned.
          for (int k = 0; k < A_0.a(); k++) {
            if (A_0.a(k).c.c(name) && i-- == 0) {return A_0.a(k);}
          }
          return null;
        }
        // A bare "[n]" picks the n-th child, whatever its name.
        return A_0.a(i);
      }
      catch (Exception) {
        // do nothing
      }
    }
    return null;
  }

  private bool isSpace(char A_0) {return (A_0 == ' ' || A_0 == '\t' || A_0 == '\n' || A_0 == '\r' || A_0 == '\f' || extraSpaceChars.a(A_0) != -1);}
  /// <summary>
  /// Only ASCII letters, digits and ".-_:" are built in, so any other character counts as a name
  /// character only if it was added through b(string).
  /// </summary>
  private bool isNameChar(char A_0) {return ((A_0 >= 'A' && A_0 <= 'Z') || (A_0 >= 'a' && A_0 <= 'z') || (A_0 >= '0' && A_0 <= '9') || (A_0 == '.' || A_0 == '-' || A_0 == '_' || A_0 == ':') || (extraNameChars.a(A_0) != -1));}
  private bool isValidName(nsoftware.core.j2cs.ipw61c54a A_0) {return true;}
  private void appendText(char A_0) {text.a(A_0);}
  private void appendText(nsoftware.core.j2cs.ipw61c54f A_0) {text.a(nsoftware.core.j2cs.ipw61c54f.a(A_0));}

  /// <summary>
  /// Mode 0 reports all text as characters. Mode 1 reports it as ignorable whitespace. Mode 2
  /// splits off the trailing whitespace and reports it as ignorable. Mode 3 splits the same way but
  /// keeps the trailing whitespace buffered. Empty text reports nothing.
  /// </summary>
  private void flushText(int A_0) {
    if (text.a() == 0) {return;}
    switch (A_0) {
      case 0:{
        nsoftware.core.j2cs.ipw61c54f tx = text.b();i(tx);
        if (buildTree && bw != null) {bw.p.a(nsoftware.core.j2cs.ipw61c54f.a(tx));}
        break;
      }
      case 1:{m(text.b());break;}
      // i scans back to just after the last non-space character. For "ab \n" it stops at 2, so
      // "ab" goes out as characters and " \n" as whitespace. All-whitespace text leaves i at 0,
      // which gives only the whitespace call.
      case 2:{int i=text.a();while (i>0) {if (!isSpace(text.c(--i))) {++i;break;}}
        if (i>0) {
          nsoftware.core.j2cs.ipw61c54f tx = nsoftware.core.j2cs.ipw61c54f.a(text.b().a(0,i));this.i(tx);
          if (buildTree && bw != null) {bw.p.a(nsoftware.core.j2cs.ipw61c54f.a(tx));}
        }
        if (i<text.a()) {m(nsoftware.core.j2cs.ipw61c54f.a(text.b().a(i)));}
        break;
      }
      case 3:{int i=text.a();while (i>0) {if (!isSpace(text.c(--i))) {++i;break;}}
        if (i>0) {
          nsoftware.core.j2cs.ipw61c54f tx = nsoftware.core.j2cs.ipw61c54f.a(text.b().a(0,i));this.i(tx);
          if (buildTree && bw != null) {bw.p.a(nsoftware.core.j2cs.ipw61c54f.a(tx));}
        }
        // The trailing whitespace stays buffered, so if a '<' follows it can still be reported as
        // ignorable by mode 2. The return skips the clear below.
        text = new nsoftware.core.j2cs.ipw61c54a(text.b().a(i));
        return;
      }
    }
    text.b(0);
  }

  /// <summary>
  /// Pending text is flushed first, so the reference is reported in document order.
  /// </summary>
  private void endEntity(char A_0) {
    flushText(0);
    entityValue.b(0);
    nsoftware.core.j2cs.ipw61c54f s = entityName.b();
    // Only with tree building are the five predefined names and decimal "#n" references resolved;
    // "&#65;" gives the character with code 65. A hex form fails int.Parse and is ignored.
    if (buildTree) {
      if (s.c("lt")) {entityValue.a("<");} else if (s.c("gt")) {entityValue.a(">");} else if (s.c("amp")) {entityValue.a("&");} else if (s.c("apos")) {entityValue.a("'");} else if (s.c("quot")) {entityValue.a("\"");}
      else if (s.g("#")) {try {char c = (char)(int.Parse(s.a(1)));entityValue.a(c);} catch (Exception) {}}
    }
    // An unresolved reference keeps its source form, "&foo;" for "&foo;" and "&foo" when another
    // character ended it, before the handler is given a chance to replace it.
    if (entityValue.a() == 0) {entityValue.a('&');entityValue.a(nsoftware.core.j2cs.ipw61c54f.a(s));if (A_0 == ';') {entityValue.a(A_0);}}
    a(s, entityValue);
    entityName.b(0);
  }

  //start tag name completely read
  private void startTagRead() {
    flushText(0);
    elementName = token.b();
    token.b(0);
    attributeName = nsoftware.core.j2cs.ipw61c54f.a("");
    // bq receives bn.c() at this point, and endElement later uses that value as the lower bound
    // when dropping this element's prefix entries.
    if (processNamespaces) {
      bp.d(elementName);
      bq.a(bn.c());
    }
  }

  // continue read start tag
  private void attributeNameRead() {
    attributeName = token.b();
    token.b(0);
  }

  //attribute completely read
  private void attributeRead() {
    // The first branch stores the name part after its first ':' with the value in bn and bo and in
    // the element's prefix lists, then reports them through b(name, value). The second branch
    // stores the attribute in br, bs and bt.
    if ((processNamespaces && attributeName.g("")) || attributeName.c("")) {
      nsoftware.core.j2cs.ipw61c54f attrn = nsoftware.core.j2cs.ipw61c54f.a(attributeName.a(attributeName.f(":") + 1));
      nsoftware.core.j2cs.ipw61c54f attrv = token.b();
      bn.d(attrn);
      bo.d(attrv);
      elementPrefixes.d(attrn);
      elementUris.d(attrv);
      b(attrn, attrv);
    }
    else {
      nsoftware.core.j2cs.ipw61c54a attrpuri = new nsoftware.core.j2cs.ipw61c54a(), attrln = new nsoftware.core.j2cs.ipw61c54a();
      // A resolution error is swallowed here, so the attribute is still stored. bs gets whatever
      // resolveAttributePrefix wrote to its third argument, which is nothing for an unprefixed
      // name.
      try {resolveAttributePrefix(attributeName, attrpuri, attrln);} catch (ipw61c54b) {}
      br.d(attributeName);
      bs.d(attrln.b());
      bt.d(token.b());
    }
    attributeName = nsoftware.core.j2cs.ipw61c54f.a("");
    token.b(0);
  }

  //completed read of empty tag
  private void emptyTagRead() {
    // endElement reads the element name from token, so the name is copied there before start and
    // end are both reported with true.
    token.b(0);
    token.a(nsoftware.core.j2cs.ipw61c54f.a(elementName));
    startElement(true);
    endElement(true);
  }

  //whole start tag has been read
  private void startElement(bool A_0) {
    nsoftware.core.j2cs.ipw61c54a elpuri = new nsoftware.core.j2cs.ipw61c54a(),
      ellname = new nsoftware.core.j2cs.ipw61c54a();
    // Without namespaces, the second list gets the whole name and the first stays empty.
    if (processNamespaces) {resolveElementPrefix(elementName, elpuri, ellname);}
    else {elpuri.a(nsoftware.core.j2cs.ipw61c54f.a(elementName));}
    // While inScript is set, state 1 treats a '<' that is followed by a character other than a
    // name character, '!', '?' or '/' as text.
    if (elementName.e("SCRIPT")) {inScript = true;}
    a(ellname.b(), elpuri.b(), elementName, A_0);
    if (buildTree) {
      // The node takes the current bw as its parent, the pending attribute lists and the start
      // offsets. The fresh lists created below leave those lists owned by the node.
      bw = new ipw61c54k(bw, ellname.b(), elementName, elpuri.b(), br, bs, bt, tagStart, position);
      bw.f = elementPrefixes; bw.g = elementUris;
    }
    br = new nsoftware.core.j2cs.ipw61c54d();
    bs = new nsoftware.core.j2cs.ipw61c54d();
    bt = new nsoftware.core.j2cs.ipw61c54d();
    elementPrefixes = new nsoftware.core.j2cs.ipw61c54d();
    elementUris = new nsoftware.core.j2cs.ipw61c54d();
    elementName = nsoftware.core.j2cs.ipw61c54f.a("");
  }

  //whole end tag has been read
  private void endElement(bool A_0) {
    flushText(0);
    nsoftware.core.j2cs.ipw61c54f ln = token.b();
    nsoftware.core.j2cs.ipw61c54a elpuri = new nsoftware.core.j2cs.ipw61c54a(), ellname = new nsoftware.core.j2cs.ipw61c54a();
    // The end-tag name is resolved against the prefixes still in scope, before this element's own
    // entries are dropped below.
    if (processNamespaces) {resolveElementPrefix(ln, elpuri, ellname);}
    else {elpuri.a(nsoftware.core.j2cs.ipw61c54f.a(ln));}
    if (inScript && ln.e("SCRIPT")) {inScript = false;}
    b(ellname.b(),elpuri.b(),ln,A_0);
    if (buildTree) {
      // The end offsets are stored, the node is passed to its parent's a(), and bw moves up. The
      // outermost node has no ce, so bw stays on it after the last end tag, and j(path) starts
      // from there.
      bw.r = position; bw.t = tagStart;
      if (bw.ce != null) {
    bw.ce.a(bw); bw = bw.ce;
      }
    }
    if (processNamespaces) {
      // Error 10201 is thrown when bp.b() is true or the end-tag name differs from bp.a().
      // Otherwise the prefix entries above the bound saved by startTagRead are dropped, and each
      // one is reported through f as going out of scope.
      if (bp.b()||!ln.Equals(bp.a())) {
        throw new ipw61c54e(10201);
      }
      int k = bo.c();
      int k1 = (int)(bq.a());
      bq.b(bq.c() - 1);
      bp.b(bp.c() - 1);
      while (k>k1) {
    f(nsoftware.core.j2cs.ipw61c54f.a(bn.a().ToString()));
    --k; bn.b(k); bo.b(k);
      }
    }
    token.b(0);
  }

  private void commentRead() {
    flushText(0);
    e(token.b());
    token.b(0);
  }

  private void instructionRead() {
    flushText(0);
    c(token.b());
    token.b(0);
  }

  private void declarationRead() {
    flushText(0);
    n(token.b());
    token.b(0);
  }

  //whole cdata section has been read
  private void sectionRead() {
    // token holds the keyword collected in state 25, and text holds the section content. Text that
    // came before "<!" was already flushed in state 1. Only CDATA content is added to the tree.
    a(token.b(), text.b());
    if (buildTree && token.b().c("CDATA") && bw != null) {bw.p.a(text);}
    token.b(0);
    text.b(0);
  }

  /// <summary>
  /// The prefix is the part before ':' when i is positive, and the empty prefix otherwise. An
  /// unbound prefix throws error 202 unless bit 0x02 is set, in which case it is reported and the
  /// third argument stays empty.
  /// </summary>
  private void resolveElementPrefix(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54a A_1,     nsoftware.core.j2cs.ipw61c54a A_2) {
    int i = A_0.a(':');
    A_1.a(A_0.a(i + 1));
    int j = bn.c(i > 0 ? A_0.a(0,i) : "");
    if (j < 0) {
      if ((flags & 0x02) == 0) {throw new ipw61c54e(202);}
      a(new ipw61c54e(202));
    }
    else {
      A_2.a(nsoftware.core.j2cs.ipw61c54f.a((nsoftware.core.j2cs.ipw61c54f)(bo.a(j))));
    }
  }

  /// <summary>
  /// A name without ':' returns -1 and writes nothing. The "xml" prefix gets its fixed namespace
  /// without a lookup. Any other unbound prefix throws error 203 unless bit 0x01 is set.
  /// </summary>
  private int resolveAttributePrefix(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54a A_1,  nsoftware.core.j2cs.ipw61c54a A_2) {
    int i = A_0.a(':');
    if (i == -1) {return -1;}

    nsoftware.core.j2cs.ipw61c54f s = nsoftware.core.j2cs.ipw61c54f.a(A_0.a(0,i));
    if (s.c("xml")) {
      A_2.a("http://www.w3.org/XML/1998/namespace");
      A_1.a("xml");
      return -1;
    }
    int j = bn.c(s);
    if (j < 0) {
      if ((flags & 0x01) == 0) {throw new ipw61c54e(203);}
      a(new ipw61c54e(203));
    }
    else {
      A_2.a(nsoftware.core.j2cs.ipw61c54f.a((nsoftware.core.j2cs.ipw61c54f)(bo.a(j))));
      A_1.a(nsoftware.core.j2cs.ipw61c54f.a(s));
    }
    return j;
  }

  /// <summary>
  /// position is incremented before parsing, so inside parseChar it already counts the current
  /// character. For "ab&lt;", position is 3 at the '&lt;' and tagStart becomes 2.
  /// </summary>
  protected internal virtual void f(char A_0) {
    if (captured != null) {captured.a(A_0);}
    ++position;
    parseChar(A_0);
  }

  /// <summary>
  /// Cases that hand the same character to a new state call parseChar again and return at once, so
  /// prevChar and lastChar are updated once, by the inner call.
  /// </summary>
  private void parseChar(char A_0) {

    switch (state) {
      case 15: //entity or char ref within attribute value; no delimiter
        // The reference ends at the first character that is neither a name character nor '#'. Its
        // value joins the attribute value, a ';' is consumed, and any other character is parsed
        // again in the unquoted-value state.
        if (isNameChar(A_0)||A_0=='#') {entityName.a(A_0);}
        else {
          endEntity(A_0);
          token.a(nsoftware.core.j2cs.ipw61c54f.a(entityValue.b()));
          state = 7;
          if (A_0 != ';') {parseChar(A_0);return;}
        }
        break;
      case 16: //entity or char ref within attribute value; single quote
        if (isNameChar(A_0)||A_0=='#') {entityName.a(A_0);}
        else {
          endEntity(A_0);
          token.a(nsoftware.core.j2cs.ipw61c54f.a(entityValue.b()));
          state = 11;
          if (A_0 != ';') {parseChar(A_0);return;}
        }
        break;
      case 17: //entity or char ref within attribute value; double quote
        if (isNameChar(A_0)||A_0=='#') {entityName.a(A_0);}
        else {
          endEntity(A_0);
          token.a(nsoftware.core.j2cs.ipw61c54f.a(entityValue.b()));
          state = 12;
          if (A_0 != ';') {parseChar(A_0);return;}
        }
        break;
      case 14:  //within content; '&': is entity or char ref?
        if (isNameChar(A_0)||A_0=='#') {entityName.a(A_0);}
        else {
          endEntity(A_0);appendText(entityValue.b());state = 0;
          if (A_0 != ';') {parseChar(A_0);return;}
        }
        break;
      case 21:  //processing instruction: checking for close
        // At "?>" the '?' has already been added to token, so it is removed before the instruction
        // is reported.
        if (A_0 == '>' && lastChar == '?') {
          token.b(token.a()-1);
          instructionRead();state = 8;
        }
        else {token.a(A_0);}
        break;
      case 19:  //comment: just read <!-
        // A second '-' starts the comment body, and the '-' already in token is dropped. Any other
        // character turns the input into a declaration.
        if (A_0 == '-') {token.b(0); state = 20;}
        else {state=23; token.a(A_0);}
        break;
      case 24:  //possible end of cdata
        // At "]]>" the two ']' already in text are removed before the section is reported.
        if (A_0 == '>' && lastChar == ']' && prevChar == ']') {
          text.b(text.a()-2);
          sectionRead();state = 0;
        }
        else {text.a(A_0);}
        break;
      case 20:  //comment: just read <!-   | <!--
        // At "-->" the two dashes already in token are removed, so the comment body excludes them.
        if (A_0 == '>' && lastChar == '-' && prevChar == '-') {
          token.b(token.a()-2);
          commentRead();state = 8;
        }
        else {token.a(A_0);}
        break;
      case 25:  //just read <![
        // The section keyword is collected without spaces until the second '['.
        if (A_0 == '[') {state=24;}
        else if (!isSpace(A_0)) {token.a(A_0);}
        break;
      case 26: //!DOCTYPE: just read '
        // A quoted string inside a declaration runs until its closing quote, so a '>' inside the
        // quotes does not end the declaration.
        if (A_0=='\'') {state=23;}
        token.a(A_0);
        break;
      case 27: //!DOCTYPE: just read "
        if (A_0=='"') {state=23;}
        token.a(A_0);
        break;
      case 22:  //just read <!
        if (A_0=='[') {state=25;}
        else if (A_0 == '-') {
          token.a(A_0);state = 19;
        }
        else {
          state=23;
          token.a(A_0);
        }
        break;
      case 28: //just read <!DOCTYPE [
        if (A_0==']') {state=23;}
        token.a(A_0);
        break;
      // Quote and '[' characters switch to the states that skip over quoted strings and the
      // internal subset. Each character stays in token, so the reported declaration is complete.
      case 23: //<!: waits for '>'
        if (A_0=='>') {state=8;declarationRead();}
        else if (A_0 == '[') {state=28;}
        else if (A_0=='"') {state=27;}
        else if (A_0 == '\'') {state=26;}
        token.a(A_0);
        break;
      case 2: //markup
        // With namespaces, a '<' that is not followed by a name character, '/', '?' or '!' is put
        // back as text. Without namespaces, state 1 handles the character directly.
        if (processNamespaces&&(!isNameChar(A_0)&&A_0!='/' && A_0!='?' && A_0!='!')) { //not markup
          appendText('<'); state = 0; parseChar(A_0); return;
        }
        else {state=1;}
        goto case 1;
      case 1: //just read '<'
        if (isNameChar(A_0)) {token.a(A_0);} //start tag
        else if (A_0=='!') {
          token.b(0);
          flushText(0);
          state=22; //comment or cdata
        }
        else if (A_0=='?') {
          token.b(0);
          flushText(0);
          state=21; //processing instruction
        }
        else if (A_0=='/' && lastChar=='<') {state=13;} //end tag
        else if (inScript) {  //script: not a tag
          appendText('<');state = 0;appendText(token.b());
          parseChar(A_0);
          return;
        }
        else if (!isValidName(token)) { //not markup
          appendText('<');state = 0;appendText(token.b());
          parseChar(A_0);
          return;
        }
        else {//start tag
          startTagRead();
          if (A_0 == '>') {
            if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
            state = 8;
          }
          else {state = 3;}
        }
        break;
      case 3: //within start tag; waiting for attributes or tag close
        // Whitespace and '/' between attributes are skipped, and a '>' preceded by '/' closes an
        // empty element.
        if (isSpace(A_0)||A_0=='/') {break;}
        else if (A_0=='>') {
          if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
          state = 8;
        }
        else {token.a(A_0);state=4;}
        break;
      case 4: //within start tag; attribute name; no delimiter
        // A '>' or '/' right after an attribute name records it at once as an attribute without a
        // value. After whitespace, state 5 waits to see whether '=' follows.
        if (isSpace(A_0) || A_0=='>' || A_0=='=' || A_0== '/') {
          attributeNameRead();
          if (isSpace(A_0)) {state=5; break;}  //space
          if (A_0!='=') {attributeRead();}
          if (A_0 == '>') {
            if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
            state = 8;
          }
          else {state=(A_0=='=')?6:5;}
        }
        else {token.a(A_0);}
        break;
      case 5: //within start tag; attribute (jump on whitespace or =)
        if (isSpace(A_0)) {break;}
        else {
          switch (A_0) {
            case '>': attributeRead();
              if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
              state = 8;break;
            case '=': state = 6;break;
            default:
              attributeRead();token.a(A_0);state = 4;
              break;
          }
        }
        break;
      case 6: //within start tag; attribute value
        if (isSpace(A_0)) {break;}
        else {
          switch (A_0) {
            // With namespaces, a '>' where a value was expected is error 204. Otherwise the
            // attribute is stored without a value.
            case '>': if (processNamespaces) { throw new ipw61c54e(204); } attributeRead();
              if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
              state = 8;break;
            case '\'': state = 11;break;
            case '"': state = 12;break;

            case '&': //entity or character reference
              entityName.b(0);state = 15;break;
            default:
              token.a(A_0);state = 7;
              break;
          }
        }
        break;
      case 11: //attribute within single quotes: (on ')
        switch (A_0) {
          case '&': //entity or character reference
            entityName.b(0);state = 16;break;
          // A quoted value ends only at the matching quote, so whitespace, '>' and the other quote
          // character are kept in the value.
          case '\'': attributeRead();state = 3;break;
          default:
            token.a(A_0);break;
        }
        break;
      case 12: //attribute within double quotes (on ")
        switch (A_0) {
          case '&': //entity or character reference
            entityName.b(0);state = 17;break;
          case '"': attributeRead();state = 3;break;
          default:
            token.a(A_0);break;
        }
        break;
      case 7: //within start tag; attribute no delimiter (jumps on >)
        if (A_0=='&') {
          entityName.b(0);state = 15;
        }
        else if (isSpace(A_0) || A_0=='>') {
          // In "<a x=1/>" the '/' is removed from the value, leaving "1", and the '>' then closes
          // an empty element.
          if (A_0=='>' && lastChar=='/') {token.b(token.a()-1);}
          attributeRead();
          if (A_0 == '>') {
            if (lastChar=='/') {emptyTagRead();} else {startElement(false);}
            state = 8;
          }
          else {state = 3;}
        }
        else {token.a(A_0);}
        break;
      case 13: //END TAG
        if (isNameChar(A_0)) {token.a(A_0);}
        else {state=29;parseChar(A_0);}
        break;
      case 29: //END-TAG waiting for '>'
        if (isSpace(A_0)) {}
        else {
          if (!isValidName(token)) {//error
            appendText(nsoftware.core.j2cs.ipw61c54f.a("</"));
            appendText(token.b());
            state = 0;
            parseChar(A_0); return;
          }
          endElement(false);
          // Any character after the end-tag name other than '>' leads to state 18, which discards
          // input until '>' and then returns to content.
          state = (A_0=='>')?8:18;
        }
        break;
      case 18: //EMPTY-END-TAG
        if (processNamespaces) {throw new ipw61c54e(204);}
        if (A_0=='>') {state = 0;}
        break;
      case 8: //after markup
        // Whitespace right after markup is collected and reported as ignorable when the first
        // non-space character arrives. That character is then parsed as content.
        if (isSpace(A_0)) {appendText(A_0);}
        else {
          flushText(1);state = 0;
          goto case 0;
        }
        break;
      case 0:  //content between or outside tags
        switch (A_0) {
          case '&': //entity or character reference
            entityName.b(0);state = 14;
            break;
          case '<':
            // Mode 2 flushes text ending in whitespace so that the whitespace before a tag is
            // reported as ignorable.
            tagStart = position - 1;
            flushText(2);token.b(0);
            state  = 2;
            break;
          case '\n':
            appendText(A_0);
            // With flushOnNewline, text is reported line by line, and trailing whitespace stays
            // buffered in case a tag follows.
            if (flushOnNewline) { flushText(3); }
            break;
          default:
            appendText(A_0);
            break;
        }
        break;
      default:
        break;
    }

    //update
    prevChar = lastChar;lastChar = A_0;
  }

  // Called with character content.
  public virtual void i(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.a(ipw61c54i.b(A_0));}
  }

  // Called when a namespace prefix mapping comes into scope.
  public virtual void b(nsoftware.core.j2cs.ipw61c54f A_0,nsoftware.core.j2cs.ipw61c54f A_1) {
    if (handler != null) {handler.b(A_0,A_1);}
  }

  // Called when a namespace prefix mapping goes out of scope.
  public virtual void f(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.b(A_0);}
  }

  // Called if ignorable whitespace is found between element tags.
  public virtual void m(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.c(A_0);}
  }

  // Called for entity and character references; the handler may replace the value.
  public virtual void a(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54a A_1) {
    // The handler gets the value in a one-element array. Whatever it leaves in temparr[0] replaces
    // A_1's content, and that becomes the text or attribute value that is used.
    if (handler != null) {
      nsoftware.core.j2cs.ipw61c54f[] temparr;
      temparr = new nsoftware.core.j2cs.ipw61c54f[1]; temparr[0] = A_1.b();
      handler.a(A_0, temparr);
      A_1.b(0);A_1.a(nsoftware.core.j2cs.ipw61c54f.a(temparr[0]));
    }
  }

  // Called when an element starts.
  public virtual void a(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54f A_1, nsoftware.core.j2cs.ipw61c54f A_2, bool A_3) {
    if (handler != null) {handler.b(A_0,A_1,A_2,A_3);}
  }

  // Called when an element ends.
  public virtual void b(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54f A_1, nsoftware.core.j2cs.ipw61c54f A_2, bool A_3) {
    if (handler != null) {handler.a(A_0,A_1,A_2,A_3);}
  }

  // Called when a processing instruction is found.
  public virtual void c(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.e(A_0);}
  }

  // Called if a comment is encountered.
  public virtual void e(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.a(A_0);}
  }

  // Called when a CDATA or other marked section is read.
  public virtual void a(nsoftware.core.j2cs.ipw61c54f A_0, nsoftware.core.j2cs.ipw61c54f A_1) {
    if (handler != null) {handler.a(A_0,A_1);}
  }

  // Called for markup declarations such as DOCTYPE.
  public virtual void n(nsoftware.core.j2cs.ipw61c54f A_0) {
    if (handler != null) {handler.d(A_0);}
  }

  // Called when errors encountered while parsing the XML.
  public virtual void a(ipw61c54b A_0) {
    // A null error is ignored. Otherwise the handler gets the error's c() and a().
    if (handler != null && A_0 != null) {handler.a(A_0.c(),A_0.a());}
  }
}
}
