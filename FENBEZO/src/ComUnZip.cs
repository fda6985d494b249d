/*
 * Unpacks ZIP archives into their own folder with SharpZipLib, builds archives from a folder or a
 * single file, and computes CRC-32 and size checks for files. Install runs two coroutines in order
 * on the MonoBehaviour given to the constructor: fileSize counts the entries into
 * PatchMgr.Instance.FileCount, then unzip walks the entries again and writes each one through
 * createFile. inputStream is shared by unzip and createFile, which reads the current entry's data
 * from it, so createFile must run before GetNextEntry advances. Exceptions are caught and stored
 * in Error rather than thrown.
 */
using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class ComUnZip
{
	private ZipInputStream inputStream;
	private string log;
	private MonoBehaviour mono;

	private long crcValue;

	public string Error = string.Empty;
	
	#region Constructor
	/// <summary>
	/// Install, unzip and createFile start nested coroutines on mono, so they need this
	/// constructor; the parameterless one leaves mono null.
	/// </summary>
	public ComUnZip(MonoBehaviour mono_)
	{
		mono = mono_;
	}

	public ComUnZip()
	{
	}
	#endregion

	#region Property
	public long CrcValue
	{
		get
		{
			return crcValue;
		}
	}
	#endregion

	#region Method
	public void Destroy()
	{
		if (inputStream != null)
		{
			inputStream.Close();
		}

		mono = null;
		GC.Collect();
	}

	public long checksum(string path_, string fileName_)
	{
		string fullPath = string.Format("{0}/{1}", path_, fileName_);
		return checksum(fullPath);
	}

	/// <summary>
	/// Reads the whole file into memory and returns its CRC-32. A missing file yields 0, and the
	/// result is also kept for CrcValue.
	/// </summary>
	public long checksum(string fullPath_)
	{
		IChecksum crc = new Crc32();
		byte[] buf = null;
		crcValue = 0;

		if (File.Exists(fullPath_))
		{
			using (FileStream fStream = File.Open(fullPath_, FileMode.Open))
			{
				buf = new Byte[fStream.Length];
				fStream.Read(buf, 0, buf.Length);
				crc.Update(buf);
				crcValue = crc.Value;

				crc.Reset();
				crc = null;
				buf = null;
			}
		}

		System.GC.Collect();

		return crcValue;
	}

	public bool checksum(string fullPath_, long crc_)
	{
		return crc_.Equals(checksum(fullPath_));
	}

	public bool checksum(string path_, string fileName_, long crc_)
	{
		return crc_.Equals(checksum(path_, fileName_));
	}

	/// <summary>
	/// A missing file counts as size 0.
	/// </summary>
	public bool checkSize(string path_, string fileName_, long size)
	{
		string fullPath = string.Format("{0}/{1}", path_, fileName_);
		long calcSize = 0;

		if (File.Exists(fullPath))
		{
			using (FileStream fStream = File.Open(fullPath, FileMode.Open))
			{
				calcSize = fStream.Length;
			}
		}

		return size.Equals(calcSize);
	}

	public IEnumerator Install(string path_, string fileName_)
	{
		yield return mono.StartCoroutine(fileSize(path_, fileName_));
		yield return mono.StartCoroutine(unzip(path_, fileName_));
	}

	/// <summary>
	/// Opens the archive only to count its entries, so the progress total is known before
	/// extraction starts. On failure FileCount is left unchanged and Error is set.
	/// </summary>
	private IEnumerator fileSize(string path_, string fileName_)
	{
		try
		{
			string strRealZip = string.Format("{0}/{1}", path_, fileName_);
			inputStream = new ZipInputStream(File.OpenRead(strRealZip));

			log += strRealZip;

			int cnt = 0;
			for (ZipEntry theEntry = inputStream.GetNextEntry(); theEntry != null; theEntry = inputStream.GetNextEntry())
			{
				cnt++;
			}

			inputStream.Close();
			inputStream = null;

			PatchMgr.Instance.FileCount = cnt;
			PatchMgr.Instance.InstalledFileCount = 0;
		}
		catch (Exception e)
		{
			Error = e.ToString();

			if (inputStream != null)
			{
				inputStream.Close();
				inputStream = null;
			}
		}

		yield return null;
	}

	public IEnumerator unzip(string path_, string fileName_)
	{
		log += "unzip()";

		string strRealZip = string.Format("{0}/{1}", path_, fileName_);
		using (inputStream = new ZipInputStream(File.OpenRead(strRealZip)))
		{
			log += strRealZip;

			int cnt = 0;
			// The loop advances inside its body: the next entry is fetched only after createFile
			// has consumed the current entry's bytes, and a read failure ends the loop by setting
			// theEntry to null.
			for (ZipEntry theEntry = inputStream.GetNextEntry(); theEntry != null; )
			{
				yield return mono.StartCoroutine(createFile(theEntry, path_));

				try
				{
					theEntry = inputStream.GetNextEntry();
				}
				catch (Exception e)
				{
					theEntry = null;
					Error = e.ToString();
				}

				// Progress is reported once per entry, including directory entries that createFile
				// skips, which matches the count from fileSize.
				if (PatchMgr.Instance.isInit == true)
				{
					PatchMgr.Instance.UseInstallCallBack(1);
				}
			}

			inputStream.Close();
		}

		if (inputStream != null)
		{
			inputStream.Close();
		}

		inputStream = null;

		yield return null;
	}

	private IEnumerator createFile(ZipEntry entry_, string path_)
	{
		string taskFileName = string.Empty;

		try
		{
			string strFileName = Path.GetFileName(entry_.Name);
			string strDirectoryName = Path.GetDirectoryName(entry_.Name);
			log += string.Format("\n{0}", strFileName);

			// Entries with no file name are directories and are skipped, and IsInsideFolder
			// rejects names such as ../x that would resolve outside path_.
			if (strFileName != string.Empty && IsInsideFolder(path_, string.Format("{0}/{1}", path_, entry_.Name)))
			{
				taskFileName = string.Format("{0}/{1}", path_, strDirectoryName);
				Directory.CreateDirectory(taskFileName);

				using (FileStream streamWriter = File.Create(string.Format("{0}/{1}", path_, entry_.Name)))
				{
					taskFileName = string.Format("{0}/{1}", path_, entry_.Name);
					log = string.Format("\n{0}/{1}", path_, strFileName);

					int size = 1024 * 100;
					byte[] data = new byte[size];
					while (true)
					{
						// Reads from the shared inputStream, which returns the current entry's
						// data and 0 at the end of that entry.
						size = inputStream.Read(data, 0, data.Length);
						if (size > 0)
						{
							streamWriter.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
				}
			}
		}
		catch (Exception e)
		{
			Error = e.ToString();
		}

		yield return null;
	}

	/// <summary>
	/// Both paths are made absolute, and the trailing slash on the root stops a sibling folder such
	/// as data2 from matching data.
	/// </summary>
	private static bool IsInsideFolder(string folder_, string target_)
	{
		string root = Path.GetFullPath(string.Format("{0}/", folder_));
		string full = Path.GetFullPath(target_);
		return full.StartsWith(root, StringComparison.Ordinal);
	}

	public void CreateZip(string outPathname_, string folderName_, string password_ = null)
	{
		FileStream fsOut = File.Create(outPathname_);
		ZipOutputStream zipStream = new ZipOutputStream(fsOut);

		try
		{
			zipStream.SetLevel(9); //0-9, 9 being the highest compression  
			zipStream.Password = password_;  //Password  

			// folderOffset strips the folder and its separator from each path. For example, the
			// folder C:\out (6 characters) gives offset 7, so C:\out\a.txt becomes the entry
			// a.txt.
			int folderOffset = folderName_.Length + (folderName_.EndsWith("\\") ? 0 : 1);

			log = "[patch history]";

			CompressFolder(folderName_, zipStream, folderOffset);

			log = string.Format("{0}\r\n[end]", log);

			// The list of added files is saved next to the archive, with .zip replaced by
			// _history.txt.
			string txtPathName = outPathname_.Replace(".zip", "_history.txt");
			TextFileIO.Save(log, txtPathName);

			log = null;
			txtPathName = null;
		}
		finally
		{
			// IsStreamOwner makes Close also close fsOut.
			zipStream.IsStreamOwner = true;
			zipStream.Close();
		}
	}

	public void CreateZipSingleFile(string outPathname_, string folderPath_, string fileName_, string password_ = null)
	{
		FileStream fsOut = File.Create(outPathname_);
		ZipOutputStream zipStream = new ZipOutputStream(fsOut);
		try
		{
			zipStream.SetLevel(9); //0-9, 9 being the highest compression  
			zipStream.Password = password_;  //Password  

			int folderOffset = folderPath_.Length + (folderPath_.EndsWith("\\") ? 0 : 1);

			string fileFullPath = string.Format("{0}/{1}", folderPath_, fileName_);

			CompressFile(fileFullPath, zipStream, folderOffset);
		}
		finally
		{
			zipStream.IsStreamOwner = true;
			zipStream.Close();
		}
	}

	/// <summary>
	/// Files in a folder are added before the method recurses into its subfolders, and only this
	/// path appends file names to log.
	/// </summary>
	private void CompressFolder(string path, ZipOutputStream zipStream, int folderOffset)
	{
		string[] files = Directory.GetFiles(path);

		foreach (string filename in files)
		{
			log = string.Format("{0}\r\n{1}", log, filename);
			CompressFile(filename, zipStream, folderOffset);
		}

		string[] folders = Directory.GetDirectories(path);

		foreach (string folder in folders)
		{
			CompressFolder(folder, zipStream, folderOffset);
		}
	}

	private void CompressFile(string filename, ZipOutputStream zipStream, int folderOffset)
	{
		FileInfo fi = new FileInfo(filename);

		string entryName = filename.Substring(folderOffset); // Makes the name in zip based on the folder  
		entryName = ZipEntry.CleanName(entryName); // Removes drive from name and fixes slash direction  

		ZipEntry newEntry = new ZipEntry(entryName);

		newEntry.DateTime = fi.LastWriteTime; // Note the zip format stores 2 second granularity  

		// To permit the zip to be unpacked by built-in extractor in WinXP and Server2003, WinZip   
		// 8, Java, and other older code, you need to do one of the following: Specify UseZip64.Off,   
		// or set the Size.  
		// If the file may be bigger than 4GB, or you do not need WinXP built-in compatibility,   
		// you do not need either, but the zip will be in Zip64 format which   
		// not all utilities can understand.  
		newEntry.Size = fi.Length;

		zipStream.PutNextEntry(newEntry);

		// Zip the file in buffered chunks  
		// the "using" will close the stream even if an exception occurs  

		int bufferSize = 16384;
		byte[] buffer = new byte[bufferSize];

		using (FileStream streamReader = File.OpenRead(filename))
		{
			StreamUtils.Copy(streamReader, zipStream, buffer);
		}
		// CloseEntry finishes this entry so that the next PutNextEntry starts a new one.
		zipStream.CloseEntry();
	}
	#endregion
}
