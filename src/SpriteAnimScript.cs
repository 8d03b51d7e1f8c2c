/*
 * Cycles the sprites array on a SpriteRenderer, or on a UI Image when useUIImages is set, showing
 * one frame every velocidade seconds. It restarts at frame 0 each time the object is enabled.
 * ficaParado stops on frame 0 (after 0.5 s when called through _ficaParado), and voltaAndar
 * resumes counting from the stored n.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimScript : MonoBehaviour
{
    public Sprite[] sprites;
    public float velocidade;
    [HideInInspector]
    public int n;
    public bool semLoop;
    [HideInInspector]
    public bool rodando;
    public float velocidadeInicial;
    public bool useUIImages;

    void Awake()
    {
        velocidadeInicial = velocidade;
    }
    void OnEnable()
    {
        rodando = true;
        n = 0;
        if(!useUIImages)
        {
           gameObject.GetComponent<SpriteRenderer>().sprite = sprites[n];
        }
        else
        {
            GetComponent<Image>().sprite = sprites[n];
        }
        StartCoroutine("trocaSprite");
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }



    IEnumerator trocaSprite()
    {
        while (rodando)
        {
            yield return new WaitForSeconds(velocidade);
            n++;
			// With 4 sprites and semLoop, n runs 1, 2, 3, then 4 is clamped to 3 and rodando goes
			// false, so the loop ends on the last frame; without semLoop, 4 wraps to 0.
			if(semLoop && n >= sprites.Length)
			{
				n = sprites.Length-1;
				rodando = false;
			}
			if(n >= sprites.Length && rodando)
			{
				n = 0;
			}
			if(!useUIImages)
            {
              gameObject.GetComponent<SpriteRenderer>().sprite = sprites[n];
            }
            else
            {
                GetComponent<Image>().sprite = sprites[n];
            }
        }
    }
    public void ficaParado()
    {
        rodando = false;
        StopAllCoroutines();
        if (!useUIImages)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
        }
        else
        {
            GetComponent<Image>().sprite = sprites[0];
        }
    }
    public void voltaAndar()
    {
        if (rodando == false)
        {
            rodando = true;
            StartCoroutine("trocaSprite");
        }
    }
    public void _ficaParado()
    {
        Invoke("ficaParado", 0.5f);
    }
}
