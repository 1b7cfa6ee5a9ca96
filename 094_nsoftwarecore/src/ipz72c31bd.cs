/*
 * Feeds input into d in chunks, drains d's output in 4096-byte pieces, optionally transforms each
 * byte through dv, and writes the result to e. It also writes little-endian integers directly to
 * e.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class ipz72c31bd {
		private byte[] buffer;
		protected internal ipz72c31r d;
		protected internal ipz72c31bq e;
		protected internal byte[] du = new byte[0];
		protected internal ipz72c31i dv = null;
		
		public ipz72c31bd(ipz72c31bq output){
			e = output;
			buffer = new byte[4096];
			d = new ipz72c31r();
		}
		
		public void b(int level){
			d.b(level);
		}

		private int writeDeflated() {
			int count = d.b(buffer, 0, buffer.Length);
			int i;
			byte encrypted;
			if (dv != null) {
				for (i = 0; i < count; i++) {
					// Each byte is XORed with dv.a(), and then dv is updated with the
					// untransformed byte, so this order must be kept for each byte.
					encrypted = (byte)(buffer[i] ^ dv.a());
					dv.a(buffer[i]);
					buffer[i] = encrypted;
				}
			}
			if (count > 0) {
				e.an(buffer, 0, count);
			}
			int result = count;
			return result;
		}
		
		public virtual void a(byte[] data, int offset, int count){
			while (count > 0){
				// Input goes to d in chunks of at most 1000 bytes, for example 2500 bytes as 1000,
				// 1000 and 500. Each chunk is drained until d.d() is true, and a drain that yields
				// nothing while d.d() is false raises IOException.
				int chunk = count < 1000 ? count : 1000;
				d.a(data, offset, chunk);
				while (!d.d()){
					if (writeDeflated() <= 0 && !d.d()){
						throw new System.IO.IOException("Failed to deflate input.");
					}
				}
				offset += chunk;
				count -= chunk;
			}
		}
		
		public virtual void b(){
			d.e();
			while (!d.g()){
				writeDeflated();
			}
			e.ap();
		}
		
		public virtual void c(){
			e.aq();
		}
		
		/// <summary>
		/// Writes the low 16 bits low byte first, so c(0x1234) writes 0x34 then 0x12. a and b build
		/// 32 and 64 bits from it in the same order.
		/// </summary>
		protected internal void c(int value){
			e.ao((byte)value);
			e.ao((byte)(value >> 8));
		}
		
		protected internal void a(int value){
			c(value);
			c(value >> 16);
		}
		
		protected internal void b(long value){
			a((int)value);
			a((int)(value >> 32));
		}
	}
	
}
