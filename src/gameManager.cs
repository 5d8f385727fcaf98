/*
 * Steps the introduction through three pages, each button showing only the next page; the third
 * button loads the testRoom scene asynchronously and QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class gameManager : MonoBehaviour
{
    public GameObject introduction;
    public GameObject in_1;
    public GameObject in_2;
    public GameObject in_3;

    public void OnStartGame()
    {
        introduction.SetActive(true);
        in_1.SetActive(true);
        in_2.SetActive(false);
        in_3.SetActive(false);
    }
    public void OnclickOne()
    {
        introduction.SetActive(true);
        in_1.SetActive(false);
        in_2.SetActive(true);
        in_3.SetActive(false);
    }
    public void OnclickTow()
    {
        introduction.SetActive(true);
        in_1.SetActive(false);
        in_2.SetActive(false);
        in_3.SetActive(true);
    }
    public void OnclickThree()
    {
        Debug.Log("跳");
        // The scene name must match a scene in the build settings or the load fails.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("testRoom");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
