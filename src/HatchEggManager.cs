using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pages through the eggs under EggsParent, three per page for the three placeholders; index is the
/// next child to show.
/// </summary>
public class HatchEggManager : MonoBehaviour
{
    public GameObject EggsParent;
    public int index;
    public List<GameObject> EggPlaceHolder = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
        NextPage();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void updateEggs()
    {
        foreach (GameObject cloneplace in EggPlaceHolder)
        {
            if (index < EggsParent.transform.childCount)
            {
                EggsParent.transform.GetChild(index).gameObject.SetActive(true);
                EggsParent.transform.GetChild(index).transform.position = cloneplace.transform.position;
                index++;
            }
        }
    }
    public void NextPage()
    {
        foreach(Transform child in EggsParent.transform)
        {
            child.gameObject.SetActive(false);
        }
        updateEggs();
    }
    public void PrevPage()
    {
        foreach (Transform child in EggsParent.transform)
        {
            child.gameObject.SetActive(false);
        }
        // index is past the page shown, so it goes back to that page's start and then one page more.
        index = (index - 1) / 3 * 3 - 3;
        if(index < 0)
        {
            index = 0;
        }
        updateEggs();
    }
}
