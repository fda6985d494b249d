/*
 * File logging. Log appends timestamped lines to a single text file. LogMgr is a lazily created
 * singleton that keeps one Log per integer key, each with its own on/off flag. It also has a
 * global switch that, when off, turns Add, On, Off and Write into no-ops. Add opens the key's
 * file, Write goes to that file only while the key is on, and Release closes every file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace FENBEZO
{
    public class Log
    {
        private TextWriter fileHandle;
        
        public Log()
        {
        }

        ~Log()
        {
            this.Release();
        }

        public bool CreateFile(string fileName)
        {
            // Opens the file in append mode, so a later open of the same name adds to the existing
            // file. A failure to open surfaces as an exception from the StreamWriter constructor.
            fileHandle = new StreamWriter(fileName, true);

            if (fileHandle == null)
            {
                return false;
            }

            return true;
        }

        public void Write(string content)
        {
            if (fileHandle == null)
            {
                return;
            }

            DateTime now = DateTime.Now;
            
            fileHandle.WriteLine("[" + now.ToString() + "] : " + content);
            // Flushes after every line so entries reach the disk even if Release is never called.
            fileHandle.Flush();
        }

        // 한 줄 메시지를 로그 창에 보인다 (파일 없이)
        public static void Show(string content)
        {
            Debug.Log(content);
        }

        public void Release()
        {
            if (fileHandle == null)
            {
                return;
            }

            fileHandle.Close();
            fileHandle = null;
        }
    }
    
    
    public class LogMgr 
    {
        private const string LOG_DIR_NAME = "./LOG";
        private const string LOG_EXT_NAME = ".log";

        private static volatile LogMgr instance;
        private Dictionary<int, LogInfo> logList = new Dictionary<int, LogInfo>();
        private bool isUse = true;

        // singleton pattern
        private LogMgr()
        {
        }

        public static LogMgr Instance
        {
            get
            {
                if (instance == null) 
                {
                    instance = new LogMgr();
                }

                return instance;
            }
        }
        
        ~LogMgr()
        {
            this.Release();
        }

        public void IsUse( bool flag )
        {
            isUse = flag;   
        }

        public void Add(int pos, string title)
        {
            if (isUse == false)
                return;

            // A key that is already registered keeps its file, and the new title is ignored.
            if (logList.ContainsKey(pos))
            {
                return;
            }

            if (Directory.Exists(LOG_DIR_NAME) == false)
            {            
                Directory.CreateDirectory(LOG_DIR_NAME);
            }
            
            DateTime now = DateTime.Now;

            // The path is relative to the working directory. Year, month and day are not
            // zero-padded, and the title is used exactly as given.
            string fileName = LOG_DIR_NAME + "/" + now.Year + "_"
                + now.Month + "_"
                + now.Day + "_"
                + title + LOG_EXT_NAME;

            LogInfo newInfo = new LogInfo(true, new FENBEZO.Log());
            newInfo.log.CreateFile(fileName);
            
            // New keys start switched on.
            logList[pos] = newInfo; 
        }

        public void On(int pos)
        {
            if (isUse == false)
                return;

            if (logList.ContainsKey(pos) == false)
            {                        
                return;
            }

            logList[pos].isUse = true;
        }

        public void Off(int pos)
        {
            if (isUse == false)
                return;

            if (logList.ContainsKey(pos) == false)
            {                        
                return;
            }

            // When the global switch is off, the per-key flag is left unchanged.
            logList[pos].isUse = false;
        }
        
        public void Release()
        {
            // Release is not gated by isUse, so files are closed even when logging is switched
            // off. Afterwards the same keys can be added again.
            if (logList.Count == 0)
                return;

            foreach (LogInfo info in logList.Values)
            {            
                info.log.Release();
            }

            logList.Clear();
        }
        
        public void Write(int pos, string content)
        {
            if (isUse == false)
                return;

            
            if (logList.ContainsKey(pos) && logList[pos].isUse)
            {                        
                logList[pos].log.Write(content);
            }            
        }

        class LogInfo
        {
            public bool isUse;
            public Log log;
            
            public LogInfo(bool isUse, Log log)
            {
                this.isUse = isUse;
                this.log = log;
            }
        }
    }
}
