// The host's part of the Unity project: its settings, and each scene built in code when it is loaded,
// with only the objects and fields the scripts use. No art: a sprite is a blank placeholder of a size.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Must run before the first Engine.Load, which calls build and indexes buildOrder; each axis
    /// lists its negative key first, so LeftArrow and A give -1.
    /// </summary>
    public static void Settings()
    {
        Engine.buildOrder = new[] { "Intro", "Menu", "SplashScreen", "Level0", "Level1", "SplashScreen2" };
        Engine.axes["Horizontal"] = new[] { KeyCode.LeftArrow, KeyCode.RightArrow };
        Engine.axes["Horizontal_2"] = new[] { KeyCode.A, KeyCode.D };
        // Layer 8 is the one the stal prefab and pinchos are put on.
        LayerMask.names[8] = "harm";
        Engine.build = Build;
    }

    /// <summary>
    /// Any name not matched, Level0 or Level1 here, builds a level, and only Level1 gets the boss;
    /// SplashScreen2 shares the SplashScreen branch through StartsWith.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Intro")
        {
            new GameObject("Intro").AddComponent<Intro>();
            new GameObject("KonamiCode").AddComponent<KonamiCode>().Pacman = new GameObject("Pacman").AddComponent<Animator>();
        }
        else if (scene == "Menu")
            new GameObject("Menu").AddComponent<Menu>();
        else if (scene.StartsWith("SplashScreen"))
        {
            GameObject splash = new GameObject(scene);
            splash.AddComponent<SplashScreen>().anim = splash.AddComponent<Animator>();
        }
        else
            Level(scene == "Level1");
    }

    /// <summary>
    /// The box is centred on (x, y): width 80 and height 1 at (0, -1) spans -40 to 40 and -1.5 to
    /// -0.5, the floor.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        Collider2D box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    // A player: a body with its box; ramona, heavier, also carries a trigger a little taller, for the stomp.
    static Player NewPlayer(string name, float x, float mass)
    {
        // At y 0.5 a 2-tall body runs from -0.5 to 1.5, standing on the floor's top edge at -0.5.
        GameObject o = Box(name, x, 0.5f, 1, 2, false);
        o.tag = "Player";
        o.AddComponent<Rigidbody2D>().mass = mass;
        Player player = o.AddComponent<Player>();
        // Both scale with mass: migue, mass 1, gets 10 and 500; ramona, mass 5, gets 50 and 2500.
        player.speed = 10 * mass;
        player.vspeed = 500 * mass;
        player.jumpDistance = 1.1f;
        player.playerAnim = o.AddComponent<Animator>();
        if (name == "ramona")
        {
            // At 0.8 wide and 2.2 tall, the trigger reaches 0.1 above and below the body while
            // staying inside its sides.
            Collider2D feet = o.AddComponent<Collider2D>();
            feet.size = new Vector2(0.8f, 2.2f);
            feet.isTrigger = true;
            // A half turn about y: Transform.right gives (-1, 0, 0), so she starts facing -x.
            o.transform.rotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));
        }
        return player;
    }

    static Barrier NewBarrier(string name, float x)
    {
        // Height 3 at y 1 puts its foot at -0.5, on the floor.
        GameObject o = Box(name, x, 1, 1, 3, false);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds { size = new Vector3(1, 3, 0) } };
        Barrier barrier = o.AddComponent<Barrier>();
        barrier.duration = 1;
        return barrier;
    }

    static void Level(bool boss)
    {
        Main main = new GameObject("Main").AddComponent<Main>();
        GameObject master = new GameObject("Master");
        master.AddComponent<Master>().listener = master.AddComponent<AudioListener>();
        Box("suelo", 0, -1, 80, 1, false).tag = "Floor";
        // Level0 starts migue at -4 and ramona at -6; the boss level moves both further left.
        Player migue = NewPlayer("migue", boss ? -12.5f : -4, 1), ramona = NewPlayer("ramona", boss ? -14 : -6, 5);
        Player1 player1 = migue.gameObject.AddComponent<Player1>();
        player1.bounce = 3000;
        player1.player1 = migue;
        player1.player2 = ramona;
        Player2 player2 = ramona.gameObject.AddComponent<Player2>();
        player2.kickspeed = 1000;
        player2.parabola = 300;
        player2.distance = 2;
        player2.player1 = migue;
        player2.player2 = ramona;
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 15;
        CameraController follow = camera.AddComponent<CameraController>();
        follow.player1 = migue.transform;
        follow.player2 = ramona.transform;
        follow.zoomSpeed = follow.moveSpeed = 10;
        if (boss)
        {
            // Its 4-by-4 trigger at (10, 3) spans x 8 to 12 and y 1 to 5.
            Mostro1 mostro = Box("mostro1_del_mal", 10, 3, 4, 4, true).AddComponent<Mostro1>();
            // Physics2D.Step scales gravity by this, so zero keeps the boss in the air.
            mostro.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
            mostro.gameObject.AddComponent<Animator>();
            mostro.lifepoints = 3;
            // At (10, 10) the detector starts clear of the boss box.
            mostro.weak_detector = Box("weak_detector", 10, 10, 1, 1, true);
            mostro.player2 = ramona;
            mostro.puente = new GameObject("puente");
            mostro.puente.AddComponent<Animator>();
            GameObject prefab = Box("stal", 0, 0, 0.5f, 1, false);
            // Out of Engine.objects the prefab is never started, moved, hit or found; only copies
            // made from it, which keep its layer and components, take part.
            Engine.objects.Remove(prefab);
            prefab.layer = 8;
            prefab.AddComponent<Rigidbody2D>();
            prefab.AddComponent<Collider2D>().isTrigger = true;
            prefab.AddComponent<stal>();
            mostro.stal = prefab.transform;
            follow.enemy = mostro.transform;
            return;
        }
        // At y -0.4 and 0.2 tall it spans -0.5 to -0.3, so a player's foot at -0.5 overlaps it by
        // 0.2.
        Button button = Box("Button", 4, -0.4f, 1, 0.2f, true).AddComponent<Button>();
        button.gameObject.AddComponent<Animator>();
        button.target = NewBarrier("Barrier", 8);
        Palanca palanca = Box("Palanca", 12, 0.5f, 1, 2, true).AddComponent<Palanca>();
        palanca.gameObject.AddComponent<Animator>();
        palanca.target = NewBarrier("Barrier2", 16);
        Trampolin trampolin = Box("Trampolin", 20, -0.4f, 2, 0.2f, true).AddComponent<Trampolin>();
        trampolin.bounce1 = 800;
        trampolin.bounce2 = 4000;
        trampolin.player1 = migue;
        trampolin.player2 = ramona;
        trampolin.animator = trampolin.gameObject.AddComponent<Animator>();
        Box("pinchos", 24, -0.4f, 2, 0.2f, true).layer = 8;
        Box("Door", 30, 0.5f, 2, 2, true).AddComponent<Door>().main = main;
        GameObject title = new GameObject("Title");
        title.AddComponent<UnityEngine.UI.Text>();
        title.AddComponent<TileShow>().duration = 1;
        // At 1 by 1 and y 0, its foot rests on the floor at -0.5, left of both players.
        GameObject caja = Box("caja", -12, 0, 1, 1, false);
        caja.AddComponent<Rigidbody2D>();
        caja.AddComponent<EmpujonLevel0>().empujon = 100;
    }
}
