/*
 * Cycles four toolbar objects for two seconds. The on method sets Swap and starts Timer, which
 * calls off after 2 s. While Swap is set and no Swapping run is waiting, Update starts Swapping.
 * Swapping shows one toolbar, hides the other three, waits 1.5 s and moves Number from 1 to 2, 3,
 * 4 and back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToolbarChanger : MonoBehaviour
{
    [SerializeField]
    private GameObject[]Toolbararray;
    private bool Swap;
    /// <summary>
    /// True while a Swapping run waits, so Update does not start a second one during that 1.5 s.
    /// </summary>
    public bool Activation;
    /// <summary>
    /// Toolbar to show next, 1 to 4 for Toolbararray indices 0 to 3; it is kept between
    /// activations, so the next effect resumes the cycle where the last one stopped.
    /// </summary>
    public int Number = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Swap == true && Activation == false)
        {
            StartCoroutine("Swapping");
        }
        
    }

    public void on()
    {
        Swap = true;
        StartCoroutine("Timer");
    }

    public void off()
    {
        // Only blocks new runs; a Swapping run that is already waiting still finishes and advances
        // Number.
        Swap = false;
        Debug.Log("timer");
        
    }

    IEnumerator Swapping()
    {
        Activation = true;
        if (Number == 1)
        {
            Toolbararray[1].SetActive(false);
            Toolbararray[2].SetActive(false);
            Toolbararray[3].SetActive(false);
                
            Toolbararray[0].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Activation = false;
            Number = 2;
        }
        else if (Number == 2)
        {
            Toolbararray[0].SetActive(false);
            Toolbararray[2].SetActive(false);
            Toolbararray[3].SetActive(false);

            Toolbararray[1].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Activation = false;
            Number = 3;
        }
        else if(Number == 3)
        {
            Toolbararray[1].SetActive(false);
            Toolbararray[0].SetActive(false);
            Toolbararray[3].SetActive(false);

            Toolbararray[2].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Activation = false;
            Number = 4;
        }
        else if(Number == 4)
        {
            Toolbararray[1].SetActive(false);
            Toolbararray[2].SetActive(false);
            Toolbararray[0].SetActive(false);

            Toolbararray[3].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Activation = false;
            Number = 1;
        }

        StopCoroutine("Swapping");
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(2f);
        off();
    }
}
