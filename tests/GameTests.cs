/*
 * Drives the same Host commands that the example reads from input, and asserts on the scripts'
 * fields, the Screen text and which objects Find still reaches. Run fails on any command that
 * Host.Do rejects and settles after each one. Where a test must look before something times out,
 * it runs single frames or fixed waits instead. Each test rebuilds the scenes through Host.Start,
 * which clears objects, destroys and coroutines but not the static Random, PlayerPrefs, Input or
 * Engine.time. Match goes on to the match scene by clicking MenuController.Guardar with a player
 * count.
 */
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>
/// Plays the example's scenes through the stand-in as the example does, and reads what the scripts
/// computed.
/// </summary>
public class GameTests
{
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Host.Do(command));
            Host.Settle();
        }
    }

    static GameManager Match(int players)
    {
        Host.Start();
        Run("click MenuController Guardar " + players);
        return GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// The stub Animator gives 0 for a name never set, so this reads card 0 until something selects
    /// another.
    /// </summary>
    static int Selected(GameManager gm) => gm.cartasManager.GetComponent<Animator>().GetInteger("SelectedCard");

    [Fact]
    public void MenuShowsEachPanelAndExitQuits()
    {
        Host.Start();
        Run("click MenuController startGame");
        Assert.Equal("menu: playerSelectionMenu", Host.Screen());
        Run("click MenuController backFromPlayersSelectToStartMenu", "click MenuController showControllers");
        Assert.Equal("menu: controlersMenu", Host.Screen());
        Run("click MenuController backFromControllersToStartMenu");
        Assert.Equal("menu: startMenu", Host.Screen());
        bool quit = false;
        // Subscribed after the other clicks, so only exitGame's Application.Quit can set it.
        Application.quitting += () => quit = true;
        Run("click MenuController exitGame");
        Assert.True(quit);
    }

    [Fact]
    public void GuardarSavesThePlayersAndDealsTheMatch()
    {
        GameManager gm = Match(3);
        Assert.Equal(3, PlayerPrefs.GetInt("CJ"));
        Assert.Equal(new int[3], gm.puntajeJugadores);
        // Right after the deal every card holds just its animal and spell, with no overlay.
        Assert.All(gm.cartasManager.cards, card => Assert.Equal(2, Host.Shown(card).Length));
    }

    [Fact]
    public void CargarEcenaReturnsToTheMenu()
    {
        Match(1);
        Run("click SceneLoader CargarEcena 0");
        Assert.Equal("menu: startMenu", Host.Screen());
    }

    [Fact]
    public void DealingGivesAnimalsAndSpellsAndBlocksOneOrTwoCards()
    {
        GameManager gm = Match(2);
        for (int seed = 0; seed < 6; seed++)
        {
            // Seeding before each deal makes the six deals repeatable.
            Random.InitState(seed);
            gm.cartasManager.displayCards(true);
            Host.Settle();
            string[][] cards = gm.cartasManager.cards.Select(Host.Shown).ToArray();
            // Card faces follow the first environment's lists, tipo 0 to 2.
            Assert.Equal(new[] { "Vaca", "Cerdo", "Gallina" }, cards.Select(c => c[0]));
            Assert.All(cards, c => Assert.Contains(c[1], new[] { "sinHechizo", "hechizoViento", "hechizoHielo" }));
            Assert.InRange(cards.Count(c => c.Contains("bloqueada")), 1, 2);
            Assert.DoesNotContain("bloqueada", cards[Selected(gm)]);
        }
    }

    [Fact]
    public void SpaceHangsTheSelectedAnimalFromThePendulum()
    {
        GameManager gm = Match(2);
        // d moves the selection from card 0 to 1, so the Cerdo card hangs.
        Run("d", "space");
        GameObject animal = Host.Current();
        Assert.Equal("Cerdo", animal.name);
        Assert.Equal(gm.pendulo.originalPosition.position.y, animal.transform.position.y);
        DistanceJoint2D joint = animal.GetComponent<DistanceJoint2D>();
        Assert.True(joint.enabled);
        Assert.Same(gm.pendulo.GetComponent<Rigidbody2D>(), joint.connectedBody);
        Assert.All(GameObject.FindGameObjectsWithTag("ojo"), ojo => Assert.Same(animal.transform, ojo.GetComponent<OjosLook>().target));
        Assert.Null(GameObject.Find("ojoQuieto"));
        GameObject look = GameObject.FindGameObjectWithTag("look");
        Assert.Same(animal.transform, look.GetComponent<LookPendulo>().target);
        // A direction straight down is -90 degrees, which the stub Quaternion's wrap into 0–360
        // reads back as 270.
        Assert.Equal(270, look.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void SoltarFreesTheAnimal()
    {
        Match(1);
        Run("space", "soltar");
        Assert.False(Host.Current().GetComponent<DistanceJoint2D>().enabled);
        GameObject look = GameObject.FindGameObjectWithTag("look");
        Assert.Null(look.GetComponent<LookPendulo>().target);
        Assert.Equal(0, look.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void LandingScoresByTipoForTheDropperAndPassesTheTurn()
    {
        GameManager gm = Match(2);
        // After each landing: Vaca scores 10 for p1, Cerdo 50 for p2, Gallina 20 more for p1; the
        // star marks the next player.
        string[] screens = { "jugadores: p1 10  *p2 0", "jugadores: *p1 10  p2 50", "jugadores: p1 30  *p2 50" };
        for (int card = 0; card < 3; card++)
        {
            GameObject dealt = gm.cartasManager.cards[0].transform.Cast<Transform>().First().gameObject;
            // card presses of d pick the card with that index before hanging and landing.
            Run(Enumerable.Repeat("d", card).Append("space").Append("base").ToArray());
            Assert.Equal(RigidbodyType2D.Static, gm.pendulo.currentAnimal.GetComponent<Rigidbody2D>().bodyType);
            Assert.Equal((card + 1) % 2, gm.turno);
            Assert.Contains(screens[card], Host.Screen());
            // The old face of card 0 is detached once the card is dealt again.
            Assert.Null(dealt.transform.parent);
            Assert.Equal(2, Host.Shown(gm.cartasManager.cards[0]).Length);
        }
    }

    [Fact]
    public void CameraRisesWithTheTowerAndChangesTheEnvironmentAbove33()
    {
        GameManager gm = Match(2);
        Run("space");
        GameObject first = Host.Current();
        // Landing the first animal and hanging the next moves the camera to the first animal's
        // PosicionCamara.
        Run("base", "space");
        Assert.Equal(first.transform.Find("PosicionCamara").position.y, gm.pendulo.camaraFollower.position.y);
        // Six more landings stay in the first environment; only after the camera passes 33 does
        // the next landing deal the second.
        for (int landing = 2; landing < 8; landing++)
        {
            Assert.Equal("Vaca", Host.Shown(gm.cartasManager.cards[0])[0]);
            Run("base", "space");
        }
        Assert.True(gm.pendulo.camaraFollower.position.y > 33);
        Run("base");
        Assert.Equal(new[] { "Foca", "Pinguino", "Oso" }, gm.cartasManager.cards.Select(c => Host.Shown(c)[0]));
    }

    [Fact]
    public void TheTowerFallsAndTheScoresShowFourSecondsOn()
    {
        GameManager gm = Match(2);
        Run("space", "base", "space");
        GameObject current = Host.Current();
        // Sent straight to DeadZone rather than through cae, so Suelo gets no contacts and the
        // falling animal stays.
        GameObject.Find("DeadZone").SendMessage("OnTriggerEnter2D", current.GetComponent<Collider2D>());
        // Just under four seconds the tower is down and reset, but the cards and players still
        // show; the 0.2 seconds more cross four and swap them for the scores.
        Assert.True(Host.Do("espera 3.9"));
        Assert.All(GameObject.FindGameObjectsWithTag("animal"), a => Assert.Equal(RigidbodyType2D.Dynamic, a.GetComponent<Rigidbody2D>().bodyType));
        Assert.Equal(new[] { current }, GameObject.FindGameObjectsWithTag("animal"));
        Assert.Null(GameObject.Find("pedestal"));
        Assert.Equal(gm.pendulo.inicioCamara.position.y, gm.pendulo.camaraFollower.position.y);
        Assert.False(gm.scoreUI.activeSelf);
        Assert.True(gm.cartasUI.activeSelf && gm.playersUI.activeSelf);
        Run("espera 0.2");
        Assert.False(gm.cartasUI.activeSelf || gm.playersUI.activeSelf);
        // Player 2 dropped the tower, so its line carries the mark, and player 1 keeps the 10 from
        // the first landing.
        Assert.EndsWith("puntaje 1: 10\npuntaje 2: 0 - Botó la torre", Host.Screen().ReplaceLineEndings("\n"));
    }

    [Fact]
    public void DestroyerRemovesAnimalsAndDeadTimeRemovesItsObject()
    {
        Match(1);
        // Do without Settle, then one frame, so the sound copy is seen before its 0.5-second
        // DeadTime runs out.
        Assert.True(Host.Do("d"));
        Engine.RunFrame(Host.Frame);
        Assert.NotNull(GameObject.Find("sCambiaCarta"));
        Run("espera 0.5");
        Assert.Null(GameObject.Find("sCambiaCarta"));
        Run("space");
        GameObject suelo = GameObject.Find("Suelo");
        // Suelo gets both the hanging animal and the pedestal, yet only the animal goes.
        foreach (GameObject hit in new[] { Host.Current(), GameObject.Find("pedestal") })
        {
            suelo.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hit });
        }
        Run("espera 0");
        Assert.Null(Host.Current());
        Assert.NotNull(GameObject.Find("pedestal"));
    }

    [Fact]
    public void SiguienteJugadorSpawnsOneCopyPerCall()
    {
        Match(2);
        Run("click CanvasControler SiguienteJugador 1", "click CanvasControler SiguienteJugador 1");
        // Counted by tag and name, because Find returns only the first match; the stub Instantiate
        // keeps the prefab's name.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "siguienteJugador"));
    }

    [Fact]
    public void KeysWrapAroundAndSkipBlockedCardsAndSpaceActsOncePerDeal()
    {
        GameManager gm = Match(1);
        // From card 0, a wraps to 2 and d wraps back to 0.
        Assert.Equal(new[] { 2, 0 }, new[] { "a", "d" }.Select(key => { Run(key); return Selected(gm); }));
        Random.InitState(3);
        gm.cartasManager.displayCards(true);
        Host.Settle();
        // Seed 3's deal makes d go from 0 straight to 2 and a back to 0, passing over the blocked
        // card 1.
        Assert.Equal(new[] { 2, 0 }, new[] { "d", "a" }.Select(key => { Run(key); return Selected(gm); }));
        // The second space, before a new deal, does nothing, so the pendulum's turno stays 1.
        Run("space", "space");
        Assert.Equal(1, gm.pendulo.turno);
    }

    [Fact]
    public void TiltedAnimalScoresOnlyOnceLevelAgain()
    {
        GameManager gm = Match(1);
        // Landing while tilted 20 degrees scores nothing yet.
        Run("space", "inclina 20", "base");
        Assert.Equal(0, gm.puntajeJugadores[0]);
        // z ends at -1.5 degrees, read as 358.5, and the same landing now scores 10.
        Run("inclina -21.5");
        Assert.Equal(10, gm.puntajeJugadores[0]);
    }

    [Fact]
    public void PerfectLandingAddsThirtyAndShowsTheBonus()
    {
        GameManager gm = Match(1);
        // perfecto first, then base: 10 for the landing plus the 30 bonus makes 40.
        Run("space", "perfecto");
        Assert.True(Host.Do("base"));
        Engine.RunFrame(Host.Frame);
        // One frame after the landing the bonus image stands at posBonus; Settle then lets its
        // 1-second DeadTime pass.
        Assert.Equal(gm.pendulo.posBonus.position.x, GameObject.Find("imgBonus").transform.position.x);
        Host.Settle();
        Assert.Equal(40, gm.puntajeJugadores[0]);
    }

    [Fact]
    public void LandedAnimalInTheDeadZoneEndsNothing()
    {
        GameManager gm = Match(1);
        // cae sends the landed animal to DeadZone, and Suelo only gets animals not yet landed,
        // here none.
        Run("space", "base", "cae");
        Assert.NotNull(GameObject.Find("pedestal"));
        Assert.False(gm.scoreUI.activeSelf);
        Assert.Equal(new[] { 10 }, gm.puntajeJugadores);
    }
}
