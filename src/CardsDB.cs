/*
 * Holds the per-environment animal lists and the spell list that CardManager reads by index.
 */
using UnityEngine;

public class CardsDB : MonoBehaviour
{
    public Environmet[] environmets;
    public Spell[] spells;

    private void Start() {
    }

    private void Update() {

    }
}
