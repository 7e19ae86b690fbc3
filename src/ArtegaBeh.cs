/*
 * Runs an enemy's attack pattern as one coroutine started in Start. After a one-second spawn
 * animation it loops up to 1000 times, each pass picking a random move: a short idle, or a left or
 * right swing that plays a wind-up sound, adds 10–20 to puzoBar and moves a hitbox into the arena
 * for animT seconds. When puzoBar reaches 150, a special attack lifts heart and hpBAr by 20 units
 * and shows puzo briefly before restoring them. HeartDam.isDefeated blocks every move and
 * HeartDam.IArt ends the loop.
 */
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 
 
public class ArtegaBeh : MonoBehaviour 
{ 
    public Animator animator;
    public static bool isIdealRefl = false;
    /// <summary>
    /// Seconds a swing hitbox stays at its attack position.
    /// </summary>
    public float animT;
    public AudioSource zamah, puzozv;
    public GameObject boxright, boxleft, heart, puzo, hpBAr;
    /// <summary>
    /// Gauge filled by swings; at 150 or more it triggers the special attack and resets to 0, so at
    /// 15 per swing that is ten swings.
    /// </summary>
    public float puzoBar;
	 
 
    void Start() 
    { 
        // Replaces any Animator assigned in the inspector with the one on this object.
        animator = GetComponent<Animator>(); 
        StartCoroutine("Coroutine"); 
 
    } 
 
 
    public IEnumerator Coroutine() 
    { 
        
        animator.SetBool("Spawn", true); 
        yield return new WaitForSeconds(1f); 
        animator.SetBool("Spawn", false); 
 
        for (int i = 0; i < 1000; i++)  
        { 
            // Random.Range with floats can return 4, so truncation gives 1, 2 or 3 almost always
            // and 4 rarely; a 4 matches no branch and just passes through.
            // Truncation maps 1.0–1.99 to 1, 2.0–2.99 to 2, 3.0–3.99 to 3, so each move is about
            // equally likely.
            int move = (int)UnityEngine.Random.Range(1f, 4f);
            // Rest after whichever attack runs this pass, special attack included.
            float pause = UnityEngine.Random.Range(2f, 4f);
            float gaugeGain = UnityEngine.Random.Range(10f, 20f); 
            // Move 1 only waits 0.2 s and adds nothing to the gauge.
            if (move == 1 && !HeartDam.isDefeated) 
            { 
                yield return new WaitForSeconds(0.2f); 
            } 
 
            if (move == 2 && !HeartDam.isDefeated) 
            { 
                zamah.Play();
                // The sound leads the animation by 0.7 s as a warning.
                yield return new WaitForSeconds(0.7f);
                puzoBar = puzoBar + gaugeGain;
                animator.SetBool("IsLeftAttack", true); 
                yield return new WaitForSeconds(0.45f); 
                // The hitbox arrives 0.45 s into the animation and leaves after animT, so a left
                // swing lasts 0.7 + 0.45 + animT + pause seconds.
                boxleft.transform.position = new Vector3(-11.98f, 4.44f, 0); 
                yield return new WaitForSeconds(animT); 
                animator.SetBool("IsLeftAttack", false); 
                boxleft.transform.position = new Vector3(-28.43f, 4.44f, 0); 
                yield return new WaitForSeconds(pause); 
            } 
 
            if (move == 3 && !HeartDam.isDefeated) 
            { 
                zamah.Play();
                yield return new WaitForSeconds(0.7f);
                puzoBar = puzoBar + gaugeGain;
                animator.SetBool("IsRightAttack", true); 
                yield return new WaitForSeconds(0.45f); 
                boxright.transform.position = new Vector3(-0.13f, 4.44f, 0); 
                yield return new WaitForSeconds(animT); 
                animator.SetBool("IsRightAttack", false); 
                boxright.transform.position = new Vector3(17.31f, 4.44f, 0); 
                yield return new WaitForSeconds(pause); 
            } 
        
            // Checked right after a swing in the same pass, so 140 plus a gain of 15 gives 155 and
            // fires at once; the 5 over 150 is lost on reset.
            if(puzoBar >= 150 && !HeartDam.isDefeated)
            {
              puzoBar = 0; 
              heart.transform.position = new Vector3(0, 20 ,0); 
              hpBAr.transform.position += new Vector3(0, 20 ,0);
              animator.SetBool("IsPuzoAttack", true); 
              puzozv.Play();
              yield return new WaitForSeconds(0.6f); 
              puzo.transform.position = new Vector3(-0.08f, 4.04f, 0); 
              yield return new WaitForSeconds(0.98f); 
              animator.SetBool("IsPuzoAttack", false); 
              puzo.transform.position = new Vector3(25.29f, 16.26f, 0); 
              heart.transform.position = new Vector3(-0.140652f, 8.487749f, 0); 
              hpBAr.transform.position += new Vector3(0, -20 ,0);
              yield return new WaitForSeconds(pause); 
                
            } 
            // Checked only at the end of a pass, so an attack already under way finishes first.
            if (HeartDam.IArt == true) 
            { 
                break; 
            } 
        } 
 
    } 
 
} 
