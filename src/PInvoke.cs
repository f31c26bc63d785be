namespace Windows.Win32 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.198+4b72aea829.RR")]
    internal static class PInvoke {
        
        internal const uint USB_CONFIGURATION_DESCRIPTOR_TYPE = 2;
        
        internal const uint USB_DEVICE_DESCRIPTOR_TYPE = 1;
        
        internal const uint USB_STRING_DESCRIPTOR_TYPE = 3;
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.CloseHandle"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("KERNEL32.dll", EntryPoint = "CloseHandle", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL CloseHandle(global::Windows.Win32.Foundation.HANDLE hObject);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.CreateFile"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("KERNEL32.dll", EntryPoint = "CreateFileW", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.HANDLE CreateFile(global::Windows.Win32.Foundation.PCWSTR lpFileName, uint dwDesiredAccess, global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE dwShareMode, [global::System.Runtime.InteropServices.OptionalAttribute()] global::Windows.Win32.Security.SECURITY_ATTRIBUTES* lpSecurityAttributes, global::Windows.Win32.Storage.FileSystem.FILE_CREATION_DISPOSITION dwCreationDisposition, global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES dwFlagsAndAttributes, global::Windows.Win32.Foundation.HANDLE hTemplateFile);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.SetupDiDestroyDeviceInfoList"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("SETUPAPI.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL SetupDiDestroyDeviceInfoList(global::Windows.Win32.Devices.DeviceAndDriverInstallation.HDEVINFO DeviceInfoSet);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.SetupDiGetClassDevs"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("SETUPAPI.dll", EntryPoint = "SetupDiGetClassDevsW", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.HDEVINFO SetupDiGetClassDevs([global::System.Runtime.InteropServices.OptionalAttribute()] global::System.Guid* ClassGuid, global::Windows.Win32.Foundation.PCWSTR Enumerator, global::Windows.Win32.Foundation.HWND hwndParent, global::Windows.Win32.Devices.DeviceAndDriverInstallation.SETUP_DI_GET_CLASS_DEVS_FLAGS Flags);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_Free"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_Free", ExactSpelling = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL WinUsb_Free(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_AbortPipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_AbortPipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL WinUsb_AbortPipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_ControlTransfer"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_ControlTransfer", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_ControlTransfer(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, global::Windows.Win32.Devices.Usb.WINUSB_SETUP_PACKET SetupPacket, [global::System.Runtime.InteropServices.OptionalAttribute()] byte* Buffer, uint BufferLength, [global::System.Runtime.InteropServices.OptionalAttribute()] uint* LengthTransferred, [global::System.Runtime.InteropServices.OptionalAttribute()] global::System.Threading.NativeOverlapped* Overlapped);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_FlushPipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_FlushPipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL WinUsb_FlushPipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetAssociatedInterface"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_GetAssociatedInterface", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetAssociatedInterface(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte AssociatedInterfaceIndex, global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE* AssociatedInterfaceHandle);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetCurrentAlternateSetting"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_GetCurrentAlternateSetting", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetCurrentAlternateSetting(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte* SettingNumber);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetDescriptor"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_GetDescriptor", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetDescriptor(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte DescriptorType, byte Index, ushort LanguageID, [global::System.Runtime.InteropServices.OptionalAttribute()] byte* Buffer, uint BufferLength, uint* LengthTransferred);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetPipePolicy"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_GetPipePolicy", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetPipePolicy(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY PolicyType, uint* ValueLength, void* Value);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetPowerPolicy"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_GetPowerPolicy", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetPowerPolicy(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY PolicyType, uint* ValueLength, void* Value);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_Initialize"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_Initialize", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_Initialize(global::Windows.Win32.Foundation.HANDLE DeviceHandle, global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE* InterfaceHandle);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryDeviceInformation"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_QueryDeviceInformation", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryDeviceInformation(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, uint InformationType, uint* BufferLength, void* Buffer);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryInterfaceSettings"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_QueryInterfaceSettings", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryInterfaceSettings(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte AlternateInterfaceNumber, global::Windows.Win32.Devices.Usb.USB_INTERFACE_DESCRIPTOR* UsbAltInterfaceDescriptor);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryPipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_QueryPipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryPipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte AlternateInterfaceNumber, byte PipeIndex, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_INFORMATION* PipeInformation);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_ReadPipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_ReadPipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_ReadPipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID, [global::System.Runtime.InteropServices.OptionalAttribute()] byte* Buffer, uint BufferLength, [global::System.Runtime.InteropServices.OptionalAttribute()] uint* LengthTransferred, [global::System.Runtime.InteropServices.OptionalAttribute()] global::System.Threading.NativeOverlapped* Overlapped);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_ResetPipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_ResetPipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL WinUsb_ResetPipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetCurrentAlternateSetting"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_SetCurrentAlternateSetting", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL WinUsb_SetCurrentAlternateSetting(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte SettingNumber);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetPipePolicy"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_SetPipePolicy", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_SetPipePolicy(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY PolicyType, uint ValueLength, void* Value);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetPowerPolicy"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_SetPowerPolicy", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_SetPowerPolicy(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY PolicyType, uint ValueLength, void* Value);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_WritePipe"]/*' />
        [global::System.Runtime.InteropServices.DllImportAttribute("WINUSB.dll", EntryPoint = "WinUsb_WritePipe", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPathsAttribute(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL WinUsb_WritePipe(global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle, byte PipeID, byte* Buffer, uint BufferLength, [global::System.Runtime.InteropServices.OptionalAttribute()] uint* LengthTransferred, [global::System.Runtime.InteropServices.OptionalAttribute()] global::System.Threading.NativeOverlapped* Overlapped);
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_AbortPipe(System.Runtime.InteropServices.SafeHandle,System.Byte)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static global::Windows.Win32.Foundation.BOOL WinUsb_AbortPipe(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte PipeID) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_AbortPipe(InterfaceHandle_gen, PipeID);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_FlushPipe(System.Runtime.InteropServices.SafeHandle,System.Byte)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static global::Windows.Win32.Foundation.BOOL WinUsb_FlushPipe(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte PipeID) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_FlushPipe(InterfaceHandle_gen, PipeID);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetAssociatedInterface(System.Runtime.InteropServices.SafeHandle,System.Byte,Windows.Win32.Devices.Usb.WinUsb_FreeSafeHandle@)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetAssociatedInterface(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte AssociatedInterfaceIndex, out WinUsb_FreeSafeHandle AssociatedInterfaceHandle) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE AssociatedInterfaceHandle_local;
                global::Windows.Win32.Foundation.BOOL __retVal = WinUsb_GetAssociatedInterface(InterfaceHandle_gen, AssociatedInterfaceIndex, &AssociatedInterfaceHandle_local);
                AssociatedInterfaceHandle = new WinUsb_FreeSafeHandle(((nint)(AssociatedInterfaceHandle_local)), true);
                return __retVal;
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetCurrentAlternateSetting(System.Runtime.InteropServices.SafeHandle,System.Byte@)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetCurrentAlternateSetting(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, out byte SettingNumber) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (byte* SettingNumber_local = &SettingNumber) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_GetCurrentAlternateSetting(InterfaceHandle_gen, SettingNumber_local);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetDescriptor(System.Runtime.InteropServices.SafeHandle,System.Byte,System.Byte,System.UInt16,System.Span{System.Byte},System.UInt32@)"]/*' />
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetDescriptor(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte DescriptorType, byte Index, ushort LanguageID, global::System.Span<byte> Buffer, out uint LengthTransferred) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (uint* LengthTransferred_local = &LengthTransferred) {
                    fixed (byte* Buffer_local = Buffer) {
                        global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                        if ((InterfaceHandle is not null)) {
                            InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                            InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                        }
                        else {
                            throw new global::System.ArgumentNullException("InterfaceHandle");
                        }
                        return WinUsb_GetDescriptor(InterfaceHandle_gen, DescriptorType, Index, LanguageID, Buffer_local, ((uint)(Buffer.Length)), LengthTransferred_local);
                    }
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetPipePolicy(System.Runtime.InteropServices.SafeHandle,System.Byte,Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY,System.UInt32@,System.Void*)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetPipePolicy(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte PipeID, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY PolicyType, ref uint ValueLength, void* Value) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (uint* ValueLength_local = &ValueLength) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_GetPipePolicy(InterfaceHandle_gen, PipeID, PolicyType, ValueLength_local, Value);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_GetPowerPolicy(System.Runtime.InteropServices.SafeHandle,Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY,System.UInt32@,System.Void*)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_GetPowerPolicy(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY PolicyType, ref uint ValueLength, void* Value) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (uint* ValueLength_local = &ValueLength) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_GetPowerPolicy(InterfaceHandle_gen, PolicyType, ValueLength_local, Value);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_Initialize(System.Runtime.InteropServices.SafeHandle,Windows.Win32.Devices.Usb.WinUsb_FreeSafeHandle@)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_Initialize(global::System.Runtime.InteropServices.SafeHandle DeviceHandle, out WinUsb_FreeSafeHandle InterfaceHandle) {
            bool DeviceHandle_gen_add = false;
            try {
                global::Windows.Win32.Foundation.HANDLE DeviceHandle_gen;
                if ((DeviceHandle is not null)) {
                    DeviceHandle.DangerousAddRef(ref DeviceHandle_gen_add);
                    DeviceHandle_gen = ((global::Windows.Win32.Foundation.HANDLE)(DeviceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("DeviceHandle");
                }
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_local;
                global::Windows.Win32.Foundation.BOOL __retVal = WinUsb_Initialize(DeviceHandle_gen, &InterfaceHandle_local);
                InterfaceHandle = new WinUsb_FreeSafeHandle(((nint)(InterfaceHandle_local)), true);
                return __retVal;
            }
            finally {
                if (DeviceHandle_gen_add) {
                    DeviceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryDeviceInformation(System.Runtime.InteropServices.SafeHandle,System.UInt32,System.UInt32@,System.Void*)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryDeviceInformation(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, uint InformationType, ref uint BufferLength, void* Buffer) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (uint* BufferLength_local = &BufferLength) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_QueryDeviceInformation(InterfaceHandle_gen, InformationType, BufferLength_local, Buffer);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryInterfaceSettings(System.Runtime.InteropServices.SafeHandle,System.Byte,Windows.Win32.Devices.Usb.USB_INTERFACE_DESCRIPTOR@)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryInterfaceSettings(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte AlternateInterfaceNumber, out global::Windows.Win32.Devices.Usb.USB_INTERFACE_DESCRIPTOR UsbAltInterfaceDescriptor) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (global::Windows.Win32.Devices.Usb.USB_INTERFACE_DESCRIPTOR* UsbAltInterfaceDescriptor_local = &UsbAltInterfaceDescriptor) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_QueryInterfaceSettings(InterfaceHandle_gen, AlternateInterfaceNumber, UsbAltInterfaceDescriptor_local);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_QueryPipe(System.Runtime.InteropServices.SafeHandle,System.Byte,System.Byte,Windows.Win32.Devices.Usb.WINUSB_PIPE_INFORMATION@)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_QueryPipe(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte AlternateInterfaceNumber, byte PipeIndex, out global::Windows.Win32.Devices.Usb.WINUSB_PIPE_INFORMATION PipeInformation) {
            bool InterfaceHandle_gen_add = false;
            try {
                fixed (global::Windows.Win32.Devices.Usb.WINUSB_PIPE_INFORMATION* PipeInformation_local = &PipeInformation) {
                    global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                    if ((InterfaceHandle is not null)) {
                        InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                        InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                    }
                    else {
                        throw new global::System.ArgumentNullException("InterfaceHandle");
                    }
                    return WinUsb_QueryPipe(InterfaceHandle_gen, AlternateInterfaceNumber, PipeIndex, PipeInformation_local);
                }
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_ResetPipe(System.Runtime.InteropServices.SafeHandle,System.Byte)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static global::Windows.Win32.Foundation.BOOL WinUsb_ResetPipe(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte PipeID) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_ResetPipe(InterfaceHandle_gen, PipeID);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetCurrentAlternateSetting(System.Runtime.InteropServices.SafeHandle,System.Byte)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static global::Windows.Win32.Foundation.BOOL WinUsb_SetCurrentAlternateSetting(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte SettingNumber) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_SetCurrentAlternateSetting(InterfaceHandle_gen, SettingNumber);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetPipePolicy(System.Runtime.InteropServices.SafeHandle,System.Byte,Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY,System.UInt32,System.Void*)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_SetPipePolicy(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, byte PipeID, global::Windows.Win32.Devices.Usb.WINUSB_PIPE_POLICY PolicyType, uint ValueLength, void* Value) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_SetPipePolicy(InterfaceHandle_gen, PipeID, PolicyType, ValueLength, Value);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
        
        /// <include file='PInvoke.cs.xml' path='doc/member[@name="PInvoke.WinUsb_SetPowerPolicy(System.Runtime.InteropServices.SafeHandle,Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY,System.UInt32,System.Void*)"]/*' />
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL WinUsb_SetPowerPolicy(global::System.Runtime.InteropServices.SafeHandle InterfaceHandle, global::Windows.Win32.Devices.Usb.WINUSB_POWER_POLICY PolicyType, uint ValueLength, void* Value) {
            bool InterfaceHandle_gen_add = false;
            try {
                global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE InterfaceHandle_gen;
                if ((InterfaceHandle is not null)) {
                    InterfaceHandle.DangerousAddRef(ref InterfaceHandle_gen_add);
                    InterfaceHandle_gen = ((global::Windows.Win32.Devices.Usb.WINUSB_INTERFACE_HANDLE)(InterfaceHandle.DangerousGetHandle()));
                }
                else {
                    throw new global::System.ArgumentNullException("InterfaceHandle");
                }
                return WinUsb_SetPowerPolicy(InterfaceHandle_gen, PolicyType, ValueLength, Value);
            }
            finally {
                if (InterfaceHandle_gen_add) {
                    InterfaceHandle.DangerousRelease();
                }
            }
        }
    }
}
