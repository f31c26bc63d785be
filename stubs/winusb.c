/* Stand-in for Windows' KERNEL32.dll, SETUPAPI.dll and WINUSB.dll, with a simulated USB device.
 * It is not the real Windows stack: it lets src/PInvoke.cs run on Linux, where .NET loads
 * DllImport("X.dll") as libX.dll.so through LD_LIBRARY_PATH. The Makefile builds this one file
 * under the three names, so that a handle made through one is known to the others.
 * Each CreateFileW opens one simulated device: a bulk OUT pipe 0x01 that loops back to a bulk
 * IN pipe 0x81, an interrupt IN pipe 0x82, and a vendor control request that echoes its data.
 * A failure sets errno to the Win32 error code, which Marshal.GetLastWin32Error() reads.
 * Overlapped I/O is not simulated: every call completes at once. */
#include <errno.h>
#include <stdint.h>
#include <string.h>

typedef int32_t BOOL;
typedef intptr_t HANDLE;

#define INVALID_HANDLE_VALUE ((HANDLE)-1)
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_TOO_MANY_OPEN_FILES 4
#define ERROR_INVALID_HANDLE 6
#define ERROR_GEN_FAILURE 31
#define ERROR_INVALID_PARAMETER 87
#define ERROR_SEM_TIMEOUT 121
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INVALID_FLAGS 1004

typedef struct { uint8_t RequestType, Request; uint16_t Value, Index, Length; } WINUSB_SETUP_PACKET;
typedef struct {
    uint8_t bLength, bDescriptorType, bInterfaceNumber, bAlternateSetting, bNumEndpoints;
    uint8_t bInterfaceClass, bInterfaceSubClass, bInterfaceProtocol, iInterface;
} USB_INTERFACE_DESCRIPTOR;
typedef struct { int32_t PipeType; uint8_t PipeId; uint16_t MaximumPacketSize; uint8_t Interval; } WINUSB_PIPE_INFORMATION;

/* Configuration 1: interface 0 alternate 0 (bulk OUT 0x01, bulk IN 0x81), interface 0 alternate 1
 * (no endpoints), interface 1 (interrupt IN 0x82, interval 10); all of vendor class 0xFF. */
static const uint8_t configuration[] = {
    9, 2, 57, 0, 2, 1, 0, 0x80, 50,
    9, 4, 0, 0, 2, 0xFF, 0, 0, 0,
    7, 5, 0x01, 2, 64, 0, 0,
    7, 5, 0x81, 2, 64, 0, 0,
    9, 4, 0, 1, 0, 0xFF, 0, 0, 0,
    9, 4, 1, 0, 1, 0xFF, 0, 0, 0,
    7, 5, 0x82, 3, 8, 0, 10,
};
static const char *const strings[] = { NULL, "Simulated USB", "WinUSB loopback device" };

enum kind { FREE, DEVICE, DEVICE_INFO_SET, INTERFACE };
#define POLICIES 32
#define HELD 4096

struct policy { uint8_t pipe; uint32_t type, size; uint8_t value[8]; };
struct device {
    uint16_t vendor, product;
    char serial[128];
    uint8_t alternate[2];
    uint8_t held[HELD];
    uint32_t held_length;
    uint8_t control[64];
    uint32_t control_length;
    struct policy policies[POLICIES]; /* power policies stand under pipe 0 */
};
struct slot {
    enum kind kind;
    int device;    /* INTERFACE: the slot of its device */
    uint8_t interface;
    struct device state;
};
static struct slot slots[64];

static BOOL fail(int code) { errno = code; return 0; }
static void put(uint32_t *length, uint32_t value) { if (length) *length = value; }

static HANDLE take(enum kind kind) {
    for (int i = 0; i < 64; i++)
        if (slots[i].kind == FREE) {
            memset(&slots[i], 0, sizeof slots[i]);
            slots[i].kind = kind;
            return i + 1;
        }
    errno = ERROR_TOO_MANY_OPEN_FILES;
    return INVALID_HANDLE_VALUE;
}

static struct slot *find(HANDLE handle, enum kind kind) {
    if (handle < 1 || handle > 64 || slots[handle - 1].kind != kind) return NULL;
    if (kind == INTERFACE && slots[slots[handle - 1].device].kind != DEVICE) return NULL;
    return &slots[handle - 1];
}

static BOOL release(HANDLE handle, enum kind kind) {
    struct slot *slot = find(handle, kind);
    if (!slot) return fail(ERROR_INVALID_HANDLE);
    slot->kind = FREE;
    return 1;
}

