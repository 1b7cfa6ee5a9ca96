/*
 * Reads, writes, appends to and deletes from zip archives, and holds the settings that shape each
 * entry: password, encryption algorithm, per-entry modified strings, a starting offset and several
 * flags. j() opens the archive from the file named by cq or from bytes given to a(byte[]), and
 * loadEntries copies the reader's entries into the parallel lists cv, cw, cx and dg and the arrays
 * cs and ct. i() writes the selected entries through a newly built writer. a(fileName, entryName)
 * and c(pattern) instead reopen de as an ipz72c31bo and add files through addFileEntry. cg is set
 * to 1, 2 or 0 around these steps and is read by o(int) and by the reuse checks in the append
 * paths.
 */
using nsoftware.core.j2cs;
using System;

namespace nsoftware.core
{
	internal class ipz72c31w : ipz72c31a7, ipz72c31d{

    protected internal ipz72c31bh de;

		public void g(byte[] buffer, int offset, int count) {                         
            a(buffer, count, cq, co);
		}
		
		/// <summary>
		/// The stored value is read back by n(), handed to the writer through al() in i(), and can
		/// also be set through the "StartingOffset" config key.
		/// </summary>
		public void a(long offset){
			startingOffset = offset;
		}
		
		public long n(){
        long result = startingOffset;
		return result;
}
internal bool f(){
        bool aborted = ch;
		return aborted;
}
		public nsoftware.core.j2cs.ipz72c31a e(){
        nsoftware.core.j2cs.ipz72c31a result = password;
		return result;
}
		/// <summary>
		/// A null password becomes the empty string, and an empty password is what every password
		/// check in this class treats as "no encryption". The af() check runs before the value is
		/// stored.
		/// </summary>
		public virtual void b(nsoftware.core.j2cs.ipz72c31a value){                         
            if (value == null){
				value = nsoftware.core.j2cs.ipz72c31a.a("");
			}
			if (af())                 {                     
                d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
			}
            password = value;
		}
		
		public int d(){
        int result = encryptionAlgorithm;
		return result;
}
		/// <summary>
		/// The algorithm value also sets dk: 1 clears it, 2 or 3 set it, and any other value leaves
		/// it as it was. In addFileEntry, algorithm 0 with a password makes a CRC be computed
		/// before the header is written; any other value is recorded on the entry through e().
		/// </summary>
		public void b(int algorithm){
            encryptionAlgorithm = algorithm;
			if (algorithm == 1){
				dk = false;
			}
			if (algorithm == 2){
				dk = true;
			}
			if (algorithm == 3){
				dk = true;
			}
		}
		
		public nsoftware.core.j2cs.ipz72c31a h(){
        nsoftware.core.j2cs.ipz72c31a result = dh;
		return result;
}
		/// <summary>
		/// A null value becomes empty. The value goes to writers through ak(), and loadEntries
		/// overwrites it with reader.go each time an archive is opened.
		/// </summary>
		public void d(nsoftware.core.j2cs.ipz72c31a value){                         
            if (value == null){
				value = nsoftware.core.j2cs.ipz72c31a.a("");
			}
            dh = value;
		}
		
		/// <summary>
		/// Null is stored as empty. The index is checked against cu before dg is touched, so dg
		/// must already have cu slots (see h(int) and loadEntries).
		/// </summary>
		public void a(int index, nsoftware.core.j2cs.ipz72c31a modified){                         
            if (modified == null){
				modified = nsoftware.core.j2cs.ipz72c31a.a("");
			}
			if (index < 0 || index >= cu){
				d(117, nsoftware.core.j2cs.ipz72c31a.a("Index out of range."));
			}
			dg.a(index, (object)modified);
		}
		
