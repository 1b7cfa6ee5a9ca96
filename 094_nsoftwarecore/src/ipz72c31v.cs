/*
 * Serves as the abstract base for a component that writes archive entries out to files and reports
 * on the work. It keeps a busy state in cg, a compression level clamped to 0–6, a streaming flag,
 * an archive path and the settings for encoding and overwriting read-only files. b copies an input
 * to a target file in chunks of e bytes. For each chunk it reports progress, and before writing it
 * runs the overwrite and read-only checks in the one-element-array overload of a. Events go to the
 * optional listener ci. Errors that go through the five-argument a can be skipped by that
 * listener, and other errors throw ipz72c31n.
 */
using System;

namespace nsoftware.core
{
  abstract class ipz72c31v: ipz72c31bf
  {
    /// <summary>
    /// Size of the copy buffer that b allocates for each entry.
    /// </summary>
    protected internal static int e = 4096;
    protected internal static char cj = nsoftware.core.j2cs.ipz72c31i.a();
    /// <summary>
    /// True when cj is '/'. q and n pass '/' and cj to path.a in opposite orders.
    /// </summary>
    protected internal static bool h = '/' == cj;

    protected internal abstract void p()
                     ;

    /// <summary>
    /// State 2 or 3 counts as busy, and f, r and s then throw code 125 before changing anything.
    /// </summary>
    protected internal bool af()
    {
      bool busy = cg == 2 || cg == 3;
      return busy;
    }

    protected internal long cf = 0L;

    /// <summary>
    /// Optional listener. Every forwarding method checks it for null, so without one the progress
    /// is dropped and the in/out arrays keep their defaults.
    /// </summary>
    internal ipz72c31am ci = null;

    protected internal int cg = 0;

    protected internal nsoftware.core.j2cs.ipz72c31a c = nsoftware.core.j2cs.ipz72c31a.a("");

    protected internal bool ch = false;

    /// <summary>
    /// Default answer given to the overwrite callback in the overwrite check.
    /// </summary>
    protected internal bool i = true;

    /// <summary>
    /// Default skip flag for the error callback, set through g. When it is true and no listener
    /// overrides it, reported errors do not throw.
    /// </summary>
    protected internal bool ck = false;

    /// <summary>
    /// Controlled by the "overwritereadonlyfiles" setting in u.
    /// </summary>
    protected internal bool cl = false;

    /// <summary>
    /// Level, defaulting to 4. j keeps it within 0..6.
    /// </summary>
    protected internal int cm = 4;

    protected internal bool cn = false;

    /// <summary>
    /// Bytes processed so far. s resets it to 0, and b updates it on every chunk.
    /// </summary>
    protected internal long co = 0L;

    /// <summary>
    /// Total used as the denominator for the progress percent. While it is 0 the percent reported
    /// is 0.
    /// </summary>
    protected internal long cp = 0L;

    protected internal nsoftware.core.j2cs.ipz72c31a cq = nsoftware.core.j2cs.ipz72c31a.a("");

    public ipz72c31v(Object owner) : base(owner)
    {
      m(0);
    }

    protected internal int a(nsoftware.core.j2cs.ipz72c31i file, bool isDirectory)
    {
      int attributes = a(file, isDirectory, true);
      return attributes;
    }

    protected internal int a(nsoftware.core.j2cs.ipz72c31i file)
    {
      int attributes = a(file, false, false);
      return attributes;
    }

    /// <summary>
    /// Builds an attribute mask from the standard FileAttributes bits ReadOnly 0x1, Hidden 0x2,
    /// System 0x4 and Archive 0x20. The directory bit 0x10 comes only from isDirectory, or from
    /// file.d() when useGivenDirectoryFlag is false. For example, a hidden read-only file that is
    /// not a directory gives 0x3.
    /// </summary>
    protected internal int a(nsoftware.core.j2cs.ipz72c31i file, bool isDirectory, bool useGivenDirectoryFlag)
    {
      int attributes = 0;
      if (!useGivenDirectoryFlag)
      {
        isDirectory = file.d();
      }
      if (isDirectory)
      {
        attributes |= 0x10;
      }
      System.IO.FileAttributes fileAttributes = System.IO.File.GetAttributes(nsoftware.core.j2cs.ipz72c31a.a(file.f()));
      if ((((int)fileAttributes) & 0x2) == 2)
      {
        attributes |= 0x2;
      }
      if ((((int)fileAttributes) & 0x1) == 1)
      {
        attributes |= 0x1;
      }
      if ((((int)fileAttributes) & 0x20) == 32)
      {
        attributes |= 0x20;
      }
      if ((((int)fileAttributes) & 0x4) == 4)
      {
        attributes |= 0x4;
      }
      int result = attributes;
      return result;
    }

