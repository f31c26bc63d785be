/*
 * Declares the SECURITY_ATTRIBUTES layout; the CreateFile callers here pass null for it.
 */
namespace Windows.Win32.Security {
    internal unsafe struct SECURITY_ATTRIBUTES {
        internal uint nLength;
        internal void* lpSecurityDescriptor;
        internal global::Windows.Win32.Foundation.BOOL bInheritHandle;
    }
}
