/*
 * Fear and Attack each hold a single fish type, passed in through the constructor.
 */
using UnityEngine;

public class Fear {
    public e_TYPES_OF_FISH enum_fearTypes;

    public Fear(e_TYPES_OF_FISH _fishType) {
        enum_fearTypes = _fishType;
    }

}

public class Attack {
    public e_TYPES_OF_FISH enum_attackTypes;

   public Attack(e_TYPES_OF_FISH _fishType) {
        enum_attackTypes = _fishType;
    }
}
