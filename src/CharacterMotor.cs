/*
 * Counts the MainFrame-tagged objects present when the component wakes, into a shared static.
 */
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public static int mainframes;

    public virtual void Awake()
    {
        mainframes = GameObject.FindGameObjectsWithTag("MainFrame").Length;
    }
}
