/*
 * f takes byte ranges; e returns the long value checked against CRCs.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal interface ipz72c31p {
void f(byte[] buffer, int offset, int length);
long e();
}
}
