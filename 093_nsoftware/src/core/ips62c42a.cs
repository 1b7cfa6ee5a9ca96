/*
 * Declares the internal interop and callback types of the core library. The sequential-layout
 * structs mirror native memory and link through raw pointers: an OcspList points to OcspEntry
 * items, each entry to OcspData, each data item to an ErrMessageAddress, and that to OcspParams,
 * which embeds strings, times, certificate definitions and data blocks. The interfaces are
 * listener and accessor contracts whose text arguments use ips62c42b. NativeMethods imports two
 * kernel32 functions, one for copying memory and one for reading the last error.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	/// <summary>
	/// Field order fixes the memory layout, so it must not change: Flags and Length follow Tag, and
	/// Data points to unmanaged characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct MessageAddress {
		internal int Tag;
		internal uint Flags;
		internal uint Length;
		internal unsafe char* Data;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct ErrMessageAddress {
		internal int Tag;
		internal unsafe byte* Data;
		internal uint Length;
		internal unsafe OcspParams* Params;
		internal unsafe void* Reserved;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct RuleTag {
		internal int Tag;
		internal uint Value1;
		internal uint Value2;
		internal uint Value3;
		internal unsafe void* Reserved;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct ErrRuleTag {
		internal int Tag;
		internal int ErrorCode;
		internal unsafe void* Reserved;
	};
	/// <summary>
	/// Extends ValueHolder with paired setters and getters for text, bytes, label, code, flags and
	/// index, plus state checks and a raw native handle.
	/// </summary>
	internal interface NativeItem : ValueHolder {
		void SetText (ips62c42b value);
		ips62c42b GetText();
		void SetBytes(byte[] value);
		byte[] GetBytes();
		void SetLabel (ips62c42b value);
		ips62c42b GetLabel();
		void SetCode(int value);
		int GetCode();
		void SetFlags(int value);
		int GetFlags();
		void SetIndex(int value);
		int GetIndex();
		bool IsEmpty();
		bool IsValid();
		bool IsReadOnly();
		unsafe void** GetHandle();
	}
	internal interface MessageListener {
		void OnReport (ips62c42b source, int code, ips62c42b message);
		void OnStart();
		void OnWarning(int code, ips62c42b message);
		void OnError(int code, ips62c42b message);
		void OnEnd();
		void OnPosition(long position);
	}
	/// <summary>
	/// Nested structs are stored by value, not by pointer, so changing any of them changes this
	/// struct's size and every later field offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspParams {
		internal uint Flags;
		internal TcStr Url;
		internal OcspCertDef CertDef;
		internal TcStr Name;
		internal OptionalTime ThisUpdate;
		internal OptionalTime NextUpdate;
		internal TcStr Nonce;
		internal OcspItem Item;
		internal MeData Request;
		internal MeData Response;
		internal uint CertCount;
		internal unsafe OcspCert* Certs;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct EnvelopedData {
		internal uint Count;
		internal unsafe void** Items;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct RelOrAddress {
		internal uint Kind;		internal EnvelopedData Data;
	};
	internal interface ParserListener {
		void OnWarning(int code, ips62c42b message);
		void OnReport(ips62c42b source, int code, ips62c42b message);
		void OnData(byte[] data, bool last);
		void OnError(int code, ips62c42b message);
		void OnInfo(int code, ips62c42b message);
		void OnReset();
	}
	internal interface ProgressListener {
		void OnProgress(int value);
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspEntry {
		internal int Tag;
		internal OptionalOid Oid;
		internal int Count;
		internal unsafe OcspData** Items;
		internal unsafe void* Reserved;
	};
	internal interface LogListener {
		void OnReport(ips62c42b source, int code, ips62c42b message);
		void OnStart();
		void OnWarning(int code, ips62c42b message);
		void OnLog(ips62c42b message);
		void OnError(int code, ips62c42b message);
		void OnEnd();
		void OnPosition(long position);
	}
	/// <summary>
	/// Holds a length and an IntPtr instead of a managed string, so the struct holds no managed
	/// reference and can be embedded by value in the pointer-based structs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct TcStr {
		internal int Length;
		internal IntPtr Pointer;
	};
	internal interface ContentListener {
		void OnBytes(byte[] data);
		void OnText(ips62c42b text);
		void OnHeader(ips62c42b name, ips62c42b value, ips62c42b extra, bool flag);
		void OnBegin(ips62c42b name);
		void OnError(int code, ips62c42b message);
		void OnList(ips62c42b name, ips62c42b[] values);
		void OnEnd(ips62c42b name);
		void OnName(ips62c42b name);
		void OnValue(ips62c42b value);
		void OnPair(ips62c42b name, ips62c42b value);
		void OnHeaderEnd(ips62c42b name, ips62c42b value, ips62c42b extra, bool flag);
		void OnPairEnd(ips62c42b name, ips62c42b value);
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct Attribute {
		internal int Tag;
		internal uint Length;
		internal unsafe byte* Data;
	};
	/// <summary>
	/// HasValue is an int flag rather than a nullable type, which keeps the struct free of managed
	/// types for pointer use.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct OptionalOid {
		internal int HasValue;
		internal int Value;
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspList {
		internal int Tag;
		internal OptionalOid Oid;
		internal int Count;
		internal unsafe OcspEntry** Items;
	};
	/// <summary>
	/// Pack=1 removes padding between fields, and Size=512 fixes the total at 512 bytes. On a
	/// 64-bit process the fields take 8+8+4+4+4+8+4 = 40 bytes, leaving 472 bytes past the last
	/// field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack =1, Size = 512)]
	internal struct NativeParams {
		internal unsafe char* Name;
		internal unsafe char* Value;
		internal uint Size;
		internal uint Flags;
		internal uint Options;
		internal unsafe void* Context;
		internal uint Result;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct OrAddress {
		internal int Tag;
		internal RelOrAddress Address;
	};
	/// <summary>
	/// Default packing puts two padding bytes after each ushort before the next uint, so the
	/// offsets are 0, 4, 8, 12, 16, 20 and 24, giving a 28-byte struct.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct MessageDigests {
		internal uint Algorithm1;
		internal ushort Length1;
		internal uint Algorithm2;
		internal ushort Length2;
		internal uint Algorithm3;
		internal ushort Length3;
		internal uint Flags;
	};
	internal interface TextListener {
		void OnText(ips62c42b text);
	}
	internal interface StatusListener {
		void OnStatus(int value);
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspCertDef {
		internal unsafe byte* Cert;
		internal TcStr Password;
	};
	/// <summary>
	/// Unlike the other structs, it holds managed byte[] references, so it cannot be reached
	/// through an unsafe pointer the way they are.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct CertStoreParamsStr {
		internal uint StoreType;
		internal byte[] Value1;
		internal byte[] Value2;
		internal byte[] Value3;
		internal byte[] Value4;
		internal byte[] Value5;
		internal byte[] Value6;
		internal byte[] Value7;
	};
	internal interface ValueHolder {
		void SetValue(object value);
		object GetValue();
		ips62c42b GetName();
		int GetKind();
	}
	internal interface NameProvider {
		ips62c42b GetName();
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct CertStoreParams {
		internal int Tag;
		internal int Value1;
		internal int Value2;
		internal int Value3;
		internal int Value4;
	};
	internal interface LengthProvider {
		long GetLength();
	}
	/// <summary>
	/// RtlMoveMemory copies length bytes from source to destination and, like MoveMemory, tolerates
	/// overlapping ranges; GetLastError returns the calling thread's last Win32 error code.
	/// </summary>
	internal class NativeMethods {
		[DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
		internal static extern unsafe int RtlMoveMemory(byte* destination, byte* source, int length);
		[DllImport("kernel32.dll", EntryPoint="GetLastError")]
		internal static extern int GetLastError();
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct MeData {
		internal int Tag;
		internal unsafe byte* Data;
		internal int Length;
	};
	/// <summary>
	/// Both fields are private, so no code here can read or set them; the struct only occupies
	/// space inside OcspParams.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct OptionalTime {
		private uint HasValue;
		private uint Value;
	}
	internal interface CertificateHandler {
		void SetCertificate(ips62c42b certificate);
		void VerifyCertificate(byte[] data, ips62c42b subject, ips62c42b issuer, ips62c42b status, bool[] accept);
	}
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspItem {
		internal OcspCertDef CertDef;
		internal MeData Data;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct Attributes {
		internal uint Count;
		internal uint Capacity;
		internal unsafe Attribute* Items;
	};
	/// <summary>
	/// Addresses is an array of ErrMessageAddress pointers, the same double indirection used by
	/// OcspList and OcspEntry; each other array pointer follows a count field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ErrMessage {
		internal uint Count;
		internal uint Capacity;
		internal unsafe ErrMessageAddress** Addresses;
		internal unsafe void* Reserved;
		internal uint ExtraCount;
		internal unsafe void** Extras;
		internal uint CodeCount;
		internal unsafe uint* Codes;
		internal int ErrorCode;
		internal int Value1;
		internal int Value2;
		internal uint Value3;
		internal uint Value4;
		internal uint Value5;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspCert {
		private unsafe byte* Data;
		private bool Owned;
		private TcStr Name;
	};
	[StructLayout(LayoutKind.Sequential)]
	internal struct OcspData {
		internal int Tag;
		internal unsafe ErrMessageAddress* Address;
		internal OptionalOid Oid;
		internal unsafe void* Reserved;
	};
}
