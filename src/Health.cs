/*
 * Tracks a health value that other scripts subtract from. At zero or below, it clamps to zero and
 * then either reloads the first scene for the player or triggers an enemy's death animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Health : MonoBehaviour
{
    public float maxHealth = 100f;

    public void ActivateAttacking()
    {
        // A dead object does not start attacking.
        if (maxHealth <= 0)
            return;
        if (gameObject.tag == "Enemy")
        {
            gameObject.GetComponent<EnemyMovement>().StartAttacking();
        }
    }


    public void Update()
    {
        if(maxHealth <= 0)
        {
            maxHealth = 0f;
            if(gameObject.tag == "Player")
            {
                SceneManager.LoadScene(0);
                return;
            }
            if (gameObject.tag == "Enemy")
            {
                gameObject.GetComponent<EnemyMovement>().Die();
            }
        }
    }
}
