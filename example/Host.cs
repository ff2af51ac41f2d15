using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the Unity engine's part: registers the scenes, loads scene 0, runs frames, and passes on
/// the keys, button presses and contacts that a player's session and the physics would bring.
/// </summary>
public static class Host
{
    public const float Frame = 1 / 30f;

    public static void Start()
    {
        SceneManager.scenes = new List<Action> { Scenes.Menu, Scenes.Match };
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Carries out one command; false when it is not one.
    /// </summary>
    public static bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject animal = Current();
        float number = 0;
        bool numbered = words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out number);
        switch (words.FirstOrDefault())
        {
            case "click":
                return Click(words);
            case "a":
                Input.Press(KeyCode.A);
                return true;
            case "d":
                Input.Press(KeyCode.D);
                return true;
            case "space":
                Input.Press(KeyCode.Space);
                return true;
            case "soltar":
                Input.Press("Soltar");
                return true;
            case "espera" when numbered:
                for (float t = 0; t < number; t += Frame)
                {
                    Engine.RunFrame(Frame);
                }
                return true;
            case "base" when animal != null:
                // It comes to rest on top of the tower, each landing higher than the last.
                animal.transform.position = new Vector3(0, 5 * GameObject.FindGameObjectsWithTag("animal").Count(Landed));
                return Touch(animal, "zonaBase");
            case "perfecto" when animal != null:
                return Touch(animal, "perfectBase");
            case "inclina" when animal != null && numbered:
                Vector3 angles = animal.transform.rotation.eulerAngles;
                animal.transform.rotation = Quaternion.Euler(angles.x, angles.y, angles.z + number);
                return true;
            case "cae" when animal != null:
                GameObject.Find("DeadZone").SendMessage("OnTriggerEnter2D", animal.GetComponent<Collider2D>());
                foreach (GameObject falling in GameObject.FindGameObjectsWithTag("animal").Where(a => !Landed(a)))
                {
                    GameObject.Find("Suelo").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = falling });
                }
                return true;
        }
        return Usage();
    }

    static bool Usage()
    {
        Console.WriteLine("usage: click <Component> <method> [number] | a | d | space | soltar | base | perfecto | inclina <degrees> | cae | espera <seconds>");
        return false;
    }

    /// <summary>
    /// Runs frames until what the last command set going has settled, at most a minute.
    /// </summary>
    public static void Settle()
    {
        for (int frame = 0; Engine.RunFrame(Frame) && frame < 1800; frame++)
        {
        }
    }

    /// <summary>
    /// The animal in play, while it is in the scene.
    /// </summary>
    public static GameObject Current()
    {
        GameObject animal = GameObject.FindGameObjectWithTag("pendulo")?.GetComponent<Pendulo>().currentAnimal;
        return GameObject.FindGameObjectsWithTag("animal").Contains(animal) ? animal : null;
    }

    static bool Landed(GameObject animal) => animal.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Static;

    static bool Touch(GameObject animal, string tag)
    {
        Collider2D zone = GameObject.FindGameObjectWithTag(tag).GetComponent<Collider2D>();
        foreach (Transform child in animal.transform)
        {
            child.gameObject.SendMessage("OnTriggerStay2D", zone);
        }
        return true;
    }

    // A UI button wired to a public method of a component in the scene.
    static bool Click(string[] words)
    {
        Type type = words.Length > 2 ? typeof(GameManager).Assembly.GetType(words[1]) : null;
        Object target = type == null ? null : Object.FindObjectOfType(type);
        MethodInfo method = target?.GetType().GetMethod(words[2]);
        object[] args = words.Skip(3).Select(w => int.TryParse(w, out int n) ? (object)n : w).ToArray();
        if (method == null || method.GetParameters().Length != args.Length || args.Any(a => a is string))
        {
            return Usage();
        }
        method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        return true;
    }

    /// <summary>
    /// The names of what a card holds: its animal, its spell, and the overlay when it is blocked.
    /// </summary>
    public static string[] Shown(GameObject card) => card.transform.Cast<Transform>().Select(t => t.gameObject.name).ToArray();

    /// <summary>
    /// What the screen shows: the menu's active panels, or the match's cards, animal, players and scores.
    /// </summary>
    public static string Screen()
    {
        MenuController menu = (MenuController)Object.FindObjectOfType(typeof(MenuController));
        if (menu != null)
        {
            return "menu: " + string.Join(", ", new[] { menu.startMenu, menu.controlersMenu, menu.playerSelectionMenu }.Where(p => p.activeSelf).Select(p => p.name));
        }
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        List<string> lines = new List<string>();
        if (gm.cartasUI.activeSelf)
        {
            int selected = gm.cartasManager.GetComponent<Animator>().GetInteger("SelectedCard");
            for (int i = 0; i < 3; i++)
            {
                lines.Add((i == selected ? "> " : "  ") + "carta " + (i + 1) + ": " + string.Join(", ", Shown(gm.cartasManager.cards[i])));
            }
        }
        GameObject animal = Current();
        if (animal != null)
        {
            string state = !animal.GetComponent<AnimalPropieties>().enabled ? "en la torre" : animal.GetComponent<DistanceJoint2D>().enabled ? "colgando" : "suelto";
            lines.Add("animal: " + animal.name + ", " + state);
        }
        lines.Add("cámara: " + gm.pendulo.camaraFollower.position.y);
        if (gm.playersUI.activeSelf)
        {
            UIPlayers ui = gm.playersUI.GetComponent<UIPlayers>();
            IEnumerable<string> panels = new[] { ui.p1, ui.p2, ui.p3, ui.p4 }.Select(p => (ui.currentLabel.transform.parent == p.transform ? "*" : "") + p.name + " " + p.GetComponentInChildren<Text>().text);
            lines.Add("jugadores: " + string.Join("  ", panels));
        }
        if (gm.scoreUI.activeSelf)
        {
            lines.AddRange(gm.puntajeJugadorUI.Take(gm.cantidadJuadores).Select((t, i) => "puntaje " + (i + 1) + ": " + t.text));
        }
        return string.Join(Environment.NewLine, lines);
    }
}