    protected internal void a(nsoftware.core.j2cs.ipz72c31i file, int attributes)
    {
      // The mask is cast straight to FileAttributes, so masks built by the overload above map back
      // to the same bits.
      System.IO.File.SetAttributes(nsoftware.core.j2cs.ipz72c31a.a(file.f()), (System.IO.FileAttributes)attributes);
    }

    protected internal void d(int code, nsoftware.core.j2cs.ipz72c31a message)
    {
      BeforeError();
      throw new ipz72c31n(code, message);
    }

    protected internal void a(System.IO.IOException exception)
    {
      BeforeError();
      throw new ipz72c31n(exception);
    }

    /// <summary>
    /// skip starts as ck, and the listener may change it. When it ends up false this throws, and
    /// otherwise the caller carries on. With ck false and no listener, the call always throws.
    /// </summary>
    protected internal void a(nsoftware.core.j2cs.ipz72c31a message, int code, int index, nsoftware.core.j2cs.ipz72c31a fileName)
    {
      bool[] skip = new bool[1];
      skip[0] = ck;
      a(message, code, index, fileName, skip);
      if (!skip[0])
      {
        throw new ipz72c31n(code, message);
      }
    }

    void BeforeError()
    {
    }

    /// <summary>
    /// Calls the abstract p only when cg is nonzero and ignores an IOException it raises. cg is
    /// reset to 0 either way.
    /// </summary>
    protected internal void ad()
    {
      if (cg != 0)
      {
        try
        {
          p();
        }
        catch (System.IO.IOException )
        {
        }
      }
      cg = 0;
    }

    public int ac()
    {
      int level = cm;
      return level;
    }

    /// <summary>
    /// Clamps the level, so j(9) stores 6 and j(-1) stores 0.
    /// </summary>
    public void j(int level)
    {
      cm = level;
      if (cm < 0)
      {
        cm = 0;
      }
      if (cm > 6)
      {
        cm = 6;
      }
    }

    public void g(bool skip)
    {
      ck = skip;
    }

    public void f(bool streaming)
    {
      if (af())
      {
        d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
      }
      cn = streaming;
    }

    public bool aa()
    {
      bool streaming = cn;
      return streaming;
    }

    protected internal void t(nsoftware.core.j2cs.ipz72c31a encoding)
    {
      c = encoding;
    }

    public virtual void r(nsoftware.core.j2cs.ipz72c31a archive)
    {
      if (af())
      {
        d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
      }
      cq = archive;
    }

    public nsoftware.core.j2cs.ipz72c31a ae()
    {
      nsoftware.core.j2cs.ipz72c31a archive = cq;
      return archive;
    }

    /// <summary>
    /// Sets the flag that b checks on each loop pass. s clears it again.
    /// </summary>
    public virtual void ab()
    {
      ch = true;
    }