		/// <summary>
		/// Unlike the setter, an out-of-range index gives an empty string instead of an error, and
		/// a null slot gives ipz72c31bm.d. a(int, writer) uses this result as the modified value of
		/// the written entry.
		/// </summary>
		public nsoftware.core.j2cs.ipz72c31a a(int index){
        nsoftware.core.j2cs.ipz72c31a stored;
        nsoftware.core.j2cs.ipz72c31a result;
        if (index < 0 || index >= cu){
				result = nsoftware.core.j2cs.ipz72c31a.a("");
			}
			else {
				stored = (nsoftware.core.j2cs.ipz72c31a)dg.b(index);
				result = stored == null ? ipz72c31bm.d : stored;
			}
		return result;
}
/// <summary>
/// Builds the byte form handed to writers: an empty password gives a zero-length array. Otherwise
/// the password goes through ipz72c31aw.b alone when the base field c is empty, or through
/// ipz72c31aw.a together with c.
/// </summary>
private byte[] passwordBytes(){
            byte[] result;
            if (password.c("")){
				result = new byte[0];
			}
			else if (((ipz72c31v)this).c.c("")){
				result = ipz72c31aw.b(password);
			}
			else {
				result = ipz72c31aw.a(nsoftware.core.j2cs.ipz72c31a.a(password), nsoftware.core.j2cs.ipz72c31a.a(((ipz72c31v)this).c));
			}
		return result;
}
		public void c(bool value){
			di = value;
		}
		
		public bool o(){
        bool result = di;
		return result;
}
		public void a(bool value){
			dj = value;
		}
		
		public bool b(){
        bool result = dj;
		return result;
}
		public void b(bool value){
			dk = value;
		}
		
		public bool c(){
        bool result = dk;
		return result;
}
		/// <summary>
		/// Dropping the stored bytes makes the next j() take its file branch on cq instead of
		/// reopening the old in-memory archive.
		/// </summary>
		public override void r(nsoftware.core.j2cs.ipz72c31a value){                         
            base.r(value);
			inMemoryArchive = null;
		}
		
    	/// <summary>
    	/// The array is kept by reference and cq is cleared, so the next j() reads these bytes. An
    	/// empty or null array makes j() fall back to cq, which is now empty.
    	/// </summary>
    	public void a(byte[] archive){                         
            if (af()){
				d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
			}
			try {
				
                u();
				ad();
				inMemoryArchive = archive;
				cq = nsoftware.core.j2cs.ipz72c31a.a("");
			}
			catch (System.IO.IOException ex){
				base.a(ex);
			}
		}
		
		public void a(byte[] archive, int offset, int count) {                         
            a(ipz72c31aw.b(archive, offset, count));
		}
		
		/// <summary>
		/// Each recognised key reads when config.a() is true and returns the current value as text,
		/// for example "0" for StartingOffset by default. Otherwise it stores config.e() or
		/// config.d() through the matching setter and returns empty. Any other key is passed to
		/// base.u.
		/// </summary>
		protected internal override nsoftware.core.j2cs.ipz72c31a u(ipz72c31bg config){
        nsoftware.core.j2cs.ipz72c31a result;
        if (config.a(nsoftware.core.j2cs.ipz72c31a.a("StartingOffset"))){
				if (config.a()){
					result = nsoftware.core.j2cs.ipz72c31a.a("" + n());
				}
				else {
					a(config.e());
					result = nsoftware.core.j2cs.ipz72c31a.a("");
				}
			}
			else if (config.a(nsoftware.core.j2cs.ipz72c31a.a("markastext"))){
				if (config.a()){
					result = nsoftware.core.j2cs.ipz72c31a.a("" + o());
				}
				else {
					c(config.d());
					result = nsoftware.core.j2cs.ipz72c31a.a("");
				}
			}
			else if (config.a(nsoftware.core.j2cs.ipz72c31a.a("enablestreamingencryption"))){
				if (config.a()){
					result = nsoftware.core.j2cs.ipz72c31a.a("" + b());
				}
				else {
					a(config.d());
					result = nsoftware.core.j2cs.ipz72c31a.a("");
				}
			}
			else if (config.a(nsoftware.core.j2cs.ipz72c31a.a("aesgenerateuniquekeys"))){
				if (config.a()){
					result = nsoftware.core.j2cs.ipz72c31a.a("" + c());
				}
				else {
					b(config.d());
					result = nsoftware.core.j2cs.ipz72c31a.a("");
				}
			}
			else {
				result = base.u(config);
			}
		return result;
}
		/// <summary>
		/// A null or empty array means file mode; a non-empty one makes single-file append raise
		/// 121 and e(pattern) raise 122.
		/// </summary>
		private byte[] inMemoryArchive = null;
		/// <summary>
		/// Per-entry modified strings, indexed like cv and cw; resized by h(int) and refilled by
		/// loadEntries.
		/// </summary>
		protected internal nsoftware.core.j2cs.ipz72c31j dg = new nsoftware.core.j2cs.ipz72c31j();
		protected internal nsoftware.core.j2cs.ipz72c31a dh = nsoftware.core.j2cs.ipz72c31a.a("");
		internal bool di = false;
		internal bool dj = false;
		internal bool dk = false;
		private nsoftware.core.j2cs.ipz72c31a password = nsoftware.core.j2cs.ipz72c31a.a("");
		private int encryptionAlgorithm = 0;
		private long startingOffset = 0;
/// <summary>
/// ci is assigned only when owner is an ipz72c31e; any other owner leaves ci as the base
/// constructor set it.
/// </summary>
public ipz72c31w(object owner, object state) : base(state) {
			if (owner is ipz72c31e){
				ci = (ipz72c31e)owner;
			}
		}
		
