using UnityEngine;

public class Closing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick()
    {
        // Each spawn raises Count, so closing a window lowers it by one.
        GameObject.Find("Spawner").GetComponent<Spawn>().Count--;
        
        Destroy(this.transform.parent.gameObject);
        
    }
    public void End()
    {
        // Omega destroys Attente, so it must point at this window before the call.
        GameObject.Find("Spawner").GetComponent<Spawn>().Attente = this.transform.parent.gameObject;
        GameObject.Find("Spawner").GetComponent<Spawn>().Omega();
        GameObject.Find("Spawner").GetComponent<Spawn>().Count--;
    }
}
