using System;
using System.IO;
using System.Security.Cryptography;
using nsoftware.core.j2cs;

namespace nsoftware.core {

/// <summary>
/// Writes a ZIP archive entry by entry. It keeps every finished entry so the central directory can
/// be written at the end. k counts the uncompressed bytes of the open entry, and l is the offset
/// where the next local header starts.
/// </summary>
internal class ipz72c31j : ipz72c31bd
{
  private int    descriptorFlag = 8;
  private int    encryptedFlag = 1;
  private bool   zip64 = false;
  private j2cs.ipz72c31a  comment = j2cs.ipz72c31a.a("");
  private ipz72c31aj strongKeys = null;
  private bool keyOption = true;
  internal byte[] g;

    public void a( bool value )
    {
      keyOption = value;
    }

    public void b( j2cs.ipz72c31a value )
    {
      comment = value;
    }

    public void b( bool value )
    {
      zip64 = value;
    }

    public void a( byte[] password )
    {
      du = password;
    }

  /// <summary>
  /// Builds the 12-byte traditional-encryption header. The last two bytes carry the high bytes of
  /// the checksum so a reader can test the password, e.g. 0xAABBCCDD gives g[10]=0xBB and
  /// g[11]=0xAA.
  /// </summary>
  private void InitEncryptionHeader( byte[] password, long checksum )
  {
    dv = new ipz72c31i( password );
    g = new byte[12];
    using ( RandomNumberGenerator random = RandomNumberGenerator.Create() )
    {
      random.GetBytes( g );
    }
    g[ 10 ] = (byte) ( checksum >> 16 );
    g[ 11 ] = (byte) ( checksum >> 24 );
    for ( int index = 0; index < 12; index = index + 1 )
    {
      // Each byte is encrypted with the current key byte before the keys are updated with the
      // plain byte. Swapping these two steps changes every later byte.
      byte encrypted = (byte) ( g[ index ] ^ dv.a() );
      dv.a( g[ index ] );
      g[ index ] = encrypted;
    }
  }

  private ipz72c31o currentEntry = null;
  private j2cs.ipz72c31j entries = new j2cs.ipz72c31j();
  private ipz72c31t crc = new ipz72c31t();
  internal long k = 0;
  internal long l = 0;
  internal j2cs.ipz72c31a m = j2cs.ipz72c31a.a( "" );

  public ipz72c31j( ipz72c31bq stream, j2cs.ipz72c31a encoding )
    : base( stream )
  {
    m = encoding;
  }

    public void a( ipz72c31o[] items )
    {
      for ( int index = 0; index < items.Length; index = index + 1 )
      {
        entries.c( items[ index ] );
      }
    }

    public void a( long offset )
    {
      l = offset;
    }

  /// <summary>
  /// Flags stored on the entry (any value but -1) win over the computed ones.
  /// </summary>
  private int GetFlags( ipz72c31o entry )
  {
    int flags, result;
    if ( ( entry.j() != -1 ) )
    {
      result = entry.j();
    }
    else
    {
      flags = 0;
      if ( entry.q() )
      {
        flags = flags | encryptedFlag;
      }
      // Streams that cannot seek back report true here, so sizes and CRC follow the data in a
      // descriptor.
      if ( base.e.au() )
      {
        flags = flags | descriptorFlag;
      }
      result = flags;
    }
    return result;
  }

  public void d()
  {
    if ( base.e is ipz72c31an )
    {
      ( (ipz72c31an)base.e ).ar( j2cs.ipz72c31a.a( "restore" ) );
    }
  }

  /// <summary>
  /// Rewinds to the last "restore" mark and drops the open entry. It then finishes the archive with
  /// the entries completed so far.
  /// </summary>
  public void a()
  {
    currentEntry = null;
    if ( base.e is ipz72c31an )
    {
      if ( !( (ipz72c31an)base.e ).@as( j2cs.ipz72c31a.a( "restore" ) ) )
      {
        throw new ipz72c31a0(  j2cs.ipz72c31a.a( "Unable to restore file." ) );
      }
      ( (ipz72c31an)base.e ).a();
      b();
    }
    else
    {
      throw new ipz72c31a0(  j2cs.ipz72c31a.a( "No restore point marked." ) );
    }
  }

