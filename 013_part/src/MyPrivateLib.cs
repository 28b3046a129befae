/*
 * Reads the running program's own image with System.Reflection.Metadata to print its CLI header
 * and one line per TypeDef. It also manages a small growable byte buffer laid out by hand in raw
 * memory. All the buffer helpers share one layout: a 32-bit heap pointer at offset 0 (zero means
 * the inline region at offset 12 is in use), the used size at offset 4, and the capacity at offset
 * 8. A buffer goes through ConstructQuickBytesBase, directly or via the CQuickBytes wrappers,
 * before AllocQuickBytes or QuickBytesPtr. Afterwards it goes through DestructQuickBytesBase to
 * release any heap block. MetaDataDumper exposes the dump and a function-pointer call to
 * Module.MyTest.
 */
using System;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Runtime.CompilerServices;
using System.Security;

using __int8 = System.SByte;
using __int16 = System.Int16;
using __int32 = System.Int32;

using __uint8 = System.Byte;
using __uint16 = System.UInt16;
using __uint32 = System.UInt32;

unsafe partial class Module
{
    static int* dumperBuffer;

    /// <summary>
    /// Declared extern with Unmanaged and PreserveSig, so each of these is an unmanaged entry point
    /// whose return value comes back exactly as declared rather than being turned into an
    /// exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* @new(__uint32 p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint8* GetPEHeader(__uint8* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint8* GetCLIHeader(__uint8* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint8* GetMetaData(__uint8* p0, __uint32* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void dumpCLIHeader(__uint8* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void error(__int8* p0, __int32 p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __int32 WriteLine(__int8* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __int32 VWrite(__int8* p0, __int8* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __int8* TokenTypeName(__uint32 p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint16* TypeDefName(IMetaDataImport* p0, __uint32 p1, __uint16* p2, __uint32 p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint16* TypeRefName(IMetaDataImport* p0, __uint32 p1, __uint16* p2, __uint32 p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __uint16* TypeDeforRefName(IMetaDataImport* p0, __uint32 p1, __uint16* p2, __uint32 p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __int8* ClassFlags(__uint32 p0, __int8* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void DisplayTypeDefProps(IMetaDataImport* p0, __uint32 p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void displayTypeDefs(IMetaDataImport* p0);

    /// <summary>
    /// Prints the CLI header and the TypeDefs of the running program's own image.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void dumpMetaData()
    {
        // PEReader takes ownership of the stream opened here, so leaving the using block also
        // closes the file.
        using (PEReader pe = new PEReader(File.OpenRead(System.Reflection.Assembly.GetEntryAssembly().Location)))
        {
            CorHeader cli = pe.PEHeaders.CorHeader;
            // The entry point field is printed as a hex token; it holds an RVA instead only when
            // the image declares a native entry point.
            Console.WriteLine("CLI header: runtime {0}.{1}, flags {2}, entry point token 0x{3:X8}",
                              cli.MajorRuntimeVersion, cli.MinorRuntimeVersion, cli.Flags, cli.EntryPointTokenOrRelativeVirtualAddress);
            Console.WriteLine("Metadata: RVA 0x{0:X8}, size {1}",
                              cli.MetadataDirectory.RelativeVirtualAddress, cli.MetadataDirectory.Size);
            MetadataReader md = pe.GetMetadataReader();
            // TypeDefinitions enumerates in row order, so output starts with the module type at
            // row 1, token 0x02000001.
            foreach (TypeDefinitionHandle h in md.TypeDefinitions)
            {
                TypeDefinition t = md.GetTypeDefinition(h);
                // Both TypeDeforRefName calls bind to the two-argument managed overload below, not
                // the four-argument extern, because TypeDefinitionHandle converts implicitly to
                // EntityHandle.
                Console.WriteLine("TypeDef 0x{0:X8} {1} ({2}) extends {3}",
                                  MetadataTokens.GetToken(h), TypeDeforRefName(md, h), t.Attributes, TypeDeforRefName(md, t.BaseType));
            }
        }
    }

    /// <summary>
    /// Turns a TypeDef or TypeRef handle into a dotted name; System.Object, defined in another
    /// assembly, arrives as a TypeRef and prints as System.Object.
    /// </summary>
    static string TypeDeforRefName(MetadataReader md, EntityHandle h)
    {
        // A nil base type, as on the module type and on interfaces, prints as "nothing".
        if (h.IsNil) return "nothing";
        if (h.Kind == HandleKind.TypeDefinition)
        {
            TypeDefinition t = md.GetTypeDefinition((TypeDefinitionHandle)h);
            return QualifiedName(md, t.Namespace, t.Name);
        }
        if (h.Kind == HandleKind.TypeReference)
        {
            TypeReference r = md.GetTypeReference((TypeReferenceHandle)h);
            return QualifiedName(md, r.Namespace, r.Name);
        }
        // Any other kind, such as a TypeSpec for a generic base like List<int>, falls back to its
        // token in hex.
        return string.Format("0x{0:X8}", MetadataTokens.GetToken(h));
    }

    static string QualifiedName(MetadataReader md, StringHandle ns, StringHandle name)
    {
        // A nil namespace handle means the type sits in the global namespace, so only the name is
        // returned, without a leading dot.
        return ns.IsNil ? md.GetString(name) : md.GetString(ns) + "." + md.GetString(name);
    }

