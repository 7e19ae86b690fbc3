/*
 * Fades the screen to black, then quits the application once Ex is called. It uses the same steps
 * and timing as the Controls fade: a flag, a click, the overlay moved in, and alpha raised by a
 * quarter each second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitGame : MonoBehaviour
{
    public AudioSource cl;
    public Animator anim;
    public GameObject black;
    public SpriteRenderer sprBl;

    public void Ex() 
    {
        StartCoroutine(Exit());
    }

    public IEnumerator Exit()
    {
        anim.SetBool("IsExit", true);
        cl.Play();
        black.transform.position = new Vector3(0.15f, 0.21f, 0);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 0.25f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 0.5f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 0.75f);
        yield return new WaitForSeconds(1f);
        sprBl.color = new Vector4(0f, 0f, 0f, 1f);
        yield return new WaitForSeconds(1f);
        // Quit has no effect in the Unity editor, so there the overlay is moved back and the flag
        // reset one second later.
        Application.Quit();
        yield return new WaitForSeconds(1f);
        black.transform.position = new Vector3(33.43f, 0.21f, 0);
        anim.SetBool("IsExit", false);
    }
}