static struct device *device_of(struct slot *interface) { return &slots[interface->device].state; }

/* Writes descriptor (type, index) of the device into out (room for 255 bytes); -1 when it has none. */
static int descriptor(struct device *device, uint8_t type, uint8_t index, uint8_t *out) {
    if (type == 1 && index == 0) {
        const uint8_t bytes[18] = { 18, 1, 0x00, 0x02, 0, 0, 0, 64, device->vendor & 0xFF, device->vendor >> 8,
            device->product & 0xFF, device->product >> 8, 0x00, 0x01, 1, 2, 3, 1 };
        memcpy(out, bytes, 18);
        return 18;
    }
    if (type == 2 && index == 0) {
        memcpy(out, configuration, sizeof configuration);
        return sizeof configuration;
    }
    if (type != 3 || index > 3) return -1;
    if (index == 0) {
        const uint8_t languages[4] = { 4, 3, 0x09, 0x04 };
        memcpy(out, languages, 4);
        return 4;
    }
    const char *text = index == 3 ? device->serial : strings[index];
    int length = 2;
    for (; *text && length < 254; text++, length += 2) {
        out[length] = (uint8_t)*text;
        out[length + 1] = 0;
    }
    out[0] = (uint8_t)length;
    out[1] = 3;
    return length;
}

/* The descriptor of the n-th alternate setting of interface number, or NULL. */
static const uint8_t *setting(uint8_t number, uint8_t n) {
    for (size_t at = 0; at < sizeof configuration; at += configuration[at])
        if (configuration[at + 1] == 4 && configuration[at + 2] == number && n-- == 0) return configuration + at;
    return NULL;
}

/* The endpoint descriptor of pipe in the current setting of interface, or NULL. */
static const uint8_t *pipe_of(struct slot *interface, uint8_t pipe) {
    const uint8_t *found = setting(interface->interface, device_of(interface)->alternate[interface->interface]);
    for (int i = 0; i < found[4]; i++)
        if (found[9 + 7 * i + 2] == pipe) return found + 9 + 7 * i;
    return NULL;
}

static int hex4(const char *text, uint16_t *value) {
    *value = 0;
    for (int i = 0; i < 4; i++) {
        char c = text[i];
        int digit = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : -1;
        if (digit < 0) return 0;
        *value = (uint16_t)(*value << 4 | digit);
    }
    return 1;
}

/* Parses \\?\usb#vid_VVVV&pid_PPPP#SERIAL#{guid}, case-insensitively; the serial keeps its case. */
static int parse_path(const uint16_t *name, struct device *device) {
    char path[256], lower[256];
    size_t length = 0;
    for (; name[length]; length++) {
        if (length == 255 || name[length] > 127) return 0;
        path[length] = (char)name[length];
        lower[length] = (char)(path[length] >= 'A' && path[length] <= 'Z' ? path[length] + 32 : path[length]);
    }
    path[length] = lower[length] = 0;
    if (length < 26 || strncmp(lower, "\\\\?\\usb#vid_", 12) || !hex4(lower + 12, &device->vendor)
        || strncmp(lower + 16, "&pid_", 5) || !hex4(lower + 21, &device->product) || lower[25] != '#') return 0;
    const char *serial = path + 26, *end = strchr(serial, '#');
    if (!end || end == serial || end[1] != '{' || path[length - 1] != '}' || strchr(end + 1, '#')) return 0;
    if ((size_t)(end - serial) >= sizeof device->serial) return 0;
    memcpy(device->serial, serial, end - serial);
    return 1;
}

