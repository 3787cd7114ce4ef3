/*
 * Shows a hidden game-over panel with a title text once per scene. It also handles clicks on its
 * buttons, which either replay the current scene or return to the "Multiplayer" scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
    public static GameOver _instance;
    GameObject goChild;
    TextMesh tmTitle;
    bool isGameOver;

    void Awake()
    {
        _instance = this;

        isGameOver = false;

        tmTitle = GameObject.Find("GameOverTitle").GetComponent<TextMesh>();

        goChild = transform.GetChild(0).gameObject;
        // The first child holds the panel and stays hidden until SetGameOver activates it.
        goChild.SetActive(false);

        ShowAds._instance.ShowMyAds();
    }

    public void SetGameOver(string what)
    {
        // isGameOver keeps later calls from replacing the first title or requesting the ad again.
        if (!isGameOver)
        {
            goChild.SetActive(true);
            tmTitle.text = what;
            ShowAds._instance.ShowMyAds();
            isGameOver = true;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == Literals.TAG_BUTTON)
                {
                    string methodName = hit.collider.GetComponent<Button>().methodName;

                    // The punch starts in the same frame in which the scene load below is
                    // requested.
                    iTween.PunchScale(hit.collider.gameObject, Vector3.one * 0.5f, 0.5f);

                    if (methodName == "PlayAgain")
                    {
                        Application.LoadLevel(Application.loadedLevelName);
                    }

                    else if (methodName == "Menu")
                    {
                        Application.LoadLevel("Multiplayer");
                    }
                }
            }
        }
    }
}
