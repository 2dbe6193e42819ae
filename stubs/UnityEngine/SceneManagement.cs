// A stand-in for Unity's scene loading: the host builds the scenes, which Unity reads from scene files.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Set by the host.
    public static Action<int> buildScene;
    /// <summary>
    /// Loads at once; Unity waits a frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex)
    {
        GameObject.scene.RemoveAll(g => !g.kept);
        Time.timeSinceLevelLoad = 0;
        buildScene(sceneBuildIndex);
        foreach (var g in GameObject.scene.ToList()) g.SendMessage("OnLevelWasLoaded", sceneBuildIndex);
    }
}
