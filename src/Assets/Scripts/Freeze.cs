/*
 * Locks the mouse cursor for a short time: FreezeOn locks it and raises a flag, the next Update
 * shows CursorGitan and starts the Gitan coroutine, and Gitan unlocks the cursor and hides
 * CursorGitan after 1.5 seconds; FreezeOff does the same at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Freeze : MonoBehaviour
{
   private bool freezed;
   public ParticleSystem particles;
    public AudioClip audioclipeffect;

    CursorLockMode WantedMode;
    public GameObject CursorGitan;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(freezed)
        {
            FreezeTimer();
            // Cleared at once so the coroutine is started only once per FreezeOn.
            freezed = false;
        }

        
    }

    void FreezeTimer()
    {
        CursorGitan.SetActive(true);
        // Started by name so that StopCoroutine with the same string can stop it.
        StartCoroutine("Gitan");
    }

    public void FreezeOn()
    {
        freezed = true;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void FreezeOff()
    {
        freezed = false;
        Cursor.lockState = CursorLockMode.None;
        CursorGitan.SetActive(false);
        StopCoroutine("Gitan");
    }
    IEnumerator Gitan()
    {
        yield return new WaitForSeconds(1.5f);
        Cursor.lockState = CursorLockMode.None;
        CursorGitan.SetActive(false);
        StopCoroutine("Gitan");
    }
    
}
