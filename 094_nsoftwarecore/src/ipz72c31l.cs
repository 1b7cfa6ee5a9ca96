/*
 * Checks the checksum f accumulates against an expected CRC-32, read from a trailer or held in g.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal class ipz72c31l : core.ipz72c31ak {
protected internal override void d() {
byte[] buffer = a(this.a);
// Masking keeps the CRC unsigned: bytes FF FF FF FF give 4294967295, not -1.
long crcexpected = this.a(buffer, 0, 4) & 0xFFFFFFFFL;
int uncompsizeexpected = this.a(buffer, 4, 4);
if (crcexpected != this.f.e()) {
throw new core.ipz72c31c(core.j2cs.ipz72c31a.a("The CRC-32 checksum is incorrect."));
}
}

static ipz72c31l() {
a = 8;
}
public override void ac() {
// dx makes a second ac() call a no-op.
if (this.dx) {
return;
}
if (this.g != 0 && this.f != null) {
if ((this.g & 0xFFFFFFFFL) != this.f.e()) {
throw new core.ipz72c31c(core.j2cs.ipz72c31a.a("The CRC checksum is incorrect."));
}
}
if (this.i) {
this.j.ac();
}
this.dx = true;
}
}
}
