/*
 * Fades the screen to black, loads SampleScene and sets the static isLoad flag once Loaddd is
 * called. The alpha rises by a quarter each second, then holds at full black for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel1 : MonoBehaviour
{
    public AudioSource cl;
    public Animator anim;
    public GameObject black;
    public SpriteRenderer sprBl;
    /// <summary>
    /// Static, so one value is shared by all instances and survives the scene change; set true only
    /// by LoadLev.
    /// </summary>
    public static bool isLoad = false;

    public void Loaddd() 
    {
        StartCoroutine(LoadLev());
    }

    public IEnumerator LoadLev()
    {
        anim.SetBool("IsButton", true);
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
        // Hold at full black, so SampleScene starts loading seven seconds after Loaddd.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("SampleScene");
        anim.SetBool("IsButton", false);
        // Set only after LoadScene is called.
        isLoad = true;
        yield return new WaitForSeconds(1f);
        black.transform.position = new Vector3(33.43f, 0.21f, 0);
    }
}