  public void c( ipz72c31o entry )
  {
    if ( entries == null )
    {
      throw new ipz72c31a0( j2cs.ipz72c31a.a( "Can't put another zip entry -- stream was finished!" ) );
    }

    int method = entry.b();
    // For stored data the compressed size equals the uncompressed size, so it is set before the
    // header is written.
    if ( ( method == 0 ) )
    {
      entry.a( entry.o() );
    }

    // Opening a new entry first closes any entry still open.
    if ( ( currentEntry != null ) )
    {
      e();
    }

    // The header offset must be taken from l before any header bytes are written.
    entry.e( l );
    entry.f( method );

    /*
       0       signature
       4       version needed to extract
       6       flags
       8       compression method
       10      last mod file time
       12      last mod file date
       14      crc
       18      compressed size
       22      uncompressed size
       26      file name length
       28      extra field length
       30      (variable length) file name
       (variable length) extra field
    */

    base.a( 67324752 );
    c( entry.k() );
    c( GetFlags( entry ) );
    c( entry.f() );
    base.a( entry.p() );
    // Marks where CRC and sizes go. The three zeros are placeholders that e() patches when the
    // stream can seek.
    base.e.ar( j2cs.ipz72c31a.a( "descriptor" ) );
    base.a( 0 );
    base.a( 0 );
    base.a( 0 );

    byte[] name = Encode( entry.i() );
    if ( entry.m() )
    {
      entry.s();
    }
    int extraLength = entry.h().Length;

    // 20 bytes reserve room for the zip64 extra field. e() overwrites it with ID 1, size 16 and
    // two 8-byte sizes.
    int zip64Length = ( ( entry.r() ) ? ( 20 ) : ( 0 ) );

    c( name.Length );
    c( extraLength + zip64Length );

    base.e.an( name, 0, name.Length );

    if ( entry.r() )
    {
      // zip64 extended information extra field
      base.e.ar( j2cs.ipz72c31a.a( "zip64header" ) );
      base.a( 0 );
      base.b( 0L );
      base.b( 0L );
    }

    base.e.an( entry.h(), 0, extraLength );

    currentEntry = entry;
    k = 0;

    crc.b();
    if ( ( method == 8 ) )
    {
      // The deflater is reset so no state carries over from the previous entry.
      base.d.f();
    }
    if ( entry.q() )
    {
      if ( entry.m() )
      {
        if ( ( strongKeys == null ) )
        {
          strongKeys = new ipz72c31aj();
          strongKeys.a( ( !( keyOption ) ) );
        }
        // Strong encryption wraps the output stream. e() unwraps it and adds the wrapper's
        // overhead to the size.
        base.e = new ipz72c31bp( base.e, entry.t(), du, strongKeys );
      }
      else
      {
        // The checksum must already be on the entry here, because it feeds the header before any
        // data is written.
        InitEncryptionHeader( du, entry.n() );
        base.e.an( g, 0, g.Length );
      }
    }
  }

  public void e()
  {
    if ( ( currentEntry == null ) )
    {
      throw new ipz72c31a0(  j2cs.ipz72c31a.a( "current entry is null" ) );
    }

    if ( ( currentEntry.b() == 8 ) )
    {
      base.b();
    }

    // Deflated entries take their size from the deflater; stored entries use the byte count k.
    long compressed = ( ( currentEntry.b() == 8 ) ) ? base.d.c() : k;
    if ( ( ( du.Length > 0 ) && currentEntry.q() ) )
    {
      if ( ( !currentEntry.m() ) )
      {
        // The 12-byte encryption header counts as compressed data.
        compressed = compressed + g.Length;
      }
      else
      {
        ipz72c31bp encryptor = (ipz72c31bp)base.e;
        base.e = encryptor.b();
        compressed = compressed + encryptor.c();
        // Strongly encrypted entries record a CRC of 0.
        currentEntry.c( 0 );
      }
    }
    else
    {
      currentEntry.c( crc.e() );
    }

    currentEntry.d( k );
    currentEntry.a( compressed );

    // l moves past the data and the local header: 30 fixed bytes, plus name, extra and the
    // optional 20-byte zip64 field. An 8-byte name with no extras and 100 bytes of data adds 138.
    l = l + compressed;

    /*
                              signature                       4 bytes  (0x08074b50)
                              crc-32                          4 bytes
       compressed size                4 bytes
       uncompressed size              4 bytes
    */
    l += 30 + Encode( currentEntry.i() ).Length + currentEntry.h().Length + ( ( currentEntry.r() ) ? ( 20 ) : ( 0 ) );

    // If the descriptor mark exists, the stream has seeked back to patch the header in place.
    // Otherwise a data descriptor is appended: 16 bytes, or 24 with zip64.
    bool restored = base.e.@as( j2cs.ipz72c31a.a( "descriptor" ) );
    if ( ( !restored ) )
    {
      base.a( 134695760 );
      base.a( (int)currentEntry.n() );
      if ( zip64 )
      {
        base.b( compressed );
        base.b( k );
      }
      else
      {
        base.a( (int)compressed );
        base.a( (int)k );
      }
      l += 16;
      if ( zip64 )
      {
        l += 8;
      }
    }

    if ( restored )
    {
      base.a( (int)currentEntry.n() );
      if ( !currentEntry.r() )
      {
        base.a( (int)compressed );
        base.a( (int)k );
      }
      else
      {
        // Zip64 entries put 0xFFFFFFFF in the 32-bit size fields; the real sizes go into the
        // reserved extra field.
        base.a( -1 );
        base.a( -1 );

        // Returns to the end position saved by the first seek before seeking to the zip64 field.
        base.e.at();

        base.e.@as( j2cs.ipz72c31a.a( "zip64header" ) );
        c( 1 );
        c( 16 );
        base.b( k );
        base.b( compressed );
      }
      // Returns to the end of the data so the next entry follows it.
      base.e.at();
    }

    entries.c( currentEntry );
    currentEntry = null;

  }

