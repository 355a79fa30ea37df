using System.Runtime.InteropServices;

namespace GarsaTor.Util
{
    partial class AldavelShortcut
    {
        internal static partial class NativeClasses
        {
            /// <summary>
            /// The shell's link coclass. CreateShellLink casts a new instance to IShellLinkW, and
            /// Shortcut casts it to IPersistFile to save and load it.
            /// </summary>
            [ComImport]
            [Guid("00021401-0000-0000-C000-000000000046")]
            [ClassInterface(ClassInterfaceType.None)]
            internal class CShellLink
            {
            }
        }
    }
}
