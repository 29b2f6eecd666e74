using UnityEngine;
using UnityEngine.UI;

public class CanvasHealth : MonoBehaviour
{
    public Health health;
    public Text textHealth;

    // Update is called once per frame
    public void Update()
    {
        // maxHealth holds the live health; f0 rounds it, so 42.6 shows 43.
        textHealth.text = health.maxHealth.ToString("f0");
        
    }
}