    /// <summary>
    /// fileName is an in/out slot, so the overwrite callback can rename the target. If file.e() is
    /// false, overwrite starts true. Otherwise the callback gets i as its default, and overwrite
    /// becomes true if the name changed (per originalName.c) or the flag stayed true. For example,
    /// with no listener and i true, an existing target is overwritten.
    /// </summary>
    internal bool a(nsoftware.core.j2cs.ipz72c31a[] fileName, int index)
    {
      bool overwrite = false;
      nsoftware.core.j2cs.ipz72c31a originalName = fileName[0];
      nsoftware.core.j2cs.ipz72c31i file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName[0]));
      if (!file.e())
      {
        overwrite = true;
      }
      else
      {
        bool[] overwriteFlag = new bool[1];
        overwriteFlag[0] = i;
        a(fileName, overwriteFlag);
        overwrite = !originalName.c(nsoftware.core.j2cs.ipz72c31a.a(fileName[0])) || overwriteFlag[0];
      }
      file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName[0]));
      if (file.e())
      {
        // A read-only target is only overwritten when cl is set, after clearing its ReadOnly bit.
        // Otherwise code 112 is reported and the method goes on with overwrite false.
        if (overwrite && (((int)(System.IO.File.GetAttributes(nsoftware.core.j2cs.ipz72c31a.a(fileName[0]))))
     & 0x1) == 1)
        {
          if (cl)
          {
            System.IO.File.SetAttributes(nsoftware.core.j2cs.ipz72c31a.a(fileName[0]), (System.IO.File.GetAttributes(nsoftware.core.j2cs.ipz72c31a
            .a(fileName[0])) & ~System.IO.FileAttributes.ReadOnly));
            file.c();
          }
          else
          {
            overwrite = false;
            a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("File "), fileName[0]), nsoftware.core.j2cs.ipz72c31a.a(" exists and is readonly.")), 112, index, fileName[0]);
          }
        }
      }
      if (overwrite)
      {
        try
        {
          nsoftware.core.j2cs.ipz72c31c stream = new nsoftware.core.j2cs.ipz72c31c(nsoftware.core.j2cs.ipz72c31a.a(fileName[0]));
          stream.ac();
        }
        catch (System.IO.IOException exception)
        {
          // A failed open is reported as code 112. If that report is skipped, false is returned.
          a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("Unable to write file: "), ipz72c31h.a(exception)), 112, index, fileName[0]);
          return false;
        }
      }
      return overwrite;
    }

    /// <summary>
    /// Resets the counter and the cancel flag first. An empty archive path is allowed only while
    /// streaming, and then true is returned with no file checks. The possibly renamed name is
    /// stored back in cq, and an IOException is rethrown as ipz72c31n.
    /// </summary>
    protected internal virtual bool s()
    {
      if (af())
      {
        d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
      }
      co = 0L;
      ch = false;
      if (cq.c(""))
      {
        if (!cn)
        {
          d(119, nsoftware.core.j2cs.ipz72c31a.a("No output would be produced. Specify an archive or enable streaming."));
        }
        return true;
      }
      try
      {
        nsoftware.core.j2cs.ipz72c31a[] archiveName = new nsoftware.core.j2cs.ipz72c31a[1];
        archiveName[0] = cq;
        // Creates the archive's parent folder before the overwrite check opens the target.
        m(cq);
        bool ok = a(archiveName, 0);
        cq = archiveName[0];
        if (ok)
        {
          // Creates the parent folder of the final name once the overwrite check has passed.
          m(cq);
        }
        return ok;
      }
      catch (System.IO.IOException exception)
      {
        a(exception);
      }
      return false;
    }

    /// <summary>
    /// Takes the parent from p. For "out/data.zip" that is "out", while a bare name gives "" and
    /// nothing is done. If h() returns false, code 113 is raised.
    /// </summary>
    protected internal void m(nsoftware.core.j2cs.ipz72c31a path)
    {
      nsoftware.core.j2cs.ipz72c31a directory = p(path);
      if (directory == null || directory.b() == 0)
      {
        return ;
      }
      nsoftware.core.j2cs.ipz72c31i dir = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(directory));
      if (!dir.e())
      {
        bool created = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(directory)).h();
        if (!created)
        {
          d(113, nsoftware.core.j2cs.ipz72c31a.a("Failed to create necessary directories."));
        }
      }
    }

    internal bool b(nsoftware.core.j2cs.ipz72c31a fileName, nsoftware.core.j2cs.ipz72c31a entryName, nsoftware.core.j2cs.ipz72c31l input, long fileTime, int index)
    {
      // With no file name, the data is only worth reading when streaming.
      if (fileName.c("") && !cn)
      {
        return false;
      }
      nsoftware.core.j2cs.ipz72c31c output = null;
      if (!fileName.c(""))
      {
        // Refuses a target whose f() matches that of the archive path cq.
        if (!cq.c("") && new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).f().c(nsoftware.core.j2cs.ipz72c31a.a(new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq)).f())))
        {
          throw new System.IO.IOException("Archive may not be overwritten when decompressing.");
        }
        nsoftware.core.j2cs.ipz72c31a[] target = new nsoftware.core.j2cs.ipz72c31a[1];
        target[0] = fileName;
        if (!a(target, index))
        {
          return false;
        }
        fileName = target[0];
        output = new nsoftware.core.j2cs.ipz72c31c(nsoftware.core.j2cs.ipz72c31a.a(fileName));
      }
      byte[] buffer = new byte[e];
      int count;
      try
      {
      while ((count = input.y(buffer, 0, buffer.Length)) > 0 && !ch)
      {
        if (input is ipz72c31l)
        {
          // The count comes from the input's b() when this branch runs, and otherwise accumulates
          // the chunk sizes.
          co = ((ipz72c31l)input).b();
        }
        else
        {
          co += count;
        }
        // Only in streaming mode are the bytes handed to the progress event. Otherwise it gets
        // null data with length 0.
        if (cn)
        {
          a(buffer, count, entryName, co);
        }
        else
        {
          a(null, 0, entryName, co);
        }
        if (output != null)
        {
          output.af(buffer, 0, count);
        }
        n(0);
      }
      try
      {
        if (!(input is ipz72c31l))
        {
          input.ac();
        }
      }
      catch (ipz72c31c )
      {
        if (!ch)
        {
          a(nsoftware.core.j2cs.ipz72c31a.a("The CRC checksum is incorrect."), 1, index, fileName);
        }
      }
      }
      catch (System.Exception )
      {
        // On any failure, output.ac() and c() on the target file are tried, with their own errors
        // ignored, and then the original exception is rethrown.
        if (output != null)
        {
          try
          {
            output.ac();
            new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).c();
          }
          catch (System.Exception )
          {
          }
        }
        throw;
      }
      if (!fileName.c(""))
      {
        output.ac();
        // On cancel, c() is called on the target instead of setting its date. true is still
        // returned.
        if (ch)
        {
          try
          {
            new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).c();
          }
          catch (System.Exception )
          {
          }
        }
        else
        {
          bool dateSet = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).a(fileTime);
          if (!dateSet)
          {
            // A date that cannot be set is reported as code 2, which the listener may skip.
            a(nsoftware.core.j2cs.ipz72c31a.a("Unable to set file date."), 2, index, fileName);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// For "encoding" and "overwritereadonlyfiles", setting.a() decides between returning the
    /// current value and storing setting.c() or setting.d() and returning "". Any other name goes
    /// to the base class.
    /// </summary>
    protected internal override nsoftware.core.j2cs.ipz72c31a u(ipz72c31bg setting)
    {
      if (setting.a(nsoftware.core.j2cs.ipz72c31a.a("encoding")))
      {
        if (setting.a())
        {
          return c;
        }
        else
        {
          t(setting.c());
          return nsoftware.core.j2cs.ipz72c31a.a("");
        }
      }
      else if (setting.a(nsoftware.core.j2cs.ipz72c31a.a("overwritereadonlyfiles")))
      {
        if (setting.a())
        {
          return nsoftware.core.j2cs.ipz72c31a.a(("" + cl));
        }
        else
        {
          cl = setting.d();
          return nsoftware.core.j2cs.ipz72c31a.a("");
        }
      }
      else
      {
        return base.u(setting);
      }
    }

    /// <summary>
    /// Percent is 100 * bytesDone / cp, so 2048 of 8192 gives 25. Data is copied only when length
    /// is between 1 and data.Length - 1: a final 1000-byte chunk of a 4096 buffer becomes a
    /// 1000-byte array. With length 0, data.Length is never read, so null data passes through.
    /// </summary>
    public void a(byte[] data, int length, nsoftware.core.j2cs.ipz72c31a name, long bytesDone)
    {
      long percent = 0L;
      if (cp != 0L)
      {
        percent = 100L * bytesDone / cp;
      }
      if (length != 0 && length < data.Length)
      {
        byte[] chunk = new byte[length];
        nsoftware.core.j2cs.ipz72c31f.a(data, 0, chunk, 0, length);
        a(chunk, name, bytesDone, (int)percent);
      }
      else
      {
        a(data, name, bytesDone, (int)percent);
      }
    }

    protected internal virtual void a(byte[] data, nsoftware.core.j2cs.ipz72c31a name, long bytesDone, int percent)
    {
      if (ci != null)
      {
        ci.a(data, name, bytesDone, percent);
      }
    }

    /// <summary>
    /// Like the other forwarders, the arrays are passed to ci so it can write answers back into
    /// element 0.
    /// </summary>
    public void a(nsoftware.core.j2cs.ipz72c31a[] name, bool[] overwrite)
    {
      if (ci != null)
      {
        ci.a(name, overwrite);
      }
    }

    public void a(nsoftware.core.j2cs.ipz72c31a message, int code, int index, nsoftware.core.j2cs.ipz72c31a fileName, bool[] skip)
    {
      if (ci != null)
      {
        ci.a(message, code, index, fileName, skip);
      }
    }

    public void l(int index)
    {
      if (ci != null)
      {
        ci.a(index);
      }
    }

    public void k(int index)
    {
      if (ci != null)
      {
        ci.b(index);
      }
    }

    protected internal nsoftware.core.j2cs.ipz72c31a q(nsoftware.core.j2cs.ipz72c31a path)
    {
      nsoftware.core.j2cs.ipz72c31a result = path.a('/', cj);
      return result;
    }

    /// <summary>
    /// When path.a(':') is not -1, everything up to and including that position is dropped before
    /// the separators are passed to path.a.
    /// </summary>
    protected internal nsoftware.core.j2cs.ipz72c31a n(nsoftware.core.j2cs.ipz72c31a path)
    {
      int colon = path.a(':');
      if (colon != -1)
      {
        path = nsoftware.core.j2cs.ipz72c31a.a(path.a(colon + 1));
      }
      nsoftware.core.j2cs.ipz72c31a result = path.a(cj, '/');
      return result;
    }

    /// <summary>
    /// Position 0 returns the first character alone. A separator right after ':' at position 2 or
    /// later is kept, so for C:\x.zip o returns 2 and path.a(0, 3) is taken. Otherwise the text
    /// before the separator is returned.
    /// </summary>
    protected internal nsoftware.core.j2cs.ipz72c31a p(nsoftware.core.j2cs.ipz72c31a path)
    {
      int separator = o(path);
      if (separator == 0)
      {
        return nsoftware.core.j2cs.ipz72c31a.a(path.a(0, 1));
      }
      else if (separator == -1)
      {
        return nsoftware.core.j2cs.ipz72c31a.a("");
      }
      else if (separator > 1 && path.b(separator - 1) == ':')
      {
        return nsoftware.core.j2cs.ipz72c31a.a(path.a(0, separator + 1));
      }
      else
      {
        return nsoftware.core.j2cs.ipz72c31a.a(path.a(0, separator));
      }
    }

    /// <summary>
    /// A path with no separator is returned unchanged.
    /// </summary>
    protected internal nsoftware.core.j2cs.ipz72c31a s(nsoftware.core.j2cs.ipz72c31a path)
    {
      int separator = o(path);
      if (separator == -1)
      {
        return path;
      }
      else
      {
        return nsoftware.core.j2cs.ipz72c31a.a(path.a(separator + 1));
      }
    }

    /// <summary>
    /// Takes the larger of the two positions, so both separator styles count. For a\b/c, the
    /// backslash is at 1 and the slash at 3, giving 3. -1 means neither is present.
    /// </summary>
    protected internal int o(nsoftware.core.j2cs.ipz72c31a path)
    {
      int backslash = path.a('\\');
      int slash = path.a('/');
      if (backslash > slash)
      {
        slash = backslash;
      }
      int last = slash;
      return last;
    }
  }

}
