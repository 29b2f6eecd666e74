/*
 * Sets an enemy's animator flags and deals a random hit to the player object found in the scene.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{

    public Animator anim;

    public float damage = 10f;



    public void StartAttacking()
    {
        anim.SetBool("isAttacking", true);
    }

    public void Attack()
    {
        anim.SetBool("isAttacking", false);

        var target = FindObjectOfType<charackter_movment>();

        // Damage is uniform around the field; for example, 10 gives 5 to 15.
        var damage = Random.Range(this.damage - 5, this.damage + 5);

        target.GetComponent<Health>().maxHealth -= damage;
    }

    public void Die()
    {
        anim.SetBool("isDead", true);
    }
}
