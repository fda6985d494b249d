/*
 * Downloads one file over HTTP on a background thread and resumes from whatever part of it is
 * already on disk. DownloadFile starts the worker, thread_DownloadFile chooses to skip, resume or
 * fetch fresh, and ReadFullySave streams the body into the file. Outcome and progress reach the
 * caller through downloading, Error, and PatchMgr.Instance fields and callbacks.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System.Threading;

public class ComContinueDownload
{
	public bool downloading;
	private Thread thread;
	private HttpWebRequest request;

	public string Error = string.Empty;

	#region Constructor
	public ComContinueDownload()
	{
	}
	#endregion

	#region Method
	/// <summary>
	/// Only with waitLock does Join make the returned value the worker's result; otherwise the call
	/// returns while the thread runs, and the caller watches downloading, Error and the PatchMgr
	/// flags.
	/// </summary>
	public bool DownloadFile(string url_, string path_, string fileName_, long fileSize_, bool waitLock = false)
	{
		bool res = false;
		downloading = true;
		Error = string.Empty;

		PatchMgr.Instance.editMessage = path_;

		thread = new Thread(() =>
		{
			res = thread_DownloadFile(url_, fileName_, path_, fileSize_);
		});

		thread.Start();

		if(waitLock == true)
		{
			thread.Join();
		}

		return res;
	}

	public void Reset()
	{
		if (thread != null)
		{
			thread.Interrupt();
		}
		downloading = false;
	}

	public void Release()
	{
		Reset();
	}

	private bool thread_DownloadFile(string url_, string fileName_, string path_, long fileSize_)
	{
		Stream strResponse = null;
		WebResponse webResponse = null;

		try
		{
			string strFileName = fileName_;
			string localFilePath = path_;

			PatchMgr.Instance.ResumeSize = 0;
			FileInfo info = new FileInfo(localFilePath);

			PatchMgr.Instance.IsDownSuccess = false;
			PatchMgr.Instance.IsDownPass = false;

			bool isExsit = false;

			if (info.Exists)
			{
				PatchMgr.Instance.ResumeSize = info.Length;

				// A local file whose length equals fileSize_ counts as done: IsDownPass is set and
				// no request is sent.
				if (fileSize_ == info.Length)
				{
					PatchMgr.Instance.IsDownPass = true;
					downloading = false;
					return true;
				}
				isExsit = true;
			}

			request = (HttpWebRequest)WebRequest.Create(url_);

			if (request != null)
			{
				if (isExsit == true)
				{
					// Asks only for bytes from the local length onward, so a 4000-byte partial
					// file requests byte 4000 to the end.
					request.AddRange((int)PatchMgr.Instance.ResumeSize);
				}

				webResponse = request.GetResponse();

				if (webResponse != null)
				{
					strResponse = webResponse.GetResponseStream();

					PatchMgr.Instance.IsDownSuccess = ReadFullySave(strResponse, localFilePath, PatchMgr.Instance.ResumeSize);
					if(webResponse!=null) {
						webResponse.Close();
					}
					if (strResponse != null) {
						strResponse.Close();
					}
					downloading = false;
					return true;
				}
			}
		}
		catch (System.Exception e)
		{
			if(webResponse != null)
			{
				webResponse.Close();
			}

			if(strResponse!=null)
			{
				strResponse.Close();
			}

			Error = e.ToString();
		}

		downloading = false;
		return false;
	}

	public bool ReadFullySave(Stream input, string path, long size = 0)
	{
		int readCount = (int)size;
		int length = 16 * 1024;
		byte[] buffer = new byte[length];

		string dir = Path.GetDirectoryName(path);

		if (Directory.Exists(dir) == false)
		{
			Directory.CreateDirectory(dir);
		}

		using (FileStream outStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, length))
		{
			if(size > 0)
			{
				// The seek makes the resumed bytes land after those already on disk rather than
				// over them.
				outStream.Seek(size, SeekOrigin.Begin);
			}

			int len;

			while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				outStream.Write(buffer, 0, len);
				readCount += len;

				// Progress is batched: with a threshold of 32768 and size 0, two full 16384-byte
				// reads report 32768 and restart the count, and the check after the loop reports
				// any remainder.
				if (readCount >= PatchMgr.Instance.Downloading_callback_byte)
				{
					PatchMgr.Instance.UseDownloadingCallBackPerFile(readCount);
					readCount = 0;
				}
			}
			if (readCount > 0)
			{
				PatchMgr.Instance.UseDownloadingCallBackPerFile(readCount);
			}
			return true;
		}
	}
	#endregion
}
