/*
 * Forwards data to an optional output and an optional listener, and gathers single bytes in the
 * 1000-byte array c, with d as its fill count.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ipz72c31at : ipz72c31bq
{
  private j2cs.ipz72c31l output;
  private ipz72c31d listener;

  private bool closeOutput = false;
  public void am( bool value )
  {
    closeOutput = value;
  }
  internal byte[] c = new byte[ 1000 ];
  internal int d = 0;

  public ipz72c31at( j2cs.ipz72c31l target, ipz72c31d observer )
  {
    output = target;
    listener = observer;
  }

  public void an( byte[] buffer, int offset, int count )
  {
    // Buffered single bytes are sent first so they keep their place before the block.
    if ( ( d != 0 ) )
    {
      if ( ( output != null ) )
      {
        output.af( c, 0, d );
      }
      if ( ( listener != null ) )
      {
        listener.g( c, 0, d );
      }
      d = 0;
    }
    if ( ( count != 0 ) )
    {
      if ( ( output != null ) )
      {
        output.af( buffer, offset, count );
      }
      if ( ( listener != null ) )
      {
        listener.g( buffer, offset, count );
      }
    }
  }

  public void ao( int value )
  {
    if ( ( d == c.Length ) )
    {
      if ( ( output != null ) )
      {
        output.af( c, 0, c.Length );
      }
      if ( ( listener != null ) )
      {
        listener.g( c, 0, c.Length );
      }
      d = 0;
    }
    c[ d++ ] = (byte)value;
  }

  public void ap()
  {
    // A zero count flushes only the buffered bytes.
    an( null, 0, 0 );

    if ( ( output != null ) )
    {
      output.c();
    }
  }
  public void aq()
  {
    an( null, 0, 0 );

    if ( ( output != null ) )
    {
      if ( closeOutput )
      {
        output.ac();
      }
    }
  }

  public void ar( j2cs.ipz72c31a name )
  {
  }
  
  /// <summary>
  /// No restore points here, so the zip writer appends a trailing data descriptor after each
  /// entry's data.
  /// </summary>
  public bool @as( j2cs.ipz72c31a name )
  {
    return false;
  }
  public void   at( )
  {}
  /// <summary>
  /// Returning true makes the zip writer set the descriptor flag, since headers cannot be patched.
  /// </summary>
  public bool au( )
  {
    return true;
  }
}
}