  /// <summary>
  /// Stored entries are written directly and, when encrypted, are encrypted in place in the
  /// caller's buffer. Deflated entries go through the base writer.
  /// </summary>
  public override void a( byte[] buffer, int offset, int count )
  {
    if ( ( currentEntry == null ) )
    {
      throw new ipz72c31a0(  j2cs.ipz72c31a.a( "current entry is null" ) );
    }
    if ( ( currentEntry.b() == 0 ) )
    {
      if ( currentEntry.e() )
      {
        for ( int index = offset; index < ( offset + count ); index = index + 1 )
        {
          byte encrypted = (byte) (  buffer[ index ] ^ dv.a() );
          dv.a( buffer[ index ] );
          buffer[ index ] = encrypted;
        }
      }
      base.e.an( buffer, offset, count );
    }
    else
    {
      base.a( buffer, offset, count );
    }
    // A CRC is computed only for entries written without encryption; encrypted ones use the
    // entry's preset CRC.
    if ( !( ( du.Length > 0 ) && currentEntry.q() ) )
    {
      crc.f( buffer, offset, count );
    }
    k = k + count;
  }

  private byte[] Encode( j2cs.ipz72c31a text )
  {
    try
    {
      // An empty encoding name selects the default conversion.
      if ( m.c( "" ) )
      {
        return ipz72c31aw.b( text );
      }
      else
      {
        return ipz72c31aw.a( j2cs.ipz72c31a.a( text ), j2cs.ipz72c31a.a( m ) );
      }
    }
    catch ( ipz72c31h )
    {
      throw new IOException( j2cs.ipz72c31a.a( j2cs.ipz72c31a.a( j2cs.ipz72c31a.a( j2cs.ipz72c31a.a( "Invalid encoding " ), m ), j2cs.ipz72c31a.a( "." ) ) ) );
    }
  }

  /// <summary>
  /// Values over 32 bits are only allowed when both the entry and the writer are in zip64 mode.
  /// </summary>
  private void CheckZip64( ipz72c31o entry )
  {
    if ( ( !entry.r() ) )
    {
      throw new IOException( "Expected to be writing Zip64 format archive." );
    }
    if ( ( !zip64 ) )
    {
      throw new IOException( "Expected to be writing Zip64 format archive." );
    }
  }

  /// <summary>
  /// Writes the zip64 end record and its locator. The record size of 44 excludes the first 12
  /// bytes. The locator points to l + size, right after the central directory.
  /// </summary>
  public void a( int count, int size )
  {
    /*
      ZIP64 end of central directory record

      signature                      4 bytes  (0x06064b50)
      size of the record             8 bytes  (44)
      version made by                 2 bytes  (45)
      version needed to extract       2 bytes  (45)
      number of this disk             4 bytes  (0)
      number of the disk with the
      start of the central directory  4 bytes  (0)
      total number of entries in the
      central directory on this disk    8 bytes
      total number of entries in the
      central directory                 8 bytes
      size of the central directory     8 bytes
      offset of start of central
      directory with respect to
      the starting disk number          8 bytes

      ZIP64 end of central directory locator

      signature                      4 bytes  (0x07064b50)
      number of the disk with the start    4 bytes  (0)
      offset of the zip64 record           8 bytes
      total number of disks                4 bytes  (1)
    */

    base.a( 101075792 );
    base.b( 44L );
    c( 45 );
    c( 45 );
    base.b( 0L );
    base.b( (long)count );
    base.b( (long)count );
    base.b( (long)size );
    base.b( l );
    base.a( 117853008 );
    base.a( 0 );
    base.b( l + size );
    base.a( 1 );
  }

