/*
 * Declares the CreateFile share, disposition and flag values; callers combine read and write
 * sharing and add FILE_FLAG_OVERLAPPED, which WinUsb_Initialize needs.
 */
namespace Windows.Win32.Storage.FileSystem {
    [global::System.Flags]
    internal enum FILE_SHARE_MODE : uint {
        FILE_SHARE_READ = 0x00000001,
        FILE_SHARE_WRITE = 0x00000002,
    }
    
    internal enum FILE_CREATION_DISPOSITION : uint {
        OPEN_EXISTING = 3,
    }
    
    [global::System.Flags]
    internal enum FILE_FLAGS_AND_ATTRIBUTES : uint {
        FILE_ATTRIBUTE_NORMAL = 0x00000080,
        FILE_FLAG_OVERLAPPED = 0x40000000,
    }
}
