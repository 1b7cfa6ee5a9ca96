/*
 * Packs variable-width bit values into a growable byte array, low bits first, and hands the
 * finished bytes to callers. a(bits, count) accumulates bits in dt, d() flushes leftover bits, and
 * a(output, offset, count) drains bytes from dr up to ds.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipz72c31az {
		protected internal byte[] dq;
		internal int dr;
		internal int ds;
		internal int dt;
		internal int e;
		internal int f;
		
		
		public ipz72c31az(){
			dq = new byte[33068];
			f = 33048;
		}
		
		public void b(){
			dr = 0;
			ds = 0;
			e = 0;
		}
		
		public void a(){
			// Doubling is checked, so an oversized buffer throws OverflowException. f stays 20
			// bytes below the length, as in the constructor.
			byte[] grown = new byte[checked(dq.Length * 2)];
			nsoftware.core.j2cs.ipz72c31f.a(dq, 0, grown, 0, dq.Length);
			dq = grown;
			f = dq.Length - 20;
		}
		
		public void d(){
			if (ds == dq.Length){
				a();
			}
			if (e > 0){
				dq[ds++] = (byte)dt;
			}
			if (e > 8){
				dq[ds++] = (byte)(dt >> 8);
			}
			dt = 0;
			e = 0;
		}
		
		public void a(int bits, int count){
			// For example, a(5, 3) then a(x, 13) brings e to 16, which writes two bytes and leaves
			// e at 0.
			dt |= bits << e;
			e += count;
			if (e >= 16){
				if (ds > f){
					a();
				}
				dq[ds++] = (byte)dt;
				dq[ds++] = (byte)(dt >> 8);
				dt >>= 16;
				e -= 16;
			}
		}
		
		public bool c(){
        bool isEmpty = ds == 0;
		return isEmpty;
}
		public int a(byte[] output, int offset, int count){
        int result;
        if (e >= 8){
				dq[ds++] = (byte)dt;
				dt >>= 8;
				e -= 8;
			}
			// A request larger than what remains copies only what remains and then rewinds dr and
			// ds to 0; the return value is the number of bytes actually copied.
			if (count > ds - dr){
				count = ds - dr;
				nsoftware.core.j2cs.ipz72c31f.a(dq, dr, output, offset, count);
				dr = 0;
				ds = 0;
			}
			else {
				nsoftware.core.j2cs.ipz72c31f.a(dq, dr, output, offset, count);
				dr += count;
			}
			result = count;
        return result;
}
	}
	
}