    [SuppressUnmanagedCodeSecurity]
    public static __int32 MyTest(__int32 p0)
    {
        // Doubles its argument; calliTest passes 21 and gets 42.
        return p0 * 2;
    }

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void free(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memcpy(void* p0, void* p1, __uint32 p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* malloc(__uint32 p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern __int32 UnmanagedCall(void* p0, __uint32 p1, void* p2);

    /// <summary>
    /// Each constructor runs the next one down and returns the same pointer, so CQuickBytes,
    /// CQuickBytesNoDtor and QuickBytesBase all begin with the same three-field header.
    /// </summary>
    [SpecialName]
    public static CQuickBytes* ConstructQuickBytes(CQuickBytes* i)
    {
        ConstructQuickBytesNoDtor((CQuickBytesNoDtor*)i);
        return i;
    }

    /// <summary>
    /// Casts to the base and releases any heap block; the inline region itself needs no freeing.
    /// </summary>
    public static void DestructQuickBytes(CQuickBytes* i)
    {
        DestructQuickBytesBase((QuickBytesBase*)i);
    }

    [SpecialName]
    public static CQuickBytesNoDtor* ConstructQuickBytesNoDtor(CQuickBytesNoDtor* i)
    {
        ConstructQuickBytesBase((QuickBytesBase*)i);
        return i;
    }

    public static void ConstructMetaDataDumper()
    {
        // Requests 16392 bytes from @new and stores the raw result in dumperBuffer.
        dumperBuffer = (int*)@new(16392);
    }

    /// <summary>
    /// Starts empty on the inline region: no heap pointer, size 0, capacity 512.
    /// </summary>
    [SpecialName]
    public static QuickBytesBase* ConstructQuickBytesBase(QuickBytesBase* i)
    {
        *(int*)((byte*)i + 0) = 0;
        *(int*)((byte*)i + 4) = 0;
        *(int*)((byte*)i + 8) = 512;
        return i;
    }

    public static void DestructQuickBytesBase(QuickBytesBase* i)
    {
        // Zeroing the pointer after free makes a second destruct do nothing and sends
        // QuickBytesPtr back to the inline region.
        if (*(int*)((byte*)i + 0) != 0)
        {
            free((void*)*(int*)((byte*)i + 0));
            *(int*)((byte*)i + 0) = 0;
        }
    }

    /// <summary>
    /// Sets the used size to iItems and moves to a heap block only when iItems exceeds the
    /// capacity. It returns 0 on success, or a failure HRESULT when malloc yields null, leaving the
    /// header unchanged in that case.
    /// </summary>
    public static __int32 AllocQuickBytes(QuickBytesBase* i, __uint32 iItems)
    {
        __int32 hr;
        // Example: on a fresh buffer, 300 fits in 512, so only the size becomes 300 and no memory
        // moves.
        if (iItems <= (__uint32)(*(int*)((byte*)i + 8)))
        {
            *(int*)((byte*)i + 4) = (__int32)iItems;
            hr = 0;
        }
        else
        {
            // Example: a request for 1000 mallocs 1128 bytes, copies the old 512 capacity bytes,
            // then records capacity 1128 and size 1000. A later request for 1100 fits without
            // another allocation; the 128 spare bytes let small follow-up growth skip malloc.
            void* s = malloc(iItems + 128);
            if (s == null)
            {
                hr = unchecked((__int32)0x8007000E);
            }
            else
            {
                // Old contents are copied before the old heap block is freed, so data survives
                // growth; while still inline, the copy comes from offset 12 and nothing is freed.
                if (*(int*)((byte*)i + 0) != 0)
                {
                    memcpy(s, (void*)*(int*)((byte*)i + 0), (__uint32)(*(int*)((byte*)i + 8)));
                    free((void*)*(int*)((byte*)i + 0));
                }
                else
                {
                    memcpy(s, (byte*)i + 12, (__uint32)(*(int*)((byte*)i + 8)));
                }

                *(int*)((byte*)i + 8) = (__int32)iItems + 128;
                *(int*)((byte*)i + 4) = (__int32)iItems;
                *(int*)((byte*)i + 0) = (__int32)s;
                hr = 0;
            }
        }

        return hr;
    }

    /// <summary>
    /// Returns wherever the data currently lives: the heap block once AllocQuickBytes has grown the
    /// buffer, otherwise the inline region at offset 12. The address changes on growth, so callers
    /// fetch it again after each AllocQuickBytes.
    /// </summary>
    public static void* QuickBytesPtr(QuickBytesBase* i)
    {
        void* s;
        if (*(int*)((byte*)i + 0) != 0)
        {
            s = (void*)*(int*)((byte*)i + 0);
        }
        else
        {
            s = (byte*)i + 12;
        }

        return s;
    }
}

/// <summary>
/// Thin public entry points: dumpme forwards to Module.dumpMetaData, and calliTest exercises a
/// managed function pointer.
/// </summary>
public unsafe class MetaDataDumper
{
    public static void dumpme()
    {
        Module.dumpMetaData();
    }

    /// <summary>
    /// Calls Module.MyTest through a function pointer, which compiles to calli.
    /// </summary>
    public static void calliTest()
    {
        // Taking &Module.MyTest needs a static method with a matching int-to-int signature; the
        // line below prints "returned 42".
        delegate*<__int32, __int32> myTest = &Module.MyTest;
        Console.WriteLine("calli Module.MyTest({0}) returned {1}", 21, myTest(21));
    }
}

/// <summary>
/// Holds a constant 100 and a single instance created by the static constructor.
/// </summary>
unsafe class Simple
{
    public const __int32 i = 100;

    public static Simple s;

    /// <summary>
    /// Runs once before the first access to Simple's static members, so s already holds an instance
    /// at its first read.
    /// </summary>
    static Simple()
    {
        s = new Simple();
    }
}