		/// <summary>
		/// Keeps dg the same length as the lists resized by base.h, so a(int, ...) indexes stay
		/// valid.
		/// </summary>
		public override void h(int count){                         
            base.h(count);
			dg.a(count);
		}
		/// <summary>
		/// Reads the whole file in chunks of ipz72c31v.e bytes until y returns -1. Entries that use
		/// it are therefore read twice: once here and once while their data is written.
		/// </summary>
		private long computeCrc(nsoftware.core.j2cs.ipz72c31a fileName){
        nsoftware.core.j2cs.ipz72c31d input = new nsoftware.core.j2cs.ipz72c31d(nsoftware.core.j2cs.ipz72c31a.a(fileName));
			byte[] buffer = new byte[ipz72c31v.e];
			int read = 0;
			ipz72c31t crc = new ipz72c31t();
			while ((read = input.y(buffer, 0, ipz72c31v.e)) != -1){
				crc.f(buffer, 0, read);
			}
			input.ac();
        long result = crc.e();
		return result;
}
private ipz72c31o addFileEntry(nsoftware.core.j2cs.ipz72c31a entryName, nsoftware.core.j2cs.ipz72c31a fileName, int attributes, nsoftware.core.j2cs.ipz72c31a modified, ipz72c31y writer){
        // Progress is reported only when the writer is an ipz72c31g, which is the case in i() when
        // cn is false. The append paths pass an ipz72c31bo.
        bool reportProgress = writer is ipz72c31g;
			ipz72c31o entry = new ipz72c31o(entryName);
			entry.b(new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).j());
			entry.c(attributes);
			entry.a(modified);
			entry.b(o());
			nsoftware.core.j2cs.ipz72c31d input;
			byte[] buffer;
        int read;
        // When f(fileName) holds, only a header is written, with f, b, a and d set to 0, 10, 0 and
        // 0. No data is copied and writer.ai() is not called.
        if (f(fileName)){
				entry.f(0);
				entry.b(10);
				entry.a(0);
				entry.d(0);
				writer.ae(entry);
			}
			else {
				// A cm of 0 takes the f(0)/b(10) path; any other cm sets f(8) and passes cm to the
				// writer through ah.
				if (cm == 0){
					entry.f(0);
					entry.b(10);
				}
				else {
					entry.f(8);
					writer.ah(cm);
				}
				// The CRC must be set before writer.ae(entry) writes the header, which is why
				// algorithm 0 needs the separate computeCrc pass.
				if (!password.c("")){
					entry.c(true);
					if (encryptionAlgorithm == 0){
						entry.c(computeCrc(fileName));
					}
					else {
						entry.e(encryptionAlgorithm);
					}
				}
				// Files larger than ipz72c31m.a get a(true) on the entry before the header is
				// written.
				if (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).i() > ipz72c31m.a){
					entry.a(true);
				}
				writer.ae(entry);
				input = new nsoftware.core.j2cs.ipz72c31d(nsoftware.core.j2cs.ipz72c31a.a(fileName));
				buffer = new byte[ipz72c31v.e];
				read = 0;
				// Each chunk adds to co before it is written. The loop also stops as soon as ch
				// becomes true, even partway through a file.
				while ((read = input.y(buffer, 0, ipz72c31v.e)) != -1 && !ch){
					co += read;
					if (reportProgress){
						a((byte[])null, 0, cq, co);
					}
					writer.af(buffer, 0, read);
					((ipz72c31bf)this).n(0);
				}
				input.ac();
				// When ch is set, the method returns null without calling writer.ai(), so callers
				// must test ch before using the result, as a(int, writer) does.
				if (ch){
					return null;
				}
				writer.ai();
			}
		return entry;
}
		/// <summary>
		/// If a(cw[index], index) is true, nothing is written for the entry. Otherwise, after a
		/// successful add, the values from entry.a() and entry.o() are copied into cs and ct before
		/// k(index) runs.
		/// </summary>
		protected internal virtual void a(int index, ipz72c31y writer){
			l(index);
			if (a((nsoftware.core.j2cs.ipz72c31a)cw.b(index), index)){
			}
			else {
				int attributes = ((ipz72c31bc)cx.b(index)).a();
				ipz72c31o entry = addFileEntry((nsoftware.core.j2cs.ipz72c31a)cv.b(index), (nsoftware.core.j2cs.ipz72c31a)cw.b(index), attributes, a(index), writer);
				if (!ch){
					cs[index] = entry.a();
					ct[index] = entry.o();
					k(index);
				}
			}
		}
		
		public void c(nsoftware.core.j2cs.ipz72c31a pattern){
        // A second instance is filled from pattern through i(pattern), with x(), y(), ae() and da
        // copied across. Its list supplies the files to append, and the sum of its i(i) values in
        // cp drives the size check below.
        ipz72c31w source = new ipz72c31w(ci, new object());
			source.d(x());
			source.i(pattern);
			source.da = da;
			source.j(y());
			source.r(ae());
			if (af()){
				d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
			}
			try {
				source.co = 0;
				source.cp = 0;
				for (int i = 0; i < source.v(); i++) {
					source.cp += source.i(i);
				}
				ch = false;
				source.ch = false;
				// When cg is 1 and de.i() is false, entries are already loaded, so de is only
				// closed and reopened as an appender. Otherwise the entries are loaded from the
				// new ipz72c31bo first.
				if (cg == 1 && !de.i()){
					g();
					de = new ipz72c31bo(cq, ((ipz72c31v)this).c, ci);
				}
				else {
					cg = 1;
					de = new ipz72c31bo(cq, ((ipz72c31v)this).c, ci);
					loadEntries(de);
				}
				((ipz72c31bo)(object)de).ab(dk);
				((ipz72c31bo)(object)de).ak(h());
				// z(true) is set when the current file size plus the incoming bytes exceeds
				// ipz72c31m.a, or when the entry counts together exceed 65534. For example, cu =
				// 65000 and source.cu = 600 give 65600, which sets it.
				if (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq)).i() + source.cp > ipz72c31m.a){
					((ipz72c31bo)(object)de).z(true);
				}
				if (cu + source.cu > 65534){
					((ipz72c31bo)(object)de).z(true);
				}
				cg = 2;
				if (!password.c("")){
					de.ad(passwordBytes());
				}
                for (int i = 0; i < source.v(); i++) {
					nsoftware.core.j2cs.ipz72c31i file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(source.g(i)));
					int fileAttributes = base.a(file);
					// Files for which source.f(i) or a(cw, i) is true are skipped.
					if (!source.f(i) && !a((nsoftware.core.j2cs.ipz72c31a)source.cw.b(i), i)){
						int entryAttributes = ((ipz72c31bc)source.cx.b(i)).a();
						addFileEntry((nsoftware.core.j2cs.ipz72c31a)source.cv.b(i), (nsoftware.core.j2cs.ipz72c31a)source.cw.b(i), entryAttributes, nsoftware.core.j2cs.ipz72c31a.a(""), (ipz72c31y)(ipz72c31bo)(object)de);
					}
				}
                // a() is called on an interrupted run and aj() on a completed one. j() reopens the
                // archive only after success, so cu and the lists then include the new entries.
                if (ch){
					((ipz72c31bo)(object)de).a();
				}
				else {
					((ipz72c31bo)(object)de).aj();
				}
				g();
				cg = 0;
				if (!ch){
					j();
				}
				ch = false;
			}
			catch (System.IO.IOException ex){
				base.a(ex);
			}
			finally {
				// Whatever leaves the try, cg stays 1 only if it already was 1; any other value,
				// such as 2 after a failed write, returns to 0.
				if (cg != 1){
					cg = 0;
				}
			}
		}
		public void a(nsoftware.core.j2cs.ipz72c31a fileName, nsoftware.core.j2cs.ipz72c31a entryName){
			// A name containing any of * ? < > | is handed to c(fileName) as a pattern, and
			// entryName is then not used.
			if (fileName.f("*") != -1 || fileName.f("?") != -1 || fileName.f("<") != -1 || fileName.f(">") != -1 || fileName.f("|") != -1){
				c(fileName);
			}
			else {
				if (af()){
					d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
				}
				if (inMemoryArchive != null && inMemoryArchive.Length != 0){
					d(121, nsoftware.core.j2cs.ipz72c31a.a("Append not supported for in-memory archives."));
				}
				try {
					co = 0;
					ch = false;
					nsoftware.core.j2cs.ipz72c31i file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName));
					if (!file.e()){
						throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("File "), fileName), nsoftware.core.j2cs.ipz72c31a.a(" does not exist."))));
					}
					cp = file.i();
					int attributes = base.a(file);
					if (cg == 1 && !de.i()){
						g();
						de = new ipz72c31bo(cq, ((ipz72c31v)this).c, ci);
					}
					else {
						cg = 1;
						de = new ipz72c31bo(cq, ((ipz72c31v)this).c, ci);
						loadEntries(de);
					}
					((ipz72c31bo)(object)de).ak(h());
					if (new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq)).i() + new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(fileName)).i() > ipz72c31m.a){
						((ipz72c31bo)(object)de).z(true);
					}
					// This check is cu + 1 >= 65534, so cu = 65533 already sets z(true).
					if (cu + 1 >= 65534){
						((ipz72c31bo)(object)de).z(true);
					}
					cg = 2;
					if (!password.c("")){
						de.ad(passwordBytes());
					}
					addFileEntry(entryName, fileName, attributes, nsoftware.core.j2cs.ipz72c31a.a(""), (ipz72c31y)(ipz72c31bo)(object)de);
                    if (ch){
						((ipz72c31bo)(object)de).a();
					}
					else {
						((ipz72c31bo)(object)de).aj();
					}
					g();
					cg = 0;
					if (!ch){
						j();
					}
					ch = false;
				}
				catch (System.IO.IOException ex){
					base.a(ex);
				}
				finally {
					if (cg != 1){
						cg = 0;
					}
				}
			}
		}
		public void e(nsoftware.core.j2cs.ipz72c31a pattern){
			if (af()){
				d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
			}
			if (inMemoryArchive != null && inMemoryArchive.Length != 0){
				d(122, nsoftware.core.j2cs.ipz72c31a.a("Delete not supported for in-memory archives."));
			}
			try {
				// The archive is reopened first so that cu and cv describe the file as it is now
				// before entries are selected.
				j();
				de.g();
				cg = 2;
				bool[] selected = new bool[cu];
				for (int i = 0; i < cu; i++) {
					// An entry is selected when a(name, pattern, false) is true and a(name, cz,
					// false) is false.
					selected[i] = a((nsoftware.core.j2cs.ipz72c31a)cv.b(i), pattern, false) && !a((nsoftware.core.j2cs.ipz72c31a)cv.b(i), cz, false);
				}
				de.a(selected, this);
				// cg is set to 1 before j(), so the finally block keeps it and j() sees the same
				// state it sets.
				cg = 1;
				if (!ch){
					j();
				}
				ch = false;
			}
			catch (System.IO.IOException ex){
				base.a(ex);
			}
			finally {
				if (cg != 1){
					cg = 0;
				}
			}
		}
		
		public override void i(){
        ipz72c31y writer = null;
        try {
				// The method returns without writing when s() is false, leaving cg unchanged.
				if (!s()){
					return;
				}
				cg = 2;
				nsoftware.core.j2cs.ipz72c31i file = cq.c("") ? null : new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq));
				// Writer choice: cn with an empty cq gives an ipz72c31ba with no output, cn with a
				// file gives an ipz72c31ba over ipz72c31c, and otherwise an ipz72c31g opens the
				// file in "rw" mode.
				if (cn && file == null){
					writer = new ipz72c31ba(null, ((ipz72c31v)this).c, this);
				}
				else if (cn){
					writer = new ipz72c31ba(new nsoftware.core.j2cs.ipz72c31c(file), ((ipz72c31v)this).c, this);
				}
				else {
					writer = new ipz72c31g(new nsoftware.core.j2cs.ipz72c31g(file, nsoftware.core.j2cs.ipz72c31a.a("rw")), ((ipz72c31v)this).c);
				}
				writer.al(n());
				writer.aa(true);
				writer.ak(dh);
				if (cp > ipz72c31m.a){
					writer.z(true);
				}
				if (cu >= 65534){
					writer.z(true);
				}
				writer.ab(dk);
				// A password in cn mode is reported as error 106 unless dj is set. passwordBytes()
				// is passed even without a password, as a zero-length array.
				if (!password.c("") && cn && !dj){
					d(106, nsoftware.core.j2cs.ipz72c31a.a("Streaming not supported while encrypting zip files."));
				}
				writer.ad(passwordBytes());
				// Only entries with cy[i] set are written, and the loop stops writing once ch
				// becomes true.
				for (int i = 0; i < cu; i++) {
					if (cy[i] && !ch){
						a(i, writer);
					}
				}
				if (!ch){
					writer.aj();
				}
				writer.ac();
			}
			catch (System.Exception ex){
				// Failures while closing the writer are swallowed so that the original exception
				// is the one handled. An IOException goes to base.a, an ipz72c31h is rethrown, and
				// any other type is replaced with a generic ipz72c31h.
				try {
					if (writer != null){
						writer.ac();
					}
				}
				catch (System.Exception) {
				}
				cg = 0;
				if (ex is System.IO.IOException){
					base.a((System.IO.IOException)ex);
				}
				else {
					if (ex is ipz72c31h){
						throw (ipz72c31h)ex;
					}
					throw new ipz72c31h(nsoftware.core.j2cs.ipz72c31a.a("Unknown exception type"));
				}
			}
			cg = 0;
            // After an interrupted run, c() is called on an ipz72c31i for cq with failures
            // ignored, then q() resets the password, dh, the text flag and startingOffset.
            if (ch){
				try {
					new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(cq)).c();
				}
				catch (System.Exception) {
				}
				q();
			}
		}
		private void loadEntries(ipz72c31bh reader){
			// cv, cw, cx and dg are all sized to reader.k, and cs and ct are recreated, so every
			// per-entry list shares one index space.
			cu = reader.k;
			cv.a(cu);
			cw.a(cu);
			cx.a(cu);
			dg.a(cu);
			cs = new long[cu];
			ct = new long[cu];
			for (int i = 0; i < reader.k; i++) {
				ipz72c31o entry = reader.b(i);
				cv.a(i, (object)n(entry.i()).a('\u00A0', 'á'));
				cw.a(i, (object)q(entry.i()).a('\u00A0', 'á'));
				cs[i] = entry.a();
				ct[i] = entry.o();
				cx.a(i, (object)new ipz72c31bc(entry.d()));
				dg.a(i, (object)entry.u());
			}
			// dh is overwritten here, so a value set through d() before opening is replaced by the
			// reader's go.
			dh = reader.go;
		}
		
		public override void j(){
			if (af()){
				d(125, nsoftware.core.j2cs.ipz72c31a.a("Component is busy."));
			}
			// cg becomes 1 before the try, so o(int) reads from de even while loading.
			cg = 1;
			try {
				if (de != null){
					g();
				}
				if (inMemoryArchive == null || inMemoryArchive.Length == 0){
					if (cq.c("")){
						// A null or empty in-memory archive together with an empty cq raises 119.
						d(119, nsoftware.core.j2cs.ipz72c31a.a("A valid archive filename must be specified."));
					}
					de = new ipz72c31bh(cq, ((ipz72c31v)this).c, ci);
				}
				else {
					de = new ipz72c31bh(inMemoryArchive, ((ipz72c31v)this).c, ci);
				}
				loadEntries(de);
				de.c();
			}
			catch (System.IO.IOException ex){
				// On failure, h(0) empties the base lists and dg before the error is passed to
				// base.a, so no stale entries remain.
				h(0);
				ad();
				base.a(ex);
			}
		}
		
		protected internal override void k(){
            // An empty password sends nothing, so de keeps any password bytes it already has.
            if (!password.c("")){
				de.ad(passwordBytes());
			}
		}
		
		protected internal override void l(){
			de.g();
		}
		
		protected internal override void m(){
			de.c();
		}
		
		protected internal void g(){
			de.f();
		}
		
		protected internal override void n(int index){
			try {
				ipz72c31o entry = de.b(index);
				// Entries with bit 16 set in d() only have the path cr + cw[index] created, and a
				// failed creation raises 113. Other entries go through a(...) with de.c(index).
				if ((entry.d() & 16) != 0){
					nsoftware.core.j2cs.ipz72c31a directoryPath = nsoftware.core.j2cs.ipz72c31a.a(cr, (nsoftware.core.j2cs.ipz72c31a)cw.b(index));
					bool created = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(directoryPath)).h();
					if (!created){
						d(113, nsoftware.core.j2cs.ipz72c31a.a("Failed to create necessary directories."));
					}
				}
				else {
					bool extracted = a((nsoftware.core.j2cs.ipz72c31a)cw.b(index), (nsoftware.core.j2cs.ipz72c31a)cv.b(index), de.c(index), de.b(index).l(), index);
					// The post-step a(file, d(index)) runs only when extraction succeeded, ch is
					// clear and the cw name is non-empty.
					if (extracted && !ch && !((nsoftware.core.j2cs.ipz72c31a)cw.b(index)).c("")){
						a(new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(cr, (nsoftware.core.j2cs.ipz72c31a)cw.b(index)))), d(index));
					}
				}
			}
			catch (System.IO.IOException ex){
				base.a(ex);
			}
		}
		
		public override long o(int index){
        long result;
        // Sizes are read from de only when cg is 1 or 3; any other state, and any exception while
        // reading, gives 0.
        if (cg != 1 && cg != 3){
				result = 0;
			}
			else {
				try {
					result = nsoftware.core.j2cs.ipz72c31b.a(de.b(index).l());
				}
				catch (System.Exception) {
					result = 0;
				}
			}
		return result;
}
		
		protected internal override void p(){
            if (de != null){
				g();
			}
		}
		
		/// <summary>
		/// encryptionAlgorithm, dj, dk and dg are not reset here; only the password, dh, the text
		/// flag and startingOffset are.
		/// </summary>
		public override void q(){
			base.q();
			b(nsoftware.core.j2cs.ipz72c31a.a(""));
			d(nsoftware.core.j2cs.ipz72c31a.a(""));
			c(false);
			startingOffset = 0;
		}
	}
	
}
