/*
 * Walks a directory tree depth-first and hands each file's path to a caller-supplied delegate,
 * optionally shortened to the bare file name or the name without its extension. In each folder,
 * files are processed before any subfolder is entered, in the order Directory.GetFiles and
 * GetDirectories return them. FindFilePath uses the same order and returns the first path whose
 * name matches, or null if none does. The filtered ProcessDirectory overload skips paths
 * containing ".meta" and passes on only files whose name equals one of the given names plus the
 * extension. The args object reaches every delegate call unchanged.
 */
using System;
using System.IO;

namespace FENBEZO
{
	public class IORecursiveFile
	{
		/// <summary>
		/// FILE_NAME strips the directory part, and FILE_NAME_NOT_EXT also removes the last
		/// extension.
		/// </summary>
		public enum FILE_NAME_OPTION
		{
			FILE_NAME_FULL = 0,
			FILE_NAME,
			FILE_NAME_NOT_EXT,
		}

		/// <summary>
		/// Because args is forwarded untouched, callers can use it to carry state across every call
		/// of one walk.
		/// </summary>
		public delegate void DelegateProcessFile(string path, object args = null);

		public IORecursiveFile()
		{
		}

		// 폴더 순환 돌면서 함수 호출
		public static void ProcessDirectory(string targetDirectory, FILE_NAME_OPTION option, DelegateProcessFile processFile, object args = null)
		{
			// Process the list of files found in the directory.
			string[] fileEntries = Directory.GetFiles(targetDirectory);
			foreach (string path in fileEntries)
			{
				ProcessFileName(path, option, processFile, args);
			}

			// Recurse into subdirectories of this directory.
			string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
			foreach (string subdirectory in subdirectoryEntries)
			{
				ProcessDirectory(subdirectory, option, processFile, args);
			}
		}

        // 폴더 순환 돌면서 함수 호출 최상위 폴더만
        public static void ProcessDirectoryNotRecursive(string targetDirectory, FILE_NAME_OPTION option, DelegateProcessFile processFile, object args = null)
        {
            // Process the list of files found in the directory.
            string[] fileEntries = Directory.GetFiles(targetDirectory);
            foreach (string path in fileEntries)
            {
                ProcessFileName(path, option, processFile, args);
            }
        }

		static void ProcessFileName(string path, FILE_NAME_OPTION option, DelegateProcessFile processFile, object args = null)
		{
            // FILE_NAME_FULL has no case here, so the path stays exactly as given. For example,
            // "a/b/c.txt" becomes "c.txt" with FILE_NAME and "c" with FILE_NAME_NOT_EXT.
            switch(option)
            {
                case FILE_NAME_OPTION.FILE_NAME:
                    path = Path.GetFileName(path);
                    break;
                case FILE_NAME_OPTION.FILE_NAME_NOT_EXT:
                    path = Path.GetFileNameWithoutExtension(path);
                    break;
            }

            processFile(path, args);
		}

		// 전체 경로 검색
		public static string FindFilePath(string targetDirectory, string findFileName, bool isWithoutExtension = false)
		{
			// Process the list of files found in the directory.
			string[] fileEntries = Directory.GetFiles(targetDirectory);
			foreach (string path in fileEntries)
			{
				if (isWithoutExtension == true)
				{
					if (Path.GetFileNameWithoutExtension(path) == findFileName)
					{
						return path;
					}
				}
				else
				{
					if (Path.GetFileName(path) == findFileName)
					{
						return path;
					}
				}
			}

			// Recurse into subdirectories of this directory.
			string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
			foreach (string subdirectory in subdirectoryEntries)
			{
				string filePath = FindFilePath(subdirectory, findFileName, isWithoutExtension);
				// Null means this subtree had no match. The first non-null result is returned at
				// once, so subfolders listed later are never searched.
				if (filePath != null)
				{
					return filePath;
				}
			}

			return null;
		}

        public static void ProcessDirectory(string[] checkFiles, string targetDirectory, FILE_NAME_OPTION option, DelegateProcessFile processFile, string extension_, object args = null)
        {
            // Process the list of files found in the directory.
            string[] fileEntries = Directory.GetFiles(targetDirectory);
            foreach (string path in fileEntries)
            {
                // Contains checks the whole path, so files inside a folder whose name contains
                // ".meta" are skipped too.
                if (path.Contains(".meta") == true)
                {
                    continue;
                }

                // The break below makes a file listed twice in checkFiles get processed only once.
                for (int i = 0; i < checkFiles.Length; ++i)
                {
                    // PlatformData에 있는 것만 검색
                    if (Path.GetFileName(path) == checkFiles[i] + extension_)
                    {
                        ProcessFileName(path, option, processFile, args);
                        break;
                    }
                }
            }

            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
            {
                ProcessDirectory(checkFiles, subdirectory, option, processFile, extension_, args);
            }
        }
	}
}