HANDLE CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security,
                   uint32_t disposition, uint32_t flags, HANDLE template) {
    struct device device = { 0 };
    if (!name || !parse_path(name, &device)) {
        errno = ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    HANDLE handle = take(DEVICE);
    if (handle == INVALID_HANDLE_VALUE) return handle;
    device.policies[0] = (struct policy){ 0, 0x81, 1, { 1 } };
    device.policies[1] = (struct policy){ 0, 0x83, 4, { 5000 & 0xFF, 5000 >> 8 } };
    slots[handle - 1].state = device;
    return handle;
}

BOOL CloseHandle(HANDLE object) {
    return release(object, DEVICE);
}

HANDLE SetupDiGetClassDevsW(const uint8_t *guid, const uint16_t *enumerator, HANDLE parent, uint32_t flags) {
    if (flags & ~0x1Fu) {
        errno = ERROR_INVALID_FLAGS;
        return INVALID_HANDLE_VALUE;
    }
    return take(DEVICE_INFO_SET);
}

BOOL SetupDiDestroyDeviceInfoList(HANDLE set) {
    return release(set, DEVICE_INFO_SET);
}

static BOOL open_interface(int device, uint8_t number, HANDLE *out) {
    HANDLE handle = take(INTERFACE);
    if (handle == INVALID_HANDLE_VALUE) return 0;
    slots[handle - 1].device = device;
    slots[handle - 1].interface = number;
    *out = handle;
    return 1;
}

BOOL WinUsb_Initialize(HANDLE file, HANDLE *interface) {
    if (!find(file, DEVICE)) return fail(ERROR_INVALID_HANDLE);
    return open_interface((int)file - 1, 0, interface);
}

BOOL WinUsb_GetAssociatedInterface(HANDLE handle, uint8_t index, HANDLE *associated) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!setting((uint8_t)(interface->interface + 1 + index), 0)) return fail(ERROR_NO_MORE_ITEMS);
    return open_interface(interface->device, (uint8_t)(interface->interface + 1 + index), associated);
}

BOOL WinUsb_Free(HANDLE handle) {
    return release(handle, INTERFACE);
}

BOOL WinUsb_GetDescriptor(HANDLE handle, uint8_t type, uint8_t index, uint16_t language,
                          uint8_t *buffer, uint32_t length, uint32_t *transferred) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    uint8_t bytes[255];
    int size = descriptor(device_of(interface), type, index, bytes);
    if (size < 0) return fail(ERROR_GEN_FAILURE);
    if ((uint32_t)size > length) size = (int)length;
    if (size) memcpy(buffer, bytes, size);
    put(transferred, (uint32_t)size);
    return 1;
}

BOOL WinUsb_QueryDeviceInformation(HANDLE handle, uint32_t type, uint32_t *length, void *buffer) {
    if (!find(handle, INTERFACE)) return fail(ERROR_INVALID_HANDLE);
    if (type != 1) return fail(ERROR_INVALID_PARAMETER);
    if (*length < 1) return fail(ERROR_INSUFFICIENT_BUFFER);
    *(uint8_t *)buffer = 0x02; /* full speed */
    *length = 1;
    return 1;
}

BOOL WinUsb_QueryInterfaceSettings(HANDLE handle, uint8_t alternate, USB_INTERFACE_DESCRIPTOR *out) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    const uint8_t *found = setting(interface->interface, alternate);
    if (!found) return fail(ERROR_NO_MORE_ITEMS);
    memcpy(out, found, sizeof *out);
    return 1;
}

BOOL WinUsb_QueryPipe(HANDLE handle, uint8_t alternate, uint8_t index, WINUSB_PIPE_INFORMATION *out) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    const uint8_t *found = setting(interface->interface, alternate);
    if (!found || index >= found[4]) return fail(ERROR_NO_MORE_ITEMS);
    const uint8_t *endpoint = found + 9 + 7 * index;
    out->PipeType = endpoint[3] & 3;
    out->PipeId = endpoint[2];
    out->MaximumPacketSize = (uint16_t)(endpoint[4] | endpoint[5] << 8);
    out->Interval = endpoint[6];
    return 1;
}

BOOL WinUsb_SetCurrentAlternateSetting(HANDLE handle, uint8_t number) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!setting(interface->interface, number)) return fail(ERROR_GEN_FAILURE);
    device_of(interface)->alternate[interface->interface] = number;
    return 1;
}

BOOL WinUsb_GetCurrentAlternateSetting(HANDLE handle, uint8_t *number) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    *number = device_of(interface)->alternate[interface->interface];
    return 1;
}

BOOL WinUsb_ControlTransfer(HANDLE handle, WINUSB_SETUP_PACKET setup, uint8_t *buffer, uint32_t length,
                            uint32_t *transferred, void *overlapped) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    struct device *device = device_of(interface);
    if (length > setup.Length) length = setup.Length;
    if (setup.RequestType == 0x80 && setup.Request == 6) {
        uint8_t bytes[255];
        int size = descriptor(device, (uint8_t)(setup.Value >> 8), (uint8_t)setup.Value, bytes);
        if (size < 0) return fail(ERROR_GEN_FAILURE);
        if ((uint32_t)size < length) length = (uint32_t)size;
        if (length) memcpy(buffer, bytes, length);
    } else if (setup.RequestType == 0x40) {
        if (length > sizeof device->control) return fail(ERROR_GEN_FAILURE);
        if (length) memcpy(device->control, buffer, length);
        device->control_length = length;
    } else if (setup.RequestType == 0xC0) {
        if (length > device->control_length) length = device->control_length;
        if (length) memcpy(buffer, device->control, length);
    } else {
        return fail(ERROR_GEN_FAILURE);
    }
    put(transferred, length);
    return 1;
}

