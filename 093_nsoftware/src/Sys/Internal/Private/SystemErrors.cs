/*
 * Names five Win32 system error codes by their standard numeric values, and hides the enum from
 * editor completion.
 */
namespace nsoftware.Sys.Internal.Private {

	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	public enum SystemErrors {
		ERROR_BUFFER_OVERFLOW = 111,
		ERROR_SUCCESS = 0,
		ERROR_GEN_FAILURE = 31,
		ERROR_INSUFFICIENT_BUFFER = 122,
		ERROR_MOD_NOT_FOUND = 126,
	}
}
