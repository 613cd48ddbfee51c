/*
 * Exposes the static cheatsEnabled flag that the debug shortcuts check; its getter returns false.
 */
using UnityEngine;

public class CheatEnabler {
    public static bool cheatsEnabled
    {
        get {
            return false;
        }
    }
}
