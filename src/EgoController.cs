/*
 * Returns a random praise word. It uses the first list when GamePreferences Language is 0 and the
 * second list for any other value.
 */
using UnityEngine;

public class EgoController : MonoBehaviour {
    private string[] egoTextsENG = new string[] {
        "NICE!", "AWESOME!", "PERFECT!", "AMAZING!", "WONDERFUL!", "GREAT!", "FANTASTIC!", "BEAUTIFUL!", "VERY GOOD!", 
    };
    private string[] egoTextsSK = new string[] {
        "PEKNE!", "SKVELÉ!", "PERFEKTNÉ!", "ÚŽASNÉ!", "NÁDHERA!", "VÝBORNE!", "FANTASTICKÉ!", "KRÁSA!", "VEĽMI DOBRE!",
    };

    public static EgoController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    public string GetEgoText() {
        // The integer Random.Range excludes its upper bound, so every index of each list can be
        // picked.
        return GamePreferences.Instance.Language == 0 ? egoTextsENG[Random.Range(0, egoTextsENG.Length)] : egoTextsSK[Random.Range(0, egoTextsSK.Length)];
    }
}
