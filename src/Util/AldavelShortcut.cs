using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace GarsaTor.Util
{
    partial class AldavelShortcut
    {
        internal static partial class NativeClasses
        {
            #region Interfaces

            /// <summary>
            /// COM import of the Shell link interface. The methods must stay in exactly this order
            /// because calls are dispatched by vtable slot, not by name.
            /// </summary>
            [ComImport]
            [Guid("000214F9-0000-0000-C000-000000000046")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            internal interface IShellLinkW
            {

                /// Retrieves the path and file name of a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetPath([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, Int32 cchMaxPath, ref _WIN32_FIND_DATAW pfd, UInt32 fFlags);

                /// Retrieves the list of item identifiers for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetIDList(out IntPtr ppidl);

                /// Sets the pointer to an item identifier list (PIDL) for a Shell link object.
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetIDList(IntPtr pidl);

                /// Retrieves the description string for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetDescription([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, Int32 cchMaxName);

                /// Sets the description for a Shell link object. The description can be any application-defined string
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);

                /// Retrieves the name of the working directory for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetWorkingDirectory([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, Int32 cchMaxPath);

                /// Sets the name of the working directory for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);

                /// Retrieves the command-line arguments associated with a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetArguments([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, Int32 cchMaxPath);

                /// Sets the command-line arguments for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);

                /// Retrieves the hot key for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHotkey(out UInt16 pwHotkey);

                /// Sets a hot key for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetHotkey(UInt16 pwHotkey);

                /// Retrieves the show command for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetShowCmd(out UInt32 piShowCmd);

                /// Sets the show command for a Shell link object. The show command sets the initial show state of the window.
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetShowCmd(UInt32 piShowCmd);

                /// Retrieves the location (path and index) of the icon for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetIconLocation([Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, Int32 cchIconPath, out Int32 piIcon);

                /// Sets the location (path and index) of the icon for a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, Int32 iIcon);

                /// Sets the relative path to the Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, UInt32 dwReserved);

                /// Attempts to find the target of a Shell link, even if it has been moved or renamed
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int Resolve(IntPtr hWnd, UInt32 fFlags);

                /// Sets the path and file name of a Shell link object
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
            }

            /// <summary>The SLR_flags enumeration</summary>
            [Flags]
            internal enum SLR_MODE : uint
            {
                /// <summary>
                /// SLR_NO_UI_WITH_MSG_PUMP is 0x101, which includes the SLR_NO_UI bit 0x1, so
                /// testing for SLR_NO_UI also matches it.
                /// </summary>
                SLR_INVOKE_MSI = 0x80,
                SLR_NOLINKINFO = 0x40,
                SLR_NO_UI_WITH_MSG_PUMP = 0x101,
                SLR_NO_UI = 0x1,
                SLR_NOSEARCH = 0x10,
                SLR_NOTRACK = 0x20,
                SLR_NOUPDATE = 0x8,
                SLR_UPDATE = 0x4,
            }

            /// <summary>The _WIN32_FIND_DATAW structure</summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
            internal struct _WIN32_FIND_DATAW
            {

                /// DWORD->unsigned int
                public uint dwFileAttributes;

                /// FILETIME->_FILETIME
                public _FILETIME ftCreationTime;

                /// FILETIME->_FILETIME
                public _FILETIME ftLastAccessTime;

                /// FILETIME->_FILETIME
                public _FILETIME ftLastWriteTime;

                /// DWORD->unsigned int
                public uint nFileSizeHigh;

                /// DWORD->unsigned int
                public uint nFileSizeLow;

                /// DWORD->unsigned int
                public uint dwReserved0;

                /// DWORD->unsigned int
                public uint dwReserved1;

                /// WCHAR[260]
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string cFileName;

                /// WCHAR[14]
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
                public string cAlternateFileName;
            }

            /// <summary>The _FILETIME structure</summary>
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            internal struct _FILETIME
            {

                /// DWORD->unsigned int
                public uint dwLowDateTime;

                /// DWORD->unsigned int
                public uint dwHighDateTime;
            }

            /// <summary>
            /// The link object also implements this persistence interface, and a cast reaches it.
            /// As with IShellLinkW, the method order must match the native vtable.
            /// </summary>
            [ComImport]
            [Guid("0000010B-0000-0000-C000-000000000046")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            internal interface IPersistFile
            {
                /// <summary>
                /// PreserveSig returns the raw HRESULT instead of throwing, so callers must pass
                /// the result to Marshal.ThrowExceptionForHR themselves.
                /// </summary>
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetClassID(out Guid pClassID);

                [MethodImpl(MethodImplOptions.PreserveSig)]
                int IsDirty();

                [MethodImpl(MethodImplOptions.PreserveSig)]
                int Load([MarshalAs(UnmanagedType.LPWStr)]string pszFileName, UInt32 dwMode);

                [MethodImpl(MethodImplOptions.PreserveSig)]
                int Save([MarshalAs(UnmanagedType.LPWStr)]string pszFileName, [MarshalAs(UnmanagedType.Bool)]bool fRemember);

                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SaveCompleted([MarshalAs(UnmanagedType.LPWStr)]string pszFileName);

                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetCurFile([Out][MarshalAs(UnmanagedType.LPWStr)]StringBuilder pszIconPath);
            }

            /// <summary>The STGM_flags enumeration</summary>
            [Flags]
            internal enum STGM_ACCESS : uint
            {
                /// <summary>
                /// STGM_READ, STGM_FAILIFTHERE and STGM_DIRECT are all 0. They cannot be detected
                /// with a bit test and only describe the default when no other bit is set.
                /// </summary>
                STGM_READ = 0x00000000,
                STGM_WRITE = 0x00000001,
                STGM_READWRITE = 0x00000002,
                /// <summary>
                /// Enables other processes to open a file, device, or directory while retaining both read and write access capabilities.
                /// </summary>
                STGM_SHARE_DENY_NONE = 0x00000040,
                /// <summary>
                /// <para>Enables this process to open a file, device, or directory with read and write access and denies other processes read access to it.</para>
                /// <para>An attempt by another process to open the file, device, or directory with write access fails.</para>
                /// </summary>
                STGM_SHARE_DENY_READ = 0x00000030,
                /// <summary>
                /// <para>Enables this process to open a file, device, or directory with read and write access and denies other processes write access to it.</para>
                /// <para>An attempt by another process to open the file, device, or directory with write or read access fails.</para>
                /// </summary>
                STGM_SHARE_DENY_WRITE = 0x00000020,
                /// <summary>
                /// Prevents any sharingof a file, device, or directory by other processes while you have it open. 
                /// An attempt by another process to open the file, device, or directory with any access fails. This mode provides exclusive access to the object.
                /// </summary>
                STGM_SHARE_EXCLUSIVE = 0x00000010,
                /// <summary>
                /// <para>Opens a simple structured storage file with exclusive mode to use in priority copy mode. </para>
                /// <para>When the caller has exclusive access to a file, it can use this priority mode to open the file in direct mode and copy it by using the OpenStream and CopyTo methods.</para>
                /// <para>By performing the copy in direct mode rather than the default, transacted mode, you achieve a significant performance gain. However, direct mode is only a performance gain in a copy operation.</para>
                /// </summary>
                STGM_PRIORITY = 0x00040000,                    // Valid only with STGM_TRANSACTED and STGM_SIMPLE.
                                                               /// <summary>
                                                               /// <para>Creates a new file. If a file exists with the specified name, the function overwrites the file as long as the caller has sufficient access to do so.</para>
                                                               /// <para>If this flag is not specified, but the file already existed, the function fails.</para>
                                                               /// </summary>
                STGM_CREATE = 0x00001000,
                /// <summary>
                /// These mode bits are combined with a bitwise OR with one access value and at most
                /// one share value.
                /// </summary>
                STGM_CONVERT = 0x00020000,
                STGM_FAILIFTHERE = 0x00000000,
                STGM_DIRECT = 0x00000000,
                STGM_TRANSACTED = 0x00010000,
                STGM_NOSCRATCH = 0x00100000,
                STGM_NOSNAPSHOT = 0x00200000,
                STGM_SIMPLE = 0x08000000,
                /// <summary> 
                /// Performs direct reads and writes of the file content, but only supports a single writer (DirectSWMR = single-writer, many-readers).
                /// 
                /// If the file can be accessed by more than one process, or by more than one caller within a single process, you must use this mode 
                /// in conjunction with the STGM_READWRITE or STGM_WRITE mode (STGM_READ does not support concurrent writers). 
                /// 
                /// - STGM_DELETEONRELEASE and STGM_TRANSACTED are not supported in DirectSWMR mode.
                /// - STGM_NOSCRATCH is not supported in DirectSWMR mode. It has no effect in DirectSWMR mode since direct reads and writes never use scratch space.
                /// - STGM_NOSNAPSHOT is not supported in DirectSWMR mode. It has no effect in DirectSWMR mode since direct reads and writes can never become a snapshot.
                /// </summary>
                STGM_DIRECT_SWMR = 0x400000,
                STGM_DELETEONRELEASE = 0x04000000,
            }

            /// <summary>
            /// Instantiates the shell's link coclass and casts it to IShellLinkW. The cast performs
            /// a COM QueryInterface and throws InvalidCastException if the interface is not
            /// supported.
            /// </summary>
            internal static IShellLinkW CreateShellLink()
            {
                return (IShellLinkW)new CShellLink();
            }

            /// <summary>
            /// Flags for GetPath. The Path getter passes only SLGP_UNCPRIORITY.
            /// </summary>
            internal const uint SLGP_SHORTPATH = 1;
            internal const uint SLGP_UNCPRIORITY = 2;
            internal const uint SLGP_RAWPATH = 4;

            #endregion
        }

        /// <summary>
        /// Helper class for resolving and creating shortcuts.
        /// </summary>
        public class Shortcut
        {
            /// <summary>
            /// The buffer caps for the getters below. A native value longer than the cap is
            /// truncated to fit or reported as a failure HRESULT, which then throws.
            /// </summary>
            const int MAX_DESCRIPTION_LENGTH = 512;
            const int MAX_PATH = 512;

            /// <summary>
            /// One shell link object per Shortcut. All property setters change this object in
            /// memory, and nothing reaches disk until Save is called.
            /// </summary>
            NativeClasses.IShellLinkW _link;

            /// <summary>
            /// Constructor.
            /// </summary>
            public Shortcut()
            {
                _link = NativeClasses.CreateShellLink();
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public Shortcut(string path) : this()
            {
                // Sets the target immediately. A failure HRESULT becomes an exception, so the
                // constructor does not return a half-initialised shortcut.
                Marshal.ThrowExceptionForHR(_link.SetPath(path));
            }

            /// <summary>
            /// Gets or sets the path of the shortcut.
            /// </summary>
            public string Path
            {
                get
                {
                    NativeClasses._WIN32_FIND_DATAW wfd = new NativeClasses._WIN32_FIND_DATAW();
                    // Capacity and maximum capacity are equal, so the length passed to native code
                    // never exceeds what the builder can hold.
                    StringBuilder sb = new StringBuilder(MAX_PATH, MAX_PATH);
                    Marshal.ThrowExceptionForHR(_link.GetPath(sb, sb.MaxCapacity, ref wfd,
                        NativeClasses.SLGP_UNCPRIORITY));
                    return sb.ToString();
                }
                set
                {
                    Marshal.ThrowExceptionForHR(_link.SetPath(value));
                }
            }

            /// <summary>
            /// Gets or sets the description of the shortcut.
            /// </summary>
            public string Description
            {
                get
                {
                    StringBuilder sb = new StringBuilder(MAX_DESCRIPTION_LENGTH,
                                                         MAX_DESCRIPTION_LENGTH);
                    Marshal.ThrowExceptionForHR(_link.GetDescription(sb, sb.MaxCapacity));
                    return sb.ToString();
                }
                set
                {
                    Marshal.ThrowExceptionForHR(_link.SetDescription(value));
                }
            }

            /// <summary>
            /// Sets the relative path of the shortcut.
            /// </summary>
            public string RelativePath
            {
                set
                {
                    // The second argument is reserved and must be 0.
                    Marshal.ThrowExceptionForHR(_link.SetRelativePath(value, 0));
                }
            }

            /// <summary>
            /// Gets or sets the working directory of the shortcut.
            /// </summary>
            public string WorkingDirectory
            {
                get
                {
                    StringBuilder sb = new StringBuilder(MAX_PATH, MAX_PATH);
                    Marshal.ThrowExceptionForHR(_link.GetWorkingDirectory(sb, sb.MaxCapacity));
                    return sb.ToString();
                }
                set
                {
                    Marshal.ThrowExceptionForHR(_link.SetWorkingDirectory(value));
                }
            }

            /// <summary>
            /// Gets or sets the arguments for the shortcut.
            /// </summary>
            public string Arguments
            {
                get
                {
                    StringBuilder sb = new StringBuilder(MAX_PATH, MAX_PATH);
                    Marshal.ThrowExceptionForHR(_link.GetArguments(sb, sb.MaxCapacity));
                    return sb.ToString();
                }
                set
                {
                    Marshal.ThrowExceptionForHR(_link.SetArguments(value));
                }
            }

            /// <summary>
            /// Gets or sets the hotkey for launching the shortcut.
            /// </summary>
            public ushort HotKey
            {
                get
                {
                    ushort key = 0;
                    Marshal.ThrowExceptionForHR(_link.GetHotkey(out key));
                    return key;
                }
                set
                {
                    Marshal.ThrowExceptionForHR(_link.SetHotkey(value));
                }
            }

            /// <summary>
            /// Resolves and locates the shortcut.
            /// </summary>
            public void Resolve(IntPtr hwnd, uint flags)
            {
                Marshal.ThrowExceptionForHR(_link.Resolve(hwnd, flags));
            }

            /// <summary>
            /// Resolves and locates the shortcut.
            /// </summary>
            public void Resolve(IWin32Window window)
            {
                // Flags 0 allow the shell to show UI, owned by this window, while searching for a
                // moved target.
                Resolve(window.Handle, 0);
            }

            /// <summary>
            /// Resolves and locates the shortcut.
            /// </summary>
            public void Resolve()
            {
                // With no window to own any dialog, SLR_NO_UI keeps the resolve silent.
                Resolve(IntPtr.Zero, (uint)NativeClasses.SLR_MODE.SLR_NO_UI);
            }

            NativeClasses.IPersistFile AsPersist
            {
                get
                {
                    return (NativeClasses.IPersistFile)_link;
                }
            }

            /// <summary>
            /// Saves the shortcut.
            /// </summary>
            /// <param name="fileName">Full pathname to the shortcut</param>
            public void Save(string fileName)
            {
                // Passing true for fRemember makes fileName the link's current file. An existing
                // file at that path is overwritten, and a failure throws via the HRESULT.
                Marshal.ThrowExceptionForHR(AsPersist.Save(fileName, true));
            }

            /// <summary>
            /// Loads the shortcut.
            /// </summary>
            /// <param name="fileName">Full pathname to the shortcut</param>
            public void Load(string fileName)
            {
                // Opens the link read-only. The target and properties can then be read through the
                // getters above.
                Marshal.ThrowExceptionForHR(AsPersist.Load(fileName, (uint)NativeClasses.STGM_ACCESS.STGM_READ));
            }
        }
    }
}
