/*
 * Encodes and checks license-style codes. A code and a node value go through a 32-round block
 * transform under a key, and the result becomes symbols of a 32-entry table. The first 12 symbols
 * form the check value. The validators normalise input through the same table and compare it with
 * the recomputed check. A type letter at offset 5 then decides whether a host match, a version
 * match or a day window applies. Results are integer status codes, with 0 meaning success.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {

internal partial class ipz72c31ab {
  /// <summary>
  /// Symbol table of 32 entries indexed by a 5-bit value; c(byte) maps a value into it and b(byte)
  /// maps a character back to its index.
  /// </summary>
  internal static byte[] hd = new byte[]{ 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 65, 66, 67, 68, 69, 70, 71, 72, 74, 75, 77, 78, 80, 82, 83, 84, 85, 86, 87, 88, 89, 90 };

  /// <summary>
  /// The six type letters the validator accepts; any other letter makes a(license,key,version)
  /// return 10.
  /// </summary>
  public static bool h( byte type )
  {
    switch ( (char) type )
    {
      case 'A':
      case 'B':
      case 'C':
      case 'X':
      case 'S':
      case 'T':
        return true;
      default:
        return false;
    }
  }
  
  /// <summary>
  /// The type that carries an issue point and a day range, checked by b(license) and a(license).
  /// </summary>
  public static bool g( byte type )
  {
    return ( type == 'X' );
  }
  
  /// <summary>
  /// Types that are not bound to a host; every other accepted type must match the host value at
  /// offsets 40 to 47.
  /// </summary>
  public static bool f( byte type )
  {
    switch ( (char) type )
    {
      case 'A':
      case 'B':
      case 'C':
        return true;
      default:
        return false;
    }
  }
  
  /// <summary>
  /// In a(license,key,version) only C reaches this test, because T returns earlier through the host
  /// branch.
  /// </summary>
  public static bool e( byte type )
  {
    return ( ( type == 'C' ) || ( type == 'T' ) );
  }

  public static bool d( byte type )
  {
    return ( type == 'B' );
  }

  /// <summary>
  /// Runs 32 rounds in place over two words and uses all four key words; x grows by y each round.
  /// Since + binds tighter than ^, v gains ((w&lt;&lt;4)+key0) ^ (w+x) ^ ((w&gt;&gt;5)+key1), and
  /// all sums wrap modulo 2^32.
  /// </summary>
  internal static void a( uint[] block, uint[] key )
  {
    uint v = block[ 0 ];
    uint w = block[ 1 ];
    uint x = 0;
    uint y = 0x9e3779b9;
    uint z = 32;

    while ( z-- > 0 )
    {
      x += y;
      v = v + ( ( w << 4 ) + key[  0  ] ^ w + x ^ ( w >> 5 ) + key[ 1 ] );
      w = w + ( ( v << 4 ) + key[  2  ] ^ v + x ^ ( v >> 5 ) + key[ 3 ] );
    }

    block[ 0 ] = v;
    block[ 1 ] = w;
  }

  /// <summary>
  /// Little-endian read, e.g. bytes 01 02 03 04 give 0x04030201.
  /// </summary>
  internal static uint f( byte[] buffer, int offset )
  {
    uint i = buffer[ offset + 3 ] & 0xffu;
    i = ( i * 256 ) + ( buffer[ offset + 2 ] & 0xffu );
    i = ( i * 256 ) + ( buffer[ offset + 1 ] & 0xffu );
    i = ( i * 256 ) + ( buffer[ offset + 0 ] & 0xffu );
    return i;
  }

  internal static void a( uint value, byte[] buffer, int offset )
  {
    buffer[ offset++ ] = (byte)(  value        & 0xff );
    buffer[ offset++ ] = (byte)( ( value >> 8  ) & 0xff );
    buffer[ offset++ ] = (byte)( ( value >> 16 ) & 0xff );
    buffer[ offset++ ] = (byte)( ( value >> 24 ) & 0xff );
  }

  /// <summary>
  /// Reads two data words and four key words, both starting at offset, so key must hold offset+16
  /// bytes.
  /// </summary>
  internal static void a( byte[] data, int offset, byte[] key )
  {
    uint[] uArray1 = new uint[2];
    uint[] uArray2 = new uint[4];
    for ( int i = 0; i < 2; i = i + 1 )
    {
      uArray1[ i ] = f( data,  offset + ( i << 2 ) );
    }

    for ( int j = 0; j < 4; j = j + 1 )
    {
      uArray2[ j ] = f( key,  offset + ( j << 2 ) );
    }

    a( uArray1, uArray2 );

    for ( int k = 0; k < 2; k = k + 1 )
    {
      a( uArray1[ k ], data, k << 2 );
    }
  }

  /// <summary>
  /// Takes the value modulo 32, so 37 and 5 give the same symbol.
  /// </summary>
  internal static byte c( byte value )
  {
    byte result = value;
    byte ret = hd[  result % 32  ];
    return ret;
  }

  /// <summary>
  /// Returns the character's index in hd after case and letter folding, or -1 if it is not a
  /// symbol.
  /// </summary>
  internal static sbyte b( byte value )
  {
    int i;
    if ( ( value >= 97 ) && ( value <= 122 ) )
    {
      value = (byte)(  value - 32  );
    }

    if ( ( value == 73 ) ) // 'I'
    {
      value = 49; // '1'
    }

    if ( ( value == 76 ) ) // 'L'
    {
      value = 49; // '1'
    }

    if ( ( value == 79 ) ) // 'O'
    {
      value = 48; // '0'
    }

    for ( i = 0; i < 32; i = i + 1 )
    {
      if ( ( value == hd[  i  ] ) )
      {
        return (sbyte)i;
      }
    }
    return -1;
  }

  internal static byte a( byte value )
  {
    if ( ( value >= 97 ) && ( value <= 122 ) )
    {
      value = (byte)(  value - 32  );
    }
    return value;
  }

  /// <summary>
  /// Compacts a zero-terminated run in place: each recognised character is rewritten as its
  /// canonical symbol at write position j, and unrecognised ones are dropped. A zero byte must
  /// occur at or after start.
  /// </summary>
  internal static int d( byte[] buffer, int start )
  {
    int j;
    int i = ( j = start );

    for ( ; ( buffer[  i  ] != (byte)0 ); i = i + 1 )
    {
      sbyte k = b( buffer[  i  ] );

      if ( ( -1 != k ) )
      {
        buffer[ j++ ] = c( (byte) k );
      }
      else
      {
        buffer[  i  ] = (byte)0;
      }
    }

    // Zeroes the tail left by dropped characters, e.g. four characters with one dropped give three
    // symbols, a zero at start+3 and a return of 3.
    for ( int j1 = j; j1 < i; j1 = j1 + 1 )
    {
      buffer[  j1  ] = (byte)0;
    }

    int length = j - start;
    return length;
  }

  /// <summary>
  /// Pads with zeros to a multiple of five and yields (length/5)*8 symbols plus a terminator; 8
  /// bytes pad to 10 and give 16 symbols. buffer must hold the padded length plus one byte.
  /// </summary>
  internal static byte[] c( byte[] buffer, int length )
  {
    while ( ( ( length % 5 ) != 0 ) )
    {
      buffer[ length++ ] = (byte)0;
    }

    buffer[  length  ] = (byte)0;
    int i = ( length / 5 ) * 8;

    byte[] encoded = new byte[ i + 1 ];

    int k;
    for ( k = 0; k < length; k = k + 1 )
    {
      encoded[  k  ] = buffer[  k  ];
    }

    e( encoded, length * 8 );

    for ( k = 0; k < i; k = k + 1 )
    {
      encoded[  k  ] = c( encoded[  k  ] );
    }

    encoded[  i  ] = (byte)0;
    byte[] ret = encoded;
    return ret;
  }

  /// <summary>
  /// Each of the first 16 bytes gains the sum of both digits' offsets from 48, wrapping modulo 256.
  /// </summary>
  protected internal static void a( byte[] buffer, byte first, byte second )
  {
    for ( int i = 0; i < 16; i = i + 1 )
    {
      buffer[ i ] += (byte)( ( first - 48 ) + ( second - 48 ) );
    }
  }

  internal static byte[] b( byte[] code, byte[] node, byte[] key )
  {
    byte[] result = c( code, node, key );
    result = c(  result, 8  );
    result[  12  ] = (byte)0;
    return result;
  }

  /// <summary>
  /// Returns 1 if the normalised check has fewer than 12 symbols, 2 on the first mismatch, 3 if it
  /// runs past 12, and 0 on a match. check may hold at most 30 nonzero bytes.
  /// </summary>
  public static int b( byte[] code, byte[] node, byte[] check, byte[] key )
  {
    byte[] given = new byte[ 31 ];

    int i = 0;
    for ( ; ( i < check.Length && ( check[  i  ] != (byte)0 ) ); i = i + 1 )
    {
      given[ i ] = check[  i  ];
    }

    given[ i ] = (byte)0;
    d( given, 0 );

    byte[] expected = b( code, node, key );

    bool empty = true;

    for ( i = 0; i < 12; i = i + 1 )
    {
      if ( ( given[  i  ] != (byte)0 ) )
      {
        empty = false;
      }

      if ( ( given[  i  ] == (byte)0 ) )
      {
        return 1;
      }

      if ( ( given[  i  ] != expected[  i  ] ) )
      {
        return 2;
      }
    }

    if ( ( given[ 12 ] != (byte)0 ) )
    {
      return 3;
    }

    if ( empty )
    {
      return 4;
    }

    return 0;
  }

  /// <summary>
  /// Host value: the machine name after a leading marker byte goes through the check path with an
  /// empty node, and 8 symbols are kept. Names longer than 99 bytes do not fit buffer.
  /// </summary>
  public static j2cs.ipz72c31a a()
  {
    byte[] buffer = new byte[100];
    byte[] host;
    try
    {
      host = j2cs.ipz72c31a.a( System.Net.Dns.GetHostName() ).c();
    }
    catch ( Exception )
    {
      return j2cs.ipz72c31a.a("00000000");
    }
    
    j2cs.ipz72c31f.a( host, 0, buffer, 1, host.Length );
    buffer[0] = 65; // 'A'
    byte[] key = System.Text.Encoding.ASCII.GetBytes( "REPLACE_WITH_KEY" );
    buffer = b( buffer, new byte[0], key );
    return new j2cs.ipz72c31a( buffer, 0, 8 );
  }

  /// <summary>
  /// Expands bytes into two nibble symbols each, high nibble first. Walking from the end reads byte
  /// i before positions 2i and 2i+1 overwrite it, so byte 3 lands at 6 and 7.
  /// </summary>
  public static byte[] b( byte[] buffer, int length )
  {
    byte[] uArray1 = new byte[]{48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 65, 66, 67, 68, 69, 70};

    for ( int i = ( length - 1 ); ( i >= 0 ); i-- )
    {
      byte value = buffer[ i ];
      buffer[  ( 2 * i ) + 1  ] = uArray1[  ( value & 15 )  ];
      value >>= 4;
      buffer[  ( 2 * i )  ] = uArray1[ value & 15 ];
    }

    return buffer;
  }

  /// <summary>
  /// Layout before expansion: code at 0..39, node at 40..47, check at 50..61; the 64 bytes become
  /// 128 symbols, so result needs 129 bytes.
  /// </summary>
  public static byte[] a( byte[] result, byte[] code, byte[] node, byte[] key )
  {
    if ( ( result != null ) )
    {
      result[ 0 ] = (byte)0;
    }
    d( code, 0 );
    if ( ( code[ 0 ] == (byte)0 ) )
    {
      return result;
    }

    byte[] check = b( code, node, key );

    for ( int i = 0; i < 40; i = i + 1 )
    {
      result[ i ] = code[  i  ];
    }

    for ( int k = 40; k < 48; k = k + 1 )
    {
      result[ k ] = node[ k - 40 ];
    }

    for ( int j = 50; j < 62; j = j + 1 )
    {
      result[ j ] = check[ j - 50 ];
    }

    result = b( result, 64 );
    result[ 128 ] = (byte)0;

    return result;
  }

  public static byte[] a( byte[] result, byte[] code, byte[] key )
  {
    byte[] host = a().c();

    byte[] encoded = a( result, code, host, key );

    return encoded;
  }

  /// <summary>
  /// Returns 17 for null or short input and 18 for empty content. Otherwise it passes on the check
  /// status, then returns 10 for an unknown type, 20 for a host mismatch, 11 for a version
  /// mismatch, or the day-window status.
  /// </summary>
  public static int a( byte[] license, byte[] key, int version )
  {
    if ( ( license == null ) )
    {
      return 17;
    }

    int last = license.Length - 1;

    if ( ( last < 128 ) )
    {
      return 17;
    }

    license = a( license, 128 );
    license[ 64 ] = (byte)0;

    if ( ( license[ 0 ] == (byte)0 ) )
    {
      return 18;
    }

    byte[] code = new byte[40];
    byte[] node = new byte[9];
    byte[] check = new byte[16];

    for ( int j = 0; j < 40; j = j + 1 )
    {
      code[ j ] = license[ j ];
    }

    for ( int k = 40; k < 49; k = k + 1 )
    {
      node[ k - 40 ] = license[ k ];
    }

    for ( int l = 50; l < 62; l = l + 1 )
    {
      check[ l - 50 ] = license[ l ];
    }

    int result = b( code, node, check, key );

    if ( ( result != 0 ) )
    {
      return result;
    }

    byte type = a( license[ 5 ] );

    if ( !h( type ) )
    {
      return 10;
    }

    if ( !f( type ) )
    {
      byte[] host = a().c();
      for ( int o = 0; o < 8; o = o + 1 )
      {
        if ( ( host[ o ] != license[ 40 + o ] ) )
        {
          return 20;
        }
      }
      return b( license );
    }

    if ( e( type ) )
    {
      // The version is the two digits at offsets 6 and 7, e.g. '1','2' gives 12.
      if ( ( version != ( ( 10 * ( license[ 6 ] - 48 ) + license[ 7 ] - 48 ) ) ) )
      {
        return 11;
      }
    }

    return 0;
  }

  public static int b( byte[] license )
  {
    license[ license.Length - 1 ] = 0;
    d( license, 0 );

    if ( ( g( license[ 5 ] ) ) )
    {
      int range = ( 10 * ( license[ 12 ] - 48 ) + license[ 13 ] - 48 );
  
      DateTime now = DateTime.Now;
      // Days are approximate, 365 per year and 30 per month; the month is at 6-7, the day at 8-9,
      // the year at 10-11 and the range at 12-13.
      int today = ( 365 * ( now.Year - 2000 ) + 30 * now.Month + now.Day );
  
      int issued = ( 365 * ( 10 * ( license[ 10 ] - 48 ) + license[ 11 ] - 48 ) + 30 * ( 10 * ( license[ 6 ] - 48 ) + license[ 7 ] - 48 ) + ( 10 * ( license[ 8 ] - 48 ) + license[ 9 ] - 48 ) );
      // With issued 1000 and range 30, today is accepted from 970 to 1030; later gives 9, earlier
      // gives 12.
      if ( ( today > ( issued + range ) ) )
      {
        return 9;
      }
      if ( ( today < ( issued - range ) ) )
      {
        return 12;
      }
    }
    return 0;
  }

  public static int a( byte[] license )
  {
    license[ license.Length - 1 ] = 0;
    d( license, 0 );

    if ( ( g( license[ 5 ] ) ) )
    {
      int expiration = ( 10 * ( license[ 12 ] - 48 ) + license[ 13 ] - 48 );
  
      DateTime now = DateTime.Now;
      int today = ( 365 * ( now.Year - 2000 ) + 30 * now.Month + now.Day );
  
      int issued = ( 365 * ( 10 * ( license[ 10 ] - 48 ) + license[ 11 ] - 48 ) + 30 * ( 10 * ( license[ 6 ] - 48 ) + license[ 7 ] - 48 ) + ( 10 * ( license[ 8 ] - 48 ) + license[ 9 ] - 48 ) );

      if ( ( today > ( issued + expiration ) ) )
      {
        return 0;
      }
      
      if ( ( today < issued ) )
      {
        return 0;
      }
      
      // Days left, e.g. 1000+30-1010 = 20; unlike b, there is no tolerance before the issue point.
      return ( issued + expiration - today );
    }

    return 0;
  }
}
}
