/*
 * Contract taking flags, byte ranges, integers and text, with two members returning bool.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal interface ipz72c31bq {
void am(bool flag);
void an(byte[] buffer, int offset, int length);
void ao(int value);
void ap();
void aq();
void ar(core.j2cs.ipz72c31a text);
bool @as(core.j2cs.ipz72c31a text);
void at();
bool au();
}
}
