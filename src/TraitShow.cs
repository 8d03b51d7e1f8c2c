/*
 * Holds a Text reference for a trait name. Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;


public class TraitShow : MonoBehaviour
{
	public Text traitName;

    void Start()
    {

    }

    void Update()
    {
       
    }
}
