/// <summary>
/// Every kind of sea creature the game names: the shark's food catalogue, the AI wander kinds, the
/// trigger species (E_), the attribute types, the diver's spear and the player's shark. NONE comes
/// first so an unset type is NONE.
/// </summary>
public enum e_TYPES_OF_FISH
{
	NONE,

	// Food catalogue (SharkHandler health and eatable tables)
	SARDINE,
	BUTTER_FISH,
	BG_FISH,
	BGFISH,
	ZEE_LITTLE,
	STRAPPED_FISH,
	SALMON,
	STINK_FISH,
	BENGALINI,
	OCTOPUS,
	TUNA,
	SHAD_SCOLAD,
	BONEFISH,
	X_RAY,
	BLOWFISH,
	HORSE_FISH,
	MIDGET_SHARK,
	MANTA,
	SWORD_FISH,

	// AI wander kinds (AiBehaviour)
	SmallFish,
	Squid,
	SeaHorse,
	JellyFish,
	BlueJelly,
	Stingray,
	Swordfish,
	Whale,
	Dolphin,
	Mackerel,

	// Trigger species (ChildTriggerDetection)
	E_MINI_SHARK,
	E_SQUID,
	E_STARFISH,
	E_LIONFISH,
	E_STONEFISH,
	E_ANGLER,
	E_BLOWFISH,
	E_DUNKLEOSTEOUS,
	E_ELECTRIC_EEL,
	E_SIWASHING,
	E_CUTTLEFISH,
	E_OCTOPUS,
	E_GHOST_CRAB,
	E_BARRACUDA,
	E_LEOPARD_SHARK,
	E_TORPEDO_RAY,
	E_MACKEREL,
	E_SCUBA,

	// Attribute types (SeaCreatureHandler)
	ENEMY_LEOPARD_01,
	ENEMY_LEOPARD_02,
	ENEMY_LEOPARD_03,
	ENEMY_MERO_01,
	ENEMY_PACU_03,
	ENEMY_PACU_04,
	ANTAGONISTS_SARDINE_01,
	ANTAGONISTS_SARDINE_02,
	ANTAGONISTS_SARDINE_03,
	ANTAGONISTS_SARDINE_04,
	BLUE_CRAB,

	// The player's shark, feared by the sardines and the blue crab
	HSERO_SHARK,

	// The scuba diver's spear (SpearHandler)
	FISH_SPEAR_4
}
