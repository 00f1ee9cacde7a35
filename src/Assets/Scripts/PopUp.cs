/*
 * Sets up each spawned pop-up. Unless the object is named "02(Clone)", it draws a random sprite
 * from Spawn.Pop. Every pop-up is then placed at a random point on the Canvas. Its buttons ask
 * Spawn for another pop-up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;


public class PopUp : MonoBehaviour
{
    
    private Spawn spawn;
    
    // Start is called before the first frame update
    void Start()
    {
        if (gameObject.name != "02(Clone)")
        {
           
            spawn = GameObject.Find("Spawner").GetComponent<Spawn>();
            int rd = Random.Range(0, spawn.Pop.Count);
            gameObject.GetComponent<Image>().sprite = spawn.Pop[rd];
            // Spawn.lastspawn is a ring of seven recent sprites. The sprite in the slot being
            // reused goes back into Pop, and the new sprite takes the slot and leaves Pop. Because
            // the pick happens before the old sprite returns, a sprite cannot come up in the next
            // seven picks.
            if (spawn.lastspawn[spawn.lastspawncount]!=null)
           {
               spawn.Pop.Add(spawn.lastspawn[spawn.lastspawncount]);
           }
            spawn.lastspawn[spawn.lastspawncount] = spawn.Pop[rd];
            spawn.Pop.Remove(spawn.Pop[rd]);
            spawn.lastspawncount++;
            if(spawn.lastspawncount >= spawn.lastspawn.Length)
            {
                spawn.lastspawncount = 0;
            }

        }
       
       
        float popposx = Random.Range(-4f, 4f);
        float popposy = Random.Range(-1.5f, 1.5f);
        this.gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
        gameObject.transform.position = new Vector3(popposx, popposy, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void Respawn()
    {
        Debug.Log("Respawn");
        GameObject.Find("Spawner").GetComponent<Spawn>().Respawn();
    }
    
    public void Respawn2()
    {
        GameObject.Find("Spawner").GetComponent<Spawn>().Beta();
    }
}
