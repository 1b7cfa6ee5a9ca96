/*
 * Reads and edits ZIP archives. ipz72c31bh scans backward for the end record, switching to the
 * Zip64 records when the count or offset is saturated, and parses each central directory header
 * into an ipz72c31o. On request it checks an entry's local header and builds a stream chain: a
 * byte-range reader, optional decryption, then a stored or inflate stage. Deletion copies the kept
 * entries into a temporary file with new central headers and end records, replaces the original
 * and re-parses it. Suspend and resume methods close and reopen the handle. ipz72c31bo adds
 * writing through ipz72c31g, and ipz72c31ai and ipz72c31bp decrypt traditional data and encrypt
 * AES data.
 */
namespace nsoftware.core {
internal class ipz72c31bh {
  /// <summary>
  /// Shared read handle; j(), e(), h() and a(int) all read from its current position, so each
  /// parsing step seeks before reading.
  /// </summary>
  internal ipz72c31a8 archiveFile;
  /// <summary>
  /// One entry per central directory header, in directory order; set to null by ac(), which makes
  /// c(int) fail.
  /// </summary>
  internal ipz72c31o[] entries;
  /// <summary>
  /// Receives reports through a(bool, ipz72c31bi, int) and decides whether checking continues.
  /// </summary>
  private ipz72c31am owner;
  /// <summary>
  /// Created on first use as a 2000-byte buffer and reused by every copyBytes call.
  /// </summary>
  private byte[] copyBuffer;
  public virtual void ad(byte[] password) {
    this.password = password;
  }
  /// <summary>
  /// Set when the file exceeds 32 bits, when the end record is saturated or when any central header
  /// has an all-ones size or offset; once set, every later header goes through applyZip64Extra.
  /// </summary>
  protected internal bool zip64 = false;
  internal ipz72c31aj encryptionHelper = null;
  /// <summary>
  /// ipz72c31bo treats a nonzero value as a central directory that still has to be overwritten.
  /// </summary>
  internal long centralDirOffset = 0;
  /// <summary>
  /// Empty means names and comments are decoded with ipz72c31aw.a(data) alone.
  /// </summary>
  internal nsoftware.core.j2cs.ipz72c31a encoding = nsoftware.core.j2cs.ipz72c31a.a("");
  internal nsoftware.core.j2cs.ipz72c31a comment = nsoftware.core.j2cs.ipz72c31a.a("");
  internal nsoftware.core.j2cs.ipz72c31a name = nsoftware.core.j2cs.ipz72c31a.a("");
  protected internal byte[] password = new byte[0];
  /// <summary>
  /// Entry count from the end record or, when consulted, the Zip64 end record; -1 until d() runs.
  /// </summary>
  public int k = -1;
  /// <summary>
  /// In/out buffer for findExtraField when remove is true: it receives the extra data with the
  /// matched record cut out.
  /// </summary>
  internal byte[] extraBuffer = null;
  /// <summary>
  /// File length captured by c() so that g() and i() can tell whether the file changed while
  /// suspended.
  /// </summary>
  private long savedLength = 0;
  private bool suspended = false;
  public ipz72c31bh(ipz72c31am am) {
    owner = am;
  }
  public ipz72c31bh(nsoftware.core.j2cs.ipz72c31a name, nsoftware.core.j2cs.ipz72c31a encoding, ipz72c31am am) : this(am) {
    this.encoding = encoding;
    this.name = name;
    // Files larger than 4294967295 bytes are flagged Zip64 before any record is read.
    nsoftware.core.j2cs.ipz72c31i file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name));
    if (file.i() > ipz72c31bh.maxUInt32) {
      zip64 = true;
    }
    archiveFile = new ipz72c31a8(file, nsoftware.core.j2cs.ipz72c31a.a("r"));
    // If parsing fails, the handle is closed before the exception is rethrown.
    try {
      d();
    }
    catch (System.IO.IOException z2) {
      archiveFile.f();
      throw z2;
    }
  }
  public ipz72c31bh(byte[] bytes, nsoftware.core.j2cs.ipz72c31a encoding, ipz72c31am am) : this(am) {
    this.encoding = encoding;
    name = nsoftware.core.j2cs.ipz72c31a.a("");
    archiveFile = new ipz72c31a8(bytes);
    d();
  }
  /// <summary>
  /// Builds the value from the highest index down, shifting left one byte per step, so bytes 0x34,
  /// 0x12 at at give 0x1234.
  /// </summary>
  private static long parseLittleEndian(byte[] readFrom, int at, int length) {
    if (at > readFrom.Length - (length - 1)) {
      throw new System.IO.IOException("Internal out of bounds error in ParseLeShort.");
    }
    long value = 0;
    int i;
    for (i = length - 1; i >= 0; i--) {
      value = (value << 8) | (readFrom[at + i] & 0xFF);
    }
    return value;
  }
  /// <summary>
  /// Two-byte and, below, eight-byte little-endian readers over a byte array, used on extra-field
  /// data.
  /// </summary>
  public static int b(byte[] data, int start) {
    int k2 = (int) (ipz72c31bh.parseLittleEndian(data, start, 2));
    return k2;
  }
  public static long a(byte[] bytes, int start) {
    long k2 = ipz72c31bh.parseLittleEndian(bytes, start, 8);
    return k2;
  }
  /// <summary>
  /// Streaming readers: b() one unsigned byte, j() two bytes, e() four bytes, h() eight bytes, all
  /// little-endian and each advancing the shared position.
  /// </summary>
  internal int b() {
    int k2 = archiveFile.a() & 0xFF;
    return k2;
  }
  internal int j() {
    // C# evaluates operands left to right, so the first byte read becomes the low byte.
    int k2 = this.b() | (this.b() << 8);
    return k2;
  }
  internal int e() {
    int k2 = this.j() | (this.j() << 16);
    return k2;
  }
  internal long h() {
    // Each 32-bit read is masked to avoid sign extension; the first becomes the low half.
    long k2 = (this.e() & 0xFFFFFFFFL) | (long) ((this.e() & 0xFFFFFFFFL)) << 32;
    return k2;
  }
  /// <summary>
  /// Reads length bytes at the current position and decodes them as a name or comment with the
  /// configured encoding.
  /// </summary>
  internal nsoftware.core.j2cs.ipz72c31a a(int length) {
    byte[] data = new byte[length];
    archiveFile.a(data, 0, data.Length);
    nsoftware.core.j2cs.ipz72c31a k2 = encoding.c("") ? ipz72c31aw.a(data) : ipz72c31aw.a(data, encoding);
    return k2;
  }
  /// <summary>
  /// Reads the Zip64 locator found 20 bytes before the end record, follows its offset to the Zip64
  /// end record and takes the 64-bit entry count and directory offset from there.
  /// </summary>
  internal void a(long endRecord) {
    // The +1 cancels the decrement at the top of the loop, so the first probe is exactly endRecord
    // - 20; later probes step back one byte.
    long pos = endRecord - 20 + 1;
    do {
      pos--;
      // 65557 is the 22-byte end record plus the largest 65535-byte comment, the farthest a match
      // can be from the end.
      if (pos < 0 || archiveFile.d() - pos > 65557L) {
        throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("The central directory was not found."));
      }
      archiveFile.a(pos);
    }
    while (this.e() != 117853008);
    // Locator fields in order: disk holding the Zip64 end record (must be 0), its 8-byte offset,
    // and total disks (must be 1).
    if (this.e() != 0) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Archives spanning multiple disks are not supported."));
    }
    long k2 = this.h();
    if (this.e() != 1) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Archives spanning multiple disks are not supported."));
    }
    archiveFile.a(k2);
    int l = this.e();
    if (l != 101075792) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("The Zip64 central directory was not found."));
    }
    // Skips the record size and version made by; a version needed above 45 is rejected.
    this.h();
    this.j();
    int versionNeeded = this.j();
    if (versionNeeded > 45) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("The archive was created using an unsupported version of Zip."));
    }
    // This 8-byte read covers both 4-byte disk numbers, so either one being nonzero rejects the
    // archive; the next read, entries on this disk, is skipped.
    long n = this.h();
    if (n != 0) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Archives spanning multiple disks are not supported."));
    }
    this.h();
    // The total must fit an int because it sizes the entries array.
    long q = this.h();
    if (q < 0 || q > int.MaxValue) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid number of entries in the Zip64 central directory."));
    }
    k = (int) q;
    // Skips the central directory size; only the offset is kept.
    this.h();
    centralDirOffset = this.h();
  }
  /// <summary>
  /// Pulls the record with header ID 1 out of extraBuffer, leaving the remaining records there.
  /// </summary>
  private byte[] takeZip64Extra() {
    byte[] data = this.findExtraField(extraBuffer, 1, true);
    return data;
  }
  /// <summary>
  /// Walks the data as records of a 2-byte ID, a 2-byte length and a payload, and returns a copy of
  /// the first matching payload, or an empty array. For records [ID 1, len 16][ID 10, len 32], a
  /// search for 10 skips 20 bytes and copies the 32 bytes at offset 24.
  /// </summary>
  private byte[] findExtraField(byte[] extra, int headerId, bool remove) {
    if (extra.Length == 0) return new byte[0];
    if (extra.Length < 4) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid format for extra data."));
    }
    int i = 0;
    for (; ; ) {
      // Landing exactly on the end means no match; a length that runs past the end is caught by
      // the checks.
      if (i == extra.Length) return new byte[0];
      if (extra.Length < i + 4) {
        throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid format for extra data."));
      }
      int id = ipz72c31bh.b(extra, i);
      int len = ipz72c31bh.b(extra, i + 2);
      if (id != headerId) {
        i += 4 + len;
        continue;
      }
      byte[] data = new byte[len];
      if (i + 4 + len > extra.Length) {
        throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Unexpected end to extra data."));
      }
      nsoftware.core.j2cs.ipz72c31f.a(extra, i + 4, data, 0, data.Length);
      if (!remove) return data;
      // The new extraBuffer is the bytes before the record followed by the bytes after it; with no
      // match, extraBuffer stays as it was.
      extraBuffer = new byte[extra.Length - (data.Length + 4)];
      nsoftware.core.j2cs.ipz72c31f.a(extra, 0, extraBuffer, 0, i);
      nsoftware.core.j2cs.ipz72c31f.a(extra, i + 4 + data.Length, extraBuffer, i, extraBuffer.Length - i);
      return data;
    }
  }
  /// <summary>
  /// Replaces an entry's 32-bit placeholders with the 64-bit values from its Zip64 record and
  /// strips that record from the entry's stored extra data. Values exist only for fields that are
  /// all ones, in the fixed order uncompressed size, compressed size, local header offset; with
  /// both sizes saturated the record holds 16 bytes.
  /// </summary>
  private void applyZip64Extra(ipz72c31o entry) {
    byte[] data = entry.h();
    extraBuffer = data;
    byte[] extra = this.takeZip64Extra();
    data = extraBuffer;
    entry.b(data);
    if (extra.Length > 0) {
      entry.a(true);
    }
    int rp = 0;
    if (entry.o() == ipz72c31bh.maxUInt32) {
      entry.d(ipz72c31bh.a(extra, rp));
      rp += 8;
    }
    if (entry.a() == ipz72c31bh.maxUInt32) {
      entry.a(ipz72c31bh.a(extra, rp));
      rp += 8;
    }
    if (entry.c() == ipz72c31bh.maxUInt32) {
      entry.e(ipz72c31bh.a(extra, rp));
      rp += 8;
    }
    // Every byte of the record must be consumed by a saturated field; leftover bytes are rejected.
    if (rp != extra.Length) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid Zip64 Extra Data Header. [" + rp + "]"));
    }
  }
  /// <summary>
  /// The local Zip64 record always holds both sizes, uncompressed first, so it must be exactly 16
  /// bytes; the values are returned on a throwaway entry.
  /// </summary>
  private ipz72c31o parseLocalZip64Extra(byte[] extraData) {
    ipz72c31o k2 = new ipz72c31o(nsoftware.core.j2cs.ipz72c31a.a("dummy"));
    extraBuffer = extraData;
    byte[] extra = this.takeZip64Extra();
    int j = 0;
    k2.d(ipz72c31bh.a(extra, j));
    j += 8;
    k2.a(ipz72c31bh.a(extra, j));
    j += 8;
    if (j != extra.Length) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid Zip64 Local Extra Data Header. [" + j + "]"));
    }
    return k2;
  }
  internal void d() {
    // 22 is the size of an end record with no comment, so the scan starts at the latest position
    // where one could begin.
    long pos = archiveFile.d() - 22;
    do {
      if (pos < 0 || archiveFile.d() - pos > 65557L) {
        throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("The central directory was not found."));
      }
      archiveFile.a(pos--);
    }
    while (this.e() != 101010256);
    // Reading the signature moved the position 4 bytes past the match, so this is the record's
    // start; the fields below are read at fixed offsets from it.
    long endRecord = archiveFile.b() - 4;
    if (this.j() != 0) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Archives spanning multiple disks are not supported."));
    }
    archiveFile.a(endRecord + 10);
    k = this.j();
    archiveFile.a(endRecord + 16);
    centralDirOffset = this.e() & 0xFFFFFFFFL;
    // An all-ones offset or a count of 65535 means the real values are in the Zip64 records.
    if (centralDirOffset == ipz72c31bh.maxUInt32 || k == 65535) {
      zip64 = true;
      this.a(endRecord);
    }
    archiveFile.a(endRecord + 20);
    int archiveCommentLen = this.j();
    if (archiveCommentLen > 0) {
      comment = this.a(archiveCommentLen);
    }
    long archiveLength = archiveFile.d();
    // Each central header is at least 46 bytes, so with 1000 bytes after the offset at most 21
    // entries are accepted.
    if (k < 0 || centralDirOffset < 0 || centralDirOffset > archiveLength || k > (archiveLength - centralDirOffset) / 46) {
      throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Invalid number of entries in the central directory."));
    }
    archiveFile.a(centralDirOffset);
    entries = new ipz72c31o[k];
    for (int i = 0; i < k; i++) {
      long headerStart = archiveFile.b();
      // Headers are read one after another: after the name, extra data and comment, the position
      // lands on the next header.
      if (this.e() != 33639248) {
        throw new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Wrong central directory signature."));
      }
      archiveFile.a(headerStart + 6);
      int madeByVersion = this.j();
      archiveFile.a(headerStart + 8);
      int flags = this.j();
      bool encrypted = (flags & 1) == 1;
      int method = this.j();
      int dostime = this.e();
      int crc = this.e();
      long cSize = this.e() & 0xFFFFFFFFL;
      long size = this.e() & 0xFFFFFFFFL;
      int nameLen = this.j();
      int extraLen = this.j();
      int commentLen = this.j();
      // Skips the 2-byte fields at offsets 34 and 36; the 4-byte value read next starts at 38.
      this.j();
      this.j();
      int intAttributes = this.e();
      // After the offset at 42 is read, the position is at 46, where the name begins.
      archiveFile.a(headerStart + 42);
      long localHdrOffset = this.e() & 0xFFFFFFFFL;
      // One saturated field makes the whole archive Zip64, so every following header is also
      // checked for a Zip64 record.
      if (localHdrOffset == ipz72c31bh.maxUInt32 || cSize == ipz72c31bh.maxUInt32 || size == ipz72c31bh.maxUInt32) {
        zip64 = true;
      }
      nsoftware.core.j2cs.ipz72c31a rname = this.a(nameLen);
      ipz72c31o tEntry = new ipz72c31o(rname);
      // Method 99 is recorded through d(true) rather than as a method.
      if (method != 99) tEntry.f(method); else tEntry.d(true);
      // The signed CRC is masked to its unsigned 32-bit value.
      tEntry.c((crc & 0xFFFFFFFFL));
      tEntry.d(size);
      tEntry.a(cSize);
      tEntry.g(dostime);
      tEntry.c(encrypted);
      tEntry.h(flags);
      tEntry.b(madeByVersion);
      tEntry.c(intAttributes);
      tEntry.a(i);
      tEntry.e(localHdrOffset);
      if (extraLen > 0) {
        byte[] extra = new byte[extraLen];
        archiveFile.a(extra, 0, extraLen);
        tEntry.b(extra);
        if (zip64) {
          this.applyZip64Extra(tEntry);
        }
        // For entries reporting m(), the payload of extra record 39169 is given to the entry, and
        // one ipz72c31aj is created and shared for the archive.
        if (tEntry.m()) {
          byte[] tData = this.findExtraField(extra, 39169, false);
          tEntry.a(tData);
          if (encryptionHelper == null) {
            encryptionHelper = new ipz72c31aj();
          }
        }
      }
      if (commentLen > 0) {
        tEntry.a(this.a(commentLen));
      }
      entries[i] = tEntry;
    }
  }
  public ipz72c31o b(int pos) {
    ipz72c31o k2 = entries[pos];
    return k2;
  }
  /// <summary>
  /// Reports a problem with entry pos to the owner. should is the default answer, and the owner may
  /// change answer[0]; false throws error, true lets the caller continue.
  /// </summary>
  protected internal void a(bool should, ipz72c31bi error, int pos) {
    bool[] answer = new bool[1];
    answer[0] = should;
    owner.a(nsoftware.core.j2cs.ipz72c31a.a(error.a()), 0, pos, name, answer);
    if (!answer[0]) {
      throw error;
    }
  }
  /// <summary>
  /// Compares the local header at the entry's offset with the central directory values and returns
  /// where the data starts: offset + 30 + name length + extra length. A header at 1000 with a
  /// 9-byte name and no extra data gives 1039.
  /// </summary>
  private long checkLocalHeader(ipz72c31o entry, int index) {
    long cdEntryHeaderOffset = entry.c();
    archiveFile.a(cdEntryHeaderOffset);
    if (this.e() != 67324752) {
      this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Wrong local header signature")), index);
    }
    archiveFile.a(cdEntryHeaderOffset + 6);
    int flags = this.j();
    if (entry.q() != ((flags & 1) == 1)) {
      this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Encryption bit mismatch")), index);
    }
    if (entry.f() != this.j()) {
      this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Compression method mismatch")), index);
    }
    long dostime = this.e();
    // A zero local time is not compared, and a mismatch defaults to continuing, unlike the other
    // checks.
    if (dostime != 0 && entry.p() != dostime) {
      this.a(true, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Dos time mismatch")), index);
    }
    archiveFile.a(cdEntryHeaderOffset + 26);
    int nameLen = this.j();
    int extraLen = this.j();
    long entryBodyOffset = cdEntryHeaderOffset + 30 + nameLen + extraLen;
    long bodyOffset;
    // With flag bit 3 set, the CRC and sizes come after the data, so only the body offset is
    // computed.
    bool hasDataDescriptor = (flags & 8) == 8;
    if (hasDataDescriptor) {
      bodyOffset = entryBodyOffset;
    }
    else {
      long sza = 0, szb = 0;
      archiveFile.a(cdEntryHeaderOffset + 14);
      // Read as unsigned 32 bits to match the masked CRC stored from the central header.
      if (entry.n() != ((long) ((uint) this.e()))) {
        this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("CRC mismatch")), index);
      }
      long cSize = this.e() & 0xFFFFFFFFL;
      long size = this.e() & 0xFFFFFFFFL;
      if (cSize != ipz72c31bh.maxUInt32) {
        szb = cSize;
      }
      if (size != ipz72c31bh.maxUInt32) {
        sza = size;
      }
      // If either local size is saturated, both sizes are taken from the local Zip64 record
      // instead.
      if (cSize == ipz72c31bh.maxUInt32 || size == ipz72c31bh.maxUInt32) {
        archiveFile.a(cdEntryHeaderOffset + 30 + nameLen);
        byte[] extraData = new byte[extraLen];
        for (int i = 0; i < extraLen; i++) {
          extraData[i] = archiveFile.a();
        }
        ipz72c31o extra = this.parseLocalZip64Extra(extraData);
        szb = extra.a();
        sza = extra.o();
      }
      if (sza != entry.o()) {
        this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Decompressed size mismatch in local header")), index);
      }
      if (szb != entry.a()) {
        this.a(false, new ipz72c31bi(nsoftware.core.j2cs.ipz72c31a.a("Ccompressed size mismatch in local header")), index);
      }
      bodyOffset = entryBodyOffset;
    }
    return bodyOffset;
  }
  /// <summary>
  /// Writes the low length bytes of val, least significant first; -1 with length 4 writes four 0xFF
  /// bytes.
  /// </summary>
  private void writeLittleEndian(nsoftware.core.j2cs.ipz72c31c os, long val, int length) {
    int i;
    for (i = 0; i < length; i++) {
      os.ag((byte) (val >> (8 * i)));
    }
  }
  /// <summary>
  /// Copies in chunks of at most 2000 bytes. A negative amount copies until a read returns fewer
  /// bytes than asked, and a short read also ends a positive copy. With a monitor, the loop stops
  /// when f() is true and otherwise calls n(0) for each chunk.
  /// </summary>
  private void copyBytes(ipz72c31a8 ifile, nsoftware.core.j2cs.ipz72c31c os, long amount, ipz72c31w ipzmonitor) {
    if (copyBuffer == null) copyBuffer = new byte[2000];
    long howto = amount;
    while (howto != 0) {
      if (ipzmonitor != null) {
        if (ipzmonitor.f()) break;
        ((ipz72c31bf) ipzmonitor).n(0);
      }
      int len = (howto > 2000) || (howto <= -1) ? (int) (2000) : (int) (howto);
      int read = ifile.a(copyBuffer, 0, len);
      os.af(copyBuffer, 0, read);
      howto = (read == len) ? (howto - len) : 0;
    }
  }
  /// <summary>
  /// Removes each entry i with del[i] true by writing a new file: kept local entries are copied
  /// back to back, their central headers are rewritten with new offsets, and the end records get
  /// new counts, size and offset. The result replaces the original and d() re-parses it. del needs
  /// one flag per entry, and monitor must not be null.
  /// </summary>
  public void a(bool[] del, ipz72c31w monitor) {
    if (!archiveFile.e()) {
      throw new System.IO.IOException("Delete is not currently supported for in-memory archives.");
    }
    nsoftware.core.j2cs.ipz72c31i tempFile = nsoftware.core.j2cs.ipz72c31i.a("ipwz", "tmp");
    nsoftware.core.j2cs.ipz72c31c gout = new nsoftware.core.j2cs.ipz72c31c(tempFile);
    archiveFile.a(0L);
    long[] writepos = new long[entries.Length];
    long nwritten = 0;
    int nfiles = 0;
    int i;
    for (i = 0; i < entries.Length; i++) {
      long chunk;
      if (i == entries.Length - 1) {
        // An entry's local region runs to the next entry's header, or to the central directory for
        // the last entry, so local entries must be stored in central directory order.
        chunk = centralDirOffset - entries[i].c();
      }
      else {
        chunk = entries[i + 1].c() - entries[i].c();
      }
      if (!del[i]) {
        nfiles++;
        this.copyBytes(archiveFile, gout, chunk, monitor);
        // On cancellation the original archive is left as it was and the temporary output is
        // closed and dropped.
        if (monitor.f()) {
          gout.ac();
          tempFile.c();
          return;
        }
        // The kept entry's new local header offset is the number of bytes written before it.
        writepos[i] = nwritten;
        nwritten += chunk;
      }
      else {
        long toskip = chunk;
        // archiveFile.a(int) advances the position; long gaps are fed in steps of 1000000000 so
        // the final cast fits an int.
        for (int k = 1000000000; toskip > k; toskip -= k) {
          archiveFile.a(k);
        }
        archiveFile.a((int) toskip);
      }
    }
    int centralDirSize = 0;
    // The position is now at the old central directory; each header is read at fixed offsets and
    // either skipped or rewritten.
    for (i = 0; i < entries.Length; i++) {
      long centralHeaderStart = archiveFile.b();
      archiveFile.a(centralHeaderStart + 28);
      int nameLen = this.j();
      archiveFile.a(centralHeaderStart + 32);
      int commentLen = this.j();
      archiveFile.a(centralHeaderStart + 30);
      int extraLen = this.j();
      archiveFile.a(centralHeaderStart);
      if (del[i]) {
        archiveFile.a(46);
        archiveFile.a(nameLen + commentLen + extraLen);
        continue;
      }
      // The new Zip64 record needs 8 bytes per value above 4294967294 plus a 4-byte header; an
      // entry whose new offset alone is 5000000000 gets a 12-byte record.
      int ipzEntryLen = 0;
      if (entries[i].a() > ipz72c31m.b) ipzEntryLen += 8;
      if (entries[i].o() > ipz72c31m.b) ipzEntryLen += 8;
      if (writepos[i] > ipz72c31m.b) ipzEntryLen += 8;
      if (ipzEntryLen > 0) ipzEntryLen += 4;
      // Copies the header through the name length field, then writes the new extra length in place
      // of the old one.
      this.copyBytes(archiveFile, gout, 30, null);
      this.writeLittleEndian(gout, ipzEntryLen + entries[i].h().Length, 2);
      archiveFile.a(2);
      // Copies the comment length, disk number and attributes, then writes the new offset, set to
      // all ones when it goes in the Zip64 record.
      this.copyBytes(archiveFile, gout, 10, null);
      if (writepos[i] > ipz72c31m.b) {
        this.writeLittleEndian(gout, -1L, 4);
      }
      else {
        this.writeLittleEndian(gout, writepos[i], 4);
      }
      archiveFile.a(4);
      this.copyBytes(archiveFile, gout, nameLen, null);
      // Written as ID 1, length, uncompressed size, compressed size and offset, the order
      // applyZip64Extra reads.
      if (ipzEntryLen > 0) {
        this.writeLittleEndian(gout, 1L, 2);
        this.writeLittleEndian(gout, ipzEntryLen - 4, 2);
        if (entries[i].o() > ipz72c31m.b) {
          this.writeLittleEndian(gout, entries[i].o(), 8);
        }
        if (entries[i].a() > ipz72c31m.b) {
          this.writeLittleEndian(gout, entries[i].a(), 8);
        }
        if (writepos[i] > ipz72c31m.b) {
          this.writeLittleEndian(gout, writepos[i], 8);
        }
      }
      // When the archive was parsed as Zip64, h() no longer holds the old Zip64 record, so only
      // the new one is written.
      gout.a(entries[i].h());
      archiveFile.a(extraLen);
      this.copyBytes(archiveFile, gout, commentLen, null);
      centralDirSize += 46 + nameLen + commentLen + entries[i].h().Length + ipzEntryLen;
    }
    // Rewrites the Zip64 end record: the first 24 bytes are copied and the counts, size and offset
    // are replaced. The locator then points to the record's new position, nwritten +
    // centralDirSize.
    if (zip64) {
      this.copyBytes(archiveFile, gout, 24, null);
      this.writeLittleEndian(gout, nfiles, 8);
      this.writeLittleEndian(gout, nfiles, 8);
      this.writeLittleEndian(gout, centralDirSize, 8);
      this.writeLittleEndian(gout, nwritten, 8);
      archiveFile.a(32);
      this.copyBytes(archiveFile, gout, 8, null);
      this.writeLittleEndian(gout, nwritten + centralDirSize, 8);
      archiveFile.a(8);
      this.copyBytes(archiveFile, gout, 4, null);
    }
    // End record: the signature and disk numbers are copied, both counts are capped at 65535 when
    // above 65534, and the offset is all ones for Zip64 archives.
    this.copyBytes(archiveFile, gout, 8, null);
    int scount = nfiles;
    if (scount > 65534) scount = 65535;
    for (int j = 0; j < 2; j++) {
      this.writeLittleEndian(gout, scount, 2);
    }
    this.writeLittleEndian(gout, centralDirSize, 4);
    if (zip64) {
      this.writeLittleEndian(gout, -1L, 4);
    }
    else {
      this.writeLittleEndian(gout, nwritten, 4);
    }
    archiveFile.a(12);
    // Copies the comment length and comment through to the end of the file.
    this.copyBytes(archiveFile, gout, -1, null);
    gout.ac();
    // The source is closed before the original path is cleared and the temporary file moved onto
    // it; reopening and re-parsing makes entries match the new layout.
    archiveFile.f();
    nsoftware.core.j2cs.ipz72c31i temp = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name));
    if (!temp.c()) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("Unable to overwrite file "), name), nsoftware.core.j2cs.ipz72c31a.a("."))));
    }
    tempFile.a(temp);
    archiveFile = new ipz72c31a8(temp, nsoftware.core.j2cs.ipz72c31a.a("r"));
    d();
  }
  /// <summary>
  /// Opens entry i for reading: checks its local header, then stacks a byte-range reader over the
  /// shared file, an optional decryptor and a stored or inflate stage given the CRC.
  /// </summary>
  public nsoftware.core.j2cs.ipz72c31l c(int i) {
    if (entries == null) {
      throw new ipz72c31a0(nsoftware.core.j2cs.ipz72c31a.a("Zip file has closed"));
    }
    ipz72c31o zipEntry = this.b(i);
    long start = this.checkLocalHeader(zipEntry, i);
    int method = zipEntry.b();
    nsoftware.core.j2cs.ipz72c31l res = new ipz72c31q(archiveFile, start, zipEntry.a());
    if (zipEntry.q()) {
      // An empty password array counts as no password, so encrypted entries fail here.
      if (password.Length == 0) {
        throw new ipz72c31ad(nsoftware.core.j2cs.ipz72c31a.a("A password is required, but was not supplied."));
      }
      if (zipEntry.m()) {
        res = new ipz72c31aa(res, password, zipEntry.t(), zipEntry.a(), encryptionHelper);
      }
      else {
        res = new ipz72c31ai(res, password, zipEntry.n(), zipEntry.p());
      }
    }
    bool doestretch = !zipEntry.m();
    nsoftware.core.j2cs.ipz72c31l ipzis;
    // Only methods 0 and 8 are accepted.
    switch (method) {
      case 0:
        ipzis = new ipz72c31bj(res, (int) ((zipEntry.n() & 0xFFFFFFFFL)), doestretch);
        break;
      case 8:
        ipzis = new ipz72c31ak(res, new ipz72c31ar(), 4096, (int) ((zipEntry.n() & 0xFFFFFFFFL)), doestretch);
        break;
      default:
        throw new ipz72c31a0(nsoftware.core.j2cs.ipz72c31a.a("Unsupported compression method"));
    }
    return ipzis;
  }
  /// <summary>
  /// While suspended the handle is already closed, so it is not closed again; clearing entries
  /// makes c(int) refuse further reads.
  /// </summary>
  public virtual void ac() {
    if (!suspended) {
      archiveFile.f();
    }
    entries = null;
  }
  /// <summary>
  /// Releases the handle and, for file-backed archives, records the file length for g() and i() to
  /// compare against.
  /// </summary>
  public void c() {
    archiveFile.f();
    suspended = true;
    if (!archiveFile.e()) {
      return;
    }
    savedLength = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name)).j();
  }
  /// <summary>
  /// Ends a suspension without reopening, or closes the handle if not suspended; either way the
  /// recorded length is cleared.
  /// </summary>
  public void f() {
    if (suspended) {
      suspended = false;
    }
    else {
      archiveFile.f();
    }
    savedLength = 0;
  }
  /// <summary>
  /// Reopens a suspended file-backed archive. If the length matches the recorded one, the parsed
  /// entries are kept; otherwise d() re-parses and the handle is closed if parsing fails.
  /// </summary>
  public void g() {
    if (!archiveFile.e()) {
      return;
    }
    suspended = false;
    nsoftware.core.j2cs.ipz72c31i file = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name));
    archiveFile = new ipz72c31a8(file, nsoftware.core.j2cs.ipz72c31a.a("r"));
    if (savedLength ==
      new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name)).
      j()) {
      return;
    }
    entries = null;
    try {
      d();
    }
    catch (System.IO.IOException ayv) {
      archiveFile.f();
      throw ayv;
    }
  }
  /// <summary>
  /// For file-backed archives, reports whether the length differs from the one recorded at
  /// suspension; change is judged by length alone. In-memory archives report false.
  /// </summary>
  public bool i() {
    bool k2;
    if (!archiveFile.e()) {
      k2 = false;
    }
    else {
      k2 = !(savedLength == new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name)).j());
    }
    return k2;
  }
  internal static long maxUInt32 = 4294967295L;
}

