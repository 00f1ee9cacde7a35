/*
 * Runs the pop-up game. Start sets the spawn interval from GameManager.Currentdiff and starts
 * Spawner, which creates a pop-up, waits, raises Count and restarts itself. Each frame, Update
 * shortens the interval at 50 and 100 spawns. When Count reaches Check, it may trigger one of four
 * effects on VirusManager. Pop-up buttons call Respawn, Beta and Omega.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Spawn : MonoBehaviour
{
    [SerializeField]
    public List<Sprite> Pop;
    public Sprite[] lastspawn;
    public int lastspawncount;
    /// <summary>
    /// Counts the quick opening spawns: Alpha runs from 0 to 10 before Alpha&gt;10 holds, so the
    /// first eleven waits are 0.1 s each.
    /// </summary>
    int Alpha;
    public int Count;
    [SerializeField]
    private float PopUpPoptime;
    [SerializeField]
    private GameObject CurrentPop;
    int NbPopUpSpawn;

   /// <summary>
   /// Count value for the next effect roll: 15, then 25, 35 and so on.
   /// </summary>
   private int Check = 15;
  
    private int diff;
   public GameObject Attente;
    public GameObject Unknown;

   /// <summary>
   /// Last effect index; 11 lies outside the 0 to 3 roll, so the first roll always differs.
   /// </summary>
   private int Current = 11;
    // Start is called before the first frame update
    void Start()
    {
        if(GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 1)
        {
            diff = 1;
            PopUpPoptime = 2f;
            
        }
        if (GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 2)
        {
            diff = 2;
            PopUpPoptime = 1.7f;
        }
        if (GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 3)
        {
            diff = 3;
            PopUpPoptime = 1.4f;
        }
        NbPopUpSpawn = 0;
        lastspawn = new Sprite[7];
        lastspawncount = 0;
        StartCoroutine("Spawner");
    }

    // Update is called once per frame
    void Update()
    {
       Accel();
       

        if(Count == Check)
        {
            // If the roll repeats the last effect, Check does not advance, so the roll is retried
            // next frame while Count still equals Check.
            int test = Random.Range(0, 4);
            if(test != Current)
            {
                Current = test;
                Call();
            }
            else
            {
                return;
            }
            Check +=10;

        }
    }
        
    IEnumerator Spawner()
    {
        // Created far off screen; PopUp.Start moves it onto the Canvas.
        Instantiate(CurrentPop, new Vector3(1000, 1000, 1000), Quaternion.identity);
        NbPopUpSpawn++;
       if(Alpha>10)
        {
            yield return new WaitForSeconds(PopUpPoptime);
            Count += 1;
        }
        else
        {
            Alpha++;
            yield return new WaitForSeconds(0.1f);
            Count += 1;
        }
        // Restarts itself instead of looping, so StopCoroutine("Spawner") ends the chain.
        StartCoroutine("Spawner");
      
    }

    void Call()
    {
        switch(Current)
        {
            case 0:
                GameObject.Find("VirusManager").GetComponent<ToolbarChanger>().on();
                break;
            case 1:
                GameObject.Find("VirusManager").GetComponent<Invisible>().VisibleOn();
                break;
            case 2:
                GameObject.Find("VirusManager").GetComponent<Freeze>().FreezeOn();
                break;
            case 3:
                GameObject.Find("VirusManager").GetComponent<Screammmmm>().On();
                break;
        }
    }
    void Accel()
    {
        // Matches only at exactly 50 or 100 spawns, Respawn included; on difficulty 2 the interval
        // goes 1.7 s, then 1.6 s, then 1.5 s.
        if(NbPopUpSpawn == 50)
        {
            if (diff == 1)
            {
                PopUpPoptime = 1.9f;
            }
            if (diff == 2)
            {
                PopUpPoptime = 1.6f;
            }
            if (diff == 3)
            {
                PopUpPoptime = 1.3f;
            }
        }
        if (NbPopUpSpawn == 100)
        {
            if (diff == 1)
            {
                PopUpPoptime = 1.8f;
            }
            if (diff == 2)
            {
                PopUpPoptime = 1.5f;
            }
            if (diff == 3)
            {
                PopUpPoptime = 1.2f;
            }
        }
    }
    public void Respawn()
    {
        Instantiate(CurrentPop, new Vector3(1000, 1000, 1000), Quaternion.identity);
        NbPopUpSpawn++;
        Count ++;
        
    }

    public void Omega()
    {
        Destroy(Attente);
       // Destroy takes effect at the end of the frame, so Attente may still be among the
       // End-tagged objects counted here.
       if(GameObject.FindGameObjectsWithTag("End").Length <= 1)
        {
            SceneManager.LoadScene("MENU");
        }
    }
    public void Beta()
    {
        Instantiate(Unknown, new Vector3(1000, 1000, 1000), Quaternion.identity);
        
        Count++;

    }


}
