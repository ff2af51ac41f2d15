using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as the Unity scenes hold them. Art and sounds are blank
/// placeholder objects, named for what they show.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Root for every prefab of the current match. Match sets it anew each time, since LoadScene
    /// clears the previous scene's objects and the old root with them.
    /// </summary>
    static GameObject assets;

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name) { tag = tag };
        // With worldPositionStays false, x and y stay local: spawn, at y 6 under camaraFollower,
        // sits 6 above it wherever the camera moves. A null parent makes a root object.
        o.transform.SetParent(parent?.transform, false);
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    // Prefabs lie under an inactive root: no frame or Find reaches them, and their copies are live.
    static GameObject Prefab(string name, string tag = "Untagged") => Obj(name, assets, tag);

    /// <summary>
    /// A prefab that carries a DeadTime with the given time, 0.5 seconds unless told otherwise;
    /// imgBonus gets 1.
    /// </summary>
    static GameObject Timed(string name, float time = 0.5f)
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<DeadTime>().time = time;
        return prefab;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    public static void Menu()
    {
        MenuController menu = Obj("Menu").AddComponent<MenuController>();
        menu.startMenu = Obj("startMenu");
        menu.controlersMenu = Obj("controlersMenu");
        // Only startMenu starts active, so the first Screen reads "menu: startMenu".
        menu.controlersMenu.SetActive(false);
        menu.playerSelectionMenu = Obj("playerSelectionMenu");
        menu.playerSelectionMenu.SetActive(false);
        Obj("SceneLoader").AddComponent<SceneLoader>();
    }

    public static void Match()
    {
        assets = Obj("Assets");
        // Set inactive before any Prefab call, so nothing created under it later counts as live.
        assets.SetActive(false);

        GameObject cartas = Obj("Cartas", tag: "cardManager");
        CardManager cardManager = cartas.AddComponent<CardManager>();
        cartas.AddComponent<Animator>();
        // Three card slots in order; Host.Screen and the tests index them 0 to 2.
        cardManager.cards = new[] { Obj("carta1", cartas), Obj("carta2", cartas), Obj("carta3", cartas) };
        cardManager.blockCard = Prefab("bloqueada");
        cardManager.sElijeCarta = Timed("sElijeCarta");
        cardManager.sCambiaCarta = Timed("sCambiaCarta");
        cardManager.sSalenCartas = Timed("sSalenCartas");
        cardManager.dbCards = cartas.AddComponent<CardsDB>();
        // Each environment gives one animal per list, tipo 0 to 2. The tests see the second
        // environment dealt once the camera passes 33.
        cardManager.dbCards.environmets = new[] { Ambiente("Vaca", "Cerdo", "Gallina"), Ambiente("Foca", "Pinguino", "Oso") };
        cardManager.dbCards.spells = new[] { Hechizo("sinHechizo"), Hechizo("hechizoViento"), Hechizo("hechizoHielo") };

        GameObject pendulo = Obj("Pendulo", tag: "pendulo", y: 12);
        pendulo.AddComponent<Rigidbody2D>();
        Pendulo pendulum = pendulo.AddComponent<Pendulo>();
        pendulum.camaraFollower = Obj("camaraFollower").transform;
        pendulum.camaraFollower.gameObject.AddComponent<CambioDeAmbiente>();
        // Child of camaraFollower, so the point where animals hang rises with the camera.
        pendulum.originalPosition = Obj("spawn", pendulum.camaraFollower.gameObject, y: 6).transform;
        pendulum.inicioCamara = Obj("inicioCamara").transform;
        pendulum.pedestal = Obj("pedestal", y: -4);
        pendulum.posBonus = Obj("posBonus", x: 3, y: 5).transform;
        pendulum.prefBonus = Timed("imgBonus", 1);

        Obj("look", tag: "look", y: 8).AddComponent<LookPendulo>();
        for (int i = 0; i < 2; i++)
        {
            // x = 2i - 1 puts the two eyes at -1 and 1.
            GameObject ojo = Obj("ojo" + i, tag: "ojo", x: 2 * i - 1, y: 9);
            ojo.AddComponent<OjosLook>().ojoQuieto = Obj("ojoQuieto", ojo);
        }

        GameObject players = Obj("Players");
        UIPlayers ui = players.AddComponent<UIPlayers>();
        ui.p1 = Obj("p1", players);
        ui.p1Text = Label("p1Text", ui.p1);
        ui.p2 = Obj("p2", players);
        ui.p2Text = Label("p2Text", ui.p2);
        ui.p3 = Obj("p3", players);
        ui.p3Text = Label("p3Text", ui.p3);
        ui.p4 = Obj("p4", players);
        ui.p4Text = Label("p4Text", ui.p4);
        // The turn marker starts under p1; Screen puts a star on whichever panel holds it.
        ui.currentLabel = Obj("currentLabel", ui.p1);

        GameManager manager = Obj("GameManager", tag: "Manager").AddComponent<GameManager>();
        manager.cartasManager = cardManager;
        manager.pendulo = pendulum;
        manager.cartasUI = cartas;
        manager.playersUI = players;
        manager.scoreUI = Obj("scoreUI");
        manager.puntajeJugadorUI = new[] { Label("puntaje1", manager.scoreUI), Label("puntaje2", manager.scoreUI), Label("puntaje3", manager.scoreUI), Label("puntaje4", manager.scoreUI) };
        // Hidden until the scores show; its four labels exist from the start.
        manager.scoreUI.SetActive(false);
        ui.gm = manager;

        // Host.Touch looks these two zones up by tag, while Host and the tests find DeadZone and
        // Suelo by name.
        Obj("zonaBase", tag: "zonaBase").AddComponent<Collider2D>();
        Obj("perfectBase", tag: "perfectBase").AddComponent<Collider2D>();
        GameObject deadZone = Obj("DeadZone", y: -10);
        deadZone.AddComponent<DeadZone>();
        deadZone.AddComponent<Collider2D>();
        GameObject suelo = Obj("Suelo", y: -20);
        suelo.AddComponent<Destroyer>();
        suelo.AddComponent<Collider2D>();
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<CanvasControler>().prefUISiguiente = Prefab("siguienteJugador");
        canvas.AddComponent<SceneLoader>();
    }

    static Environmet Ambiente(string animal1x3, string animal2x2, string animal5x1) => new Environmet
    {
        animals1x3 = new[] { AnimalCard(animal1x3, 0) },
        animals2x2 = new[] { AnimalCard(animal2x2, 1) },
        animals5x1 = new[] { AnimalCard(animal5x1, 2) },
    };

    static Spell Hechizo(string name) => new Spell { UI_Spell = Prefab(name) };

    static Animal AnimalCard(string name, int tipo)
    {
        // Tagged animal, so placed copies keep the tag and Host counts them, while the inactive
        // template itself is never found. UI_Animal, made below, is a separate plain prefab of the
        // same name for the card face.
        GameObject animal = Prefab(name, "animal");
        animal.AddComponent<Rigidbody2D>();
        animal.AddComponent<DistanceJoint2D>();
        animal.AddComponent<Collider2D>();
        AnimalPropieties propieties = animal.AddComponent<AnimalPropieties>();
        propieties.tipo = tipo;
        propieties.sPiezaEnTorre = Timed("sPiezaEnTorre");
        propieties.sBonus = Timed("sBonus");
        // Host.Touch sends OnTriggerStay2D to each child, so these children take the landing
        // contacts. PosicionCamara, 4 above, is where the camera test expects camaraFollower to
        // go.
        Obj("base", animal).AddComponent<CheckBase>();
        Obj("perfecto", animal).AddComponent<CheckPerfect>();
        Obj("match", animal).AddComponent<Match>();
        Obj("PosicionCamara", animal, y: 4);
        return new Animal { UI_Animal = Prefab(name), PREFAB_Animal = animal };
    }
}
