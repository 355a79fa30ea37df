// Stand-in for the Windows shell's link object (the ShellLink coclass), compiled off Windows in
// place of src/Util/CShellLink.cs: there is no COM under Mono. It keeps what Shortcut sets, Save
// writes it to the file as "name=value" lines and Load reads them back; Resolve fails when the
// target is missing. Members that nothing calls return E_NOTIMPL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GarsaTor.Util
{
    partial class AldavelShortcut
    {
        internal static partial class NativeClasses
        {
            internal class CShellLink : IShellLinkW, IPersistFile
            {
                const int S_OK = 0;
                const int E_NOTIMPL = unchecked((int)0x80004001);
                const int E_FILENOTFOUND = unchecked((int)0x80070002);

                readonly Dictionary<string, string> _values = new Dictionary<string, string>();

                int Set(string name, string value)
                {
                    _values[name] = value ?? "";
                    return S_OK;
                }

                int Get(string name, StringBuilder sb, int cch)
                {
                    string value;
                    _values.TryGetValue(name, out value);
                    value = value ?? "";
                    sb.Append(value.Length < cch ? value : value.Substring(0, cch - 1));
                    return S_OK;
                }

                public int GetPath(StringBuilder pszFile, int cchMaxPath, ref _WIN32_FIND_DATAW pfd, uint fFlags) { return Get("Path", pszFile, cchMaxPath); }
                public int SetPath(string pszFile) { return Set("Path", pszFile); }
                public int GetDescription(StringBuilder pszFile, int cchMaxName) { return Get("Description", pszFile, cchMaxName); }
                public int SetDescription(string pszName) { return Set("Description", pszName); }
                public int GetWorkingDirectory(StringBuilder pszDir, int cchMaxPath) { return Get("WorkingDirectory", pszDir, cchMaxPath); }
                public int SetWorkingDirectory(string pszDir) { return Set("WorkingDirectory", pszDir); }
                public int GetArguments(StringBuilder pszArgs, int cchMaxPath) { return Get("Arguments", pszArgs, cchMaxPath); }
                public int SetArguments(string pszArgs) { return Set("Arguments", pszArgs); }
                public int SetRelativePath(string pszPathRel, uint dwReserved) { return Set("RelativePath", pszPathRel); }

                public int GetHotkey(out ushort pwHotkey)
                {
                    string value;
                    _values.TryGetValue("HotKey", out value);
                    pwHotkey = value == null ? (ushort)0 : ushort.Parse(value);
                    return S_OK;
                }

                public int SetHotkey(ushort pwHotkey) { return Set("HotKey", pwHotkey.ToString()); }

                /// <summary>
                /// Only checks that the stored path exists as a file or folder and ignores hWnd and
                /// fFlags; the shell's Resolve can also search for a target that has moved.
                /// </summary>
                public int Resolve(IntPtr hWnd, uint fFlags)
                {
                    string path;
                    _values.TryGetValue("Path", out path);
                    return File.Exists(path) || Directory.Exists(path) ? S_OK : E_FILENOTFOUND;
                }

                /// <summary>
                /// Writes the kept values as UTF-8 "name=value" text lines and ignores fRemember,
                /// where the shell writes a binary .lnk file.
                /// </summary>
                public int Save(string pszFileName, bool fRemember)
                {
                    var lines = new List<string>();
                    foreach (var pair in _values)
                    {
                        lines.Add(pair.Key + "=" + pair.Value);
                    }
                    File.WriteAllLines(pszFileName, lines.ToArray(), Encoding.UTF8);
                    return S_OK;
                }

                public int Load(string pszFileName, uint dwMode)
                {
                    if (!File.Exists(pszFileName))
                    {
                        return E_FILENOTFOUND;
                    }
                    _values.Clear();
                    foreach (string line in File.ReadAllLines(pszFileName, Encoding.UTF8))
                    {
                        int i = line.IndexOf('=');
                        _values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                    return S_OK;
                }

                /// <summary>
                /// These members do nothing here and return E_NOTIMPL, where the shell's link
                /// object implements them.
                /// </summary>
                public int GetIDList(out IntPtr ppidl) { ppidl = IntPtr.Zero; return E_NOTIMPL; }
                public int SetIDList(IntPtr pidl) { return E_NOTIMPL; }
                public int GetShowCmd(out uint piShowCmd) { piShowCmd = 0; return E_NOTIMPL; }
                public int SetShowCmd(uint piShowCmd) { return E_NOTIMPL; }
                public int GetIconLocation(StringBuilder pszIconPath, int cchIconPath, out int piIcon) { piIcon = 0; return E_NOTIMPL; }
                public int SetIconLocation(string pszIconPath, int iIcon) { return E_NOTIMPL; }
                public int GetClassID(out Guid pClassID) { pClassID = Guid.Empty; return E_NOTIMPL; }
                public int IsDirty() { return E_NOTIMPL; }
                public int SaveCompleted(string pszFileName) { return E_NOTIMPL; }
                public int GetCurFile(StringBuilder pszIconPath) { return E_NOTIMPL; }
            }
        }
    }
}