/// <summary>
/// Decrypts traditional ZIP encryption. decrypter.a() yields the next keystream byte and
/// decrypter.a(byte) advances the keys with the decrypted byte, so bytes must be processed strictly
/// in order.
/// </summary>
internal class ipz72c31ai : nsoftware.core.j2cs.ipz72c31l {
  internal nsoftware.core.j2cs.ipz72c31l input;
  internal nsoftware.core.ipz72c31i decrypter;
  internal long cRecord;
  internal long sRecord;
  /// <summary>
  /// Consumes the 12-byte header. The last decrypted byte must equal the CRC's top byte or the time
  /// value's second byte, or the password is rejected; every header byte updates the keys.
  /// </summary>
  private void readEncryptionHeader() {
    for (int i = 0; i < 12; i++) {
      int decryptedByte = input.x();
      if (i == 11) {
        byte c = (byte) (decryptedByte ^ decrypter.a());
        byte c1 = (byte) (cRecord >> 24);
        byte c2 = (byte) (sRecord >> 8);
        if ((c != c1) && (c != c2)) {
          throw new ipz72c31ad(nsoftware.core.j2cs.ipz72c31a.a("The password supplied is incorrect."));
        }
      }
      decrypter.a((byte) (decryptedByte ^ decrypter.a()));
    }
  }
  public override int x() {
    int n = input.x();
    int k2;
    if (n == -1) {
      k2 = -1;
    }
    else {
      int x = (((int) n & 0xFF) ^ decrypter.a());
      decrypter.a((byte) x);
      k2 = ((int) x & 0xFF);
    }
    return k2;
  }
  public override int y(byte[] bytedata, int pos, int len) {
    int readLen = input.y(bytedata, pos, len);
    for (int i = 0; i < readLen; i++) {
      // Each byte is decrypted in place and fed back before the next one.
      bytedata[pos + i] = (byte) (((int) bytedata[pos + i] & 0xFF) ^ decrypter.a());
      decrypter.a((byte) bytedata[pos + i]);
    }
    int k2 = readLen;
    return k2;
  }
}

