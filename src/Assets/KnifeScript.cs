/*
 * Makes each knife stick to whatever it hits with the sphere tag, following its rotation as a
 * child, and end the run on any other collision. Coin triggers it touches are hidden.
 */
using UnityEngine;

public class KnifeScript : MonoBehaviour
{
    private Rigidbody2D rb;
    private bool dead = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "sphere")
        {
            // Once dead, later sphere contacts are ignored so a bouncing knife does not re-attach.
            if (dead)
                return;
            rb.velocity = new Vector3(0,0,0);
            // Kinematic with zero velocity, the knife stays fixed to its parent instead of being
            // moved by physics.
            rb.bodyType = RigidbodyType2D.Kinematic;
            rb.angularVelocity = 0f;
            rb.angularDrag = 0f;
            transform.parent = coll.gameObject.transform;
        }
        else
        {
            dead = true;
            transform.parent = null;
            GetComponent<BoxCollider2D>().isTrigger = false;
            // A random direction; the z part is dropped when it becomes a 2D force.
            rb.AddForce((Random.onUnitSphere) * 500);
            GameManager.instance.playerDead();
           
        }

      
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "coin")
        {
            coll.gameObject.SetActive(false);
        }
    }
}
