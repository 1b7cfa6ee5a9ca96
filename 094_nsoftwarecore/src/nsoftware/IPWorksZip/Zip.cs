using System;
using System.ComponentModel;
using System.Windows.Forms;
using nsoftware.IPWorksZip;

namespace nsoftware.IPWorksZip {

	/// <summary>The Zip component.</summary>
	[LicenseProvider(typeof(ZipExtraValues))] 
	public class Zip : System.ComponentModel.Component, nsoftware.core.ipz72c31e {

		/// <summary>
		/// Chains to the full constructor with no container and no licence string, so the runtime
		/// licence check below runs.
		/// </summary>
		public Zip() : this(null, null) {}
		public Zip(System.ComponentModel.IContainer container) : this(container, null) {}

		public Zip(string initstr) : this(null, initstr) {}
		/// <summary>
		/// Registers with the container first, so a design-time container owns disposal even if the
		/// setup below fails.
		/// </summary>
		public Zip(System.ComponentModel.IContainer container, string initstr) {
			// A non-null initstr is used as a licence key and skips the LicenseManager check
			// entirely.
			string key = initstr;
			if (container != null) {
				container.Add(this);
			}
			try {
				// The same object is passed twice, presumably as owner and as event sink. This
				// class implements core.ipz72c31am, whose callbacks raise the public events.
				obj = new nsoftware.core.ipz72c31w(this, this);
				
				// The indexers share the single obj instance, so they read whatever state the last
				// Scan or other operation left behind.
				FileCompressedName = new FileCompressedNameIndexer(obj);
				FileCompressedSize = new FileCompressedSizeIndexer(obj);
				FileCompressedDate = new FileCompressedDateIndexer(obj);
				FileDecompressedName = new FileDecompressedNameIndexer(obj);
				FileDecompressedSize = new FileDecompressedSizeIndexer(obj);
				FileAttributes = new FileAttributesIndexer(obj);
				FileComment = new FileCommentIndexer(obj);
				// These calls use the same setters as ArchiveFile, ExcludedFiles and
				// ExtractToPath, and apply the declared DefaultValue of each.
				obj.r(core.j2cs.ipz72c31a.a(""));
				obj.j(core.j2cs.ipz72c31a.a(""));
				obj.k(core.j2cs.ipz72c31a.a(""));
				// OverwriteFiles and RecurseSubdirectories start true and CompressionLevel starts
				// at 4, matching their DefaultValue attributes. Keep the two in step, or the
				// designer will persist wrong values.
				obj.e(true);
				obj.d(true);
				obj.j(4);
				((core.ipz72c31v)obj).f(false);
				obj.b(0);
				obj.b(core.j2cs.ipz72c31a.a(""));
				obj.d(core.j2cs.ipz72c31a.a(""));
			} catch (core.ipz72c31h ) { }
			if (key != null) {
				// A caller-supplied key is handed to the core with product code 31. The same code
				// is used by ZipExtraValues below.
				core.ipz72c31a2.a(31, typeof(Zip), key); 
			} else if (!FromLocalHost()) {
				// Under ASP.NET at runtime, a substitute LicenseContext is used for validation.
				// The web host's own context is not used.
				if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
					// Locking on the LicenseManager type serialises the swap of the process-wide
					// CurrentContext with other code doing the same. Without it, two concurrent
					// requests could restore each other's context.
					lock (typeof(System.ComponentModel.LicenseManager)) {
					LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						System.ComponentModel.LicenseManager.CurrentContext = new core.ipz72c31af();
						// LockContext stops other code from replacing CurrentContext while
						// Validate runs. It must be paired with the UnlockContext in finally.
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Zip), this);
					}
					catch (System.Exception) {
						// On validation failure the core is queried with a zero status instead of
						// rethrowing, so the constructor does not throw here.
						int status = 0;
						core.ipz72c31a2.a(31, typeof(Zip), ref status);
					}
					finally {
						// Unlock before restoring: CurrentContext cannot be reassigned while the
						// context is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.CurrentContext = oldContext;
					}
					}
				} else {
					// The license returned here is kept in lob so Dispose can release it. The web
					// branch above never stores one.
					lob = System.ComponentModel.LicenseManager.Validate(typeof(Zip), this);
				}
			}
		}

		/// <summary>
		/// Releases the license before the core object. Dispose may run more than once, and lob is
		/// nulled so it is only disposed once.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}
		
		/// <summary>
		/// The finally ensures Component disposal (removal from its container) happens even if
		/// freeing the core object throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		
		private static readonly object licenseManagerLock = new object();
		/// <summary>Called when an archive entry is encountered.</summary>
		public delegate void OnBeginFileHandler(object sender, ZipBeginFileEventArgs e);
		
		/// <summary>Called when an archive entry has been processed.</summary>
		public delegate void OnEndFileHandler(object sender, ZipEndFileEventArgs e);
		
		/// <summary>Information about errors that occur while processing the archive.</summary>
		/// <remarks>
		/// Setting Ignore to True ignores the error.
		/// </remarks>
		public delegate void OnErrorHandler(object sender, ZipErrorEventArgs e);
		
		/// <summary>Provides a way to control whether certain existing files should be overwritten.</summary>
		public delegate void OnOverwriteHandler(object sender, ZipOverwriteEventArgs e);
		
		/// <summary>Fired while processing the archive.</summary>
		public delegate void OnProgressHandler(object sender, ZipProgressEventArgs e);
		

		/// <summary>Fired when an error occurs.</summary>
		public event OnErrorHandler OnError {
			// Synchronized add/remove lock on this instance. The event dispatchers wait on this
			// same monitor while marshalling to the GUI thread.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				errorHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				errorHandler -= value;
			}
		}
			
		/// <summary>Fires when a file exists in the archive that is to be extracted.</summary>
		public event OnOverwriteHandler OnOverwrite {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				overwriteHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				overwriteHandler -= value;
			}
		}
		
		/// <summary>Fires while processing an archive.</summary>
		public event OnProgressHandler OnProgress {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				progressHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				progressHandler -= value;
			}
		}
		
		/// <summary>Fires just before processing an archive entry</summary>
		public event OnBeginFileHandler OnBeginFile {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				beginFileHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				beginFileHandler -= value;
			}
		}
		
		/// <summary>Fires just after processing an archive entry.</summary>
		public event OnEndFileHandler OnEndFile {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				endFileHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				endFileHandler -= value;
			}
		}
		
		[global::System.ComponentModel.BrowsableAttribute(true)]
		/// <summary>The control that the event procedure is invoked through.</summary>
		/// <remarks>
		/// This is used by the component and its events when multithreaded to marshal   the calls to a particular GUI thread object.
		/// </remarks>
		public Control InvokeThrough {
			get { 
				Control result = invoker;
				return result;
			}
			set {
				invoker = value;
			}
		}
		
		private Control invoker;
		private OnErrorHandler errorHandler;
		private OnOverwriteHandler overwriteHandler;
		private OnProgressHandler progressHandler;
		private OnBeginFileHandler beginFileHandler;
		private OnEndFileHandler endFileHandler;

		/// <summary>
		/// Error callback from the core. ignore is a one-element array so the handler's Ignore
		/// choice can be written back to the caller.
		/// </summary>
		void core.ipz72c31am.a(core.j2cs.ipz72c31a description, int errorCode, int index, core.j2cs.ipz72c31a filename, bool[] ignore) {
			if (errorHandler != null) {
				global::nsoftware.IPWorksZip.ZipErrorEventArgs e = new global::nsoftware.IPWorksZip.ZipErrorEventArgs();
				e._Description = core.j2cs.ipz72c31a.a(description);
				e._ErrorCode = errorCode;
				e._Index = index;
				e._Filename = core.j2cs.ipz72c31a.a(filename);
				e._Ignore = ignore[0];
				try {
					// When InvokeThrough is set and we are off its thread, the handler runs on the
					// GUI thread and this thread blocks until it finishes.
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult iar = invoker.BeginInvoke(errorHandler, new object[]{this, e});
						lock (this) { while (!iar.IsCompleted) System.Threading.Monitor.Wait(this, 10); }
						invoker.EndInvoke(iar);
					}
					else errorHandler(this, e);
				} 
				catch (Exception ex) {
					// A handler exception is wrapped, and rethrown only when obj.ak() is false.
					// Otherwise it is dropped and processing continues.
					core.ipz72c31h error = new core.ipz72c31h(ex);
					if (!obj.ak()){
						throw error;
					}
				}
				// Written back even if the handler threw but the exception was suppressed, using
				// whatever the handler had set before failing.
				ignore[0] = e._Ignore;
			}
		}
		
		/// <summary>
		/// Overwrite callback. Both arrays are one-element in/out slots: the handler may rename the
		/// target file as well as decide whether to overwrite.
		/// </summary>
		void core.ipz72c31am.a(core.j2cs.ipz72c31a[] filename, bool[] overwrite) {
			if (overwriteHandler != null) {
				global::nsoftware.IPWorksZip.ZipOverwriteEventArgs e = new global::nsoftware.IPWorksZip.ZipOverwriteEventArgs();
				e._Filename = core.j2cs.ipz72c31a.a(filename[0]);
				e._Overwrite = overwrite[0];
				try {
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult iar = invoker.BeginInvoke(overwriteHandler, new object[]{this, e});
						lock (this) { while (!iar.IsCompleted) System.Threading.Monitor.Wait(this, 10); }
						invoker.EndInvoke(iar);
					}
					else overwriteHandler(this, e);
				} 
				catch (Exception ex) {
					core.ipz72c31h error = new core.ipz72c31h(ex);
					if (!obj.ak()){
						throw error;
					}
				}
				// The possibly changed name goes back through filename[0], so the core extracts to
				// the name the handler chose.
				filename[0] = core.j2cs.ipz72c31a.a(e._Filename);
				overwrite[0] = e._Overwrite;
			}
		}
		
		/// <summary>
		/// Progress callback. data is passed through by reference, so a handler sees the core's
		/// buffer, not a copy made here.
		/// </summary>
		void core.ipz72c31am.a(byte[] data, core.j2cs.ipz72c31a filename, long bytesProcessed, int percentProcessed) {
			if (progressHandler != null) {
				global::nsoftware.IPWorksZip.ZipProgressEventArgs e = new global::nsoftware.IPWorksZip.ZipProgressEventArgs();
				e._DataB = data;
				e._Filename = core.j2cs.ipz72c31a.a(filename);
				e._BytesProcessed = bytesProcessed;
				e._PercentProcessed = percentProcessed;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult iar = invoker.BeginInvoke(progressHandler, new object[]{this, e});
						lock (this) { while (!iar.IsCompleted) System.Threading.Monitor.Wait(this, 10); }
						invoker.EndInvoke(iar);
					}
					else progressHandler(this, e);
				} 
				catch (Exception ex) {
					core.ipz72c31h error = new core.ipz72c31h(ex);
					if (!obj.ak()){
						throw error;
					}
				}
			}
		}
		
		/// <summary>
		/// Begin/end callbacks carry only the entry index. It matches the File* indexers only after
		/// those have been populated.
		/// </summary>
		void core.ipz72c31am.a(int index) {
			if (beginFileHandler != null) {
				global::nsoftware.IPWorksZip.ZipBeginFileEventArgs e = new global::nsoftware.IPWorksZip.ZipBeginFileEventArgs();
				e._Index = index;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult iar = invoker.BeginInvoke(beginFileHandler, new object[]{this, e});
						lock (this) { while (!iar.IsCompleted) System.Threading.Monitor.Wait(this, 10); }
						invoker.EndInvoke(iar);
					}
					else beginFileHandler(this, e);
				} 
				catch (Exception ex) {
					core.ipz72c31h error = new core.ipz72c31h(ex);
					if (!obj.ak()){
						throw error;
					}
				}
			}
		}
		
		void core.ipz72c31am.b(int index) {
			if (endFileHandler != null) {
				global::nsoftware.IPWorksZip.ZipEndFileEventArgs e = new global::nsoftware.IPWorksZip.ZipEndFileEventArgs();
				e._Index = index;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						IAsyncResult iar = invoker.BeginInvoke(endFileHandler, new object[]{this, e});
						lock (this) { while (!iar.IsCompleted) System.Threading.Monitor.Wait(this, 10); }
						invoker.EndInvoke(iar);
					}
					else endFileHandler(this, e);
				} 
				catch (Exception ex) {
					core.ipz72c31h error = new core.ipz72c31h(ex);
					if (!obj.ak()){
						throw error;
					}
				}
			}
		}
		
		/// <summary>
		/// Internal so the nested indexers and other classes in the assembly can reach the core
		/// object directly.
		/// </summary>
		internal nsoftware.core.ipz72c31w obj;
		private System.ComponentModel.License lob;

		/// <summary>
		/// Kept separate from GetHttpContext so that touching System.Web happens inside a method
		/// the caller wraps in try/catch. An environment without System.Web then yields null
		/// instead of failing.
		/// </summary>
		static private object GetHttpContextBase() {
			object context = System.Web.HttpContext.Current;
			return context;
		}
		
		static private object GetHttpContext() {
			try {
				return GetHttpContextBase();
			} catch {
				return null;
			}
		}
		
		/// <summary>
		/// Treats a request as local when its address equals the first resolved address of this
		/// host, or starts with 127.0.0.
		/// </summary>
		static private bool FromLocalHostBase() {
			object context = GetHttpContext();
			if (context != null) {
				try {
					System.Web.HttpContext httpContext = (System.Web.HttpContext)context;
					// Only AddressList[0] is compared, so on a multi-homed host a request from
					// another local address is not treated as local.
					string localIPAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (httpContext.Request.UserHostAddress.Equals(localIPAddress)) {
						return true;
					}
					//Check for loopback
					if (httpContext.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				} catch (System.Exception) {
				}
			}
			// Any failure (no request, DNS error, null address) counts as not local.
			return false;
		}
		
		/// <summary>
		/// The outer catch also covers failures such as a missing System.Web assembly, which
		/// surface when this method is compiled.
		/// </summary>
		static private bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			} catch {
				return false;
			}
		}
		
		/// <summary>This property sets a list of files to exclude from the archive process.</summary>
		[DefaultValue("")]
		public string ExcludedFiles {
			get {
				string excludedFiles = core.j2cs.ipz72c31a.a(obj.y());
				return excludedFiles;
			}
			set {
				try {
					obj.j(core.j2cs.ipz72c31a.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>This property sets a base path to use when extracting archive files.</summary>
		[DefaultValue("")]
		public string ExtractToPath {
			get {
				string extractToPath = core.j2cs.ipz72c31a.a(obj.w());
				return extractToPath;
			}
			set {
				try {
					obj.k(core.j2cs.ipz72c31a.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>After scanning an archive, returns the compressed name of the indicated entry in the archive.</summary>
		public FileCompressedNameIndexer FileCompressedName{
			get {
				return _FileCompressedName;
			}
			set {
				_FileCompressedName = value;
			}
		}
		
		private FileCompressedNameIndexer _FileCompressedName;
		/// <summary>After scanning an archive, returns the compressed size of the indicated entry in the archive.</summary>
		public FileCompressedSizeIndexer FileCompressedSize{
			get {
				return _FileCompressedSize;
			}
			set {
				_FileCompressedSize = value;
			}
		}
		
		private FileCompressedSizeIndexer _FileCompressedSize;
		/// <summary>After scanning an archive, returns the compressed date of the indicated entry in the archive.</summary>
		public FileCompressedDateIndexer FileCompressedDate{
			get {
				return _FileCompressedDate;
			}
			set {
				_FileCompressedDate = value;
			}
		}
		
		private FileCompressedDateIndexer _FileCompressedDate;
		/// <summary>After scanning an archive, returns the decompressed name of the indicated entry in the archive.</summary>
		public FileDecompressedNameIndexer FileDecompressedName{
			get {
				return _FileDecompressedName;
			}
			set {
				_FileDecompressedName = value;
			}
		}
		
		private FileDecompressedNameIndexer _FileDecompressedName;
		/// <summary>After scanning an archive, returns the decompressed size of the indicated entry in the archive.</summary>
		public FileDecompressedSizeIndexer FileDecompressedSize{
			get {
				return _FileDecompressedSize;
			}
			set {
				_FileDecompressedSize = value;
			}
		}
		
		private FileDecompressedSizeIndexer _FileDecompressedSize;
		/// <summary>After scanning an archive, returns the number of entries in the archive.</summary>
		[DefaultValue(0)]
		public int FileCount {
			get {
				int fileCount = obj.v();
				return fileCount;
			}
			// FileCount is writable. Setting it is how entries are prepared for the per-index name
			// setters before Compress.
			set {
				try {
					obj.h(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>Determines whether to overwrite existing files when extracting.</summary>
		[DefaultValue(true)]
		public bool OverwriteFiles {
			get {
				bool overwriteFiles = obj.z();
				return overwriteFiles;
			}
			set {
				try {
					obj.e(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>Determines whether subdirectories are zipped.</summary>
		[DefaultValue(true)]
		public bool RecurseSubdirectories {
			get {
				bool recurseSubdirectories = obj.x();
				return recurseSubdirectories;
			}
			set {
				try {
					obj.d(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>The compression level to be used in compression methods.</summary>
		/// <remarks>
		/// The default setting is 4.
		/// </remarks>
		[DefaultValue(4)]
		public int CompressionLevel {
			get {
				int compressionLevel = obj.ac();
				return compressionLevel;
			}
			set {
				try {
					obj.j(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>Determines whether to use streaming mode or cached mode during compression.</summary>
		[DefaultValue(false)]
		public bool EnableStreaming {
			get {
				bool enableStreaming = obj.aa();
				return enableStreaming;
			}
			set {
				try {
					((core.ipz72c31v)obj).f(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>Determines the type of encryption.</summary>
		[DefaultValue(0)]
		public ZipEncryptionAlgorithms EncryptionAlgorithm {
			get {
				// The stored int is cast without range checking. Values outside 0 to 3 come back
				// as unnamed enum values.
				int encryptionAlgorithm = obj.d();
				return (ZipEncryptionAlgorithms) encryptionAlgorithm;
			}
			set {
				try {
					obj.b((int) value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>After scanning an archive, returns the attributes of the entries in the archive.</summary>
		public FileAttributesIndexer FileAttributes{
			get {
				return _FileAttributes;
			}
			set {
				_FileAttributes = value;
			}
		}
		
		private FileAttributesIndexer _FileAttributes;
		/// <summary>After scanning the archive, returns the file comments of the entries in the archive.</summary>
		public FileCommentIndexer FileComment{
			get {
				return _FileComment;
			}
			set {
				_FileComment = value;
			}
		}
		
		private FileCommentIndexer _FileComment;
		/// <summary>Specifies the password for an archive.</summary>
		[DefaultValue("")]
		public string Password {
			get {
				string password = core.j2cs.ipz72c31a.a(obj.e());
				return password;
			}
			set {
				try {
					obj.b(core.j2cs.ipz72c31a.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>An archive's comment.</summary>
		[DefaultValue("")]
		public string ZipComment {
			get {
				string zipComment = core.j2cs.ipz72c31a.a(obj.h());
				return zipComment;
			}
			set {
				try {
					obj.d(core.j2cs.ipz72c31a.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>Archive data for memory-to-memory operations.</summary>
		public byte[] ZipDataB{
			set {
				try {
					obj.a(value);
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		/// <summary>Archive data for memory-to-memory operations.</summary>
		[Browsable(false)]
		public string ZipData{
			set {
				try {
					// The string is converted to bytes by the core before use. How characters map
					// to bytes is decided there, not here.
					obj.a(nsoftware.core.j2cs.ipz72c31e.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>
		/// Supplies archive bytes from a slice of value: offset and length select the part used,
		/// for example offset 10 and length 100 take bytes 10 to 109.
		/// </summary>
		public void SetZipData(byte[] value, int offset, int length) {
			try {
				obj.a(value, offset, length);
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Provided for setting uncommon, or advanced properties, that are applicable to the component.</summary>
		public string Config(string configurationString) {
			try {
				// The configuration string is passed through as is. The return value is the core's
				// answer for that setting.
				return core.j2cs.ipz72c31a.a(obj.v(core.j2cs.ipz72c31a.a(configurationString)));
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Aborts the current method.</summary>
		public void Abort() {
			try {
				obj.ab();
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Adds an entry to an archive file.</summary>
		/// <remarks>
		/// The DecompressedName parameter specifies the name of the file to be added<br>
		/// to the archive, while CompressedName specifies the name of the file as it<br>
		/// will appear in the archive after compression.
		/// </remarks>
		public void Append(string decompressedName, string compressedName) {
			try {
				obj.a(core.j2cs.ipz72c31a.a(decompressedName), core.j2cs.ipz72c31a.a(compressedName));
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Composes an archive based on the archive settings and specified files.</summary>
		public void Compress() {
			try {
				obj.i();
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Deletes files from the archive file.</summary>
		public void Delete(string filenames) {
			try {
				obj.e(core.j2cs.ipz72c31a.a(filenames));
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Extracts the files based on the specifications provided to the method.</summary>
		public void Extract(string filenames) {
			try {
				obj.g(core.j2cs.ipz72c31a.a(filenames));
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Extracts the entire archive, using the archive settings.</summary>
		public void ExtractAll() {
			try {
				obj.t();
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Includes the files based on the specifications provided to the method.</summary>
		public void IncludeFiles(string filenames) {
			try {
				obj.i(core.j2cs.ipz72c31a.a(filenames));
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Collects information about each file in the archive.</summary>
		public void Scan() {
			try {
				obj.j();
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>Reset the state of the control.</summary>
		public void Reset() {
			try {
				obj.q();
			}
			catch(core.ipz72c31h __ex) {
				throw new IPWorksZipZipException(__ex);
			}
		}
		
		/// <summary>After scanning an archive, returns the compressed name of the indicated entry in the archive.</summary>
		public class FileCompressedNameIndexer {
			/// <summary>
			/// Indexes are those assigned by the core. An out-of-range index surfaces as
			/// IPWorksZipZipException, because only core exceptions are wrapped here.
			/// </summary>
			public string this[int index]{
				get { 
					try {
						// Read through the ipz72c31a7 view of the same object, while writes go
						// through ipz72c31w.
						return nsoftware.core.j2cs.ipz72c31a.a(((nsoftware.core.ipz72c31a7)obj).c(index));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				set {
					try {
						obj.b(index,nsoftware.core.j2cs.ipz72c31a.a(value));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileCompressedNameIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning an archive, returns the compressed size of the indicated entry in the archive.</summary>
		public class FileCompressedSizeIndexer {
			/// <summary>
			/// Read-only: sizes come from the archive and cannot be set.
			/// </summary>
			public long this[int index]{
				get { 
					try {
						return obj.e(index);
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileCompressedSizeIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning an archive, returns the compressed date of the indicated entry in the archive.</summary>
		public class FileCompressedDateIndexer {
			/// <summary>
			/// The date is returned as a raw long. Its unit and epoch are defined by the core.
			/// </summary>
			public long this[int index]{
				get { 
					try {
						return obj.o(index);
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileCompressedDateIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning an archive, returns the decompressed name of the indicated entry in the archive.</summary>
		public class FileDecompressedNameIndexer {
			public string this[int index]{
				get { 
					try {
						return nsoftware.core.j2cs.ipz72c31a.a(obj.g(index));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				set {
					try {
						obj.c(index,nsoftware.core.j2cs.ipz72c31a.a(value));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileDecompressedNameIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning an archive, returns the decompressed size of the indicated entry in the archive.</summary>
		public class FileDecompressedSizeIndexer {
			public long this[int index]{
				get { 
					try {
						return obj.i(index);
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileDecompressedSizeIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning an archive, returns the attributes of the entries in the archive.</summary>
		public class FileAttributesIndexer {
			public int this[int index]{
				get { 
					try {
						return obj.d(index);
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				set {
					try {
						((nsoftware.core.ipz72c31a7)obj).a(index,value);
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileAttributesIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		
		/// <summary>After scanning the archive, returns the file comments of the entries in the archive.</summary>
		public class FileCommentIndexer {
			public string this[int index]{
				get { 
					try {
						return nsoftware.core.j2cs.ipz72c31a.a(obj.a(index));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				set {
					try {
						obj.a(index,nsoftware.core.j2cs.ipz72c31a.a(value));
					} catch (nsoftware.core.ipz72c31h __ex) {
						throw new IPWorksZipZipException(__ex);
					}
				}
				
			}
			
			private nsoftware.core.ipz72c31w obj;
			internal FileCommentIndexer(object obj) {
				this.obj = (nsoftware.core.ipz72c31w) obj;
			}
		}
		/// <summary>Specifies the filename of the archive.</summary>
		[DefaultValue("")]
		public string ArchiveFile {
			get {
				string archiveFile = core.j2cs.ipz72c31a.a(obj.ae());
				return archiveFile;
			}
			set {
				try {
					obj.r(core.j2cs.ipz72c31a.a(value));
				}
				catch(core.ipz72c31h __ex) {
					throw new IPWorksZipZipException(__ex);
				}
			}
		}
		
		/// <summary>
		/// Always returns an empty string. The setter ignores its value, which lets designers
		/// serialise the property harmlessly.
		/// </summary>
		public string About {
			get { 
				string result0 = "";
				return result0;
			}
			set {
			}
		}
	}
	
	/// <summary>Determines which encryption method is used.</summary>
	public enum ZipEncryptionAlgorithms {
		/// <summary>
		/// The numeric values are stored by the core as is. Do not renumber them, or saved settings
		/// and EncryptionAlgorithm will map to a different algorithm.
		/// </summary>
		eaDefault = 0,
		eaAESWeak = 1,
		eaAESStrong = 2,
		eaAESMaximum = 3
	}
	
	/// <summary>
	/// The licence provider named in the attribute on Zip. LicenseManager.Validate ends up here.
	/// </summary>
	class ZipExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			int status = 0;
			nsoftware.core.ipz72c31ah license = null;
			// A null context returns null. Validate treats a null license as a failure.
			if (context == null) {
				return license;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				// At runtime, the saved key embedded by the license compiler is used first.
				string key = context.GetSavedLicenseKey(type, null);
				// A null entry assembly (for example, when hosted by unmanaged code or ASP.NET)
				// falls back to asking the core for a key.
				if (key == null && System.Reflection.Assembly.GetEntryAssembly() == null) {
					key = core.ipz72c31a2.a(31, type, ref status);
				}
				if (key != null) {
					// A terminating NUL is appended before the key is converted for the core.
					license = new core.ipz72c31ah(core.ipz72c31aw.b(nsoftware.core.j2cs.ipz72c31a.a((key +"\0")))); 
				}
				// The core is told the result even when license is null.
				core.ipz72c31a2.a(31, type, license); 
				if (license != null) {
					return license;
				}
			}
			// Reached at design time, or at runtime without a usable key. Any key the core can
			// supply is saved into the context so the license compiler can embed it.
			if (license == null) {
				string savedKey = null;
				try {
					savedKey = core.ipz72c31a2.a(31, type, ref status);
				} catch (System.Exception) {
				}
				if (savedKey != null) {
					context.SetSavedLicenseKey(type, savedKey);
				}
			}
			// Always returns a non-null license with no key here, so Validate does not throw on
			// this path.
			return new nsoftware.core.ipz72c31ah(null);
		}}
}
