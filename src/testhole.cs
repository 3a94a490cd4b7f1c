/*
 * On Start, copies the static gameMenu value, 2 unless changed elsewhere, into the static menu.
 */
using UnityEngine;

[System.Serializable]
public class testhole : MonoBehaviour
{
    [System.NonSerialized]
    public static bool isInHole;
    [System.NonSerialized]
    public static int gameMenu = 2;
    [System.NonSerialized]
    public static int menu;

    void Start()
    {
        menu = gameMenu;
    }
}
