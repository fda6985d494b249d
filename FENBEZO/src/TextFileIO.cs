using UnityEngine;
using System;
using System.IO;
using System.Text;

public static class TextFileIO
{
    #region Public Variable

    #endregion

    #region Private Variable
    /// <summary> LoadFile의 최대 파일 사이즈, 과부하로 인해 일정크기 이상의 경우 분할 읽기를 통해 파일을 읽는다 </summary>
    public static long maxFileSize = 200000000;

    #endregion

    public static void PrintFileInfo(string path_)
    {
        if(Exist(path_) == true)
        {
            FileInfo fInfo = new FileInfo( path_ );
        }       
    }
    /// <summary>
    /// 인자로 전달한 파일경로를 통해 Byte크기를 반환한다
    /// </summary>
    /// <param name="path_">File 경로</param>
    /// <returns>성공할 경우 파일의 크기를 반환하고 실패할 경우 -1을 반환한다</returns>
    public static long FileSize(string path_)
    {
        if(Exist(path_))
        {
            FileInfo fInfo = new FileInfo( path_ );
            return fInfo.Length;
        }

        return -1;
    }
    /// <summary>
    /// 2개의 파일을 비교해 같을 경우 true 다를 경우 false를 반환한다
    /// </summary>
    /// <param name="fileA_">파일1</param>
    /// <param name="fileB_">파일2</param>
    /// <returns>성공할 경우 true를 실패할 경우 false를 반환한다</returns>
    public static bool CompareWithFiles(string fileA_, string fileB_)
    {
        long sizeA = FileSize(fileA_);
        long sizeB = FileSize(fileB_);
        int count = 1;

        if(sizeA != sizeB)
            return false;

        if(sizeA > maxFileSize)
            count = (int)(sizeA / maxFileSize) + 1;

        for(int i = 0; i < count; ++i)
        {
            byte[] a = LoadByteArray(fileA_, i * maxFileSize, maxFileSize);
            byte[] b = LoadByteArray(fileB_, i * maxFileSize, maxFileSize);
            if(a == null || b == null)
                return false;

            for(int j = 0; j < a.Length; ++j)
            {
                if(a[j] != b[j])
                    return false;
            }
        }

        return true;
    }

