/*
 * Wraps Win32 handle, BOOL and wide-string pointer values in one-field structs. BOOL converts to
 * true when its value is nonzero, so PInvoke results feed Check and the asserts directly, and a
 * pinned char* converts implicitly to PCWSTR for CreateFile.
 */
namespace Windows.Win32.Foundation {
    internal readonly struct BOOL {
        internal readonly int Value;
        
        public static implicit operator bool(BOOL value) => value.Value != 0;
    }
    
    internal readonly struct HANDLE {
        internal readonly nint Value;
        
        internal HANDLE(nint value) => this.Value = value;
        
        public static explicit operator HANDLE(nint value) => new HANDLE(value);
    }
    
    internal readonly unsafe struct PCWSTR {
        internal readonly char* Value;
        
        internal PCWSTR(char* value) => this.Value = value;
        
        public static implicit operator PCWSTR(char* value) => new PCWSTR(value);
    }
    
    internal readonly struct HWND {
        internal readonly nint Value;
    }
}
