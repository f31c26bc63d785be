/*
 * Holds the WinUSB types that the PInvoke calls take and return: a raw interface handle with
 * explicit casts to and from nint, the setup packet, the interface descriptor and pipe information
 * filled by queries, the policy codes, and a SafeHandle that frees an interface through
 * WinUsb_Free. Callers keep the SafeHandle for lifetime and cast its DangerousGetHandle value to
 * WINUSB_INTERFACE_HANDLE for the transfer calls.
 */
namespace Windows.Win32.Devices.Usb {
    internal readonly struct WINUSB_INTERFACE_HANDLE {
        internal readonly nint Value;
        
        internal WINUSB_INTERFACE_HANDLE(nint value) => this.Value = value;
        
        public static explicit operator WINUSB_INTERFACE_HANDLE(nint value) => new WINUSB_INTERFACE_HANDLE(value);
        
        public static explicit operator nint(WINUSB_INTERFACE_HANDLE value) => value.Value;
    }
    
    /// <summary>
    /// Pack = 1 keeps the five fields at 1+1+2+2+2 = 8 bytes, the size of a USB setup packet, with
    /// no padding.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct WINUSB_SETUP_PACKET {
        internal byte RequestType;
        internal byte Request;
        internal ushort Value;
        internal ushort Index;
        internal ushort Length;
    }
    
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct USB_INTERFACE_DESCRIPTOR {
        internal byte bLength;
        internal byte bDescriptorType;
        internal byte bInterfaceNumber;
        internal byte bAlternateSetting;
        internal byte bNumEndpoints;
        internal byte bInterfaceClass;
        internal byte bInterfaceSubClass;
        internal byte bInterfaceProtocol;
        internal byte iInterface;
    }
    
    internal struct WINUSB_PIPE_INFORMATION {
        internal global::Windows.Win32.Devices.Usb.USBD_PIPE_TYPE PipeType;
        internal byte PipeId;
        internal ushort MaximumPacketSize;
        internal byte Interval;
    }
    
    internal enum USBD_PIPE_TYPE {
        UsbdPipeTypeControl = 0,
        UsbdPipeTypeIsochronous = 1,
        UsbdPipeTypeBulk = 2,
        UsbdPipeTypeInterrupt = 3,
    }
    
    internal enum WINUSB_PIPE_POLICY : uint {
        PIPE_TRANSFER_TIMEOUT = 3,
    }
    
    internal enum WINUSB_POWER_POLICY : uint {
        SUSPEND_DELAY = 0x83,
    }
    
    internal class WinUsb_FreeSafeHandle : global::System.Runtime.InteropServices.SafeHandle {
        /// <summary>
        /// 0 is the invalid value, so a failed query leaves IsInvalid true; with ownsHandle false,
        /// disposal does not call WinUsb_Free.
        /// </summary>
        internal WinUsb_FreeSafeHandle(nint preexistingHandle, bool ownsHandle) : base(0, ownsHandle) {
            this.SetHandle(preexistingHandle);
        }
        
        public override bool IsInvalid => this.handle == 0;
        
        protected override bool ReleaseHandle() => global::Windows.Win32.PInvoke.WinUsb_Free((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)this.handle);
    }
}
