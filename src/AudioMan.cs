/*
 * Keeps one music object alive across scene loads and picks its clip from the scene name. In
 * "game", "gameAI" or "gameMulti" it fades from Menu to Game1, and in "Multiplayer" it fades back
 * to Menu. The on/off choice is saved in PlayerPrefs under "Music" and applied again on wake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioMan : MonoBehaviour
{
    public static AudioMan _instance;
    public AudioClip Menu, Game1, Game2;
    AudioSource aSource;
    AudioListener aListner;
    bool isBlending;
    public bool isMusicOn = true;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // DontDestroyOnLoad runs before this load, so the music object carries into the
        // "Multiplayer" scene.
        Application.LoadLevel("Multiplayer");
            
        _instance = this;

        aSource = GetComponent<AudioSource>();
        aListner = GetComponent<AudioListener>();

        CheckForPlayerPrefs();
    }

    void CheckForPlayerPrefs()
    {
        // A missing key reads as 0, so music starts on by default. 0 means on and 1 means off.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            isMusicOn = true;
            MusicOn();
        }
        else
        {
            isMusicOn = false;
            MusicOff();
        }
    }

    void Update()
    {
        if (Application.loadedLevelName == "game" || Application.loadedLevelName == "gameAI" || Application.loadedLevelName == "gameMulti")
        {
            // isBlending stops a new fade coroutine from starting every frame while one is already
            // running.
            if (aSource.clip == Menu && !isBlending)
            {
                BlendMusicToGame();
            }
        }

        else if (Application.loadedLevelName == "Multiplayer")
        {
             if (aSource.clip != Menu && !isBlending)
             {
                 BlendMusicToMenu();
             }
        }
    }

    public void MusicOn()
    {
        aSource.enabled = true;
        aListner.enabled = true;

        PlayerPrefs.SetInt("Music", 0);

        isMusicOn = true;
    }

    public void MusicOff()
    {
        aSource.enabled = false;
        aListner.enabled = false;

        PlayerPrefs.SetInt("Music", 1);

        isMusicOn = false;
    }

    void BlendMusicToMenu()
    {
        isBlending = true;
        StartCoroutine(Volume(Menu));
    }

    void BlendMusicToGame()
    {
        isBlending = true;
        StartCoroutine(Volume(Game1));
    }

    /// <summary>
    /// Fades the volume to 0 over two seconds, then swaps and restarts the clip and starts a
    /// two-second fade back to 1. isBlending clears as soon as that fade-in begins, not when it
    /// ends.
    /// </summary>
    IEnumerator Volume(AudioClip ac)
    {
        iTween.AudioTo(gameObject, 0, 1, 2);
        yield return new WaitForSeconds(2);

        aSource.clip = ac;
        aSource.Play();

        iTween.AudioTo(gameObject, 1, 1, 2);
        isBlending = false;
    }
}
