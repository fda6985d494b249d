/*
 * When m_SaveData is ticked, builds a resource list for Low, Middle and High in turn and saves
 * each to its own file under the editor patch path. A single shared m_ResourceList is overwritten
 * by each call, so the three files are written one after another. m_ResourcdData is indexed by
 * each quality's int value, so it needs an entry at every such position.
 */
using UnityEngine;
using System;
using System.IO;

public class TestMakeResourceListToFile : MonoBehaviour
{
    public bool             m_SaveData;

    public CDN_ResourceList     m_ResourceList;
    public Editor_CDN_ResourceList[] m_ResourcdData;

    // Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(this.m_SaveData == true)
        {
            this.m_SaveData = false;
            
            this.makeResourceInfo(DefineSystem.CDN_RESOURCE_LIST_QUALITY.Low);
            this.makeResourceInfo(DefineSystem.CDN_RESOURCE_LIST_QUALITY.Middle);
            this.makeResourceInfo(DefineSystem.CDN_RESOURCE_LIST_QUALITY.High);
        }
	}

    private void makeResourceInfo(DefineSystem.CDN_RESOURCE_LIST_QUALITY quality_)
    {
        // The list count and a fresh resourceMap come from this quality's entry, so nothing from
        // the previous quality remains.
        this.m_ResourceList.listCount = this.m_ResourcdData[(int)quality_].data.Length;
        this.m_ResourceList.resourceMap = new CDN_ResourceInfo[this.m_ResourceList.listCount];

        int latestVersion = 0;
        for(int i = 0; i < this.m_ResourceList.listCount; ++i)
        {
            this.m_ResourceList.resourceMap[i] = new CDN_ResourceInfo();
            this.m_ResourceList.resourceMap[i].version = this.m_ResourcdData[(int)quality_].data[i].version;
            this.m_ResourceList.resourceMap[i].category = this.m_ResourcdData[(int)quality_].data[i].category.ToString();
            this.m_ResourceList.resourceMap[i].fileName = this.m_ResourcdData[(int)quality_].data[i].fileName;

            /// - 파일 사이즈 및 CRC 설정
            FileInfo fileInfo = new FileInfo(string.Format("{0}/Patch/{1}", PatchMgr.Instance.GetPatchFilePathInEditor(), this.m_ResourcdData[(int)quality_].data[i].fileName));
            // Size and CRC are filled only when the file exists; otherwise they keep the defaults
            // of the new CDN_ResourceInfo, and the string fields keep their old values.
            if(fileInfo.Exists == true)
            {
                this.m_ResourceList.resourceMap[i].size = fileInfo.Length;
                this.m_ResourcdData[(int)quality_].data[i].sizeToString = fileInfo.Length.ToString();

                // Only the Low, Middle, High and Common categories get a checksum, and the result
                // is also written back to crcToString for the inspector.
                if(this.m_ResourcdData[(int)quality_].data[i].category == DefineSystem.CDN_FILE_CATEGORY.Low ||
                    this.m_ResourcdData[(int)quality_].data[i].category == DefineSystem.CDN_FILE_CATEGORY.Middle ||
                    this.m_ResourcdData[(int)quality_].data[i].category == DefineSystem.CDN_FILE_CATEGORY.High ||
                    this.m_ResourcdData[(int)quality_].data[i].category == DefineSystem.CDN_FILE_CATEGORY.Common)
                {
                    this.m_ResourceList.resourceMap[i].crc = PatchMgr.Instance.Installer.checksum(string.Format("{0}/Patch", PatchMgr.Instance.GetPatchFilePathInEditor()), this.m_ResourcdData[(int)quality_].data[i].fileName);
                    this.m_ResourcdData[(int)quality_].data[i].crcToString = this.m_ResourceList.resourceMap[i].crc.ToString();
                }
            }

            /// - get Latest Version
            if(latestVersion < this.m_ResourcdData[(int)quality_].data[i].version)
                latestVersion = this.m_ResourcdData[(int)quality_].data[i].version;
        }

        // This is the maximum version over the entries, starting from 0; versions 3, 7 and 5 give
        // 7, while an empty or all-negative list gives 0.
        this.m_ResourceList.latestVersion = latestVersion;

        // The name stays empty if the quality is none of the three. The two zeros fill the format
        // placeholders of the chosen constant.
        string rListName = string.Empty;
        if(quality_ == DefineSystem.CDN_RESOURCE_LIST_QUALITY.Low)
        {
            rListName = string.Format(DefineSystem.CDN_RESOURCE_LIST_LOW, 0, 0);
        }
        else if(quality_ == DefineSystem.CDN_RESOURCE_LIST_QUALITY.Middle)
        {
            rListName = string.Format(DefineSystem.CDN_RESOURCE_LIST_MIDDLE, 0, 0);
        }
        else if(quality_ == DefineSystem.CDN_RESOURCE_LIST_QUALITY.High)
        {
            rListName = string.Format(DefineSystem.CDN_RESOURCE_LIST_HIGH, 0, 0);
        }

        // TextFileIO.Save joins the lines with CRLF and writes nothing when the array is null or
        // empty.
        TextFileIO.Save(this.m_ResourceList.toArray(), string.Format("{0}/Patch/{1}", PatchMgr.Instance.GetPatchFilePathInEditor(), rListName));        
    }
}
