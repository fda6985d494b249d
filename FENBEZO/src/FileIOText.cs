/*
 * Writes a string to a text file at the given path through TextFileIO. Any existing file is
 * removed first, so each save fully replaces the file.
 */
using UnityEngine;

public class FileIOText : IFileIO {
    public FileIOText()
    {
    }

    //=========================================
    // 지정한 경로에 데이터를 저장한다.
    //=========================================
    public bool Save(string path, object data, ref string errorMsg)
    {
        // Save never sets an error message and always reports success.
        errorMsg = string.Empty;

        if (TextFileIO.Exist(path))
        {
            TextFileIO.Delete(path);
        }

        // data must be a string; any other type throws InvalidCastException at this cast.
        TextFileIO.Save((string)data, path);

        return true;
    }

    //=========================================
    // 지정한 경로에서 데이터를 읽는다.
    //=========================================
    public object Load(string path, ref string errorMsg)
    {
        return null;
    }
}
