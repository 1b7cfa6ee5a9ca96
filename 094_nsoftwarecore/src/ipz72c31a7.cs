/*
 * Keeps an indexed list of entries, each with an entry name (cv), a file-system path (cw) and an
 * attribute value (cx), all sized together by h and counted by cu. It also drives adding files to
 * that list and running a per-entry step over it. Adding splits '|'-separated paths, expands
 * folders and wildcard patterns, and ignores paths already listed or matching cq. s() fills
 * missing entry names, flags each entry in cy as kept or skipped by attribute bits (da), cq and
 * exclude patterns (cz), and sums sizes into cp. runExtraction calls j() when cg is not 1, then
 * l(), k(), the loop l(index), n(index), k(index) with cg at 3, and finally m().
 */
namespace nsoftware.core
{
    using System;
    using System.IO;

#pragma warning disable 1591, 0169, 0219, 0618, 0168

    /// <summary>
    /// Subclasses supply the per-entry step n(index) and the hooks j(), l() and m(); this class
    /// owns the entry list, the selection rules and the pattern tests.
    /// </summary>
    abstract class ipz72c31a7 : ipz72c31v
    {
        /// <summary>
        /// Folder prefix joined in front of a non-empty file name before it is written by
        /// a(fileName, entryName, stream, timestamp, index); k(path) sets it with a trailing
        /// separator, and q() resets it to empty.
        /// </summary>
        protected internal nsoftware.core.j2cs.ipz72c31a cr = nsoftware.core.j2cs.ipz72c31a.a("");

        /// <summary>
        /// Recurse flag: when true, folders named directly are expanded and wildcard scans descend
        /// into subfolders. The constructor and q() both set it to true.
        /// </summary>
        protected internal bool db;

        public abstract long o(int A_0);

        /// <summary>
        /// Per-entry step run inside processFiles between l(index) and k(index); an ipz72c31h it
        /// throws is reported for that index, k(index) still runs, and the loop goes on with the
        /// next entry.
        /// </summary>
        protected internal abstract void n(int A_0);

        public abstract void i();

        public abstract void j();

        /// <summary>
        /// l() and m() bracket an extraction: l() runs before the totals are computed and m() after
        /// processFiles returns.
        /// </summary>
        protected internal abstract void l();

        protected internal abstract void m();

        /// <summary>
        /// Per-entry values allocated with cu zeros at the end of s() and set to null by u();
        /// e(index) reads this array and reports -1 while it is null.
        /// </summary>
        public long[] cs = null;

        /// <summary>
        /// Companion to cs, allocated and cleared with it; i(index) reads it whenever cs is
        /// non-null, and runExtraction indexes it for each entry to build cp.
        /// </summary>
        public long[] ct = null;

        /// <summary>
        /// Number of entries; h keeps cv, cw and cx at this length, and every indexed accessor
        /// treats indices outside 0..cu-1 as out of range.
        /// </summary>
        protected internal int cu = 0;

        /// <summary>
        /// Entry names, one per index; an empty name is filled from the file path by s().
        /// </summary>
        protected internal nsoftware.core.j2cs.ipz72c31j cv = new nsoftware.core.j2cs.ipz72c31j();

        /// <summary>
        /// File-system paths, one per index, stored after passing through q(); an empty path makes
        /// f(index) report the entry as not skipped.
        /// </summary>
        protected internal nsoftware.core.j2cs.ipz72c31j cw = new nsoftware.core.j2cs.ipz72c31j();

        /// <summary>
        /// Attribute values held as ipz72c31bc objects, one per index; slots added by h start with
        /// 32.
        /// </summary>
        protected internal nsoftware.core.j2cs.ipz72c31j cx = new nsoftware.core.j2cs.ipz72c31j();

        /// <summary>
        /// Selection flags per index: s() stores not-skipped, a filtered runExtraction stores match
        /// results, and processFiles reads them when selectedOnly is set. The array is only ever
        /// grown, so it can be longer than cu.
        /// </summary>
        protected internal bool[] cy = new bool[0];

        /// <summary>
        /// Exclude patterns as a '|'-separated list, tested against file paths by f(index) and
        /// against entry names by a filtered runExtraction.
        /// </summary>
        protected internal nsoftware.core.j2cs.ipz72c31a cz = nsoftware.core.j2cs.ipz72c31a.a("");

        /// <summary>
        /// Excluded attribute bits, with H=2, S=4, A=32 and R=1. An entry whose attributes share
        /// any bit with this value is skipped by f(index) and by processFiles.
        /// </summary>
        protected internal int da = 0;

        protected internal static int dc = 256;

        public ipz72c31a7(System.Object owner) : base(owner)
        {
            // The same defaults that q() restores: base.i on and recursion on.
            base.i = true;
            db = true;
        }

