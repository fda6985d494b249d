/*
 * Pairs one AudioSource with an employ flag. GameSoundSourceMgr treats a source as idle while its
 * flag is false and sets the flag when handing the source out.
 */
using UnityEngine;

public class GameSoundSource
{
    private AudioSource m_AudioSource;
    public AudioSource audio {
        get {
            return m_AudioSource;
        }
        set {
            m_AudioSource = value;
        }
    }

    private bool m_Employ;
    public bool employ {
        get {
            return m_Employ;
        }
        set {
            m_Employ = value;
        }
    }
}
