/*
 * Builds the game scene in code, shaped like the saved scene. Load clears the engine, creates each
 * root inactive through Root, adds children with Child and Label, and fills component fields. It
 * then activates every root, so each script's Awake sees its fields already set. roots is shared
 * between Load and Find, and Find resolves "Root/child/..." paths, including paths to inactive
 * objects. The player and the tests reach objects only through Find, which needs Load to have run
 * first because roots is null until then.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏场景里的物体, 按场景的样子搭好: 每个根物体先不激活, 填好字段后再激活, 如同场景加载
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Replaced by a new list on every Load, so a second Load drops the earlier roots from Find.
    /// </summary>
    public static List<GameObject> roots;

    public static void Load()
    {
        // Clears objects, coroutines, pending Invoke calls and the clock, so a repeated Load (the
        // tests use one to act as a game restart) does not keep updating or rendering the previous
        // scene's objects.
        Engine.Reset();
        roots = new List<GameObject>();
        GameObject canvas = Root("Canvas");
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<UIGameManager>();
        // The name must match PanelName.StartImage, because UIGameManager's Awake looks the panel
        // up by that name under Canvas.
        Child(canvas, "StartImage").AddComponent<BasePanel>();
        GameObject review = Child(canvas, "ReviewPanel");
        review.AddComponent<ReviewPanel>();
        GameObject bg = Child(review, "bg");
        // Label returns the button object, not its Text child, so the Button sits on NoThanksBtn
        // itself; the tests tap "Canvas/ReviewPanel/bg/ReviewBtn".
        Label(Child(bg, "NoThanksBtn"), "NoThanks").AddComponent<Button>();
        Label(Child(bg, "ReviewBtn"), "Review").AddComponent<Button>();
        GameObject ad2 = Child(canvas, "Ad2Panel");
        ad2.AddComponent<Ad2Panel>();
        Child(Child(ad2, "bg"), "CloseBtn").AddComponent<Button>();
        // startPos and endPos are assigned before the Canvas is activated, so NetConnect's Awake
        // can use them. The tests later find NetConnect under StartPos or EndPos.
        NetConnect net = Label(Child(canvas, "NetConnect"), "NoNet").AddComponent<NetConnect>();
        net.startPos = Child(canvas, "StartPos").transform;
        net.endPos = Child(canvas, "EndPos").transform;

        GameObject camera = Root("UICamera");
        // A single AudioSource on the camera object is handed to UICamera; the tests expect it to
        // be playing after about 3 seconds.
        camera.AddComponent<UICamera>().audioSource = camera.AddComponent<AudioSource>();
        GameObject adManager = Root("AdManager");
        adManager.AddComponent<AdmobInterface>().adTest4399 = adManager.AddComponent<AdTest4399>();

        // Activation happens last and in list order (Canvas, UICamera, AdManager). Each SetActive
        // wakes that root's scripts first and then its active children.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    /// <summary>
    /// 按路径找物体, 未激活的也找
    /// </summary>
    public static GameObject Find(string path)
    {
        // Splits only at the first slash. For example, "Canvas/ReviewPanel/bg" gives ["Canvas",
        // "ReviewPanel/bg"], while "Canvas" alone gives one part and returns the root itself.
        string[] parts = path.Split('/', 2);
        // Roots are matched by exact name, and the first match wins.
        Transform root = roots.FirstOrDefault(r => r.name == parts[0])?.transform;
        // A missing root or child yields null instead of throwing; Program relies on this to
        // report "nothing to ...".
        return (parts.Length == 1 ? root : root?.Find(parts[1]))?.gameObject;
    }

    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        // The root is deactivated before anything is added, so AddComponent does not wake scripts
        // until Load activates the roots.
        root.SetActive(false);
        roots.Add(root);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // A new child is active itself but stays inactive in the hierarchy while its root is
        // inactive.
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    // 多语言文字: 文字里写的是语言表的键
    static GameObject Label(GameObject parent, string key)
    {
        // The Text starts as the language-table key. In the tests, once a language is set, it
        // shows the translated string instead.
        GameObject label = Child(parent, "Text");
        label.AddComponent<Text>().text = key;
        label.AddComponent<LocalizationText>();
        // Returns the parent, not the label, so the caller can chain AddComponent onto the
        // labelled object.
        return parent;
    }
}
