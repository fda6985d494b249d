/*
 * Holds inspector settings for digit display: a maximum digit count that defaults to 20 and a
 * comma flag, both exposed read-only.
 */
using UnityEngine;

public class UI_DigitSetting : MonoBehaviour
{
    private const int MAX_DIGIT_COUNT = 20;

    public int m_MaxDigit = MAX_DIGIT_COUNT;
    public bool m_isComma = true;
    public int maxDigit
    {
        get { return m_MaxDigit; }
    }
    public bool isComma
    {
        get { return m_isComma; }
    }
}
