/*
 * Single-method contract that consumes a byte range given by buffer, offset and length.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal interface ipz72c31d {
void g(byte[] buffer, int offset, int length);
}
}
