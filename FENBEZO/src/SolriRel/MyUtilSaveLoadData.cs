/*
 * Save data files: a [Serializable] object graph (all fields, private ones included) is written as
 * XML by the DataContractSerializer, after a first line that names the object's type so that Load
 * gives back an object of that type. Reads and writes are tried tryCnt times before giving up.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace SolriRel
{
    public static class MyUtilSaveLoadData
    {
        // 플랫폼별 저장 위치: persistentDataPath[/gameName]/
        public static string GetSaveRootPathByPlatform(string gameName)
        {
            string root = Application.persistentDataPath + "/";
            if (!string.IsNullOrEmpty(gameName))
            {
                root += gameName + "/";
            }
            return root;
        }

        public static bool IsExistSaveDataFromFile(string fileName)
        {
            return File.Exists(fileName);
        }

        public static void DeleteSaveDataFromFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        public static bool SaveDataToFile(string fileName, object data, int tryCnt)
        {
            if (data == null)
            {
                return false;
            }

            for (int i = 0; i < Math.Max(1, tryCnt); i++)
            {
                try
                {
                    string dir = Path.GetDirectoryName(fileName);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    Type type = data.GetType();
                    using (MemoryStream stream = new MemoryStream())
                    {
                        new DataContractSerializer(type).WriteObject(stream, data);
                        string text = type.AssemblyQualifiedName + "\n" + Encoding.UTF8.GetString(stream.ToArray());
                        File.WriteAllText(fileName, text, Encoding.UTF8);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    Debug.LogWarning(string.Format("save fail {0} : {1}", fileName, e.Message));
                }
            }
            return false;
        }

        public static object LoadDataToFile(string fileName, int tryCnt)
        {
            for (int i = 0; i < Math.Max(1, tryCnt); i++)
            {
                try
                {
                    string text = File.ReadAllText(fileName, Encoding.UTF8);
                    int line = text.IndexOf('\n');
                    if (line < 0)
                    {
                        return null;
                    }

                    Type type = Type.GetType(text.Substring(0, line));
                    if (type == null)
                    {
                        return null;
                    }

                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(text.Substring(line + 1))))
                    {
                        return new DataContractSerializer(type).ReadObject(stream);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning(string.Format("load fail {0} : {1}", fileName, e.Message));
                }
            }
            return null;
        }
    }
}
