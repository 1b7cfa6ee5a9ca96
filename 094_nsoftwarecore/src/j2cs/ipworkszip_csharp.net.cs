/*
 * Gives file access through a random-access wrapper around one FileStream, then defines the
 * exception types and event argument classes used by the zip component. The wrapper opens the
 * stream by mode string and keeps the stream's own position, so reads, writes and skips all start
 * where the last call left off. The exceptions keep their text, code and inner exception in a
 * private ce object. Each event argument class holds internal fields that other code fills in, and
 * public properties that handlers read.
 */
namespace nsoftware.core.j2cs {
    internal class RandomAccessFile {
        private System.IO.FileStream stream;
        /// <summary>
        /// The mode is matched against "r", then "w", then "rw". The first match picks the stream,
        /// and any other mode throws IOException. File.OpenWrite opens or creates the file without
        /// truncating it, as "rw" does.
        /// </summary>
        private void Open(ipz72c31a path, ipz72c31a mode) {
            try {
                if (mode.c("r")) {
                    stream = System.IO.File.OpenRead(ipz72c31a.a(path));
                } else if (mode.c("w")) {
                    stream = System.IO.File.OpenWrite(ipz72c31a.a(path));
                } else if (mode.c("rw")) {
                    stream = System.IO.File.Open(ipz72c31a.a(path), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                } else {
                    throw new System.IO.IOException("Invalid argument to RandomAccessFile constructor.");
                }
            } catch (System.UnauthorizedAccessException e) {
                throw new System.IO.IOException(e.Message);
            }
        }
        /// <summary>
        /// The path comes from the ipz72c31i object through f, then follows the same Open path as
        /// the string constructor.
        /// </summary>
        internal RandomAccessFile(ipz72c31i file, ipz72c31a mode) {
            this.Open(file.f(), mode);
        }
        internal RandomAccessFile(ipz72c31a path, ipz72c31a mode) {
            this.Open(path, mode);
        }
        public void Close() {
            this.stream.Close();
        }
        public long GetFilePointer() {
            long position = this.stream.Position;
            return position;
        }
        internal long GetLength() {
            long length = this.stream.Length;
            return length;
        }
        /// <summary>
        /// A zero count returns 0 without touching the stream. Otherwise a stream result of 0 means
        /// end of file and is returned as -1. For example, asking for 10 bytes with 4 left returns
        /// up to 4, and the next call returns -1.
        /// </summary>
        public virtual int Read(byte[] buffer, int offset, int count) {
            int bytesRead, result;
            if (count == 0) {
                result = 0;
            } else {
                bytesRead = this.stream.Read(buffer, offset, count);
                result = bytesRead == 0 ? -1 : bytesRead;
            }
            return result;
        }
        /// <summary>
        /// Unlike Read, reaching the end here throws instead of returning a marker value.
        /// </summary>
        public byte ReadByte() {
            int value = this.stream.ReadByte();
            if (value == -1) {
                throw new System.IO.IOException("EOF");
            }
            byte result = (byte) value;
            return result;
        }
        /// <summary>
        /// The position counts from the start of the file, not from the current position.
        /// </summary>
        public void Seek(long position) {
            this.stream.Seek(position, System.IO.SeekOrigin.Begin);
        }
        public void SetLength(long length) {
            this.stream.SetLength(length);
        }
        /// <summary>
        /// Only the low 8 bits are written, so 321 writes the byte 65.
        /// </summary>
        public void Write(int value) {
            this.stream.WriteByte((byte) value);
        }
        public void Write(byte[] buffer, int offset, int count) {
            this.stream.Write(buffer, offset, count);
        }
        /// <summary>
        /// A count below 1 skips nothing. Otherwise one Read call moves the position forward by
        /// whatever it delivers, and its -1 end marker becomes 0. With 30 bytes left, skipping 100
        /// returns at most 30.
        /// </summary>
        public int SkipBytes(int count) {
            byte[] buffer;
            int bytesRead, result;
            if (count < 1) {
                result = 0;
            } else {
                // Count is at least 1 here, so the double cast leaves its value unchanged.
                buffer = new byte[(int) (uint) count];
                bytesRead = this.Read(buffer, 0, count);
                result = bytesRead > 0 ? bytesRead : 0;
            }
            return result;
        }
    }
}
namespace nsoftware.IPWorksZip {
    [System.Serializable]
    public class IPWorksZipException : System.SystemException {
        /// <summary>
        /// ce supplies Message, Code and InnerException. It stays null after the parameterless or
        /// deserializing constructors, because GetObjectData stores only the base data.
        /// </summary>
        private nsoftware.core.ipz72c31h ce;
        protected IPWorksZipException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base(si, sc) {
        }
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }
        public IPWorksZipException() {
        }
        public IPWorksZipException(string msg) {
            this.ce = new nsoftware.core.ipz72c31h(nsoftware.core.j2cs.ipz72c31a.a(msg));
        }
        public IPWorksZipException(string msg, System.Exception e) {
            this.ce = new nsoftware.core.ipz72c31h(nsoftware.core.j2cs.ipz72c31a.a(msg));
        }
        /// <summary>
        /// ce's text is also passed to the base constructor, so the base message matches Message.
        /// </summary>
        internal IPWorksZipException(nsoftware.core.ipz72c31h e) : base(nsoftware.core.j2cs.ipz72c31a.a(e.a())) {
            this.ce = e;
        }
        public System.Exception InnerException {
            get {
                // This returns null whenever ce is absent.
                System.Exception result = this.ce == null ? null : this.ce.b();
                return result;
            }
        }
        public int Code {
            get {
                // -1 marks an exception created without a ce object.
                int result = this.ce == null ? -1 : this.ce.c();
                return result;
            }
        }
        public override string Message {
            get {
                // With no ce, an empty ipz72c31a is converted, so the result is an empty text
                // rather than null.
                string result = nsoftware.core.j2cs.ipz72c31a.a(this.ce == null ? new nsoftware.core.j2cs.ipz72c31a("") : this.ce.a());
                return result;
            }
        }
    }
    [System.Serializable]
    public class IPWorksZipZipException : IPWorksZipException {
        public IPWorksZipZipException() {
        }
        public IPWorksZipZipException(string msg) : base(msg) {
        }
        public IPWorksZipZipException(string msg, System.Exception e) : base(msg, e) {
        }
        protected IPWorksZipZipException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }
        internal IPWorksZipZipException(nsoftware.core.ipz72c31h e) : base(e) {
        }
    }
    /// <summary>
    /// Only Ignore has a setter, so a handler can change that flag and just read the other values.
    /// </summary>
    public class ZipErrorEventArgs : System.EventArgs {
        internal string _Description;
        internal int _ErrorCode;
        internal int _Index;
        internal string _Filename;
        internal bool _Ignore;
        public string Description {
            get {
                string value = this._Description;
                return value;
            }
        }
        public int ErrorCode {
            get {
                int value = this._ErrorCode;
                return value;
            }
        }
        public int Index {
            get {
                int value = this._Index;
                return value;
            }
        }
        public string Filename {
            get {
                string value = this._Filename;
                return value;
            }
        }
        public bool Ignore {
            get {
                bool result = this._Ignore;
                return result;
            }
            set {
                this._Ignore = value;
            }
        }
        public ZipErrorEventArgs() {
        }
    }
    /// <summary>
    /// Unlike the other argument classes, both properties are settable, so a handler can change the
    /// file name as well as the overwrite flag.
    /// </summary>
    public class ZipOverwriteEventArgs : System.EventArgs {
        internal string _Filename;
        internal bool _Overwrite;
        public string Filename {
            get {
                string result = this._Filename;
                return result;
            }
            set {
                this._Filename = value;
            }
        }
        public bool Overwrite {
            get {
                bool result = this._Overwrite;
                return result;
            }
            set {
                this._Overwrite = value;
            }
        }
        public ZipOverwriteEventArgs() {
        }
    }
    public class ZipProgressEventArgs : System.EventArgs {
        internal byte[] _DataB;
        internal string _Filename;
        internal long _BytesProcessed;
        internal int _PercentProcessed;
        public byte[] DataB {
            get {
                byte[] value = this._DataB;
                return value;
            }
        }
        /// <summary>
        /// Converted from DataB through ipz72c31e on every read, so the text always matches the
        /// current bytes.
        /// </summary>
        public string Data {
            get {
                string value = nsoftware.core.j2cs.ipz72c31e.a(this.DataB);
                return value;
            }
        }
        public string Filename {
            get {
                string value = this._Filename;
                return value;
            }
        }
        public long BytesProcessed {
            get {
                long value = this._BytesProcessed;
                return value;
            }
        }
        public int PercentProcessed {
            get {
                int value = this._PercentProcessed;
                return value;
            }
        }
        public ZipProgressEventArgs() {
        }
    }
    public class ZipBeginFileEventArgs : System.EventArgs {
        /// <summary>
        /// Set internally before the event is raised; handlers only read it.
        /// </summary>
        internal int _Index;
        public int Index {
            get {
                int value = this._Index;
                return value;
            }
        }
        public ZipBeginFileEventArgs() {
        }
    }
    public class ZipEndFileEventArgs : System.EventArgs {
        /// <summary>
        /// Set internally before the event is raised; handlers only read it, as in the begin-file
        /// arguments.
        /// </summary>
        internal int _Index;
        public int Index {
            get {
                int value = this._Index;
                return value;
            }
        }
        public ZipEndFileEventArgs() {
        }
    }
}
