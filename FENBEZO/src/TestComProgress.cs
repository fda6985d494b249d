/*
 * Feeds inspector values to an NGCUIPvPTowerHP: the side is set once at start, and HP is pushed
 * every frame.
 */
using UnityEngine;

public class TestComProgress : MonoBehaviour
{
    public int mainHP;
    public int maxHP;
    public bool isLeft;
    public NGCUIPvPTowerHP comHP;

    void Start()
    {
        comHP.SetValue(isLeft);
    }

    void Update()
    {
        comHP.SetHP(mainHP, maxHP);
    }
}
