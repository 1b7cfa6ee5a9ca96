/*
 * Callbacks for progress, overwrite, error and entry begin/end, each raised by Zip as an event.
 */
using core = nsoftware.core;
using nsoftware.IPWorksZip;
namespace nsoftware.core {
internal interface ipz72c31am {
void a(byte[] data, nsoftware.core.j2cs.ipz72c31a filename, long bytesProcessed, int percentProcessed);
/// <summary>
/// Element 0 of each array is an in-out slot that handlers may rewrite.
/// </summary>
void a(nsoftware.core.j2cs.ipz72c31a[] filename, bool[] overwrite);
void a(nsoftware.core.j2cs.ipz72c31a description, int errorCode, int index, nsoftware.core.j2cs.ipz72c31a filename, bool[] ignore);
void a(int index);
void b(int index);
}
}
