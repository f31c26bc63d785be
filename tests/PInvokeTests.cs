/*
 * Each test runs on its own class instance, so the constructor opens the device path and binds
 * WinUSB, and Dispose frees the interface and then closes the file handle. Tests pass usb to the
 * SafeHandle overloads and Interface to the raw-handle transfer overloads. Failing calls are
 * checked with AssertFailsWith, which requires both a false result and one exact Win32 last-error
 * code, so each case pins down how the binding reports that failure.
 */
namespace WinUsb.Tests {
    // Runs through the stand-in in stubs/: a simulated device opened anew for each test.
    public unsafe class PInvokeTests : global::System.IDisposable {
        /// <summary>
        /// Vendor 1209, product 0001 and serial LB0001 in this path match what
        /// ReadsDescriptorsAndDeviceInformation reads back from the descriptors.
        /// </summary>
        private const string DevicePath = @"\\?\usb#vid_1209&pid_0001#LB0001#{a5dcbf10-6530-11d2-901f-00c04fb951ed}";
        
        private readonly global::Windows.Win32.Foundation.HANDLE device;
        
        private readonly global::Windows.Win32.Devices.Usb.WinUsb_FreeSafeHandle usb;
        
        public PInvokeTests() {
            this.device = Open(DevicePath);
            global::Xunit.Assert.NotEqual(-1, this.device.Value);
            // The wrapper does not own the handle, so its disposal at the end of the constructor
            // leaves the device open until Dispose.
            using var file = new global::Microsoft.Win32.SafeHandles.SafeFileHandle(this.device.Value, false);
            // A readonly field may be filled through out only here in the constructor.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_Initialize(file, out this.usb));
        }
        
        public void Dispose() {
            // The interface is freed before the file handle it was bound to is closed.
            this.usb.Dispose();
            global::Windows.Win32.PInvoke.CloseHandle(this.device);
        }
        
        /// <summary>
        /// Raw value of usb for the pointer-based overloads; valid only while usb is undisposed.
        /// </summary>
        private global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE Interface => (global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)this.usb.DangerousGetHandle();
        
        private static global::Windows.Win32.Foundation.HANDLE Open(string path) {
            fixed (char* name = path) {
                // 0xC0000000 is GENERIC_READ | GENERIC_WRITE, the access Main asks for; failure
                // comes back as a handle of -1.
                return global::Windows.Win32.PInvoke.CreateFile(name, 0xC0000000, global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE.FILE_SHARE_READ | global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE.FILE_SHARE_WRITE, null, global::Windows.Win32.Storage.FileSystem.FILE_CREATION_DISPOSITION.OPEN_EXISTING, global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES.FILE_ATTRIBUTE_NORMAL | global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES.FILE_FLAG_OVERLAPPED, default);
            }
        }
        
        /// <summary>
        /// result is evaluated before this method runs, so the last error read here belongs to the
        /// call that produced it.
        /// </summary>
        private static void AssertFailsWith(int error, bool result) {
            global::Xunit.Assert.False(result);
            global::Xunit.Assert.Equal(error, global::System.Runtime.InteropServices.Marshal.GetLastWin32Error());
        }
        
        [global::Xunit.Fact]
        public void SafeHandleOverloadRefusesNullHandle() {
            // The SafeHandle overload rejects a null handle before any native call, naming the
            // parameter InterfaceHandle.
            var error = global::Xunit.Assert.Throws<global::System.ArgumentNullException>(() => global::Windows.Win32.PInvoke.WinUsb_ResetPipe(null, 0x81));
            global::Xunit.Assert.Equal("InterfaceHandle", error.ParamName);
        }
        
        [global::Xunit.Fact]
        public void OpensAndClosesDeviceByPath() {
            // Another device path also opens; closing it twice gives 6 (ERROR_INVALID_HANDLE), and
            // a file path that names no device gives -1 with 2 (ERROR_FILE_NOT_FOUND).
            var other = Open(@"\\?\USB#VID_04D8&PID_0053#X#{a5dcbf10-6530-11d2-901f-00c04fb951ed}");
            global::Xunit.Assert.NotEqual(-1, other.Value);
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.CloseHandle(other));
            AssertFailsWith(6, global::Windows.Win32.PInvoke.CloseHandle(other));
            global::Xunit.Assert.Equal(-1, Open(@"C:\not\a\device").Value);
            global::Xunit.Assert.Equal(2, global::System.Runtime.InteropServices.Marshal.GetLastWin32Error());
        }
        
