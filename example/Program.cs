/*
 * Opens a USB device by its interface path, binds WinUSB to it and walks through a fixed series of
 * API calls, printing what each step returns: descriptors, speed, pipes, pipe and power policy, a
 * vendor control echo and a bulk echo of the text, pipe resets, alternate settings and the
 * associated interface. Every native result passes through Check, which ends the process at the
 * first failure, so each step runs only after all earlier ones succeeded. The WinUSB handles are
 * freed before the device handle is closed.
 */
namespace Example {
    // Drives one USB device through PInvoke: Example <device interface path> <text>
    internal static unsafe class Program {
        private const uint GENERIC_READ = 0x80000000;
        
        private const uint GENERIC_WRITE = 0x40000000;
        
        /// <summary>
        /// Information type for WinUsb_QueryDeviceInformation that selects device speed, returned
        /// in one byte.
        /// </summary>
        private const uint DEVICE_SPEED = 1;
        
        private static int Main(string[] args) {
            // Exit codes: 2 for wrong arguments, 1 when opening or any checked call fails, 0 after
            // a full run.
            if (args.Length != 2) {
                global::System.Console.WriteLine("usage: Example <device interface path> <text>");
                return 2;
            }
            string path = args[0];
            byte[] text = global::System.Text.Encoding.UTF8.GetBytes(args[1]);
            
            // A path with no {guid} at its end asks for the empty guid.
            global::System.Guid.TryParse(path[(path.LastIndexOf('#') + 1)..], out var guid);
            // The set lists present devices exposing the interface class in guid; it is destroyed
            // at once, so this step only checks that the query succeeds.
            var set = global::Windows.Win32.PInvoke.SetupDiGetClassDevs(&guid, default, default, global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS.DIGCF_PRESENT | global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS.DIGCF_DEVICEINTERFACE);
            // -1 is INVALID_HANDLE_VALUE; the last error read by Check is still the one left by
            // SetupDiGetClassDevs.
            Check("SetupDiGetClassDevs", set.Value != -1);
            Check("SetupDiDestroyDeviceInfoList", global::Windows.Win32.PInvoke.SetupDiDestroyDeviceInfoList(set));
            
            global::Windows.Win32.Foundation.HANDLE device;
            fixed (char* name = path) {
                // GENERIC_READ | GENERIC_WRITE gives 0xC0000000; WinUsb_Initialize expects a
                // handle opened with FILE_FLAG_OVERLAPPED.
                device = global::Windows.Win32.PInvoke.CreateFile(name, GENERIC_READ | GENERIC_WRITE, global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE.FILE_SHARE_READ | global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE.FILE_SHARE_WRITE, null, global::Windows.Win32.Storage.FileSystem.FILE_CREATION_DISPOSITION.OPEN_EXISTING, global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES.FILE_ATTRIBUTE_NORMAL | global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES.FILE_FLAG_OVERLAPPED, default);
            }
            if (device.Value == -1) {
                global::System.Console.WriteLine($"cannot open {path}: error {(global::System.Runtime.InteropServices.Marshal.GetLastWin32Error())}");
                return 1;
            }
            
            // ownsHandle is false, so disposing file leaves the device handle open for the
            // CloseHandle after the block.
            using (var file = new global::Microsoft.Win32.SafeHandles.SafeFileHandle(device.Value, false)) {
                Check("WinUsb_Initialize", global::Windows.Win32.PInvoke.WinUsb_Initialize(file, out var usb));
                // Raw handle for the transfer overloads; valid only until usb is disposed.
                var handle = (global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)usb.DangerousGetHandle();
                
                var descriptor = new byte[18];
                var buffer = new byte[4096];
                uint length;
                Check("WinUsb_GetDescriptor", global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(usb, (byte)global::Windows.Win32.PInvoke.USB_DEVICE_DESCRIPTOR_TYPE, 0, 0, descriptor, out length));
                var strings = new string[2];
                for (int i = 0; i < 2; i++) {
                    // Bytes 15 and 16 of the device descriptor hold the iProduct and iSerialNumber
                    // indexes; 0x0409 is the English (United States) language ID.
                    Check("WinUsb_GetDescriptor", global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(usb, (byte)global::Windows.Win32.PInvoke.USB_STRING_DESCRIPTOR_TYPE, descriptor[15 + i], 0x0409, buffer, out length));
                    // Skips the two header bytes (length and type) and decodes UTF-16LE: a
                    // returned length of 14 gives 12 bytes, six characters; the length must be at
                    // least 2.
                    strings[i] = global::System.Text.Encoding.Unicode.GetString(buffer, 2, (int)length - 2);
                }
                byte speed;
                uint size = 1;
                Check("WinUsb_QueryDeviceInformation", global::Windows.Win32.PInvoke.WinUsb_QueryDeviceInformation(usb, DEVICE_SPEED, ref size, &speed));
                // idVendor and idProduct are little-endian, so the high byte prints first: 0x09 at
                // offset 8 and 0x12 at offset 9 print as 1209.
                global::System.Console.WriteLine($"device {descriptor[9]:x2}{descriptor[8]:x2}:{descriptor[11]:x2}{descriptor[10]:x2}, product {strings[0]}, serial {strings[1]}, speed {speed}");
                
                Check("WinUsb_QueryInterfaceSettings", global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(usb, 0, out var setting));
                for (byte i = 0; i < setting.bNumEndpoints; i++) {
                    Check("WinUsb_QueryPipe", global::Windows.Win32.PInvoke.WinUsb_QueryPipe(usb, 0, i, out var pipe));
                    global::System.Console.WriteLine($"pipe {pipe.PipeType} 0x{pipe.PipeId:x2}, max packet {pipe.MaximumPacketSize}");
                }
                
                uint timeout = 1000, delay = 2000, value = 0;
                // size is in/out, the capacity going in and the bytes returned coming out, and it
                // is reused for the power policy read.
                size = 4;
                // 0x81 is IN endpoint 1; the 1000 ms timeout makes the bulk read below fail after
                // one second if no data arrives.
                Check("WinUsb_SetPipePolicy", global::Windows.Win32.PInvoke.WinUsb_SetPipePolicy(usb, 0x81, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY.PIPE_TRANSFER_TIMEOUT, 4, &timeout));
                Check("WinUsb_GetPipePolicy", global::Windows.Win32.PInvoke.WinUsb_GetPipePolicy(usb, 0x81, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY.PIPE_TRANSFER_TIMEOUT, ref size, &value));
                global::System.Console.WriteLine($"pipe 0x81 PIPE_TRANSFER_TIMEOUT: {value}");
                Check("WinUsb_SetPowerPolicy", global::Windows.Win32.PInvoke.WinUsb_SetPowerPolicy(usb, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY.SUSPEND_DELAY, 4, &delay));
                Check("WinUsb_GetPowerPolicy", global::Windows.Win32.PInvoke.WinUsb_GetPowerPolicy(usb, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY.SUSPEND_DELAY, ref size, &value));
                global::System.Console.WriteLine($"SUSPEND_DELAY: {value}");
                
                fixed (byte* sent = text, received = buffer) {
                    // 0x40 is a vendor request from host to device; 0xC0 on the next call is the
                    // same request from device to host, returning up to 64 bytes in buffer.
                    Check("WinUsb_ControlTransfer", global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(handle, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0x40, Request = 1, Length = (ushort)text.Length }, sent, (uint)text.Length, &length, null));
                    Check("WinUsb_ControlTransfer", global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(handle, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0xC0, Request = 1, Length = 64 }, received, 64, &length, null));
                    // Only the first length bytes are decoded, since buffer still holds older
                    // descriptor data beyond them.
                    global::System.Console.WriteLine($"control echo: {(global::System.Text.Encoding.UTF8.GetString(buffer, 0, (int)length))}");
                    Check("WinUsb_WritePipe", global::Windows.Win32.PInvoke.WinUsb_WritePipe(handle, 0x01, sent, (uint)text.Length, &length, null));
                    Check("WinUsb_ReadPipe", global::Windows.Win32.PInvoke.WinUsb_ReadPipe(handle, 0x81, received, (uint)buffer.Length, &length, null));
                    global::System.Console.WriteLine($"pipe echo: {(global::System.Text.Encoding.UTF8.GetString(buffer, 0, (int)length))}");
                }
                // Flush drops data buffered on 0x81, abort cancels its pending transfers, and
                // reset clears its halt state.
                Check("WinUsb_FlushPipe", global::Windows.Win32.PInvoke.WinUsb_FlushPipe(usb, 0x81));
                Check("WinUsb_AbortPipe", global::Windows.Win32.PInvoke.WinUsb_AbortPipe(usb, 0x81));
                Check("WinUsb_ResetPipe", global::Windows.Win32.PInvoke.WinUsb_ResetPipe(usb, 0x81));
                
