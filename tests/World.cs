using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, as Unity's is: tests run one at a time, each from a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected World()
    {
        Engine.Reset();
        Scenes.Register();
    }

    // Loads a scene of the example and runs its first frame.
    protected static void Play(int scene = 1)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static T Find<T>() => Engine.All<T>().First();

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    // The first object made with the component: the example makes its prefabs before their copies.
    protected static GameObject Prefab<T>() where T : class => Engine.objects.First(g => g.GetComponent<T>() != null);

    protected static GameObject Spawn<T>(Vector3 at) where T : class => Object.Instantiate(Prefab<T>(), at, Quaternion.identity);

    // A trigger with the tag at the point, as a bullet or bite is.
    protected static GameObject Hit(string tag, Vector3 at)
    {
        var hit = new GameObject(tag) { tag = tag };
        hit.transform.position = at;
        hit.AddComponent<SphereCollider>().isTrigger = true;
        return hit;
    }

    protected static void Press(KeyCode key)
    {
        Engine.Keys.Add(key);
        Engine.Frame();
        Engine.Keys.Remove(key);
        Engine.Frame();
    }
}
