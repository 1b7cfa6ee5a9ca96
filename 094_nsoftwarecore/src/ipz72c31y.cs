/*
 * Thirteen-member contract of integer and flag setters, byte-range and whole-array input, text, a
 * long, a source and argument-free calls.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal interface ipz72c31y {
void ah(int value);
void z(bool flag);
void ab(bool flag);
void ae(nsoftware.core.ipz72c31o source);
void ai();
void aa(bool flag);
void af(byte[] buffer, int offset, int length);
void ag(int value);
void aj();
void ac();
void ad(byte[] data);
void ak(core.j2cs.ipz72c31a text);
void al(long value);
}
}
