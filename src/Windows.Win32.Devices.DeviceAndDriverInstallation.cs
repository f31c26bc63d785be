/*
 * Declares the device-information-set handle and the two SetupDiGetClassDevs flags that Main and
 * the tests combine.
 */
namespace Windows.Win32.Devices.DeviceAndDriverInstallation {
    internal readonly struct HDEVINFO {
        internal readonly nint Value;
    }
    
    [global::System.Flags]
    internal enum SETUP_DI_GET_CLASS_DEVS_FLAGS : uint {
        DIGCF_PRESENT = 0x00000002,
        DIGCF_DEVICEINTERFACE = 0x00000010,
    }
}
