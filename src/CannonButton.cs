/*
 * Store entry for one cannon, keyed in PlayerPrefs by CannonName. On start it shows the price or
 * the purchased text from the unlock flag and picks the selected or unselected sprite from
 * StoreManager. Toggling it saves its name as the selected cannon.
 */
using UnityEngine;
using UnityEngine.UI;

public class CannonButton : MonoBehaviour
{

    public string CannonName;
    public GameObject priceText;
    public GameObject purchasedText;

    // Use this for initialization
    void Start()
    {
        CheckUnlock();
        CheckSelected();
    }
    public void CheckUnlock()
    {

        // A stored 1 means the cannon is bought, and a missing key reads as 0, so the price shows.
        if (PlayerPrefs.GetInt(CannonName) == 1)
        {
            priceText.SetActive(false);
            purchasedText.SetActive(true);
        }
        else
        {
            priceText.SetActive(true);
            purchasedText.SetActive(false);
        }
    }
    public void OnToggle()
    {
        // Other buttons change their sprite only when their CheckSelected runs again.
        PlayerPrefs.SetString("SelectedCannon", CannonName);
    }
    public void CheckSelected()
    {
        // When no selection is saved, the button named DefaultCannon shows as selected.
        if (PlayerPrefs.GetString("SelectedCannon", "DefaultCannon") == CannonName)
        {
            GetComponent<Image>().sprite = StoreManager.Instance.CannonSelectedSprite;
        }
        else
        {
            GetComponent<Image>().sprite = StoreManager.Instance.CannonNotSelectedSprite;
        }
    }
}
