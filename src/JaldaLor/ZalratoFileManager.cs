/*
 * Static helpers for paths and folders. The name helpers cut at the last '\' or '/' and then at
 * the last '.'; the folder helpers create a folder or delete its files; ZalratoAppTool gives the
 * executable's folder without a trailing separator.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace JaldaLor
{
    /// <summary>
    /// File and folder helpers. Paths may be joined with '\' or '/', and both are taken as
    /// separators.
    /// </summary>
    public class ZalratoFileManager
    {
        private static readonly char[] Separators = new char[] { '\\', '/' };

        //フォルダが無ければ作成する
        public static void CheckExistDirectoryAndCreate(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        //フォルダを除いたファイル名（拡張子付き）
        public static string GetFileName(string path)
        {
            // With no separator LastIndexOfAny returns -1 and the whole string is kept; "a/b.txt"
            // gives "b.txt".
            return path.Substring(path.LastIndexOfAny(Separators) + 1);
        }

        //フォルダと拡張子を除いたファイル名
        public static string GetFilenameWithoutExtention(string path)
        {
            string name = GetFileName(path);
            // The last dot counts, so "a.tar.gz" gives "a.tar" here and "gz" from
            // GetExtensionNotPiriod; a name with no dot has no extension.
            int dot = name.LastIndexOf('.');
            return (dot < 0) ? name : name.Substring(0, dot);
        }

        //ピリオドを除いた拡張子（無ければ空文字）
        public static string GetExtensionNotPiriod(string path)
        {
            string name = GetFileName(path);
            int dot = name.LastIndexOf('.');
            return (dot < 0) ? "" : name.Substring(dot + 1);
        }

        //呼び出し元アセンブリのファイルバージョン
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileVersion()
        {
            // NoInlining keeps this method as its own frame, so GetCallingAssembly names the
            // caller's assembly and not one this call was inlined into.
            Assembly assembly = Assembly.GetCallingAssembly();
            return FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
        }

        //フォルダ内のファイルを全て削除する（サブフォルダは残す）
        public static void DeleteFileInFolder(string path)
        {
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Facts about the running application.
    /// </summary>
    public class ZalratoAppTool
    {
        //実行ファイルのフォルダ（末尾の区切りなし）
        public static string GetRootFolder()
        {
            // Trimming the trailing separator lets callers append "\name" without doubling it.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}