/// <summary>
/// Passes stored data through unchanged, updating a checksum that is compared on close; single-byte
/// reads throw.
/// </summary>
internal class ipz72c31bj : nsoftware.core.j2cs.ipz72c31l {
  internal nsoftware.core.j2cs.ipz72c31l @in;
  internal nsoftware.core.ipz72c31t check;
  internal int storedChecksum;
  public override int x() {
    throw new System.IO.IOException("Method not supported");
  }
  public override int y(byte[] b, int pos, int len) {
    int res = @in.y(b, pos, len);
    if (check != null) {
      check.f(b, pos, res);
    }
    int k2 = res;
    return k2;
  }
  public override void ac() {
    @in.ac();
    // Compared as unsigned 32 bits, only after the inner stream is closed.
    if ((check != null) && ((storedChecksum & 0xFFFFFFFFL) != check.e())) {
      throw new nsoftware.core.ipz72c31c(nsoftware.core.j2cs.ipz72c31a.a("The CRC checksum is incorrect."));
    }
  }
}

/// <summary>
/// Reads the window from start to end of the shared file, moving start forward as data is consumed.
/// </summary>
internal class ipz72c31q : nsoftware.core.j2cs.ipz72c31l {
  internal nsoftware.core.ipz72c31a8 ifile;
  internal long start;
  internal long end;
  public override int x() {
    int k2;
    if (start == end) {
      k2 = -1;
    }
    else {
      // Seeks before every read because other code moves the shared file position.
      ifile.a(start++);
      k2 = ifile.a() & 0xFF;
    }
    return k2;
  }
  public override int y(byte[] bytedata, int pos, int maxread) {
    // Requests are trimmed to the bytes left, and -1 signals that none remain.
    if (maxread > end - start) {
      maxread = (int) (end - start);
      if (maxread == 0) {
        return -1;
      }
    }
    ifile.a(start);
    int actualMax = ifile.a(bytedata, pos, maxread);
    if (actualMax > 0) {
      start += actualMax;
    }
    return actualMax;
  }
}

