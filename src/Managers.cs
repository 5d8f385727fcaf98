/*
 * Takes both manager instances once, when a Managers object is constructed.
 */
using UnityEngine;

public class Managers
{
    public AudioManager m_Audio = ManagerBase<AudioManager>.Instance;
    public SceneManager m_Scene = ManagerBase<SceneManager>.Instance;
}
