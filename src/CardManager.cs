/*
 * Runs the three-card picker shown each turn. displayCards fills slots 0, 1 and 2 with a random
 * animal from the current environment's 1x3, 2x2 and 5x1 lists, adds a spell icon to each, can
 * block some slots, and turns input on. A and D move the selection over unblocked slots, and Space
 * confirms it, passing the chosen prefab to Pendulo.InstanceNewObject. The Animator's SelectedCard
 * integer follows the selection and is set to 3 after a pick. spriteSelection keeps the drawn
 * indices, so the spawned animal matches the one shown on the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardManager : MonoBehaviour
{
    public GameObject blockCard;
    public GameObject[] cards;
    public CardsDB dbCards;

    public GameObject sElijeCarta;
    public GameObject sCambiaCarta;
    public GameObject sSalenCartas;

    private Animator anim;
    private int selectedCard;
    private int[] spriteSelection;
    private int[] spellSelection;
    /// <summary>
    /// True marks a slot that cannot be selected. It is only rewritten when displayCards gets block
    /// set, so otherwise it keeps its previous values.
    /// </summary>
    private bool[] cardsBlock;
    private int animalsLen;

    /// <summary>
    /// Gates all keyboard input. displayCards sets it and selectCard clears it, which allows one
    /// pick per display.
    /// </summary>
    private bool action;

    public int enviromentLevel;

    private void Start() {
        selectedCard = 0;
        spriteSelection = new int[3];
        spellSelection = new int[3];
        cardsBlock = new bool[3];

        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A) && action)
        {
            do
            {
                // Adding 2 modulo 3 steps back one slot with wrap-around, for example 0 to 2 to 1.
                // The loop skips blocked slots and only ends if at least one slot is free.
                selectedCard = (selectedCard + 2) % 3;
            } while (cardsBlock[selectedCard]);
            anim.SetInteger("SelectedCard", selectedCard);
            Instantiate(sCambiaCarta);

        }
        if (Input.GetKeyDown(KeyCode.D) && action)
        {
            do
            {
                // Adding 1 modulo 3 steps forward one slot, with 2 wrapping to 0.
                selectedCard = (selectedCard + 1) % 3;
            } while (cardsBlock[selectedCard]);
            anim.SetInteger("SelectedCard", selectedCard);
            Instantiate(sCambiaCarta);
        }

        if (Input.GetKeyDown(KeyCode.Space) && action) {
            Instantiate(sElijeCarta);
            selectCard();
        }
    }

    public void displayCards(bool block)
    {
        action = true;
        selectedCard = 0;
        clearCards();
        randomSelect();

        Instantiate(sSalenCartas);

        if (block) {
            print("Entroooo");
            cardsBlock[0] = false;
            cardsBlock[1] = false;
            cardsBlock[2] = false;

            // The integer Random.Range excludes its upper bound, so rBLocks is 0 or 1 and the loop
            // makes one or two draws. Two draws can hit the same slot, so one or two slots end up
            // blocked and at least one stays free.
            int rBLocks = Random.Range(0, 2);
            for (int i = 0; i <= rBLocks;i++)
            {
                int selectedBlocked = Random.Range(0, 3);
                cardsBlock[selectedBlocked] = true;
            }


            for (int i = 0; i < 3; i++) {
                if (cardsBlock[i])
                {

                    GameObject test = Instantiate(blockCard);
                    test.transform.SetParent(cards[i].transform, false);
                }
            }
        }

        // Moves the starting selection to the first unblocked slot. At most two slots are blocked,
        // so this stops by index 2.
        while (cardsBlock[selectedCard]) {
            selectedCard += 1;
        }
        anim.SetInteger("SelectedCard", selectedCard);
    }

    /// <summary>
    /// Destroys every child of each card slot, so the animal, spell and block overlays from the
    /// last display do not pile up.
    /// </summary>
    private void clearCards() {
        foreach (GameObject card in cards) {
            foreach (Transform element in card.transform) {
                Destroy(element.gameObject);
            }
        }
    }

    private void randomSelect() {
        // Each size list must be non-empty, or the lookups below fail.
        spriteSelection[0] = Random.Range(0, dbCards.environmets[enviromentLevel].animals1x3.Length);
        spriteSelection[1] = Random.Range(0, dbCards.environmets[enviromentLevel].animals2x2.Length);
        spriteSelection[2] = Random.Range(0, dbCards.environmets[enviromentLevel].animals5x1.Length);
        for (int i = 0; i < 3; i++) {
            // Each card gets a random spell index about half the time, and spell 0 otherwise.
            if (Random.value > 0.5f) {
                spellSelection[i] = Random.Range(0, dbCards.spells.Length);
            } else {
                spellSelection[i] = 0;
            }
        }

        GameObject A = Instantiate(dbCards.environmets[enviromentLevel].animals1x3[spriteSelection[0]].UI_Animal);
        A.transform.SetParent(cards[0].transform, false);
        A = Instantiate(dbCards.environmets[enviromentLevel].animals2x2[spriteSelection[1]].UI_Animal);
        A.transform.SetParent(cards[1].transform, false);
        A = Instantiate(dbCards.environmets[enviromentLevel].animals5x1[spriteSelection[2]].UI_Animal);
        A.transform.SetParent(cards[2].transform, false);

        A = Instantiate(dbCards.spells[spellSelection[0]].UI_Spell);
        A.transform.SetParent(cards[0].transform, false);
        A = Instantiate(dbCards.spells[spellSelection[1]].UI_Spell);
        A.transform.SetParent(cards[1].transform, false);
        A = Instantiate(dbCards.spells[spellSelection[2]].UI_Spell);
        A.transform.SetParent(cards[2].transform, false);
    }

    /// <summary>
    /// Turns input off, sets SelectedCard to 3, and spawns the prefab from the size list matching
    /// the slot, using the index randomSelect stored.
    /// </summary>
    private void selectCard() {
        action = false;
        anim.SetInteger("SelectedCard", 3);
        switch (selectedCard) {
            case 0:
                GameObject.FindGameObjectWithTag("pendulo").GetComponentInChildren<Pendulo>().InstanceNewObject(dbCards.environmets[enviromentLevel].animals1x3[spriteSelection[selectedCard]].PREFAB_Animal);
                break;
            case 1:
                GameObject.FindGameObjectWithTag("pendulo").GetComponentInChildren<Pendulo>().InstanceNewObject(dbCards.environmets[enviromentLevel].animals2x2[spriteSelection[selectedCard]].PREFAB_Animal);
                break;
            case 2:
                GameObject.FindGameObjectWithTag("pendulo").GetComponentInChildren<Pendulo>().InstanceNewObject(dbCards.environmets[enviromentLevel].animals5x1[spriteSelection[selectedCard]].PREFAB_Animal);
                break;
        }
    }
}