        public int v()
        {
  int count = cu;
  return count;
        }

        /// <summary>
        /// Resizes all three parallel lists to count. Error 125 is reported while busy and error
        /// 117 for a negative count. Only growth fills slots: going from 2 to 5 gives indices 2, 3
        /// and 4 an empty name, an empty path and attribute 32.
        /// </summary>
        public virtual void h(int count)
        {
            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            if (count < 0)
            {
                d(117, nsoftware.core.j2cs.ipz72c31a.a("FileCount must be positive."));
            }
            
            int oldCount = cu;
            cu = count;
            cv.a(count);
            cw.a(count);
            cx.a(count);
            if (cu > oldCount)
            {
                for (int index = oldCount; (index < cu); index++)
                {
                    cv.a(index, new nsoftware.core.j2cs.ipz72c31a(""));
                    cw.a(index, new nsoftware.core.j2cs.ipz72c31a(""));
                    cx.a(index, new ipz72c31bc(32));
                }
                
            }
            
        }

        /// <summary>
        /// Drops cs and ct and calls ad() before passing value to the base, so stored per-entry
        /// values do not outlive this change; an IOException is handed to a(ex).
        /// </summary>
        public override void r(nsoftware.core.j2cs.ipz72c31a value)
        {
            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            try
            {
                u();
                ad();
                base.r(value);
            }
            catch (System.IO.IOException ex)
            {

                this.a(ex);
            }
            
        }

        /// <summary>
        /// Clears both per-entry arrays together; afterwards e(index) returns -1 and i(index) falls
        /// back to asking the file system.
        /// </summary>
        protected internal void u()
        {
            cs = null;
            ct = null;
        }

        /// <summary>
        /// Sets an entry name after passing it through n. cg == 3 is reported as busy. When cg is
        /// not 2, ad() and u() run before the index check, so the per-entry arrays are dropped even
        /// when the check then reports error 117.
        /// </summary>
        public void b(int index, nsoftware.core.j2cs.ipz72c31a entryName)
        {

            if (cg == 3)
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            try
            {
                if (cg != 2)
                {
                    ad();
                    u();
                }
                
                if (index < 0 || index >= cu)
                {
                    d(117, nsoftware.core.j2cs.ipz72c31a.a("Index out of range."));
                }
                
                cv.a(index, n(entryName));
            }
            catch (System.IO.IOException ex)
            {

                this.a(ex);
            }

        }

        /// <summary>
        /// Stores a file path after passing it through q(); unlike b, it has no busy check and
        /// leaves cs and ct in place.
        /// </summary>
        public void c(int index, nsoftware.core.j2cs.ipz72c31a filePath)
        {

            if (index < 0 || index >= cu)
            {
                d(117, nsoftware.core.j2cs.ipz72c31a.a("Index out of range."));
            }
            
            cw.a(index, q(filePath));

        }

        /// <summary>
        /// Replaces the attribute value at index; error 117 is reported for indices outside
        /// 0..cu-1.
        /// </summary>
        public void a(int index, int attributes)
        {

            if (index < 0 || index >= cu)
            {
                d(117, nsoftware.core.j2cs.ipz72c31a.a("Index out of range."));
            }
            
            cx.a(index, new ipz72c31bc(attributes));

        }

        /// <summary>
        /// Returns the stored attribute value, or -1 for an index outside 0..cu-1.
        /// </summary>
        public int d(int index)
        {
            int attributes;
            if (index < 0 || index >= cu)
            {
                attributes = -1;
            }
            else
            {
                attributes = ((ipz72c31bc)cx.b(index)).a();
            }
            return attributes;
        }

        public void j(nsoftware.core.j2cs.ipz72c31a excludePatterns)
        {
            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            cz = excludePatterns;

        }

        public nsoftware.core.j2cs.ipz72c31a y()
        {
            nsoftware.core.j2cs.ipz72c31a excludePatterns = cz;
            return excludePatterns;
        }

        private void setExcludedAttributes(int attributes)
        {
            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            da = attributes;

        }

        /// <summary>
        /// Accepts any form ipz72c31bc.a can parse. When that throws any exception, the value is
        /// normalized with d() and read as letters, where H, S, A and R add 2, 4, 32 and 1. For
        /// example, "HR" gives 2 | 1 = 3, and a repeated letter adds nothing more. A value with
        /// none of these letters sets 0.
        /// </summary>
        private void parseExcludedAttributes(nsoftware.core.j2cs.ipz72c31a value)
        {

            int attributes;
            try
            {
                attributes = ipz72c31bc.a(value);
                this.setExcludedAttributes(attributes);
            }
            catch (System.Exception)
            {

                int flags = 0;
                value = nsoftware.core.j2cs.ipz72c31a.a(value.d());
                if (value.b('H') != -1)
                {
                    flags |= 2;
                }
                
                if (value.b('S') != -1)
                {
                    flags |= 4;
                }
                
                if (value.b('A') != -1)
                {
                    flags |= 32;
                }
                
                if (value.b('R') != -1)
                {
                    flags |= 1;
                }
                
                this.setExcludedAttributes(flags);

                return;
            }


        }