    public static bool Exist(string path_)
    {
        if(!File.Exists(path_))
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 주어진 경로의 폴더를 생성한다
    /// </summary>
    /// <param name="path_">폴더 경로</param>
    /// <returns>성공 시 true를 실패시 false를 반환한다</returns>
    public static bool MakeDirectory(string path_)
    {
        try
        {
            if( !Directory.Exists( path_ ) )
            {
                Directory.CreateDirectory( path_ );
                return true;
            }
        }
        catch(Exception)
        {
        }

        return false;
    }
    /// <summary>
    /// 재귀 호출을 통해서 폴더 및 파일을 만든다
    /// </summary>
    /// <param name="path_">폴더 및 파일 경로</param>      
    public static void MakeDirectoryRecursively(string path_)
    {
        string[] splitString = path_.Split('/');
        int length = splitString.Length;
        
        /// - 주어진 인자에 파일을 포함하고 있을 경우 파일을 제외한 나머지 폴더만 생성한다
        if(splitString[length - 1].Contains(".") == true)
            --length;

        string newPath = splitString[0];
        MakeDirectory(newPath);

        for(int i = 1; i < length; ++i)
        {
            newPath = string.Format("{0}/{1}", newPath, splitString[i]);
            MakeDirectory(newPath);
        }
    }
    public static bool Delete(string path_)
    {
        if(!File.Exists(path_))    
            return false;

        File.Delete(path_);
        return true;
    }

    /// <summary>
    /// 문자열 배열을 파일에 기록한다
    /// </summary>
    /// <param name="data_">문자열 바이트 배열</param>
    /// <param name="path_">파일 경로</param>
    /// <returns>성공시 true를 실패시 false를 반환한다</returns>
    public static bool Save(string[] data_, string path_)
    {
        if(data_ == null || data_.Length == 0)
            return false;

        string arrayData = data_[0];
        for(int i = 1; i < data_.Length; ++i)
        {
            arrayData = string.Format("{0}\r\n{1}", arrayData, data_[i]);
        }

        using(FileStream fStream = new FileStream(path_, FileMode.Create, FileAccess.ReadWrite))
        {
            byte[] saveData = System.Text.Encoding.Default.GetBytes(arrayData);
            fStream.Write(saveData, 0, saveData.Length);
            return true;
        }
    }

    /// <summary>
    /// 문자열을 파일에 기록한다
    /// </summary>
    /// <param name="data_">문자열</param>
    /// <param name="path_">파일 경로</param>
    /// <returns>성공시 true를 실패시 false를 반환한다</returns>
    public static bool Save(string data_, string path_)
    {
        string arrayData = data_;

        using(FileStream fStream = new FileStream(path_, FileMode.Create, FileAccess.ReadWrite))
        {
            byte[] saveData = System.Text.Encoding.Default.GetBytes(arrayData);
            fStream.Write(saveData, 0, saveData.Length);
            return true;
        }
    }


    /// <summary>
    /// 주어진 파일을 읽어 문자열 배열로 리턴한다
    /// </summary>
    /// <param name="path_">파일 경로</param>
    /// <returns>파일에서 읽어드린 내용을 문자열로 리턴한다</returns>
    public static string Load(string path_)
    {
        string result = null;

        if(!File.Exists(path_))
            return null;
        
        using(FileStream fStream = new FileStream(path_, FileMode.Open, FileAccess.Read))
        {
            int length = (int)fStream.Length;
            byte[] byteList = new byte[length];

            fStream.Seek(0, SeekOrigin.Begin);
            fStream.Read(byteList, 0, byteList.Length);

            string concateString= System.Text.Encoding.Default.GetString(byteList);
            result = concateString;
        }

        return result;
    }

    /// <summary>
    /// 주어진 파일을 읽어 Byte배열로 리턴한다
    /// </summary>
    /// <param name="path_">파일 경로</param>
    /// <returns>파일에서 읽어드린 내용을 Byte배열로 리턴한다</returns>
    public static byte[] LoadByteArray(string path_)
    {
        byte[] result = null;

        if(!File.Exists(path_))
            return null;
        
        using(FileStream fStream = new FileStream(path_, FileMode.Open, FileAccess.Read))
        {
            long length = fStream.Length;

            /// - 만약 절삭 읽기를 사용할 경우 int형 캐스팅에서 ArgumentOutOfRange 에러가 발생하므로
            ///   long형으로 캐스팅을 하고 파일 크기만큼 byte 배열을 재할당해준다
            /// - 이러한 구조는 과도한 메모리를 사용한다 
            result = new byte[length];

            fStream.Seek(0, SeekOrigin.Begin);
            fStream.Read(result, 0, result.Length);
        }

        return result;
    }


    /// <summary>
    /// 주어진 파일을 읽어 Byte배열로 리턴한다
    /// </summary>
    /// <param name="path_">파일 경로</param>
    /// <returns>파일에서 읽어드린 내용을 Byte배열로 리턴한다</returns>
    public static byte[] LoadByteArray(string path_, long startPoint_, long size_)
    {
        byte[] result = null;

        if(!File.Exists(path_))
            return null;

        using(FileStream fStream = new FileStream(path_, FileMode.Open, FileAccess.Read))
        {
            long length = fStream.Length;

            /// - 주어진 크기가 파일 크기보다 작은 경우 Byte배열을 재할당하고 주어진 크기보다 클 경우 파일 크기만큼 배열을 할당한다
            if(length > size_)
            {
                length -= startPoint_;
                if(length > size_)
                    length = size_;
            }
            
            result = new byte[length];

            fStream.Seek(startPoint_, SeekOrigin.Begin);
            fStream.Read(result, 0, result.Length);
        }

        return result;
    }
    /// <summary>
    /// 주어진 메타 파일을 읽어 파일을 구분하여 string 배열로 리턴한다
    /// </summary>
    /// <param name="path_">파일 경로</param>
    /// <returns>파일에서 읽어드린 내용을 문자열 배열로 리턴한다</returns>
    public static string[] MetaDataToArray(string data_)
    {
        string[] resultList = null;

        string splitString = data_;
        if(string.IsNullOrEmpty(splitString) != true)
        {
            /// - 메타 파일의 경우 파일 구분을 위한 CR(Carriage Return : \r)를 제거하고 LF(Line Feeds : \n)을 통해 구분한다
            splitString = splitString.Replace("\r", string.Empty);
            resultList = splitString.Split('\n');
        }
        
        return resultList;
    }

    /// <summary>
    /// sourcePath 경로에 작성된 폴더의 파일, 폴더 정보를 targetPath 경로에 복사한다
    /// </summary>
    public static void CopyDirectoryRecursively(string sourcePath, string targetPath)
    {
        FENBEZO.IORecursiveFile.ProcessDirectory(
            sourcePath,
            FENBEZO.IORecursiveFile.FILE_NAME_OPTION.FILE_NAME_FULL,
            CopyDirectoryProcessFile,
            new string[] { sourcePath, targetPath });
    }
    /// <summary>
    /// ProcessDirectory 내부에서 호출되는 함수. 대상  파일을 복사한다
    /// </summary>
    /// <param name="fileFullPath"></param>
    /// <param name="args"></param>
    private static void CopyDirectoryProcessFile(string fileFullPath, object args = null)
    {
        if(fileFullPath.Contains("BrateviaPatch") == true)
            return;

        string[] paths = (string[])args;
        string root = Path.GetFullPath(paths[0]).TrimEnd('/', '\\');
        string relativeDir = Path.GetDirectoryName(Path.GetFullPath(fileFullPath).Substring(root.Length).TrimStart('/', '\\'));
        string targetDir = Path.Combine(paths[1], relativeDir);
        Directory.CreateDirectory(targetDir);

        CopyDirectory(fileFullPath, targetDir);
    }
    /// <summary>
    /// 실제 파일을 복사한다
    /// </summary>
    /// <param name="sourceFullPath"></param>
    /// <param name="targetPath"></param>
    private static void CopyDirectory(string sourceFullPath, string targetPath)
    {
        string sourcePath = Path.GetDirectoryName(sourceFullPath);
        if(Directory.Exists(sourcePath) == true)
        {
            string sourceFile = Path.GetFileName(sourceFullPath);
            string target = Path.Combine(targetPath, sourceFile);

            File.Copy(sourceFullPath, target, true);
        }
    }
}
