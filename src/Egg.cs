/*
 * Sells a card for bits and records ownership in PlayerPrefs under the card's name plus "Get",
 * with 1 meaning owned. Start shows the price and calls CheckEgg, which shows either the locked
 * egg with its buy button or a display clone of the card placed on cardPlaceHolder. TryToUnlockEgg
 * spends bits through Bits.script and then calls UnlockEgg, which saves the flag and switches to
 * the same hatched view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Egg : MonoBehaviour
{
    public int EggPrice;
    [Header("GameObjects")]
    public GameObject egg;
    public Card cardToUnlock;
    public GameObject UnlockButton;
    public Text BitPriceText;
    public GameObject cardPlaceHolder;
    public GameObject hatched;
    // Start is called before the first frame update
    void Start()
    {
        BitPriceText.text = EggPrice.ToString() + "Bits";
        CheckEgg();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void CheckEgg()
    {
        // GetInt returns 0 for a missing key, so an egg that was never bought shows as locked.
        if(PlayerPrefs.GetInt(cardToUnlock.name + "Get") == 1)
        {
            egg.SetActive(false);
            cardToUnlock.gameObject.SetActive(true);
            UnlockButton.SetActive(false);
            BitPriceText.gameObject.SetActive(false);
            GameObject clone = Instantiate(cardToUnlock.gameObject, gameObject.transform);
            // The clone is a display copy parented under this egg and marked with DeactivateCard.
            clone.GetComponent<Card>().DeactivateCard = true;
            clone.gameObject.transform.position = cardPlaceHolder.transform.position;
            clone.gameObject.transform.localScale = cardPlaceHolder.transform.localScale;
            hatched.SetActive(true);
        }
        else
        {
            egg.SetActive(true);
            cardToUnlock.gameObject.SetActive(false);
            UnlockButton.SetActive(true);
            BitPriceText.gameObject.SetActive(true);
            hatched.SetActive(false);
        }
    }
    public void TryToUnlockEgg()
    {
        // A player holding exactly EggPrice bits can buy.
        if(Bits.script.GetBits() >= EggPrice)
        {
            // Bits are taken before the ownership flag is saved.
            Bits.script.RemoveBits(EggPrice);
            UnlockEgg();
        }
        else
        {
            Bits.script.DontHaveEnoughBitsDisplay.SetActive(true);
        }
    }
    public void UnlockEgg()
    {
        // The key has to match the one CheckEgg reads.
        PlayerPrefs.SetInt(cardToUnlock.name + "Get", 1);
        egg.SetActive(false);
        cardToUnlock.gameObject.SetActive(true);
        UnlockButton.SetActive(false);
        BitPriceText.gameObject.SetActive(false);
        GameObject clone = Instantiate(cardToUnlock.gameObject, gameObject.transform);
        clone.GetComponent<Card>().DeactivateCard = true;
        clone.gameObject.transform.position = cardPlaceHolder.transform.position;
        clone.gameObject.transform.localScale = cardPlaceHolder.transform.localScale;
        hatched.SetActive(true);
    }
}
