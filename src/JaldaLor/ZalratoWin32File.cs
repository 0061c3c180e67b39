/*
 * Lists the files and then the directories that match a pattern under a folder, keeping each
 * entry's name, kind, and creation, write and access times. FindFile fills a ZalratoList of
 * ZalratoFile records, replacing what an earlier call found. All the query methods address entries
 * by position in that list, so an index only has meaning for the result of the latest FindFile.
 * Files come first in name order, followed by directories unsorted.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JaldaLor
{
    /// <summary>
    /// Plain record of one search hit; FindFile sets it and ZalratoFindFile's accessors read it.
    /// </summary>
    public class ZalratoFile
    {
        private enum FileType
        {
            FileType_File,
            FileType_Directory,
            FileType_Max
        }
        /// <summary>
        /// FileType_File is the first member and so the default, so a new record reports itself as
        /// a file until SetFileType_Directory is called.
        /// </summary>
        private FileType m_FileType;

        private DateTime m_LastWriteTime;
        private DateTime m_CreateTime;
        private DateTime m_LastAccessTime;
        private string m_FileName;

        //
        // Public Method...
        //
        public ZalratoFile()
        {
        }
        public void SetLastWriteTime(DateTime time)
        {
            m_LastWriteTime = time;
        }
        public DateTime GetLastWriteTime()
        {
            return m_LastWriteTime;
        }
        public DateTime GetCreateTime()
        {
            return m_CreateTime;
        }
        public void SetCreateTime(DateTime val)
        {
            m_CreateTime = val;
        }
        public void SetLastAccessTime(DateTime time)
        {
            m_LastAccessTime = time;
        }
        public DateTime GetLastAccessTime()
        {
            return m_LastAccessTime;
        }
        public void SetFileType_File()
        {
            m_FileType = FileType.FileType_File;
        }
        public void SetFileType_Directory()
        {
            m_FileType = FileType.FileType_Directory;
        }
        public bool IsFileType_File()
        {
            return m_FileType == FileType.FileType_File;
        }
        public bool IsFileType_Directory()
        {
            return m_FileType == FileType.FileType_Directory;
        }
        public void SetFileName(String str)
        {
            m_FileName = str;
        }
        public String GetFileName()
        {
            return m_FileName;
        }
    }

    public class ZalratoFindFile
    {
        /// <summary>
        /// Entries of the latest search: files first, then directories.
        /// </summary>
        private ZalratoList<ZalratoFile> m_List = new ZalratoList<ZalratoFile>();

        public ZalratoFindFile()
        {
            m_List.DeleteAll();
        }

        /// <summary>
        /// Builds a new List in the same order. Adding to or removing from it does not touch
        /// m_List, but the ZalratoFile objects are the same ones held here.
        /// </summary>
        public List<ZalratoFile> ToArray()
        {
            List<ZalratoFile> array = new List<ZalratoFile>();

            for (int i = 0; i < m_List.GetCount(); i++)
            {
                array.Add(m_List.GetAt(i));
            }

            return array;
        }

        /// <summary>
        /// Clears the previous result, then adds matching files and matching directories using the
        /// same pattern for both. With bAllDirectory the search covers every subfolder. The shown
        /// code returns 0 whenever it completes, and errors from the Directory and File calls are
        /// not caught here.
        /// </summary>
        public int FindFile(string szDir, string szFind, bool bAllDirectory = false)
        {
            m_List.DeleteAll();

            string[] filePathArray = null;
            if (bAllDirectory)
            {
                filePathArray = Directory.GetFiles(szDir, szFind, SearchOption.AllDirectories);
            }
            else
            {
                filePathArray = Directory.GetFiles(szDir, szFind, SearchOption.TopDirectoryOnly);
            }
            // Files are taken in name order, as Windows lists them, whatever the file system
            // returns; two-sided reading pairs them by this order.
            Array.Sort(filePathArray, StringComparer.OrdinalIgnoreCase);

            foreach (string path in filePathArray)
            {
                ZalratoFile f = new ZalratoFile();

                // Stores what ZalratoFileManager.GetFileName returns for the path, not the path
                // itself.
                string filename =  ZalratoFileManager.GetFileName(path);

                f.SetFileName(filename);
                f.SetFileType_File();
                DateTime createTime = File.GetCreationTime(path);
                DateTime lastWriteTime = File.GetLastWriteTime(path);
                DateTime lastAccessTime = File.GetLastAccessTime(path);

                f.SetCreateTime(createTime);
                f.SetLastWriteTime(lastWriteTime);
                f.SetLastAccessTime(lastAccessTime);
                m_List.AddTail(f);
            }

            {
                string[] directoryArray = null;
                if (bAllDirectory)
                {
                    // Directories are matched against szFind too, and they are appended without
                    // sorting after all the files.
                    directoryArray = Directory.GetDirectories(szDir, szFind, SearchOption.AllDirectories);
                }
                else
                {
                    directoryArray = Directory.GetDirectories(szDir, szFind, SearchOption.TopDirectoryOnly);
                }
                foreach (string path in directoryArray)
                {
                    ZalratoFile f = new ZalratoFile();
                    string filename =  ZalratoFileManager.GetFileName(path);
                    f.SetFileName(filename);
                    f.SetFileType_Directory();
                    DateTime createTime = File.GetCreationTime(path);
                    DateTime lastWriteTime = File.GetLastWriteTime(path);
                    DateTime lastAccessTime = File.GetLastAccessTime(path);

                    f.SetCreateTime(createTime);
                    f.SetLastWriteTime(lastWriteTime);
                    f.SetLastAccessTime(lastAccessTime);
                    m_List.AddTail(f);
                }

                return 0;
            }
        }

        /// <summary>
        /// Compares the last write times of all entries, directories included. The strict
        /// comparison keeps the earlier index on ties, so times 10:00, 12:00, 12:00 give 1. An
        /// empty list gives -1.
        /// </summary>
        public int GetLatestFileNo()
        {
            ZalratoFile file = null;
            int no = -1;
            DateTime latest = new DateTime();
            for (int i = 0; i < GetFindFileCount(); i++)
            {
                file = m_List.GetAt(i);
                if (file != null)
                {
                    DateTime time = file.GetLastWriteTime();
                    if (i == 0)
                    {
                        latest = time;
                        no = 0;
                    }
                    else if (latest < time)
                    {
                        latest = time;
                        no = i;
                    }
                }
            }
            return no;
        }

        /// <summary>
        /// Mirrors GetLatestFileNo but keeps the smallest last write time; ties again keep the
        /// first index, and an empty list gives -1.
        /// </summary>
        public int GetOldestFileNo()
        {
            ZalratoFile file = null;
            int no = -1;
            DateTime oldest = new DateTime();
            for (int i = 0; i < GetFindFileCount(); i++)
            {
                file = m_List.GetAt(i);
                if (file != null)
                {
                    DateTime time = file.GetLastWriteTime();
                    if (i == 0)
                    {
                        oldest = time;
                        no = 0;
                    }
                    else if (oldest > time)
                    {
                        oldest = time;
                        no = i;
                    }
                }
            }
            return no;
        }

        public int GetFindFileCount()
        {
            int count = m_List.GetCount();
            return count;
        }

        public string GetFindFileName(int idx)
        {
            // Stays empty when GetAt yields null for idx.
            string name = "";
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                name = file.GetFileName();
            }
            return name;
        }

        public string GetFindFileNameNotExtension(int idx)
        {
            string name = "";
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                name = file.GetFileName();
            }
            // Cuts at the first dot, not the last: a.b.txt gives a. A name without a dot is
            // returned whole.
            int findno = name.IndexOf(".");
            if (findno != -1)
            {
                name = name.Substring(0, findno);
            }
            return name;
        }

        public DateTime GetFindFileMakeTime(int idx)
        {
            // Stays the default DateTime when GetAt yields null for idx.
            DateTime time = new DateTime();
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                time = file.GetCreateTime();
            }
            return time;
        }

        public DateTime GetFindFileUpdateTime(int idx)
        {
            DateTime time = new DateTime();
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                time = file.GetLastWriteTime();
            }
            return time;
        }

        public bool IsDirectory(int idx)
        {
            bool ret = false;
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                ret = file.IsFileType_Directory();
            }
            return ret;
        }

        /// <summary>
        /// True only when the entry's creation time, not its last write time, is strictly before
        /// time; a null entry gives false.
        /// </summary>
        public bool IsOldFile(int idx, DateTime time)
        {
            bool ret = false;
            ZalratoFile file = m_List.GetAt(idx);
            if (file != null)
            {
                DateTime createTime = file.GetCreateTime();
                if (createTime < time)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the stored record itself, so setters called on it change this search result.
        /// </summary>
        public ZalratoFile GetFile(int id)
        {
            return m_List.GetAt(id);
        }
    }
}
