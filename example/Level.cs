/*
 * Builds the game's objects in code and drives them with text commands. Engine.build points at
 * Build, so each Engine.Load, including one queued by SceneManager.LoadScene, rebuilds the scene:
 * index 1 holds only a WinnerRestart object, and any other index holds the full level. Build's
 * helpers create the objects and wire the scripts' public fields to one another. Run turns each
 * command into input flags or a player move, then steps frames. Main runs one stdin line at a time
 * and prints a status line after each.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// A null trigger adds no collider, false adds a solid BoxCollider and true adds a trigger.
    /// Objects sit on the y = 0 plane, and the GameObject constructor has already registered them
    /// in Engine.objects.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float z = 0, bool? trigger = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = new(x, 0, z);
        if (trigger != null)
            o.AddComponent<BoxCollider>().isTrigger = trigger.Value;
        o.SetActive(active);
        return o;
    }

    static GameObject Animated(string name, bool active = true)
    {
        var o = Obj(name, active: active);
        o.AddComponent<Animator>();
        return o;
    }

    public static void Build(int scene)
    {
        if (scene == 1)
        {
            Obj("Winner").AddComponent<WinnerRestart>();
            return;
        }
        // The solid box lets trigger objects receive OnTriggerEnter when the player overlaps them.
        // Rays cast from the player's centre skip this box, because Raycast needs a positive entry
        // distance.
        var player = Obj("Player", trigger: false);
        player.tag = "Player";
        player.AddComponent<PlayerCasting>();
        player.AddComponent<GlobalHealth>().healthDisplay = Obj("HealthDisplay").AddComponent<Text>().gameObject;
        player.AddComponent<EscapeQuit>();
        Blaster<BlasterBlast>("Blaster", -2, player.AddComponent<Camera>());
        Blaster<BlasterBlastJulia>("BlasterJulia", -4, player.GetComponent<Camera>());
        var pickup = Obj("Coin", -2, 0, true).AddComponent<Pickup>();
        pickup.Coin = pickup.gameObject;
        pickup.Coin.AddComponent<CoinRotate>();
        pickup.CoinSound = Obj("CoinSound").AddComponent<AudioSource>();
        Obj("DoorTrigger", 2, 0, true).AddComponent<OpenDoor>().theDoor = Animated("Door");
        var sarah = Obj("SarahTrigger", -4, 0, true).AddComponent<SarahOpenDoor>();
        sarah.SarahDoor = Animated("SarahDoor");
        sarah.AlyssaDoor = Animated("AlyssaDoor");
        sarah.RachelDoor = Animated("RachelDoor");
        Chicken<EnemyFall>("Chicken", 0, player.transform);
        Chicken<EnemyFallSmall>("SmallChicken", 10, player.transform);
        Obj("Wall", 6, 5, false).GetComponent<BoxCollider>().size = new(8, 1, 1);
    }

    static void Blaster<T>(string name, float z, Camera cam) where T : Component, new()
    {
        var pickup = Obj("Fake" + name, 0, z, true).AddComponent<BlasterPickup>();
        pickup.fakeBlaster = pickup.gameObject;
        var real = pickup.realBlaster = Animated(name, false);
        // dynamic lets the same field assignments serve either blast type; a type that lacks one
        // of these members fails at run time.
        dynamic blast = real.AddComponent<T>();
        blast.theBlaster = real;
        blast.theBlasterFX = Obj(name + "FX", active: false);
        blast.theBlasterSFX = real.AddComponent<AudioSource>();
        blast.fpsCam = cam;
    }

    static void Chicken<T>(string name, float x, Transform player) where T : Component, new()
    {
        var main = Obj(name, x, 10);
        main.AddComponent<LookAt>().thePlayer = player;
        var ai = main.AddComponent<AI>();
        ai.ChickenSound = main.AddComponent<AudioSource>();
        ai.ChickenHurt = Obj(name + "Hurt", active: false);
        ai.Chicken = Obj(name + "Model", x, 10, false);
        ai.Chicken.AddComponent<Animator>();
        dynamic fall = ai.Chicken.AddComponent<T>();
        fall.enemyAI = fall.theChickenMain = main;
        fall.theChicken = ai.Chicken;
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            // Appending " 0 0" guarantees two numbers for bare commands: "fire" splits to fire, 0,
            // 0, and an empty command runs one frame with no input.
            var a = (command + " 0 0").Split(' ');
            float u = float.Parse(a[1]), v = float.Parse(a[2]);
            var player = Engine.objects.FirstOrDefault(o => o.tag == "Player")?.transform;
            // Engine.Frame clears fire1 after the first frame, whereas escape, once set, stays
            // set.
            Input.fire1 = a[0] == "fire";
            Input.escape |= a[0] == "esc";
            if (player != null && a[0] == "move")
                player.position += new Vector3(u, 0, v);
            if (a[0] == "turn")
                player?.Rotate(0, u, 0);
            // For example, wait 0.5 gives round(0.5 / 0.02) = 25 frames. The do-while still runs
            // one frame for wait 0.
            int frames = a[0] == "wait" ? (int)Math.Round(u / Time.deltaTime) : 1;
            do
                Engine.Frame();
            while (--frames > 0);
        }
    }

    static void Main()
    {
        Engine.build = Build;
        Engine.Load(0);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
            var all = Engine.objects;
            // The first Text found is the health display in scene 0. Scene 1 has none, so health
            // prints empty there.
            Console.WriteLine($"health {all.Select(o => o.GetComponent<Text>()).OfType<Text>().FirstOrDefault()?.text} scene {Engine.scene} distance {PlayerCasting.distanceFromTarget} "
                + string.Join(" ", all.Select(o => o.GetComponent<Animator>()).OfType<Animator>().Select(m => m.name + "=" + m.state))
                + " inactive: " + string.Join(" ", all.Where(o => !o.activeSelf).Select(o => o.name)));
        }
    }
}
