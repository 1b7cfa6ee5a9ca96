/*
 * Wraps a file in a sink with restore points and a zip writer, then forwards each call to that
 * writer. Because the sink can return to a marked offset, each local header gets its CRC and sizes
 * patched in place. b marks a restore point, and a goes back to it, cuts the file there and writes
 * the closing directory.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ipz72c31g : ipz72c31y
{
  private ipz72c31j writer;
  public void a( ipz72c31o[] entries )
  {
    writer.a( entries );
  }
  public void z( bool value )
  {
    writer.b( value );
  }
  public void ab( bool value )
  {
    writer.a( value );
  }
  public void al( long offset )
  {
    writer.a( offset );
  }
  public void ah( int value )
  {
    ( (ipz72c31bd)writer ).b( value );
  }
  public void aa( bool value )
  {
    ( (ipz72c31bd)writer ).e.am( value );
  }
  public ipz72c31g( j2cs.ipz72c31g file, j2cs.ipz72c31a encoding )
  {
    writer = new ipz72c31j( new ipz72c31an( file ), encoding );
  }

  public void ae( ipz72c31o entry )
  {
    writer.c( entry );
  }

  public void ai()
  {
    writer.e();
  }

  public void af( byte[] buffer, int offset, int count )
  {
    writer.a( buffer, offset, count );
  }

  public void ag( int value )
  {
    byte[] tempByteArray1 = new byte[1];
    tempByteArray1[ 0 ] = (byte) value;
    af( tempByteArray1, 0, 1 );
  }

  public void aj()
  {
    writer.b();
  }

  public void ac()
  {
    writer.c();
  }

  public void ad( byte[] password )
  {
    writer.a( password );
  }

  public void ak( j2cs.ipz72c31a comment )
  {
    writer.b( comment );
  }

  public void b()
  {
    writer.d();
  }

  public void a()
  {
    writer.a();
  }
}
}
