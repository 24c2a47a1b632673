using UnityEngine;

/// <summary>
/// A fish's own data, beside its wander behaviour: enum_FishType is what the shark eats (SARDINE,
/// TUNA, ...), and isTreasureSpecies marks a treasure fish.
/// </summary>
public class Behaviour_AiFish : SeaCreatureHandler {
}
