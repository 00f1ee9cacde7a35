/*
 * Hides the mouse cursor for 1.5 seconds: VisibleOn hides it and raises a flag, the next Update
 * starts the Gitan coroutine that shows it again, and VisibleOff shows it at once and stops that
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Invisible : MonoBehaviour
{
   private bool visible;
   public ParticleSystem particles;
   public AudioClip audioclipeffect;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(visible)
        {
            VisibleTimer();
            // Cleared right away so one VisibleOn starts the coroutine only once.
            visible = false;
        }

        
    }

     void VisibleTimer()
    {
        StartCoroutine("Gitan");
    }

    public void VisibleOn()
    {
        visible = true;
        Cursor.visible = false;
    }

    public void VisibleOff()
    {
        visible = false;
        Cursor.visible = true;
        StopCoroutine("Gitan");
    }
    IEnumerator Gitan()
    {
        yield return new WaitForSeconds(1.5f);
        Cursor.visible = true;
        StopCoroutine("Gitan");
    }
}
