/*
 * Serializable record of a patch file's version and name. It can be built by copy, from a version
 * and a path, or from a path alone, with the version parsed from the name.
 */
using UnityEngine;

using System;

[Serializable]
    public class PatchManageTool_Data
{
    public int version;
    public string fileName;

    public PatchManageTool_Data(PatchManageTool_Data data_)
    {
        version = data_.version;
        fileName = data_.fileName;
    }

    public PatchManageTool_Data(int version_ = -1, string fileName_ = "Empty")
    {
        version = version_;

        if (!fileName_.Equals("Empty"))
        {
            char[] separatingChars = { '\\' };
            string[] splitName = fileName_.Split(separatingChars);

            // Keeps only the part after the first backslash, so Patch\12_a gives 12_a; a path with
            // no backslash throws IndexOutOfRangeException.
            fileName = splitName[1];
        }
        else
        {
            fileName = fileName_;
        }
    }

    public PatchManageTool_Data(string fileName_)
    {
        char[] separatingChars = { '\\' };
        string[] splitName = fileName_.Split(separatingChars);

        char[] separatingSubName = { '_' };
        string[] splitSubName = splitName[1].Split(separatingSubName);
        // The version is the text before the first underscore, so 12_a gives 12; non-numeric text
        // makes Convert.ToInt32 throw.
        version = Convert.ToInt32(splitSubName[0]);
        fileName = splitName[1];
    }
}