        /// <summary>
        /// Builds the letter form of da in the order H, S, A, R, the reverse of
        /// parseExcludedAttributes. For example, da = 35 (32+2+1) gives "HAR". Bits other than
        /// these four are dropped, so da = 8 gives an empty string.
        /// </summary>
        public nsoftware.core.j2cs.ipz72c31a r()
        {
            nsoftware.core.j2cs.ipz72c31a letters = nsoftware.core.j2cs.ipz72c31a.a("");
            if ((da & 2) == 2)
            {
                letters = nsoftware.core.j2cs.ipz72c31a.a(letters, nsoftware.core.j2cs.ipz72c31a.a("H"));
            }
            
            if ((da & 4) == 4)
            {
                letters = nsoftware.core.j2cs.ipz72c31a.a(letters, nsoftware.core.j2cs.ipz72c31a.a("S"));
            }
            
            if ((da & 32) == 32)
            {
                letters = nsoftware.core.j2cs.ipz72c31a.a(letters, nsoftware.core.j2cs.ipz72c31a.a("A"));
            }
            
            if ((da & 1) == 1)
            {
                letters = nsoftware.core.j2cs.ipz72c31a.a(letters, nsoftware.core.j2cs.ipz72c31a.a("R"));
            }
            
    nsoftware.core.j2cs.ipz72c31a result = letters;
    return result;

        }

        public void e(bool value)
        {
            base.i = value;
        }

        public bool z()
        {
  bool value = base.i;
  return value;
        }

        public void d(bool recurse)
        {

            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            db = recurse;
        }

        public bool x()
        {
   bool recurse = db;
            return recurse;
        }

        /// <summary>
        /// Stores q(path) in cr and appends ipz72c31v.cj when the given path is non-empty and does
        /// not already end in '/' or '\'. The ending is tested on path itself, not on q(path).
        /// </summary>
        public void k(nsoftware.core.j2cs.ipz72c31a path)
        {
            cr = q(path);
            if (!path.c("") && !h(path))
            {
                cr = nsoftware.core.j2cs.ipz72c31a.a(((nsoftware.core.j2cs.ipz72c31a.a(cr) + ipz72c31v.cj)));
            }
            
        }

        public nsoftware.core.j2cs.ipz72c31a w()
        {
            nsoftware.core.j2cs.ipz72c31a path = cr;
            return path;
        }

        /// <summary>
        /// An out-of-range index yields an empty string rather than an error; g(index) below
        /// follows the same rule for paths.
        /// </summary>
        public nsoftware.core.j2cs.ipz72c31a c(int index)
        {
            nsoftware.core.j2cs.ipz72c31a entryName;
            if (index < 0 || index >= cu)
            {
                entryName = nsoftware.core.j2cs.ipz72c31a.a("");
            }
            else
            {
                entryName = (nsoftware.core.j2cs.ipz72c31a)cv.b(index);
            }
            return entryName;
        }

        public nsoftware.core.j2cs.ipz72c31a g(int index)
        {
            nsoftware.core.j2cs.ipz72c31a filePath;
            if (index < 0 || index >= cu)
            {
                filePath = nsoftware.core.j2cs.ipz72c31a.a("");
            }
            else
            {
                filePath = (nsoftware.core.j2cs.ipz72c31a)cw.b(index);
            }
            return filePath;
        }

        /// <summary>
        /// -1 means either that s() has not allocated the arrays or that the index is outside
        /// 0..cu-1.
        /// </summary>
        public long e(int index)
        {
            long size;
            if (cs == null)
            {
                size = -1;
            }
            else if (index < 0 || index >= cu)
            {
                size = -1;
            }
            else
            {
                size = cs[index];
            }
            return size;
        }

        /// <summary>
        /// Once cs is allocated, the stored ct value is returned. Before that, the value comes from
        /// an ipz72c31i built on the entry's path: its i() when e() holds, otherwise -1. s() calls
        /// this while summing cp before it allocates the arrays.
        /// </summary>
        public long i(int index)
        {

            if (index < 0 || index >= cu)
            {
                return -1;
            }
            
            // Tests cs but reads ct; s() and u() always set or clear the two together.
            if (cs != null)
            {
                return ct[index];
            }
            
            nsoftware.core.j2cs.ipz72c31a filePath = (nsoftware.core.j2cs.ipz72c31a)cw.b(index);
            if ((new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(filePath))).e())
            {
                return (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(filePath))).i();
            }
            
