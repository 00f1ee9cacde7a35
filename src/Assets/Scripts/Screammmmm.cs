using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Screammmmm : MonoBehaviour
{
    private bool scream;
    public GameObject ScreamerObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The coroutine clears the flag on its first step, so one On call shows ScreamerObject
        // once for 1 second.
        if(scream)
        {
            StartCoroutine("ScreamerTime");
        }
    }

    public void On()
    {
        
            scream = true;
        
    }
    IEnumerator ScreamerTime()
    {
        scream = false;
        ScreamerObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        ScreamerObject.SetActive(false);
    }
}
