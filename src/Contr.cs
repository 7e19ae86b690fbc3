/*
 * Fades the screen to black and then loads the Controls scene once Ctrl1 is called. Controls sets
 * the animator flag, plays a click and moves the black overlay into view, then raises its alpha by
 * a quarter each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Contr : MonoBehaviour
{
    public AudioSource cl;
    public Animator anim;
    public GameObject black;
    public SpriteRenderer sprBl;

    public void Ctrl1() 
    {
        StartCoroutine(Controls());
    }

    public IEnumerator Controls()
    {
        anim.SetBool("IsSet", true);
        cl.Play();
        black.transform.position = new Vector3(0.15f, 0.21f, 0);
        yield return new WaitForSeconds(1f);
        // Vector4 converts to an RGBA Color: black at 0.25 alpha.
        sprBl.color = new Vector4(0f, 0f, 0f, 0.25f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 0.5f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 0.75f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 1f);
        yield return new WaitForSeconds(1f);
        // Reached five seconds after Ctrl1 is called.
        SceneManager.LoadScene("Controls");
        yield return new WaitForSeconds(1f);
        black.transform.position = new Vector3(33.43f, 0.21f, 0);
        anim.SetBool("IsSet", false);
    }
}
