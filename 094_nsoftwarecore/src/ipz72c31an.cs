/*
 * Sends writes straight to a file and keeps named restore points. ar records a name with the
 * file's current offset in the parallel lists c and d. @as saves the current offset in b and
 * returns to the latest offset stored under that name, and at goes back to b. au returns false, so
 * the zip writer leaves the descriptor flag clear and patches each header in place.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ipz72c31an : ipz72c31bq
{
    private j2cs.ipz72c31g file;

    public void am( bool value )
    {
      closeOnFinish = value;
    }
    private bool closeOnFinish = false;
    internal long b = 0;

    internal j2cs.ipz72c31j c = new j2cs.ipz72c31j();
    internal j2cs.ipz72c31j d = new j2cs.ipz72c31j();

    public ipz72c31an( j2cs.ipz72c31g target )
    {
      file = target;
    }

    public void an( byte[] buffer, int offset, int count )
    {
      file.a( buffer, offset, count );
    }

    public void ao( int value )
    {
      file.a( value );
    }

    public void ap()
    {
    }

    public void aq()
    {
      file.a( file.c() );

      if ( closeOnFinish )
      {
        file.b();
      }
    }

    public void ar( j2cs.ipz72c31a name )
    {
      c.c( name );
      d.c( file.c() );
    }

    public bool @as( j2cs.ipz72c31a name )
    {
      b = file.c();
      // Searching from the end makes the newest mark win when a name was recorded more than once.
      for (  int index = c.a() - 1; index >= 0; index = index - 1 )
      {
        if ( ( (j2cs.ipz72c31a) c.b( index ) ).c( j2cs.ipz72c31a.a( name ) ) )
        {
          file.b( (long)d.b( index ) );
          return true;
        }
      }
      return false;
    }

    public void a()
    {
      file.a( file.c() );
    }

    public void at()
    {
      file.b( b );
    }

    public bool au()
    {
      return false;
    }
}
}