/// <summary>
/// Read-write archive: parses the existing directory, then gives the entries and Zip64 flag to
/// ipz72c31g, which does the writing; most members forward to it.
/// </summary>
internal class ipz72c31bo : ipz72c31bh, ipz72c31y {
  internal ipz72c31g dynZip;
  internal nsoftware.core.j2cs.ipz72c31g file = null;
  public ipz72c31bo(nsoftware.core.j2cs.ipz72c31a name, nsoftware.core.j2cs.ipz72c31a encoding, ipz72c31am am) : base(am) {
    this.encoding = encoding;
    this.name = name;
    nsoftware.core.j2cs.ipz72c31i iFile = new nsoftware.core.j2cs.ipz72c31i(nsoftware.core.j2cs.ipz72c31a.a(name));
    if (!iFile.e()) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a(nsoftware.core.j2cs.ipz72c31a.a("File "), name), nsoftware.core.j2cs.ipz72c31a.a(" does not exist or has been deleted."))));
    }
    archiveFile = new ipz72c31a8(name, nsoftware.core.j2cs.ipz72c31a.a("rw"));
    // The writer works on the handle obtained from the read-write archive file.
    this.file = archiveFile.c();
    dynZip = new ipz72c31g(this.file, encoding);
    d();
    dynZip.z(zip64);
    dynZip.a(entries);
  }
  public void z(bool value) {
    dynZip.z(value);
  }
  public void aa(bool value) {
    dynZip.aa(value);
  }
  public void ab(bool value) {
    dynZip.ab(value);
  }
  public override void ac() {
    base.ac();
    dynZip.ac();
  }
  /// <summary>
  /// Keeps the password for reading and passes it on for writing.
  /// </summary>
  public override void ad(byte[] password) {
    this.password = password;
    dynZip.ad(password);
  }
  /// <summary>
  /// On the first added entry, both handles move to the old central directory so new data
  /// overwrites it, and centralDirOffset is zeroed so this happens only once.
  /// </summary>
  public void ae(ipz72c31o entry) {
    if (centralDirOffset != 0) {
      archiveFile.a(centralDirOffset);
      file.a(centralDirOffset);
      dynZip.al(centralDirOffset);
      dynZip.b();
      centralDirOffset = 0;
    }
    dynZip.ae(entry);
  }
  public void a() {
    dynZip.a();
  }
  public void af(byte[] bytedata, int pos, int len) {
    dynZip.af(bytedata, pos, len);
  }
  public void ag(int inByte) {
    dynZip.ag(inByte);
  }
  public void ah(int value) {
    dynZip.ah(value);
  }
  public void ai() {
    dynZip.ai();
  }
  public void aj() {
    dynZip.aj();
  }
  public void ak(nsoftware.core.j2cs.ipz72c31a path) {
    dynZip.ak(path);
  }
  public void al(long value) {
    dynZip.al(value);
  }
}

