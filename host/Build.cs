using UnityEngine;

/// <summary>
/// Small helpers the scene builders share to make objects in code, as Unity would load them from
/// scene and prefab files.
/// </summary>
static class Build
{
    /// <summary>A new object named <paramref name="name"/> under <paramref name="parent"/>, at a local position.</summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (tag != null)
        {
            go.tag = tag;
        }
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>A new object holding one component of type T, returned for its fields to be set.</summary>
    public static T Obj<T>(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true) where T : Component
    {
        GameObject go = Obj(name, parent, x, y, tag, active);
        return go.AddComponent<T>();
    }

    /// <summary>A label object (EvmeTo) under a parent.</summary>
    public static EvmeTo.LabelGui Label(string name, GameObject parent, float x = 0, float y = 0)
    {
        return Obj<EvmeTo.LabelGui>(name, parent, x, y);
    }

    /// <summary>An object with a SpriteRenderer showing a blank placeholder sprite.</summary>
    public static SpriteRenderer Sprite(string name, GameObject parent, string spritePath = null, float x = 0, float y = 0, bool active = true)
    {
        SpriteRenderer sr = Obj<SpriteRenderer>(name, parent, x, y, null, active);
        if (spritePath != null)
        {
            sr.sprite = Resources.Load<UnityEngine.Sprite>(spritePath);
        }
        return sr;
    }

    /// <summary>A text asset from src/Data.</summary>
    public static TextAsset Data(string name)
    {
        return Resources.Load<TextAsset>(name);
    }
}