BOOL WinUsb_WritePipe(HANDLE handle, uint8_t pipe, uint8_t *buffer, uint32_t length,
                      uint32_t *transferred, void *overlapped) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!pipe_of(interface, pipe) || (pipe & 0x80)) return fail(ERROR_INVALID_PARAMETER);
    struct device *device = device_of(interface);
    if (length > HELD - device->held_length) return fail(ERROR_SEM_TIMEOUT);
    if (length) memcpy(device->held + device->held_length, buffer, length);
    device->held_length += length;
    put(transferred, length);
    return 1;
}

BOOL WinUsb_ReadPipe(HANDLE handle, uint8_t pipe, uint8_t *buffer, uint32_t length,
                     uint32_t *transferred, void *overlapped) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!pipe_of(interface, pipe) || !(pipe & 0x80)) return fail(ERROR_INVALID_PARAMETER);
    struct device *device = device_of(interface);
    if (pipe != 0x81 || device->held_length == 0) return fail(ERROR_SEM_TIMEOUT);
    if (length > device->held_length) length = device->held_length;
    if (length) memcpy(buffer, device->held, length);
    memmove(device->held, device->held + length, device->held_length - length);
    device->held_length -= length;
    put(transferred, length);
    return 1;
}

static BOOL pipe_call(HANDLE handle, uint8_t pipe, int flush) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!pipe_of(interface, pipe)) return fail(ERROR_INVALID_PARAMETER);
    if (flush && pipe == 0x81) device_of(interface)->held_length = 0;
    return 1;
}

BOOL WinUsb_FlushPipe(HANDLE handle, uint8_t pipe) { return pipe_call(handle, pipe, 1); }
BOOL WinUsb_AbortPipe(HANDLE handle, uint8_t pipe) { return pipe_call(handle, pipe, 0); }
BOOL WinUsb_ResetPipe(HANDLE handle, uint8_t pipe) { return pipe_call(handle, pipe, 0); }

static struct policy *policy(struct device *device, uint8_t pipe, uint32_t type, int add) {
    for (int i = 0; i < POLICIES; i++)
        if (device->policies[i].size && device->policies[i].pipe == pipe && device->policies[i].type == type)
            return &device->policies[i];
    for (int i = 0; add && i < POLICIES; i++)
        if (!device->policies[i].size) return &device->policies[i];
    return NULL;
}

static BOOL set_policy(struct device *device, uint8_t pipe, uint32_t type, uint32_t length, const void *value) {
    struct policy *found = policy(device, pipe, type, 1);
    if (!found || length == 0 || length > sizeof found->value) return fail(ERROR_INVALID_PARAMETER);
    *found = (struct policy){ pipe, type, length, { 0 } };
    memcpy(found->value, value, length);
    return 1;
}

static BOOL get_policy(struct device *device, uint8_t pipe, uint32_t type, uint32_t *length, void *value) {
    struct policy *found = policy(device, pipe, type, 0);
    if (!found) return fail(ERROR_INVALID_PARAMETER);
    if (*length < found->size) return fail(ERROR_INSUFFICIENT_BUFFER);
    memcpy(value, found->value, found->size);
    *length = found->size;
    return 1;
}

BOOL WinUsb_SetPipePolicy(HANDLE handle, uint8_t pipe, uint32_t type, uint32_t length, void *value) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!pipe_of(interface, pipe)) return fail(ERROR_INVALID_PARAMETER);
    return set_policy(device_of(interface), pipe, type, length, value);
}

BOOL WinUsb_GetPipePolicy(HANDLE handle, uint8_t pipe, uint32_t type, uint32_t *length, void *value) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    if (!pipe_of(interface, pipe)) return fail(ERROR_INVALID_PARAMETER);
    return get_policy(device_of(interface), pipe, type, length, value);
}

BOOL WinUsb_SetPowerPolicy(HANDLE handle, uint32_t type, uint32_t length, void *value) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    return set_policy(device_of(interface), 0, type, length, value);
}

BOOL WinUsb_GetPowerPolicy(HANDLE handle, uint32_t type, uint32_t *length, void *value) {
    struct slot *interface = find(handle, INTERFACE);
    if (!interface) return fail(ERROR_INVALID_HANDLE);
    return get_policy(device_of(interface), 0, type, length, value);
}