internal class ipz72c31m {
  public static long a = 4200000000L;
  /// <summary>
  /// The delete rewrite puts values above b, that is 4294967295 and up, into Zip64 records.
  /// </summary>
  public static long b = 4294967294L;
}

/// <summary>
/// Zip AES output: writes the salt and password verifier first, encrypts data in 16-byte blocks,
/// adds the ciphertext to a MAC and ends with a 10-byte authentication code.
/// </summary>
internal class ipz72c31bp : ipz72c31bq {
  internal ipz72c31bq finalOut = null;
  internal byte[] encryptionKey = null;
  internal byte[] macKey = null;
  internal byte[] salt = null;
  internal byte[] passwordVerifier = null;
  internal ipz72c31bl cipher = null;
  internal ipz72c31bk mac = new ipz72c31bk();
  /// <summary>
  /// Counts only the salt, the verifier and the 10-byte code, not the encrypted data.
  /// </summary>
  internal int outputCount = 0;
  internal bool finished = false;
  /// <summary>
  /// Holds up to 15 bytes of an unfinished block; offset is how many.
  /// </summary>
  internal byte[] buffer = new byte[16];
  internal int offset = 0;
  /// <summary>
  /// Derives the salt, keys and verifier through l from p and an ipz72c31al built from ak, then
  /// keys the cipher and the MAC.
  /// </summary>
  private void initialize(int ak, byte[] p, ipz72c31aj l) {
    ipz72c31al v12 = new ipz72c31al(ak);
    l.a(p, v12);
    salt = l.c();
    encryptionKey = l.d();
    macKey = l.a();
    passwordVerifier = l.b();
    try {
      cipher = new ipz72c31bl(encryptionKey);
      mac = new ipz72c31bk();
      byte[] key = mac.b(macKey);
      mac.a(key);
    }
    catch (System.Exception exx) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(ipz72c31h.a(exx)));
    }
  }
  public ipz72c31bp(ipz72c31bq output, int ak, byte[] p, ipz72c31aj l) {
    finalOut = output;
    try {
      this.initialize(ak, p, l);
    }
    catch (System.Exception aay12) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(ipz72c31h.a(aay12)));
    }
    // Salt and verifier come before all encrypted data.
    output.an(salt, 0, salt.Length);
    output.an(passwordVerifier, 0, passwordVerifier.Length);
    outputCount += salt.Length + passwordVerifier.Length;
  }
  public int c() {
    int k2 = outputCount;
    return k2;
  }
  public void am(bool parity) {
  }
  /// <summary>
  /// First tops up a partial block, which is encrypted in place, added to the MAC and written once
  /// it reaches 16 bytes. Whole blocks from the input follow, and any remainder is kept. Writing 20
  /// then 13 bytes emits 16 and keeps 4, then fills that block with 12 of the 13 and keeps 1.
  /// </summary>
  public void an(byte[] b, int off, int len) {
    if (finished) {
      throw new System.IO.IOException("Zip AES output was already finished.");
    }
    try {
      if (offset > 0) {
        int needed = 0;
        needed = 16 - offset;
        if (len < needed) needed = len;
        nsoftware.core.j2cs.ipz72c31f.a(b, off, buffer, offset, needed);
        offset += needed;
        if (offset == 16) {
          cipher.a(buffer);
          mac.c(buffer);
          finalOut.an(buffer, 0, 16);
          offset = 0;
        }
        off += needed;
        len -= needed;
      }
      if (len > 0) {
        int remainder = len - (len % 16);
        if (remainder > 0) {
          byte[] ipzCipher;
          ipzCipher = ipz72c31aw.b(b, off, remainder);
          cipher.a(ipzCipher);
          mac.c(ipzCipher);
          finalOut.an(ipzCipher, 0, ipzCipher.Length);
        }
        nsoftware.core.j2cs.ipz72c31f.a(b, off + remainder, buffer, 0, len % 16);
        offset = len % 16;
      }
    }
    catch (System.Exception tbs16) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(ipz72c31h.a(tbs16)));
    }
  }
  public void ao(int inByte) {
    byte[] b = new byte[1];
    b[0] = (byte) inByte;
    this.an(b, 0, 1);
  }
  /// <summary>
  /// Finishes if needed and returns the underlying output.
  /// </summary>
  public ipz72c31bq b() {
    if (!finished) {
      this.finish();
    }
    ipz72c31bq k2 = finalOut;
    return k2;
  }
  /// <summary>
  /// Encrypts the whole buffer but writes and authenticates only its first offset bytes, then
  /// appends the first 10 MAC bytes and blocks further writes.
  /// </summary>
  private void finish() {
    try {
      if (offset > 0) {
        cipher.a(buffer);
        mac.c(ipz72c31aw.b(buffer, 0, offset));
        finalOut.an(buffer, 0, offset);
      }
      byte[] authCode = mac.a();
      finalOut.an(authCode, 0, 10);
      outputCount += 10;
      finished = true;
    }
    catch (System.Exception tbs17) {
      throw new System.IO.IOException(nsoftware.core.j2cs.ipz72c31a.a(ipz72c31h.a(tbs17)));
    }
  }
  /// <summary>
  /// Unlike b(), finishing a second time throws.
  /// </summary>
  public void ap() {
    if (!finished) {
      this.finish();
    }
    else {
      throw new System.IO.IOException("Zip AES output was already finished.");
    }
  }
  public void aq() {
    finalOut.aq();
  }
  public void ar(nsoftware.core.j2cs.ipz72c31a arg0) {
    throw new System.IO.IOException("Not supported.");
  }
  public bool @as(nsoftware.core.j2cs.ipz72c31a arg0) {
    throw new System.IO.IOException("Not supported.");
  }
  public void at() {
    throw new System.IO.IOException("Not supported.");
  }
  public bool au() {
    bool k2 = false;
    return k2;
  }
}
}
