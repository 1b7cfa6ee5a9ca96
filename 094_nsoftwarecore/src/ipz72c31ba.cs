/*
 * Presents the zip writer held in a as an output stream. Each method forwards to one writer call,
 * and single-byte writes are wrapped in a one-byte array.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ipz72c31ba : j2cs.ipz72c31l, ipz72c31y
{
  protected internal ipz72c31j a;
  public void al( long offset )
  {
    a.a( offset );
  }
  public void z( bool value )
  {
    a.b( value );
  }
  public void ah( int value )
  {
    ( (ipz72c31bd)a ).b( value );
  }
  public void aa( bool value )
  {
    ( (ipz72c31bd)a ).e.am( value );
  }
  public void ab( bool value )
  {
    a.a( value );
  }
  public void ae( ipz72c31o entry )
  {
    a.c( entry );
  }
  public void ai()
  {
    a.e();
  }
  public override void af( byte[] buffer, int offset, int count )
  {
    a.a( buffer, offset, count );
  }
  public override void ag( int value )
  {
    byte[] single = new byte[1];
    single[ 0 ] = (byte) value;
    af( single, 0, 1 );
  }
  public void aj()
  {
    a.b();
  }
  /// <summary>
  /// The writer's c writes the closing directory and then always finishes the underlying sink, even
  /// if that write fails.
  /// </summary>
  public override void ac()
  {
    a.c();
  }
  public void ad( byte[] password )
  {
    a.a( password );
  }
  public void ak( j2cs.ipz72c31a comment )
  {
    a.b( comment );
  }
}
}
