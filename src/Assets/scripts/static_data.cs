using UnityEngine;

public class static_data : MonoBehaviour {
    // value to keep to next scene
    public static float value_to_keep;
}
