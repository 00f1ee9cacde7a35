/*
 * Sets four images to one of three sprites, chosen by GameManager.Currentdiff when the scene
 * wakes. It also handles an end button: once Spawn.Count is negative, that button stops the spawn
 * loop and calls Spawn.Beta.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiManager : MonoBehaviour
{
    [SerializeField]
    private Image Image1;
    [SerializeField]
    private Image Image2;
    [SerializeField]
    private Image Image3;
    [SerializeField]
    private Image Image4;


    [SerializeField]
    private Sprite Windobe;

    [SerializeField]
    private Sprite Moc;

    [SerializeField]
    private Sprite Pingux;

    // Start is called before the first frame update
    void Start()
    {
        
      
        
    }
    /// <summary>
    /// Runs in Awake, so the sprites are set before any Start and before the first frame is drawn.
    /// </summary>
    void Awake()
    {
        if (GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 1)
        {
            Image1.GetComponent<Image>().sprite = Windobe;
            Image2.GetComponent<Image>().sprite = Windobe;
            Image3.GetComponent<Image>().sprite = Windobe;
            Image4.GetComponent<Image>().sprite = Windobe;

        }
        if (GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 2)
        {
            Image1.GetComponent<Image>().sprite = Moc;
            Image2.GetComponent<Image>().sprite = Moc;
            Image3.GetComponent<Image>().sprite = Moc;
            Image4.GetComponent<Image>().sprite = Moc;


        }
        if (GameObject.Find("GameManager").GetComponent<GameManager>().Currentdiff == 3)
        {

            Image1.GetComponent<Image>().sprite = Pingux;
            Image2.GetComponent<Image>().sprite = Pingux;
            Image3.GetComponent<Image>().sprite = Pingux;
            Image4.GetComponent<Image>().sprite = Pingux;


        }

    }
    // Update is called once per frame
    void Update()
    {
       
    }

    public void OnClickEnd()
    {

        // Count rises with each pop-up Spawn creates and falls each time Closing closes one, so it
        // is negative only after more closes than spawns counted.
        if(GameObject.Find("Spawner").GetComponent<Spawn>().Count < 0)
        {
            // Stopped by name on the Spawn component, which owns the coroutine; this ends the
            // self-restarting spawn chain before Beta adds the Unknown object.
            GameObject.Find("Spawner").GetComponent<Spawn>().StopCoroutine("Spawner");
            GameObject.Find("Spawner").GetComponent<Spawn>().Beta();
        }
        
    
    }
}
