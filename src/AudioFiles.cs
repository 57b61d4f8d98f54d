/*
 * Holds the menu and minigame music clips, reachable through Instance once Awake has run.
 */
using UnityEngine;

public class AudioFiles : MonoBehaviour {

    public static AudioFiles Instance;

    void Awake()
    {
        Instance = this;
    }
    public AudioClip musicMenu, musicMinigames;
}
