/*
 * Declares sequential, ANSI-marshalled structures that mirror Windows SetupAPI and HID records,
 * for device lookups through P/Invoke. The marshaller copies fields in declaration order, so field
 * order and types must match the native layout. Each cbSize or Size field must be set before a
 * struct is passed to SetupAPI or HID calls.
 */
using System;
using System.Runtime.InteropServices; //调用DLL函数库需要


namespace MiYao
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public GUID ClassGuid;
        public int DevInst;           // DEVINST handle
        public IntPtr Reserved;
    };
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        /// <summary>
        /// DevicePath is marshalled as an inline buffer of 255 bytes, so the path arrives as raw
        /// ANSI bytes and the caller must convert it to a string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public byte[] DevicePath;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SP_INTERFACE_DEVICE_DATA
    {
        public int cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public IntPtr Reserved;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct HIDD_ATTRIBUTES
    {
        public int Size;
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    };
    //定义GUID结构体
    [StructLayout(LayoutKind.Sequential)]
    public struct GUID
    {
        /// unsigned long
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Data1;
        /// unsigned short
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data2;
        /// unsigned short
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data3;
        /// unsigned char[8]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;
    }

}
