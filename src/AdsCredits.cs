/*
 * Recomputes the total-credits display with the ad bonus, finding the counter object by its scene
 * name.
 */
using UnityEngine;

public class AdsCredits : MonoBehaviour
{

    public void RecalculateBonusCredits()
    {
        GameObject.Find("TotalCreditsNumber").GetComponent<TotalLevelCreditsScript>().CalculateCreditsWithBonus(AdManager.AdCalculatedCreditBonus);
    }
}