        [global::Xunit.Fact]
        public void GetsAndDestroysDeviceInformationSet() {
            var guid = new global::System.Guid("a5dcbf10-6530-11d2-901f-00c04fb951ed");
            var set = global::Windows.Win32.PInvoke.SetupDiGetClassDevs(&guid, default, default, global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS.DIGCF_PRESENT | global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS.DIGCF_DEVICEINTERFACE);
            global::Xunit.Assert.NotEqual(-1, set.Value);
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.SetupDiDestroyDeviceInfoList(set));
            // Destroying a set twice fails with 6, and flag 0x100, outside DIGCF_PRESENT and
            // DIGCF_DEVICEINTERFACE, is refused with 1004 (ERROR_INVALID_FLAGS).
            AssertFailsWith(6, global::Windows.Win32.PInvoke.SetupDiDestroyDeviceInfoList(set));
            var refused = global::Windows.Win32.PInvoke.SetupDiGetClassDevs(&guid, default, default, (global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS)0x100);
            global::Xunit.Assert.Equal(-1, refused.Value);
            global::Xunit.Assert.Equal(1004, global::System.Runtime.InteropServices.Marshal.GetLastWin32Error());
        }
        
        [global::Xunit.Fact]
        public void ReachesAssociatedInterfaceAndFreesIt() {
            // Associated index 0 reaches interface 1; index 1 has nothing and fails with 259
            // (ERROR_NO_MORE_ITEMS), leaving a zero, invalid handle.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetAssociatedInterface(this.usb, 0, out var associated));
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(associated, 0, out var descriptor));
            global::Xunit.Assert.Equal(1, descriptor.bInterfaceNumber);
            AssertFailsWith(259, global::Windows.Win32.PInvoke.WinUsb_GetAssociatedInterface(this.usb, 1, out var none));
            global::Xunit.Assert.True(none.IsInvalid);
            // The raw value is kept before disposal, so using it afterwards shows WinUsb_Free took
            // effect: ResetPipe on 0x82 through it fails with 6.
            var old = (global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)associated.DangerousGetHandle();
            associated.Dispose();
            AssertFailsWith(6, global::Windows.Win32.PInvoke.WinUsb_ResetPipe(old, 0x82));
        }
        
        [global::Xunit.Fact]
        public void ReadsDescriptorsAndDeviceInformation() {
            var buffer = new byte[255];
            // The device descriptor is 18 bytes; vendor and product are little-endian, so bytes 8
            // and 9 give 0x09 | 0x12 << 8 = 0x1209.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(this.usb, (byte)global::Windows.Win32.PInvoke.USB_DEVICE_DESCRIPTOR_TYPE, 0, 0, buffer, out var length));
            global::Xunit.Assert.Equal(18u, length);
            global::Xunit.Assert.Equal(0x1209, buffer[8] | buffer[9] << 8);
            global::Xunit.Assert.Equal(0x0001, buffer[10] | buffer[11] << 8);
            // buffer[16], the iSerialNumber index, is read as an argument before the call
            // overwrites buffer with the string descriptor.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(this.usb, (byte)global::Windows.Win32.PInvoke.USB_STRING_DESCRIPTOR_TYPE, buffer[16], 0x0409, buffer, out length));
            global::Xunit.Assert.Equal("LB0001", global::System.Text.Encoding.Unicode.GetString(buffer, 2, (int)length - 2));
            // A 4-byte span limits the configuration descriptor read to 4 bytes; string index 9
            // does not exist and fails with 31 (ERROR_GEN_FAILURE).
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(this.usb, (byte)global::Windows.Win32.PInvoke.USB_CONFIGURATION_DESCRIPTOR_TYPE, 0, 0, new global::System.Span<byte>(buffer, 0, 4), out length));
            global::Xunit.Assert.Equal(4u, length);
            AssertFailsWith(31, global::Windows.Win32.PInvoke.WinUsb_GetDescriptor(this.usb, (byte)global::Windows.Win32.PInvoke.USB_STRING_DESCRIPTOR_TYPE, 9, 0x0409, buffer, out length));
            byte speed = 0;
            uint size = 1;
            // Information type 1 is device speed; size 1 is the byte capacity of speed.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_QueryDeviceInformation(this.usb, 1, ref size, &speed));
            global::Xunit.Assert.Equal(0x02, speed);
        }
        
        [global::Xunit.Fact]
        public void QueriesInterfaceSettingsAndPipes() {
            // The second argument selects the alternate setting: setting 0 has two endpoints and
            // vendor class 0xFF, setting 1 has none, and setting 2 fails with 259.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(this.usb, 0, out var descriptor));
            global::Xunit.Assert.Equal((0, 0, 2, 0xFF), (descriptor.bInterfaceNumber, descriptor.bAlternateSetting, descriptor.bNumEndpoints, descriptor.bInterfaceClass));
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(this.usb, 1, out descriptor));
            global::Xunit.Assert.Equal((1, 0), (descriptor.bAlternateSetting, descriptor.bNumEndpoints));
            AssertFailsWith(259, global::Windows.Win32.PInvoke.WinUsb_QueryInterfaceSettings(this.usb, 2, out descriptor));
            // Pipe index 1 of setting 0 is the bulk IN pipe 0x81 with 64-byte packets; index 2 is
            // past the two endpoints and fails with 259.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_QueryPipe(this.usb, 0, 1, out var pipe));
            global::Xunit.Assert.Equal((global::Windows.Win32.Devices.Usb.USBD_PIPE_TYPE.UsbdPipeTypeBulk, (byte)0x81, (ushort)64), (pipe.PipeType, pipe.PipeId, pipe.MaximumPacketSize));
            AssertFailsWith(259, global::Windows.Win32.PInvoke.WinUsb_QueryPipe(this.usb, 0, 2, out pipe));
        }
        
        [global::Xunit.Fact]
        public void ChangesAlternateSetting() {
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_SetCurrentAlternateSetting(this.usb, 1));
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetCurrentAlternateSetting(this.usb, out var setting));
            global::Xunit.Assert.Equal(1, setting);
            // Alternate setting 1 has no endpoints, so ResetPipe on 0x81 fails with 87
            // (ERROR_INVALID_PARAMETER); setting 2 fails with 31.
            AssertFailsWith(87, global::Windows.Win32.PInvoke.WinUsb_ResetPipe(this.usb, 0x81));
            AssertFailsWith(31, global::Windows.Win32.PInvoke.WinUsb_SetCurrentAlternateSetting(this.usb, 2));
        }
        
        [global::Xunit.Fact]
        public void ControlTransferEchoesVendorData() {
            var data = "hello"u8.ToArray();
            var received = new byte[64];
            uint length;
            fixed (byte* sent = data, back = received) {
                // Vendor OUT request 1 stores five bytes and vendor IN request 1 returns them,
                // with length set to the bytes received.
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(this.Interface, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0x40, Request = 1, Length = 5 }, sent, 5, &length, null));
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(this.Interface, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0xC0, Request = 1, Length = 64 }, back, 64, &length, null));
                global::Xunit.Assert.Equal(data, received[..(int)length]);
                // Standard GET_DESCRIPTOR (0x80, request 6) with Value 0x0100, type 1 in the high
                // byte and index 0 in the low, returns the 18-byte device descriptor.
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(this.Interface, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0x80, Request = 6, Value = 0x0100, Length = 64 }, back, 64, &length, null));
                global::Xunit.Assert.Equal((18u, 0x1209), (length, received[8] | received[9] << 8));
                // A class request to an interface (0x21, request 9) with no data is rejected with
                // 31.
                AssertFailsWith(31, global::Windows.Win32.PInvoke.WinUsb_ControlTransfer(this.Interface, new global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET { RequestType = 0x21, Request = 9 }, null, 0, &length, null));
            }
        }
        
        [global::Xunit.Fact]
        public void PipesLoopBackAndFlush() {
            var data = "data"u8.ToArray();
            var received = new byte[64];
            uint length;
            fixed (byte* sent = data, back = received) {
                // Bytes written to OUT pipe 0x01 come back on IN pipe 0x81; writing to the IN pipe
                // fails with 87.
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_WritePipe(this.Interface, 0x01, sent, 4, &length, null));
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_ReadPipe(this.Interface, 0x81, back, 64, &length, null));
                global::Xunit.Assert.Equal(data, received[..(int)length]);
                AssertFailsWith(87, global::Windows.Win32.PInvoke.WinUsb_WritePipe(this.Interface, 0x81, sent, 4, &length, null));
                // After a second write, the data is gone once abort, reset and flush have run on
                // 0x81, and the read ends in 121 (ERROR_SEM_TIMEOUT).
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_WritePipe(this.Interface, 0x01, sent, 4, &length, null));
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_AbortPipe(this.usb, 0x81));
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_ResetPipe(this.usb, 0x81));
                global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_FlushPipe(this.usb, 0x81));
                AssertFailsWith(121, global::Windows.Win32.PInvoke.WinUsb_ReadPipe(this.Interface, 0x81, back, 64, &length, null));
            }
        }
        
        [global::Xunit.Fact]
        public void SetsAndGetsPipePolicy() {
            uint timeout = 1000, value = 0, length = 4;
            // Set and get share pipe 0x81; the get writes back a length of 4 and the stored 1000.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_SetPipePolicy(this.usb, 0x81, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY.PIPE_TRANSFER_TIMEOUT, 4, &timeout));
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetPipePolicy(this.usb, 0x81, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY.PIPE_TRANSFER_TIMEOUT, ref length, &value));
            global::Xunit.Assert.Equal((4u, 1000u), (length, value));
            // A 2-byte buffer is too small for the 4-byte value and fails with 122
            // (ERROR_INSUFFICIENT_BUFFER).
            length = 2;
            AssertFailsWith(122, global::Windows.Win32.PInvoke.WinUsb_GetPipePolicy(this.usb, 0x81, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY.PIPE_TRANSFER_TIMEOUT, ref length, &value));
        }
        
        [global::Xunit.Fact]
        public void SetsAndGetsPowerPolicy() {
            uint delay = 2000, value = 0, length = 4;
            // SUSPEND_DELAY round-trips through a 4-byte value: 2000 goes in and comes back with
            // length 4.
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_SetPowerPolicy(this.usb, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY.SUSPEND_DELAY, 4, &delay));
            global::Xunit.Assert.True(global::Windows.Win32.PInvoke.WinUsb_GetPowerPolicy(this.usb, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY.SUSPEND_DELAY, ref length, &value));
            global::Xunit.Assert.Equal((4u, 2000u), (length, value));
        }
    }
}