                // The loop ends back on alternate setting 0.
                foreach (byte alternate in new byte[] { 1, 0 }) {
                    Check("WinUsb_SetCurrentAlternateSetting", global::Windows.Win32.PInvoke.WinUsb_SetCurrentAlternateSetting(usb, alternate));
                    Check("WinUsb_GetCurrentAlternateSetting", global::Windows.Win32.PInvoke.WinUsb_GetCurrentAlternateSetting(usb, out var current));
                    global::System.Console.WriteLine($"alternate setting: {current}");
                }
                // Index 0 is the first interface after this one; setting is then overwritten with
                // that interface's descriptor.
                Check("WinUsb_GetAssociatedInterface", global::Windows.Win32.PInvoke.WinUsb_GetAssociatedInterface(usb, 0, out var associated));
                Check("WinUsb_QueryInterfaceSettings", global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(associated, 0, out setting));
                global::System.Console.WriteLine($"associated interface: {setting.bInterfaceNumber}");
                
                // Frees associated before usb, and both before the device handle closes.
                associated.Dispose();
                usb.Dispose();
            }
            Check("CloseHandle", global::Windows.Win32.PInvoke.CloseHandle(device));
            return 0;
        }
        
        /// <summary>
        /// Takes an already computed result, so GetLastWin32Error still reports the call just made;
        /// Environment.Exit ends the process with code 1 at once, skipping the frees and
        /// CloseHandle at the end of Main.
        /// </summary>
        private static void Check(string call, bool succeeded) {
            if (!succeeded) {
                global::System.Console.WriteLine($"{call} failed: error {(global::System.Runtime.InteropServices.Marshal.GetLastWin32Error())}");
                global::System.Environment.Exit(1);
            }
        }
    }
}