  /// <summary>
  /// Finishes the archive. Setting entries to null makes a second call a no-op and makes any later
  /// entry fail.
  /// </summary>
  public override void b()
  {
    if ( ( entries == null ) )
    {
      return;
    }

    if ( ( currentEntry != null ) )
    {
      e();
    }
    byte[] commentBytes = Encode( comment );
    int size = 0;

    for ( int index = 0; index < entries.a(); index = index + 1 )
    {
      /* Offset   Bytes       Description
         0        Bytes 4   Central directory header signature
         4        Bytes 2   Version made by
         6        Bytes 2   Version needed to extract (minimum)
         8        Bytes 2   General purpose bit flag
         10        Bytes 2   Compression method
         12        Bytes 2   File last modification time
         14        Bytes 2   File last modification date
         16        Bytes 4   CRC-32
         20        Bytes 4   Compressed size
         24        Bytes 4   Uncompressed size
         28        Bytes 2   File name length
         30        Bytes 2   Extra field length
         32        Bytes 2   File comment length
         34        Bytes 2   Disk number start
         36        Bytes 2   Internal file attributes
         38        Bytes 4   External file attributes
         42        Bytes 4   Relative offset of local header
         46        (variable)  File name
         (variable)  Extra field
         (variable)  File comment
      */

      ipz72c31o entry = (ipz72c31o)entries.b( index );

      int extraLength = 0;

      int method = entry.f();

      base.a( 33639248 );

      c( entry.k() );
      c( entry.k() );
      c( GetFlags( entry ) ); // flags
      c( method ); // compression method: deflate = 8,  stored = 0
      base.a( entry.p() );
      base.a( (int)entry.n() );

      long compressedSize = entry.a();
      // Oversized fields are written as -1 and moved to the zip64 extra field, in the order
      // uncompressed, compressed, offset.
      if ( ( compressedSize > ipz72c31m.b ) )
      {
        CheckZip64( entry );
        base.a( -1 );
        extraLength += 8;
      }
      else
      {
        base.a( (int)compressedSize );
      }

      long uncompressedSize = entry.o();
      if ( ( uncompressedSize > ipz72c31m.b ) )
      {
        CheckZip64( entry );
        base.a( -1 );
        extraLength += 8;
      }
      else
      {
        base.a( (int)uncompressedSize );
      }

      long headerOffset = entry.c();
      if ( ( headerOffset > ipz72c31m.b ) )
      {
        CheckZip64( entry );
        extraLength += 8;
      }

      if ( ( extraLength > 0 ) )
      {
        // Adds 4 bytes for the header ID and data size of the zip64 field.
        extraLength = extraLength + 4; // Header ID + Data size
      }

      byte[] name = Encode( entry.i() );

      c( name.Length );
      byte[] extra = entry.h();
      c( extra.Length + extraLength );
      byte[] entryComment = Encode( entry.u() );
      c( entryComment.Length );
      c( 0 ); // disk number start
      c( ( ( entry.g() ) ? ( 1 ) : ( 0 ) ) );

      // A name ending in "/" must carry the directory attribute bit 16.
      if ( entry.i().b( "/" ) )
      {
        if ( ( ( entry.d() & 16 ) == 0 ) )
        {
          throw new IOException( "Mismatch in directory attribute." );
        }
      }

      base.a( entry.d() );

      if ( ( headerOffset > ipz72c31m.b ) )
      {
        base.a( -1 );
      }
      else
      {
        base.a( (int)headerOffset );
      }

      base.e.an( name, 0, name.Length );

      if ( ( extraLength > 0 ) )
      {
        c( 1 );    // Header ID
        c( extraLength - 4 );    // Data Size
        if ( ( uncompressedSize > ipz72c31m.b ) )
        {
          base.b( uncompressedSize );
        }
        if ( ( compressedSize > ipz72c31m.b ) )
        {
          base.b( compressedSize );
        }
        if ( ( headerOffset > ipz72c31m.b ) )
        {
          base.b( headerOffset );
        }
      }

      base.e.an( extra, 0, extra.Length );


      base.e.an( entryComment, 0, entryComment.Length );
      // 46 is the fixed size of a central directory header.
      size = size + 46 + name.Length + extraLength + extra.Length + entryComment.Length;
    }

    if ( zip64 )
    {
      a( entries.a(), size );
    }

    base.a( 101010256 );

    c( 0 );    // disk number
    c( 0 );    // first disk

    // 65534 or more entries are written as the -1 marker; the real count is in the zip64 record.
    int count = ( ( entries.a() >= 65534 ) ) ? ( -1 ) : ( entries.a() );

    c( count ); // entries on this disk
    c( count );    // entries total
    base.a( size );    // size

     // offset
    int start = ( ( l > ipz72c31m.a ) ) ? ( -1 ) : ( (int)l );

    base.a( start );
    c( commentBytes.Length );

    base.e.an( commentBytes, 0, commentBytes.Length );

    base.e.ap();

    entries = null;
  }

  /// <summary>
  /// Finishes the archive, and always releases the stream even if finishing throws.
  /// </summary>
  public override void c()
  {
    try
    {
      b();
    }
    finally
    {
      base.e.aq();
    }
  }
}
}
