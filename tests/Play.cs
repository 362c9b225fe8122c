using UnityEngine;
using UnityEngine.SceneManagement;

// What the tests read off the screen.
static class Play
{
    /// <summary>
    /// First object with that name, or null. Get on a missing name therefore throws
    /// NullReferenceException.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.Find(g => g.name == name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Scene => SceneManager.GetActiveScene().name;
    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}

static class Shots
{
    // A shot or blast of that tag at the target: a trigger collider put in place for a frame, then removed.
    public static void Hit(GameObject target, string tag, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            var shot = new GameObject("shot") { tag = tag };
            var collider = shot.AddComponent<Collider>();
            collider.isTrigger = true;
            collider.radius = 0.1f;
            shot.transform.position = target.transform.position;
            // One step with the collider in place lets the trigger fire.
            Scenes.Hold(Scenes.Step);
            Object.Destroy(shot);
            // A second step after removal makes each repeat a fresh entry, so one hit costs two
            // steps.
            Scenes.Hold(Scenes.Step);
        }
    }
}

static class Rig
{
    // A scene that no scene of the example holds: the test does the host's part.
    public static void Build(System.Action build)
    {
        Engine.Scenes["rig"] = build;
        Scenes.Load("rig");
    }

    public static GameObject Thing(string name, string tag = "Untagged", float radius = 0.5f, bool prefab = false) =>
        Scenes.Body(prefab ? Engine.Prefab(name) : new GameObject(name), tag, radius);
}