            return -1;
        }

        /// <summary>
        /// Handles two named settings: excludedattributes, whose letter form comes from r() and
        /// whose new value goes through parseExcludedAttributes, and GuiAvailable, read from ag()
        /// and written through w. When setting.a() is true the current value is returned; otherwise
        /// the value is applied and an empty string is returned. Every other name goes to the base.
        /// </summary>
        protected internal override nsoftware.core.j2cs.ipz72c31a u(ipz72c31bg setting)
        {

            if (setting.a(nsoftware.core.j2cs.ipz72c31a.a("excludedattributes")))
            {
                if (setting.a())
                {
                    return nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(""), r());
                }
                
                parseExcludedAttributes(setting.f());
            }
            else if (setting.a(nsoftware.core.j2cs.ipz72c31a.a("GuiAvailable")))
            {
                if (setting.a())
                {
                    return nsoftware.core.j2cs.ipz72c31a.a("" + ag());
                }
                
                w(setting.d());
            }
            else
            {
                return base.u(setting);
            }
            
            return nsoftware.core.j2cs.ipz72c31a.a("");
        }

        /// <summary>
        /// Writes the output for one entry. A non-empty fileName is prefixed with cr and passed to
        /// m(fileName) first. If it then names a folder, an entry name ending in '/' only gets its
        /// timestamp set and true is returned; any other entry name throws ipz72c31n 112. Otherwise
        /// b(...) does the work, and an IOException from it is passed to a(ex) before false is
        /// returned.
        /// </summary>
        protected internal bool a(nsoftware.core.j2cs.ipz72c31a fileName, nsoftware.core.j2cs.ipz72c31a entryName, nsoftware.core.j2cs.ipz72c31l stream, long timestamp, int index)
        {

            if (!fileName.c(""))
            {
                fileName = nsoftware.core.j2cs.ipz72c31a.a(cr, fileName);
                m(fileName);

                if (f(fileName))
                {
                    if (!entryName.b("/"))
                    {
                        throw new ipz72c31n(112, nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("Can't write file "), fileName), nsoftware.core.j2cs.ipz72c31a.a(": a directory of that name already exists."))
                            );
                    }
                    
                    (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName))).a(timestamp);
                    return true;
                }
            }
            
            try
            {
                return b(fileName, entryName, stream, timestamp, index);
            }
            catch (System.IO.IOException ex)
            {
                this.a(ex);
            }
            
            
            return false;
        }

        /// <summary>
        /// Decides in s() whether an entry is skipped, checking in this order: an empty path is
        /// never skipped; any bit shared with da skips it; a path whose f() form equals the f()
        /// form of cq skips it; otherwise the result is the path tested against cz with folder
        /// parts resolved. Example: da = 2 and attributes 34 share bit 2, so the entry is skipped.
        /// </summary>
        protected internal bool f(int index)
        {
            if (((nsoftware.core.j2cs.ipz72c31a)cw.b(index)).c(""))
            {
                return false;
            }
            
            if ((da & d(index)) != 0)
            {
                return true;
            }
            
            if (!cq.c(""))
            {

                nsoftware.core.j2cs.ipz72c31a filePath = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a((nsoftware.core.j2cs.ipz72c31a)cw.b(index)))).f();
                nsoftware.core.j2cs.ipz72c31a archivePath = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq))).f();
                if (filePath.c(nsoftware.core.j2cs.ipz72c31a.a(archivePath)))
                {
                    return true;
                }
                
            }
            
            return this.a((nsoftware.core.j2cs.ipz72c31a)cw.b(index), cz, true);
        }
        
        /// <summary>
        /// Returns true for an empty name or a file that cannot be opened, and false for a folder
        /// or a file that opens. A failed open is reported as error 111, with the index and name,
        /// before true is returned.
        /// </summary>
        protected internal bool a(nsoftware.core.j2cs.ipz72c31a fileName, int index)

        {
            if (fileName.c(""))
            {
                return true;
            }
            
            if ((new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName))).d())
            {
                return false;
            }
            
            try
            {
                (new nsoftware.core.j2cs.ipz72c31d(nsoftware.core.j2cs.ipz72c31a.a(fileName))).ac();
            }
            catch (System.IO.IOException)
            {
                this.a(nsoftware.core.j2cs.ipz72c31a.a("Could not open file for read."), 111, index, fileName);

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Prepares every entry before a write pass. After ad() and a reset of cp, cy is grown if
        /// needed, and a false result from base.s() returns before any entry is touched. Each entry
        /// with an empty name gets one from s(path). f(index) then decides skipping; kept entries
        /// are flagged in cy and add i(index) to cp. Finally cs and ct are allocated with cu zeros.
        /// </summary>
        protected internal override bool s()
        {
            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }

            ad();
            cp = 0;
            if (cy.Length < cu)
            {
                cy = new bool[cu];
            }
            
            if (!(base.s()))
            {
                return false;
            }
            
            for (int index = 0; index < cu; index++)
            {
                if (cv.b(index).Equals(""))
                {
                    cv.a(index, s((nsoftware.core.j2cs.ipz72c31a)cw.b(index)));
                }
                
                bool skipped = f(index);

                cy[index] = !skipped;
                // cp is summed before cs is replaced, so i(index) returns the old ct values if an
                // earlier run left cs allocated, and asks the file system otherwise.
                if (!skipped)
                {
                    cp += i(index);
                }
                
            }
            
            cs = new long[cu];
            ct = new long[cu];

            return true;
        }

        /// <summary>
        /// Runs the per-entry steps with cg at 3 for the whole loop and back at 1 afterwards. The
        /// loop stops once ch is set. With selectedOnly it skips entries not flagged in cy, and it
        /// always skips entries sharing a bit with da. Each remaining entry gets l(index), n(index)
        /// and k(index), in that order.
        /// </summary>
        private void processFiles(bool selectedOnly)
        {
            cg = 3;

            for (int index = 0; index < cu; index++)
            {
                if (ch)
                {
                    break;
                }
                
                if (selectedOnly && !cy[index])
                {
                    continue;
                }
                
                if ((d(index) & da) != 0)
                {
                    continue;
                }
                
                l(index);
                try
                {
                    n(index);
                }
                catch (ipz72c31h ex)
                {

                    // cg drops to 1 while the error is reported, so busy tests that look for cg ==
                    // 3, like the one in b, do not fire inside the report. It is raised back to 3
                    // before k(index) runs.
                    cg = 1;

                    this.a(ex.a(), ex.c(), index, g(index));

                    cg = 3;

                }
                
                k(index);

            }

            cg = 1;

        }

        /// <summary>
        /// Empty hook that runExtraction calls once, just before the per-entry loop.
        /// </summary>
        protected internal virtual void k()
        {
        }

        /// <summary>
        /// Clears ch, co and cp, calls j() only when cg is not 1, then calls l(). With a filter, an
        /// entry is selected when its entry name matches filter and does not match cz, both tested
        /// without resolving folders, and only selected entries add their ct value to cp. Without a
        /// filter, every entry's ct value is added. An IOException empties the list with h(0),
        /// calls ad() and is then reported.
        /// </summary>
        private void runExtraction(bool filtered, nsoftware.core.j2cs.ipz72c31a filter)
        {

            try
            {
                ch = false;
                if (af())
                {
                    d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
                }

                if (cg != 1)
                {
                    j();
                }

                l();
                co = 0;
                cp = 0;
                if (filtered)
                {
                    if (cy.Length < cu)
                    {
                        cy = new bool[cu];
                    }

                    for (int index = 0; index < cu; index++)
                    {

                        cy[index] = this.a((nsoftware.core.j2cs.ipz72c31a)cv.b(index), filter, false) && !this.a((nsoftware.core.j2cs.ipz72c31a)cv.b(index), cz, false);

                        if (cy[index])
                        {
                            cp += ct[index];
                        }
                        
                    }
                    
                }
                else
                {
                    for (int index = 0; index < cu; index++)
                    {
                        cp += ct[index];
                    }
                    
                }
                
                k();
                this.processFiles(filtered);
                m();
            }
            catch (System.IO.IOException ex)
            {
                h(0);
                ad();

                this.a(ex);
            }
            
        }

        public virtual void t()
        {
            this.runExtraction(false, nsoftware.core.j2cs.ipz72c31a.a(""));
        }

        public virtual void g(nsoftware.core.j2cs.ipz72c31a filter)
        {
            this.runExtraction(true, filter);
        }

        /// <summary>
        /// Appends one entry for filePath and, for a folder with recurse set, one for each item
        /// below it. When file is null it is built from filePath and its folder flag is read from
        /// it; nested calls pass null, so the false they pass is replaced. Paths whose f() form
        /// equals cq or is already in added are ignored. Children are joined through
        /// withTrailingSeparator, so folder "docs" with child "a.txt" gives "docs" + cj + "a.txt"
        /// for both the path and the entry name.
        /// </summary>
        protected internal void a(nsoftware.core.j2cs.ipz72c31a filePath, nsoftware.core.j2cs.ipz72c31a entryName, nsoftware.core.j2cs.ipz72c31j added, nsoftware.core.j2cs.ipz72c31i file, bool isDirectory, bool recurse)
        {

            if (file == null)
            {
                file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(filePath));
                isDirectory = file.d();
            }
            
    nsoftware.core.j2cs.ipz72c31a fullPath = file.f();
            if (!cq.c(""))
            {
                nsoftware.core.j2cs.ipz72c31a archivePath = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq))).f();
                if (fullPath.c(nsoftware.core.j2cs.ipz72c31a.a(archivePath)))
                {
                    return;
                }
                
            }
            
            if (added.b(fullPath))
            {
                return;
            }
            
            // Grows the list by one and fills the new last slot. h reports busy, and b calls ad()
            // and u() unless cg is 2, so each added entry drops cs and ct.
            h(cu + 1);
            b(cu - 1, entryName);
            c(cu - 1, filePath);

            int attributes = a(file, isDirectory);

            cx.a(cu - 1, new ipz72c31bc(attributes));

            if (isDirectory)
            {

                if (recurse)

                {
                    nsoftware.core.j2cs.ipz72c31i directory = file.b();
                    nsoftware.core.j2cs.ipz72c31a[] children = directory.g();

                    // A null listing keeps the folder's own entry and adds no children.
                    if (children == null)
                    {
                        return;
                    }
                    
                    for (int index = 0; index < children.Length; index++)
                    {
                        nsoftware.core.j2cs.ipz72c31a childPath = nsoftware.core.j2cs.ipz72c31a.a(withTrailingSeparator(filePath), children[index]);
                        nsoftware.core.j2cs.ipz72c31a childEntry = nsoftware.core.j2cs.ipz72c31a.a(withTrailingSeparator(entryName), children[index]);
                        a(childPath, childEntry, added, null, false, recurse);
                    }
                    
                }
                
            }
            
        }

        /// <summary>
        /// Returns path with ipz72c31v.cj appended unless it already ends in cj or '/'. Example:
        /// "docs" becomes "docs" + cj, while "docs/" comes back unchanged.
        /// </summary>
        private static nsoftware.core.j2cs.ipz72c31a withTrailingSeparator(nsoftware.core.j2cs.ipz72c31a path)
        {
char last = path.b(path.b() - 1);
            nsoftware.core.j2cs.ipz72c31a result;
            if (last == ipz72c31v.cj || last == '/')
            {
                result = path;
            }
            else
            {
                result = nsoftware.core.j2cs.ipz72c31a.a("" + nsoftware.core.j2cs.ipz72c31a.a(path) + ipz72c31v.cj);
            }
            
            return result;
        }

        /// <summary>
        /// Scans directoryPath and appends the names that match pattern, each entry name being
        /// entryPrefix plus the name; an empty directoryPath scans ".". Files are added when their
        /// name matches. Subfolders are handled only when db is set: a matching subfolder is added
        /// with a trailing '/', without recursion, and every subfolder is then scanned with the
        /// same pattern and the prefix extended by its name and '/'. Example: "*.txt" adds "a.txt"
        /// and, from subfolder "sub", "sub/b.txt".
        /// </summary>
        protected internal void a(nsoftware.core.j2cs.ipz72c31a pattern, nsoftware.core.j2cs.ipz72c31a directoryPath, nsoftware.core.j2cs.ipz72c31a entryPrefix, nsoftware.core.j2cs.ipz72c31j added)
        {

            if (directoryPath.c(""))
            {
                directoryPath = nsoftware.core.j2cs.ipz72c31a.a(".");
            }
            
            nsoftware.core.j2cs.ipz72c31i directory = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(directoryPath))).b();
            nsoftware.core.j2cs.ipz72c31a[] names = directory.g();
            nsoftware.core.j2cs.ipz72c31a childPath = nsoftware.core.j2cs.ipz72c31a.a("");
            if (names == null)
            {
                return;
            }
            
            for (int index = 0; index < names.Length; index++)
            {
                // ch is checked between items, so a cancellation stops further additions partway
                // through a folder.
                if (ch)
                {
                    break;
                }
                
                ((ipz72c31bf)this).n(0);
                childPath = directoryPath;

                // A separator is added only when directoryPath does not already end in cj or '/';
                // for example "." becomes "." + cj.
                char last = directoryPath.b(directoryPath.b() - 1);
                if (last != ipz72c31v.cj && last != '/')
                {
                    childPath = nsoftware.core.j2cs.ipz72c31a.a("" + nsoftware.core.j2cs.ipz72c31a.a(childPath) + ipz72c31v.cj);
                }
                
                childPath = nsoftware.core.j2cs.ipz72c31a.a(childPath, names[index]);

                nsoftware.core.j2cs.ipz72c31i child = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(childPath));

                bool isDirectory = child.d();

                if (isDirectory)
                {
                    if (db)
                    {
                        if (d(names[index], pattern))
                        {
                            a(childPath, nsoftware.core.j2cs.ipz72c31a.a("" + nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(entryPrefix, names[index])) + '/'), added, child, isDirectory, false);
                        }
                        
                        a(pattern, childPath, nsoftware.core.j2cs.ipz72c31a.a("" + nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(entryPrefix, names[index])) + '/'), added);


                    }
                    
                }
                else if (d(names[index], pattern))
                {
                    a(childPath, nsoftware.core.j2cs.ipz72c31a.a(entryPrefix, names[index]), added, child, isDirectory, false);
                }
                
            }
            
        }

        /// <summary>
        /// Adds one user-supplied path. Without wildcards it becomes a single entry named s(path),
        /// expanded when db is set. With wildcards, p(path) is scanned with s(path) as the pattern
        /// and an empty entry prefix.
        /// </summary>
        protected internal void a(nsoftware.core.j2cs.ipz72c31a path, nsoftware.core.j2cs.ipz72c31j added)
        {

            if (!l(path))
            {
                a(path, s(path), added, null, false, db);
            }
            else
            {
                a(s(path), p(path), nsoftware.core.j2cs.ipz72c31a.a(""), added);
            }
            
        }

        /// <summary>
        /// Collects the f() forms of the paths already listed, so the adders ignore a path that is
        /// given again.
        /// </summary>
        private nsoftware.core.j2cs.ipz72c31j collectExistingPaths()
        {
            nsoftware.core.j2cs.ipz72c31j paths = new nsoftware.core.j2cs.ipz72c31j();
            for (int index = 0; index < cu; index++)
            {
                paths.c((new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a((nsoftware.core.j2cs.ipz72c31a)cw.b(index)))).f());
            }
            
            nsoftware.core.j2cs.ipz72c31j result = paths;
            return result;
        }

        /// <summary>
        /// Adds every '|'-separated path in files. ad() runs first and the existing paths are
        /// collected once; the tokens are then added in order until ch is set. If ch was set, q()
        /// resets the whole component, so the partial additions are lost along with every other
        /// setting. An IOException is passed to a(ex).
        /// </summary>
        public void i(nsoftware.core.j2cs.ipz72c31a files)
        {

            if (af())
            {
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
            }
            
            try
            {
                ad();
                nsoftware.core.j2cs.ipz72c31j added = collectExistingPaths();
                nsoftware.core.j2cs.ipz72c31k tokens = new nsoftware.core.j2cs.ipz72c31k(files, nsoftware.core.j2cs.ipz72c31a.a("|"));
                while (tokens.c() && !ch)
                {
                    a(tokens.b().a(), added);
                }
                
                if (ch)
                {
                    q();
                }
                
            }
            catch (System.IO.IOException ex)
            {

                this.a(ex);
            }
            
        }

        /// <summary>
        /// Restores defaults: r(""), no entries, no excluded attributes, base flags g and f off, no
        /// exclude patterns, empty cr, base.i and recursion on, and t(""). ch is cleared last so
        /// that later loops testing it, as in i(files) and processFiles, start uncancelled.
        /// </summary>
        public virtual void q()
        {

            r(nsoftware.core.j2cs.ipz72c31a.a(""));
            h(0);
            this.setExcludedAttributes(0);
            base.g(false);
            base.f(false);

            j(nsoftware.core.j2cs.ipz72c31a.a(""));
            k(nsoftware.core.j2cs.ipz72c31a.a(""));
            e(true);
            d(true);
            t(nsoftware.core.j2cs.ipz72c31a.a(""));
            ch = false;
        }

        /// <summary>
        /// Everything is reset with q() before the base handles value.
        /// </summary>
        internal override void v(bool value)
        {

            q();

            base.v(value);
        }

        /// <summary>
        /// Returns true as soon as any non-empty '|'-separated pattern matches name. With
        /// resolvePaths, a pattern's folder part is replaced by its f() form plus a trailing
        /// separator, and a pattern whose folder raises IOException is skipped. Each pattern is
        /// first compared exactly through b. A pattern without a folder part matches only if it has
        /// wildcards and fits the last part of name: "*.txt" matches ".../a.txt", while a plain
        /// "a.txt" only matches a name that is exactly "a.txt".
        /// </summary>
        protected internal bool a(nsoftware.core.j2cs.ipz72c31a name, nsoftware.core.j2cs.ipz72c31a patterns, bool resolvePaths)
        {

            nsoftware.core.j2cs.ipz72c31k tokens = new nsoftware.core.j2cs.ipz72c31k(patterns, nsoftware.core.j2cs.ipz72c31a.a("|"));
            nsoftware.core.j2cs.ipz72c31a pattern, directory, patternName, fileName;

            while (tokens.c())
            {
                pattern = tokens.b().a();

                if (pattern.b() == 0)
                {
                    continue;
                }
                
                if (resolvePaths && !p(pattern).c(""))
                {
                    try
                    {
                        directory = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(p(pattern)))).f();
                        if (!h(directory))
                        {
                            directory = nsoftware.core.j2cs.ipz72c31a.a(((nsoftware.core.j2cs.ipz72c31a.a(directory) + ipz72c31v.cj)));
                        }
                        
                        pattern = nsoftware.core.j2cs.ipz72c31a.a(directory, s(pattern));
                    }
                    catch (System.IO.IOException)
                    { 
                        continue;
                    }
                    
                }
                
                if (b(name, pattern))
                {
                    return true;
                }
                
                // A pattern that has a folder part matches by file name only. This happens when
                // the folders are equal, or, with db set, when the name lies below the pattern
                // folder and the pattern contains wildcards.
                patternName = s(pattern);
                if (!patternName.c(nsoftware.core.j2cs.ipz72c31a.a(pattern)))
                {
                    
                    if (b(p(pattern), p(name)) || db && c(p(name), p(pattern)) && l(patternName))
                    {
                        fileName = s(name);
                        // An empty last part of name never matches at this step.
                        if (fileName.b() > 0 && d(fileName, patternName))
                        {
                            return true;
                        }
                        
                    }
                    
                }
                else if (l(pattern) && d(s(name), pattern))
                {
                    return true;
                }
                
            }
            
            return false;
        }

        /// <summary>
        /// Equality test; when ipz72c31v.h is false, both sides are first normalized with d(). c
        /// and d below apply the same rule.
        /// </summary>
        protected internal bool b(nsoftware.core.j2cs.ipz72c31a first, nsoftware.core.j2cs.ipz72c31a second)
        {

            if (!ipz72c31v.h)
            {
                first = nsoftware.core.j2cs.ipz72c31a.a(first.d());
                second = nsoftware.core.j2cs.ipz72c31a.a(second.d());
            }
            
            bool equal = first.c(nsoftware.core.j2cs.ipz72c31a.a(second));
            return equal;
        }

        /// <summary>
        /// Prefix test through g; a uses it to tell whether name's folder lies below a pattern
        /// folder.
        /// </summary>
        protected internal bool c(nsoftware.core.j2cs.ipz72c31a text, nsoftware.core.j2cs.ipz72c31a prefix)
        {

            if (!ipz72c31v.h)
            {
                text = nsoftware.core.j2cs.ipz72c31a.a(text.d());
                prefix = nsoftware.core.j2cs.ipz72c31a.a(prefix.d());
            }
            
            bool startsWith = text.g(nsoftware.core.j2cs.ipz72c31a.a(prefix));
            return startsWith;
        }

        /// <summary>
        /// Wildcard test that hands the normalized strings to ipz72c31a9.a.
        /// </summary>
        protected internal bool d(nsoftware.core.j2cs.ipz72c31a text, nsoftware.core.j2cs.ipz72c31a pattern)
        {

            if (!ipz72c31v.h)
            {
                text = nsoftware.core.j2cs.ipz72c31a.a(text.d());
                pattern = nsoftware.core.j2cs.ipz72c31a.a(pattern.d());
            }
            
            bool matches = ipz72c31a9.a(text, pattern);
            return matches;
        }

        /// <summary>
        /// True when text holds '?', '*' or '&lt;', the characters that ipz72c31a9 treats as
        /// wildcards or as a set opener; '&gt;' alone does not count, and an empty string gives
        /// false.
        /// </summary>
        protected internal bool l(nsoftware.core.j2cs.ipz72c31a text)
        {
            int index;
            char current;
            for (index = 0; index < text.b(); index++)
            {
                current = text.b(index);

                if (current == '?' || current == '*' || current == '<')
                {
                    return true;
                }
                
            }
            
            return false;
        }

        protected internal bool f(nsoftware.core.j2cs.ipz72c31a path)
        {
            bool isDirectory = (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(path))).d();
            return isDirectory;
        }

        /// <summary>
        /// True when path ends in '/' or '\', false for an empty path; unlike
        /// withTrailingSeparator, it does not test ipz72c31v.cj.
        /// </summary>
        protected internal bool h(nsoftware.core.j2cs.ipz72c31a path)
        {

            if (path.b() == 0)
            {
                return false;
            }
            
            char last = path.b(path.b() - 1);

            return last == '/' || last == '\\';
        }
    }

#pragma warning restore 1591, 0169, 0219, 0618, 0168

}
