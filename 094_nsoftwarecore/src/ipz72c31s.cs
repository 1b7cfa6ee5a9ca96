/*
 * Derives key bytes from a password, a salt and an iteration count by concatenating 20-byte
 * blocks, each produced by a(dp, b, block + 1), and truncating the last block to the requested
 * length.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal partial class ipz72c31s {
		internal byte[] dp = null;
		internal byte[] b = null;
		internal int c = 0;
		
		
		public ipz72c31s(byte[] password, byte[] salt, int iterations){
			dp = password;
			b = salt;
			c = iterations;
		}
		
		private byte[] a(byte[] first, byte[] second){
        // SHA1 is hashed over first, and that digest is hashed again together with second.
        System.Security.Cryptography.HashAlgorithm sha1 = System.Security.Cryptography.HashAlgorithm.Create("SHA1");
			byte[] firstHash = ipz72c31au.a(sha1, first);
			byte[] secondHash = ipz72c31au.a(sha1, firstHash, second);
        byte[] result = secondHash;
		return result;
}
		public byte[] a(int length){
			int blockSize = 20;
			// For example, length 45 gives 3 blocks, padding 15 and a last block of 5, so 20, 20
			// and 5 bytes are copied to offsets 0, 20 and 40. Length 0 still computes one block
			// but copies nothing.
			int blockCount = 1 + (length - 1) / blockSize;
			int padding = blockSize * blockCount - length;
			int lastBlockLength = blockSize - padding;
        byte[] result = new byte[length];
        int block;
        byte[] hash;
        int copyLength;
        for (block = 0; block < blockCount; block++){
				hash = a(dp, b, block + 1);
				copyLength = blockSize;
				if (block + 1 == blockCount){
					copyLength = lastBlockLength;
				}
				nsoftware.core.j2cs.ipz72c31f.a(hash, 0, result, 20 * block, copyLength);
			}
		return result;
}
	}
	
}
