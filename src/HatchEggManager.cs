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
            // The "- 1" leaves the last child of EggsParent never shown.
            if (index < EggsParent.transform.childCount - 1)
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
        // Steps back one page from the current start, not from the last page shown; after a full
        // page, index is 3 past that page's start, so subtracting 3 redisplays the same page.
        index-=3;
        if(index < 0)
        {
            index = 0;
        }
        updateEggs();
    }
}
