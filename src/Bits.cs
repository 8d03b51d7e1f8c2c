/*
 * Keeps the player's bits balance in one static instance. Awake stores 200 the first time no saved
 * value exists, Start loads the saved value, AddBits and RemoveBits save each change to
 * PlayerPrefs, and Update redraws the count every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Bits : MonoBehaviour
{
    public static Bits script;

    public int bitsAtual;

    public Text BitsDisplayText;
    public GameObject DontHaveEnoughBitsDisplay;

    void Awake()
    {
        script = this;
        if (!PlayerPrefs.HasKey("bits"))
        {
            PlayerPrefs.SetInt("bits", 200);
        }
    }

    // Use this for initialization
    void Start ()
    {
        bitsAtual = PlayerPrefs.GetInt("bits");
	}
	
	// Update is called once per frame
	void Update ()
    {
        BitsDisplayText.text = bitsAtual.ToString();
    }

    public void AddBits(int quantidade)
    {
        bitsAtual += quantidade;
        PlayerPrefs.SetInt("bits", bitsAtual);
    }

    public void RemoveBits(int quantidade)
    {
        bitsAtual -= quantidade;
        // The balance never goes below zero, so removing 50 from 30 leaves 0 rather than -20.
        if (bitsAtual <= 0)
            bitsAtual = 0;
        PlayerPrefs.SetInt("bits", bitsAtual);
    }

    public int GetBits()
    {
        return bitsAtual;
    }
}
