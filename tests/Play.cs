using UnityEngine;
using UnityEngine.SceneManagement;

// What the tests read off the screen.
static class Play
{
    public static GameObject Find(string name) => Engine.Objects.Find(g => g.name == name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Scene => SceneManager.GetActiveScene().name;
    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
