/*
 * Downloads one file over HTTP on a worker thread and resumes from the size of any partial local
 * file. DownloadFile stores the url, path and expected size, then CheckCompleteLocalFile compares
 * the file at path_ with that size. A matching file sets PatchMgr.Instance.IsDownPass and the
 * download is skipped; otherwise the file's length becomes PatchMgr.Instance.ResumeSize. Download
 * requests the data from that offset, creates or appends to the file, reports each chunk to
 * PatchMgr and sets IsDownSuccess when the final length matches. Callers can poll downloading and
 * Error from another thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

public class ComDownloadMgr
{
	private Thread thrDownload = null;

	private Stream strResponse = null;
	private Stream strLocal = null;

	HttpWebRequest webRequest = null;
	HttpWebResponse webResponse = null;

	private static int PercentProgress = 0;
	private bool goPause = false;
	public bool downloading;

	private string url_;
	private string path_;
	private string fileName_;
	private long fileSize_;

	public string Error = string.Empty;

	#region Constructor
	public ComDownloadMgr()
	{
	}
	#endregion

	#region Method
	public void Reset()
	{
		if (strLocal != null)
		{
			strLocal.Dispose();
		}

		downloading = false;
	}

	/// <summary>
	/// Reset closes the local stream first, so the read loop's CanWrite check can stop it before
	/// the thread is interrupted.
	/// </summary>
	public void Release()
	{
		Reset();
		if (thrDownload != null)
		{
			thrDownload.Interrupt();
		}
	}

	public bool DownloadFile(string url_, string path_, string fileName_, long fullFileSize_)
	{
		bool res = false;
		downloading = true;
		Error = string.Empty;

		this.url_ = url_;
		this.path_ = path_;
		this.fileName_ = fileName_;
		fileSize_ = fullFileSize_;

		PatchMgr.Instance.editMessage = path_;

		if (CheckCompleteLocalFile() == false)
		{
			thrDownload = new Thread(new ParameterizedThreadStart(Download));
			// The start point is the ResumeSize that CheckCompleteLocalFile just set, and zero
			// means a fresh file.
			thrDownload.Start((int)PatchMgr.Instance.ResumeSize);
		}

		return res;
	}

	private bool CheckCompleteLocalFile()
	{
		string strFileName = fileName_;
		string localFilePath = path_;

		PatchMgr.Instance.ResumeSize = 0;
		FileInfo info = new FileInfo(localFilePath);

		PatchMgr.Instance.IsDownSuccess = false;
		PatchMgr.Instance.IsDownPass = false;

		if (info.Exists)
		{
			PatchMgr.Instance.ResumeSize = info.Length;

			if (fileSize_ == info.Length)
			{
				PatchMgr.Instance.IsDownPass = true;
				downloading = false;
				return true;
			}
		}

		return false;
	}

	private void Download(object startPoint)
	{
		try
		{
			int start_Point = Convert.ToInt32(startPoint);

			string localFilePath = path_;

			webRequest = (HttpWebRequest)WebRequest.Create(url_);

			if (webRequest != null)
			{
				// Asks the server only for bytes from ResumeSize onward, so a local file holding
				// 3000 of 10000 bytes receives the remaining 7000.
				webRequest.AddRange((int)PatchMgr.Instance.ResumeSize);
				webRequest.Credentials = CredentialCache.DefaultCredentials;

				webResponse = (HttpWebResponse)webRequest.GetResponse();

				if (webResponse != null)
				{
					int bytesRead = 0;

					strResponse = webResponse.GetResponseStream();

					// Create truncates any existing file when starting from 0, while Append keeps
					// the partial bytes so the ranged response continues them.
					if (start_Point == 0)
					{
						strLocal = new FileStream(localFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
					}
					else
					{
						strLocal = new FileStream(localFilePath, FileMode.Append, FileAccess.Write, FileShare.None);
					}

					int tempProgress = 0;
					byte[] buffer = new byte[2048];

					while ((tempProgress = strResponse.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (strLocal == null || strLocal.CanWrite == false)
						{
							break;
						}

						strLocal.Write(buffer, 0, tempProgress);
						
						bytesRead = tempProgress;

						PatchMgr.Instance.UseDownloadingCallBackPerFile(bytesRead);
						bytesRead = 0;
					}

					if (bytesRead > 0)
					{
						PatchMgr.Instance.UseDownloadingCallBackPerFile(bytesRead);
					}

					// The file length must equal the response length plus the resume offset, for
					// example 7000 + 3000 = 10000.
					if (webResponse.ContentLength + start_Point == strLocal.Length)
					{
						PatchMgr.Instance.IsDownSuccess = true;
					}
				}
			}
		}
		catch (WebException e)
		{
			Error = e.ToString();
		}
		catch (Exception e)
		{
			Error = e.ToString();
		}
		finally
		{
			if (strResponse != null)
			{
				strResponse.Close();
			}
			if (strLocal != null)
			{
				strLocal.Close();
			}
		}

		// downloading is cleared only after both streams are closed in finally.
		downloading = false;
	}
	#endregion

	private delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);
}
