/*
 * Keeps the chosen difficulty alive across scenes: ButtonDiff maps button index 0, 1 or 2 to
 * Currentdiff 1, 2 or 3 and loads the GAME scene, where Spawn and UiManager read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public int Currentdiff;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        
    }

    public void ButtonDiff(int diff)
    {
        
            // Any other index leaves Currentdiff as it was but still loads GAME.
            switch(diff)
            {
                case 0:
                    Currentdiff = 1;
                    break;
                case 1:
                    Currentdiff = 2;
                    break;
                case 2:
                    Currentdiff = 3;
                    break;
            }
           SceneManager.LoadScene("GAME");
        
    }
}
