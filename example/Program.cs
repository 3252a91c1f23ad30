// The start: plays the host for one short run. A character is chosen, a scene button is clicked, the
// Loading scene carries the game on to the play scene, and the play scene puts the chosen parts on.
// Art is blank placeholder sprites made in code; the log is printed as it goes.
using UnityEngine;

static class Program
{
    /// <summary>
    /// Index 1 of each array is the one chosen below, and the play scene gets the same cake array.
    /// </summary>
    static readonly Sprite[] heads = { Blank("head0"), Blank("head1") };
    static readonly Sprite[] bodies = { Blank("body0"), Blank("body1") };
    static readonly Sprite[] eyes = { Blank("eye0"), Blank("eye1") };
    static readonly Sprite[] cakes = { Blank("cake0"), Blank("cake1") };

    static Sprite Blank(string name)
    {
        // At the stub's 100 pixels per unit this sprite is one world unit square, centred on its
        // object.
        Sprite s = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    static SpriteRenderer Part(string name, Sprite sprite, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.transform.parent = parent;
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        sr.sprite = sprite;
        return sr;
    }

    static void BuildChoose()
    {
        SpriteRenderer pick = Part("ButtonChar", Blank("frame"), null, -2, 0);
        ButtonChar choice = pick.gameObject.AddComponent<ButtonChar>();
        choice.headS = Part("head", heads[1], pick.transform, -2, 0.5f);
        choice.bodyS = Part("body", bodies[1], pick.transform, -2, -0.5f);
        choice.eyeS = Part("eye", eyes[1], pick.transform, -2, 0.6f);
        choice.cakeS = Part("cake", cakes[1], pick.transform, -2, -1);
        choice.myCakeIndex = 1;
        // Added after the sprite, so the box is 1×1 around (-2, 0), where the first click lands;
        // the child parts have no collider, so a click picks this object.
        pick.gameObject.AddComponent<BoxCollider2D>();

        SpriteRenderer play = Part("PlayButton", Blank("play"), null, 3, -3);
        nextScene next = play.gameObject.AddComponent<nextScene>();
        next.autoPlay = false;
        next.nameLever = "Play1";
        next.useLoad = true;
        next.DelayTime = 0.2f;
        next.thing2Destroy = new GameObject[0];
        play.gameObject.AddComponent<BoxCollider2D>();
    }

    static void BuildLoading()
    {
        Part("LoadingBar", Blank("bar"), null, 0, 0).gameObject.AddComponent<LoadingScript>();
    }

    static void BuildPlay()
    {
        GameObject root = new GameObject("GamePlay");
        GamePlayMaanger game = root.AddComponent<GamePlayMaanger>();
        game.justLoad = true;
        game.Cakes = cakes;
        // These parts start without sprites; the log at the end reads their sprite names.
        game.head = Part("head", null, root.transform, 0, 1);
        game.body = Part("body", null, root.transform, 0, 0);
        game.eye = Part("eye", null, root.transform, 0, 1.1f);
        game.cake = Part("cake", null, root.transform, 1, -1);
    }

    static void Click(Vector3 at)
    {
        Debug.Log("click at " + at);
        Host.Click(at);
    }

    static void Main()
    {
        Host.Reset();
        Host.AddScene("Choose", BuildChoose);
        Host.AddScene("Loading", BuildLoading);
        Host.AddScene("Play1", BuildPlay);
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        // Loading a level destroys every root object that is not kept, so this keeps the camera
        // that Camera.main finds by its tag.
        Object.DontDestroyOnLoad(cam);

        Application.LoadLevel("Choose");
        // A requested level is built at the end of a Host.Step, so this frame creates the Choose
        // objects.
        Host.Step();
        // The press picks the collider under the point; the release frame sends OnMouseUp to that
        // same object.
        Click(new Vector3(-2, 0, 0));
        Click(new Vector3(3, -3, 0));
        // Stops once Play1 is loaded or a quit is asked for, after at most 1000 frames, which is
        // 20 game seconds at 0.02 each.
        for (int i = 0; i < 1000 && !Host.QuitRequested && Application.loadedLevelName != "Play1"; i++) Host.Step();
        // The play scene is built at the end of a frame, so its behaviours first get Start and
        // Update on this one.
        Host.Step();

        // Null if the play scene was never reached.
        GamePlayMaanger game = Object.FindObjectOfType<GamePlayMaanger>();
        Debug.Log("Scene " + Application.loadedLevelName + ": head " + game.head.sprite.name + ", body " + game.body.sprite.name
            + ", eye " + game.eye.sprite.name + ", cake " + game.cake.sprite.name);
    }
}
