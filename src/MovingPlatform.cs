/*
 * Drives a platform horizontally at 2 units per second, reversing when a short ray to either side
 * hits a mappa layer. The platform stays still until some collision happens while an upward ray of
 * length lunghezza hits mappa; from then on it moves every physics step. Objects tagged Gamer are
 * parented to the platform on contact so they ride along, and unparented when contact ends.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
     
     GameObject player;
     public LayerMask mappa;
     public Vector3 velocity;
     public float lunghezza;
     public float lunghezza2;
     bool isMooving;
     public int variabileGround;
     void Start()
     {
     	player = GameObject.FindGameObjectWithTag("Gamer");
     }
    void FixedUpdate()
     {
     // A hit on the right sets 1 (move left); a hit on the left sets 0 (move right). If both rays
     // hit, the left check runs last and wins.
     if(Physics2D.Raycast(transform.position, Vector2.right, lunghezza2, mappa))
     {
     	variabileGround = 1;
     }
     if(Physics2D.Raycast(transform.position, Vector2.left, lunghezza2, mappa))
     {
        variabileGround = 0;
     }
     if (variabileGround == 1)
     {
        velocity.x = -2;
     }
     else
     {
        velocity.x = 2;
     }

         // isMooving is only ever set to true, so once started the platform never stops.
         if(isMooving)
         {
         transform.position += velocity * Time.deltaTime;
         }
 }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Gamer")
        {
            collision.collider.transform.SetParent(transform);
        }
    

     if (Physics2D.Raycast(transform.position, Vector2.up, lunghezza, mappa))
     {
     isMooving = true;
     collision.collider.transform.SetParent(transform);
     }
     if(Physics2D.Raycast(transform.position, Vector2.right, lunghezza2, mappa))
     {
     variabileGround = 1;
     }
     if(Physics2D.Raycast(transform.position, Vector2.left, lunghezza2, mappa))
     {
        variabileGround = 0;
     }
    }
     void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Gamer")
        {
         collision.collider.transform.SetParent(null); 
        }
    }
 }
