using System.Runtime.InteropServices;

/// <summary>
/// The buffers that Module's QuickBytes functions work on: heap pointer at 0, used size at 4,
/// capacity at 8 and 512 inline bytes from 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 524)]
struct QuickBytesBase { }

[StructLayout(LayoutKind.Sequential, Size = 524)]
struct CQuickBytesNoDtor { }

[StructLayout(LayoutKind.Sequential, Size = 524)]
struct CQuickBytes { }

/// <summary>
/// The runtime's unmanaged metadata import interface; the native declarations only point to it.
/// </summary>
struct IMetaDataImport { }
