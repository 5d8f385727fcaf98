/*
 * Starts single-mode async scene loads and reports their progress to a caller's callback each
 * frame. LoadRoom also saves the player's corridor position before leaving.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManager : ManagerBase<SceneManager>
{
    private Action<float> currentAction;
    private AsyncOperation operation;

    /// <summary>
    /// 加载房间
    /// </summary>
    /// <param name="sceneName"></param>
    /// <param name="action"></param>
    public void LoadRoom(string sceneName, Action<float> action)
    {
        //保存当前player位置到singleton上，跳转到另一个roomUI之后再赋值
        ManagerBase<PlayerPosReset>.Instance.SaveData();
        currentAction = action;
        // A single-mode load replaces the current scene. A second load started before this one
        // finishes replaces both the callback and the tracked operation.
        operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
    }

    public void LoadCorridor(Action<float> action)
    {
        currentAction = action;
        operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("testRoom", LoadSceneMode.Single);
    }

    public void LoadScene(string sceneName, Action<float> action)
    {
        currentAction = action;
        operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
    }

    private void Update()
    {
        if (operation != null)
        {
            // The callback gets progress on every frame until progress reaches 1, and then
            // tracking stops.
            currentAction(operation.progress);
            if (operation.progress >= 1)
            {
                operation = null;
            }
        }
    }
}
