/*
 * Moves the player through a NavMeshAgent, either by mouse-click pathing or by keyboard input, and
 * feeds the animator. It saves or restores the position via PlayerPrefs. Attacks damage nearby
 * enemies, and NPC triggers show their dialog text through UIManager.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class charackter_movment : MonoBehaviour
{
    public NavMeshAgent agent;
    public Animator anim;

    public float damage = 10f;

    public void Awake()
    {
        // Restoring in Awake places the player at the saved spot before the first frame.
        LoadGame();
    }

    void Start()
    {
    }

    void Update()
    {

        // Click-to-move is ignored while an attack is in progress.
        if (Input.GetMouseButtonDown(0) && !anim.GetBool("isAttacking"))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                agent.SetDestination(hit.point);
            }
        }

        var x = Input.GetAxis("Horizontal");
        var y = Input.GetAxis("Vertical");

        Vector3 motion = new Vector3(x, 0, y);

        // Bewegung ist kal vom tempo vom Objekt und delta time vom Spiel
        motion = motion.normalized * Time.deltaTime * agent.speed;

        // Normalizing keeps diagonals from being faster; for example, input (1,1) becomes length
        // 1.
        agent.Move(motion);

        // Velocity covers both click pathing and keyboard motion.
        var isMoving = agent.velocity.magnitude > 0;
        anim.SetBool("isRunning", isMoving);
        anim.SetFloat("movex", x);
        anim.SetFloat("movey", y);

        if (isMoving)
            anim.SetFloat("speedMultiplier", 1);
        else
            anim.SetFloat("speedMultiplier", 0);

        // The threshold avoids LookRotation on a zero vector, so facing only follows keyboard
        // input.
        if (motion.magnitude > 0.01f)
            transform.rotation = Quaternion.LookRotation(motion);

        if (Input.GetMouseButtonDown(1))
            anim.SetBool("isAttacking", true);

        if(Input.GetKeyDown(KeyCode.F5))
        {
            SaveGame();
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "NPC")
        {
            var dialog = other.gameObject.GetComponent<NPCDialog>();
            var manager = FindObjectOfType<UIManager>();
            manager.SetQuestText(dialog.content);
            manager.ToggleTextWindow(true);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "NPC")
        {
            var manager = FindObjectOfType<UIManager>();
            manager.ToggleTextWindow(false);
        }
    }

    public void Attack()
    {
        anim.SetBool("isAttacking", false);

        var enemies = FindObjectsOfType<Health>(); // liste mit allen w/ Health

        foreach (var enemy in enemies)  // j item einzeln pruefen
        {
            // Only Enemy-tagged objects closer than 1.5 units are hit, each with its own damage
            // roll.
            if(enemy.gameObject.tag == "Enemy" && Vector3.Distance(transform.position, enemy.transform.position) < 1.5)
            {
                var damage = Random.Range(this.damage - 5, this.damage + 5);
                enemy.maxHealth -= damage;
                // The struck enemy starts attacking back unless its health is already zero or
                // below.
                enemy.ActivateAttacking();
            }
        }
        
    }

    public void SaveGame()
    {
        var position = transform.position;
        // Three keys store the position, but LoadGame checks only xPos.
        PlayerPrefs.SetFloat("xPos", position.x);
        PlayerPrefs.SetFloat("yPos", position.y);
        PlayerPrefs.SetFloat("zPos", position.z);
        Debug.Log("Save Game");
    }

    public void LoadGame()
    {
        // Without a saved xPos, the spawn position is left unchanged.
        if(PlayerPrefs.HasKey("xPos"))
        {
            Vector3 position = new Vector3();
            position.x = PlayerPrefs.GetFloat("xPos");
            position.y = PlayerPrefs.GetFloat("yPos");
            position.z = PlayerPrefs.GetFloat("zPos");
            agent.Warp(position);

            Debug.Log("Load Position");
        }
    }
}
