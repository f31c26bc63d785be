namespace WinUsb.Tests {
    public class PInvokeTests {
        [global::Xunit.Fact]
        public void SafeHandleOverloadRefusesNullHandle() {
            var error = global::Xunit.Assert.Throws<global::System.ArgumentNullException>(() => global::Windows.Win32.PInvoke.WinUsb_ResetPipe(null, 0x81));
            global::Xunit.Assert.Equal("InterfaceHandle", error.ParamName);
        }
    }
}
